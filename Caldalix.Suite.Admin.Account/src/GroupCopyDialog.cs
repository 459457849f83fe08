/*
 * Shows a form, built on ZenvitiaCopyDialog, that collects a description for a new group and which
 * associations and access rights to copy into it. The constructor builds every control in
 * InitializeComponent and places them on the inherited BackPanel. The Ok and Cancel buttons carry
 * DialogResult values, which tell the caller how the form was closed. A Validating handler refuses
 * an empty description. Callers then read Description and the four Copy flags, which read the
 * controls directly rather than stored values.
 */
namespace Caldalix.Suite.Admin.Account
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Caldalix.UI;
	using NullableTypes;
	using Caldalix.Suite.Data;
	using Caldalix.Suite.Admin;

	/// <summary>
	/// Dialog collecting a description and copy options for a new group; callers read the choices
	/// through the read-only properties below.
	/// </summary>
	public class GroupCopyDialog : ZenvitiaCopyDialog
	{
		private ZenvitiaLabel HeaderLabel;
		private ZenvitiaLabel zenvitiaLabel1;
		private ZenvitiaLabel DescriptionLabel;
		private ZenvitiaTextBox DescriptionText;
		/// <summary>
		/// Only the four checkboxes inside this group box are visible and read by the public
		/// properties; the four placed straight on BackPanel are created hidden.
		/// </summary>
		private ZenvitiaGroupBox AlsoCopyGroupBox;
		private ZenvitiaCheckBox CopyViewAttributesCheckBox;
		private ZenvitiaCheckBox CopyDatabaseAccessCheckBox;
		private ZenvitiaCheckBox CopyUsersCheckBox;
		private ZenvitiaCheckBox CopyLogicalGroupAccessCheckBox;
		private ZenvitiaCheckBox CopyOutputCheckBox;
		private ZenvitiaCheckBox CopyWizardCheckbox;
		private ZenvitiaCheckBox CopyProgramAccessCheckbox;
		private ZenvitiaCheckBox CopySecAttribAccessCheckbox;
		private ZenvitiaButton OkButton;
		private ZenvitiaButton CancelButton2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GroupCopyDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The designer container is disposed only when disposing is true, meaning an explicit
		/// Dispose call rather than a finalizer, and the base class is always called.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderLabel = new ZenvitiaLabel();
			this.zenvitiaLabel1 = new ZenvitiaLabel();
			this.DescriptionText = new ZenvitiaTextBox();
			this.DescriptionLabel = new ZenvitiaLabel();
			this.AlsoCopyGroupBox = new ZenvitiaGroupBox();
			this.CopySecAttribAccessCheckbox = new ZenvitiaCheckBox();
			this.CopyProgramAccessCheckbox = new ZenvitiaCheckBox();
			this.CopyViewAttributesCheckBox = new ZenvitiaCheckBox();
			this.CopyUsersCheckBox = new ZenvitiaCheckBox();
			this.CopyDatabaseAccessCheckBox = new ZenvitiaCheckBox();
			this.CopyLogicalGroupAccessCheckBox = new ZenvitiaCheckBox();
			this.CopyOutputCheckBox = new ZenvitiaCheckBox();
			this.CopyWizardCheckbox = new ZenvitiaCheckBox();
			this.OkButton = new ZenvitiaButton();
			this.CancelButton2 = new ZenvitiaButton();
			this.BackPanel.SuspendLayout();
			this.AlsoCopyGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// BackPanel
			// 
			this.BackPanel.Controls.Add(this.OkButton);
			this.BackPanel.Controls.Add(this.CancelButton2);
			this.BackPanel.Controls.Add(this.AlsoCopyGroupBox);
			this.BackPanel.Controls.Add(this.CopyOutputCheckBox);
			this.BackPanel.Controls.Add(this.CopyDatabaseAccessCheckBox);
			this.BackPanel.Controls.Add(this.CopyWizardCheckbox);
			this.BackPanel.Controls.Add(this.CopyLogicalGroupAccessCheckBox);
			this.BackPanel.Controls.Add(this.zenvitiaLabel1);
			this.BackPanel.Controls.Add(this.DescriptionText);
			this.BackPanel.Controls.Add(this.DescriptionLabel);
			this.BackPanel.Controls.Add(this.HeaderLabel);
			this.BackPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
			this.BackPanel.Controls.SetChildIndex(this.DescriptionLabel, 0);
			this.BackPanel.Controls.SetChildIndex(this.DescriptionText, 0);
			this.BackPanel.Controls.SetChildIndex(this.zenvitiaLabel1, 0);
			this.BackPanel.Controls.SetChildIndex(this.CopyLogicalGroupAccessCheckBox, 0);
			this.BackPanel.Controls.SetChildIndex(this.CopyWizardCheckbox, 0);
			this.BackPanel.Controls.SetChildIndex(this.CopyDatabaseAccessCheckBox, 0);
			this.BackPanel.Controls.SetChildIndex(this.CopyOutputCheckBox, 0);
			this.BackPanel.Controls.SetChildIndex(this.AlsoCopyGroupBox, 0);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(8, 8);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(352, 16);
			this.HeaderLabel.TabIndex = 4;
			this.HeaderLabel.Text = "New user information";
			// 
			// zenvitiaLabel1
			// 
			this.zenvitiaLabel1.Location = new System.Drawing.Point(8, 10);
			this.zenvitiaLabel1.Name = "zenvitiaLabel1";
			this.zenvitiaLabel1.Size = new System.Drawing.Size(352, 16);
			this.zenvitiaLabel1.TabIndex = 11;
			this.zenvitiaLabel1.Text = "Enter the information for the new groups account";
			// 
			// DescriptionText
			// 
			this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.DescriptionText.Location = new System.Drawing.Point(96, 33);
			this.DescriptionText.Name = "DescriptionText";
			this.DescriptionText.Size = new System.Drawing.Size(256, 21);
			this.DescriptionText.TabIndex = 9;
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
			this.DescriptionLabel.Location = new System.Drawing.Point(16, 36);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(80, 16);
			this.DescriptionLabel.TabIndex = 8;
			this.DescriptionLabel.Text = "Description:";
			this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// AlsoCopyGroupBox
			// 
			this.AlsoCopyGroupBox.Controls.Add(this.CopySecAttribAccessCheckbox);
			this.AlsoCopyGroupBox.Controls.Add(this.CopyProgramAccessCheckbox);
			this.AlsoCopyGroupBox.Controls.Add(this.CopyViewAttributesCheckBox);
			this.AlsoCopyGroupBox.Controls.Add(this.CopyUsersCheckBox);
			this.AlsoCopyGroupBox.Location = new System.Drawing.Point(48, 57);
			this.AlsoCopyGroupBox.Name = "AlsoCopyGroupBox";
			this.AlsoCopyGroupBox.Size = new System.Drawing.Size(284, 99);
			this.AlsoCopyGroupBox.TabIndex = 12;
			this.AlsoCopyGroupBox.TabStop = false;
			this.AlsoCopyGroupBox.Text = "Copy";
			// 
			// CopySecAttribAccessCheckbox
			// 
			this.CopySecAttribAccessCheckbox.Location = new System.Drawing.Point(44, 75);
			this.CopySecAttribAccessCheckbox.Name = "CopySecAttribAccessCheckbox";
			this.CopySecAttribAccessCheckbox.Size = new System.Drawing.Size(194, 18);
			this.CopySecAttribAccessCheckbox.TabIndex = 15;
			this.CopySecAttribAccessCheckbox.Text = "Security Attribute Access Rights";
			// 
			// CopyProgramAccessCheckbox
			// 
			this.CopyProgramAccessCheckbox.Location = new System.Drawing.Point(44, 36);
			this.CopyProgramAccessCheckbox.Name = "CopyProgramAccessCheckbox";
			this.CopyProgramAccessCheckbox.Size = new System.Drawing.Size(194, 18);
			this.CopyProgramAccessCheckbox.TabIndex = 14;
			this.CopyProgramAccessCheckbox.Text = "Program Access Rights";
			// 
			// CopyViewAttributesCheckBox
			// 
			this.CopyViewAttributesCheckBox.Location = new System.Drawing.Point(44, 54);
			this.CopyViewAttributesCheckBox.Name = "CopyViewAttributesCheckBox";
			this.CopyViewAttributesCheckBox.Size = new System.Drawing.Size(196, 21);
			this.CopyViewAttributesCheckBox.TabIndex = 10;
			this.CopyViewAttributesCheckBox.Text = "Copy View Profile Associations";
			// 
			// CopyUsersCheckBox
			// 
			this.CopyUsersCheckBox.Location = new System.Drawing.Point(44, 18);
			this.CopyUsersCheckBox.Name = "CopyUsersCheckBox";
			this.CopyUsersCheckBox.Size = new System.Drawing.Size(194, 18);
			this.CopyUsersCheckBox.TabIndex = 8;
			this.CopyUsersCheckBox.Text = "User Associations";
			// 
			// CopyDatabaseAccessCheckBox
			// 
			this.CopyDatabaseAccessCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CopyDatabaseAccessCheckBox.Location = new System.Drawing.Point(19, 168);
			this.CopyDatabaseAccessCheckBox.Name = "CopyDatabaseAccessCheckBox";
			this.CopyDatabaseAccessCheckBox.Size = new System.Drawing.Size(163, 18);
			this.CopyDatabaseAccessCheckBox.TabIndex = 9;
			this.CopyDatabaseAccessCheckBox.Text = "Database Access Rights:";
			this.CopyDatabaseAccessCheckBox.Visible = false;
			// 
			// CopyLogicalGroupAccessCheckBox
			// 
			this.CopyLogicalGroupAccessCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CopyLogicalGroupAccessCheckBox.Location = new System.Drawing.Point(19, 168);
			this.CopyLogicalGroupAccessCheckBox.Name = "CopyLogicalGroupAccessCheckBox";
			this.CopyLogicalGroupAccessCheckBox.Size = new System.Drawing.Size(163, 18);
			this.CopyLogicalGroupAccessCheckBox.TabIndex = 11;
			this.CopyLogicalGroupAccessCheckBox.Text = "Logical Group Access Rights:";
			this.CopyLogicalGroupAccessCheckBox.Visible = false;
			// 
			// CopyOutputCheckBox
			// 
			this.CopyOutputCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CopyOutputCheckBox.Location = new System.Drawing.Point(32, 168);
			this.CopyOutputCheckBox.Name = "CopyOutputCheckBox";
			this.CopyOutputCheckBox.Size = new System.Drawing.Size(144, 18);
			this.CopyOutputCheckBox.TabIndex = 12;
			this.CopyOutputCheckBox.Text = "Report Access Rights:";
			this.CopyOutputCheckBox.Visible = false;
			// 
			// CopyWizardCheckbox
			// 
			this.CopyWizardCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CopyWizardCheckbox.Location = new System.Drawing.Point(32, 168);
			this.CopyWizardCheckbox.Name = "CopyWizardCheckbox";
			this.CopyWizardCheckbox.Size = new System.Drawing.Size(144, 18);
			this.CopyWizardCheckbox.TabIndex = 13;
			this.CopyWizardCheckbox.Text = "Wizard Access Rights:";
			this.CopyWizardCheckbox.Visible = false;
			// 
			// OkButton
			// 
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(200, 196);
			this.OkButton.Name = "OkButton";
			this.OkButton.TabIndex = 14;
			this.OkButton.Text = "Ok";
			// 
			// CancelButton2
			// 
			this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton2.Location = new System.Drawing.Point(288, 196);
			this.CancelButton2.Name = "CancelButton2";
			this.CancelButton2.TabIndex = 15;
			this.CancelButton2.Text = "Cancel";
			// 
			// GroupCopyDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(376, 230);
			this.Name = "GroupCopyDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Copy Group";
			this.Validating += new System.ComponentModel.CancelEventHandler(this.GroupCopy_Validating);
			this.BackPanel.ResumeLayout(false);
			this.AlsoCopyGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		public string Description
		{
			// Returned untrimmed, so leading or trailing spaces reach the caller.
			get { return this.DescriptionText.Text; }
		}

		/// <summary>
		/// Each Copy property reflects its checkbox at the moment it is read.
		/// </summary>
		public bool CopyUsers
		{
			get { return this.CopyUsersCheckBox.Checked; }
		}

		public bool CopyProgramAccess
		{
			get { return this.CopyProgramAccessCheckbox.Checked; }
		}

		public bool CopySecurityAttribAccess
		{
			get { return this.CopySecAttribAccessCheckbox.Checked; }
		}

		public bool CopyViewAttributes
		{
			get { return this.CopyViewAttributesCheckBox.Checked; }
		}

		/// <summary>
		/// Attached to the form's own Validating event in InitializeComponent.
		/// </summary>
		private void GroupCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only an exactly empty box is rejected; spaces alone pass. Setting Cancel keeps the
			// focus here until text is entered.
			if (this.DescriptionText.Text == "") {
				ZenvitiaMessageBox.Show("Please enter a Description for the new groups account.");
				e.Cancel = true;
			}
		}
	}
}
