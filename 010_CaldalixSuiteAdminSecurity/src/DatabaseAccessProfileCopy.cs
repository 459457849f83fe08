// Written for this build from its caller (DatabaseAttributeImplementation.CopyDatabaseAccessProfile), after CorpTaskAccessProfileCopy beside it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	public class DatabaseAccessProfileCopy : Caldalix.UI.ZenvitiaForm
	{
		private Caldalix.UI.ZenvitiaLabel DescriptionLabel;
		private Caldalix.UI.ZenvitiaTextBox DescriptionText;
		private Caldalix.UI.ZenvitiaButton OkButton;
		private Caldalix.UI.ZenvitiaLabel HeaderLabel;
		private Caldalix.UI.ZenvitiaButton CancelButton2;
		private Caldalix.UI.ZenvitiaCheckBox CopyTableAccessCheck;
		private Caldalix.UI.ZenvitiaCheckBox CopyColumnAccessCheck;
		private Caldalix.UI.ZenvitiaCheckBox CopyRowAccessCheck;
		private System.ComponentModel.IContainer components;

		public DatabaseAccessProfileCopy()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null) 
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DescriptionLabel = new Caldalix.UI.ZenvitiaLabel();
			this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
			this.OkButton = new Caldalix.UI.ZenvitiaButton();
			this.CancelButton2 = new Caldalix.UI.ZenvitiaButton();
			this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
			this.CopyTableAccessCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.CopyColumnAccessCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.CopyRowAccessCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.BackPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BackPanel
			// 
			this.BackPanel.Controls.Add(this.HeaderLabel);
			this.BackPanel.Controls.Add(this.CancelButton2);
			this.BackPanel.Controls.Add(this.OkButton);
			this.BackPanel.Controls.Add(this.DescriptionText);
			this.BackPanel.Controls.Add(this.DescriptionLabel);
			this.BackPanel.Controls.Add(this.CopyTableAccessCheck);
			this.BackPanel.Controls.Add(this.CopyColumnAccessCheck);
			this.BackPanel.Controls.Add(this.CopyRowAccessCheck);
			this.BackPanel.Location = new System.Drawing.Point(4, 30);
			this.BackPanel.Size = new System.Drawing.Size(368, 176);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(16, 36);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(80, 16);
			this.DescriptionLabel.TabIndex = 0;
			this.DescriptionLabel.Text = "Description:";
			// 
			// DescriptionText
			// 
			this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.DescriptionText.Location = new System.Drawing.Point(96, 33);
			this.DescriptionText.Name = "DescriptionText";
			this.DescriptionText.Size = new System.Drawing.Size(256, 21);
			this.DescriptionText.TabIndex = 1;
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(192, 140);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "OK";
			// 
			// CancelButton2
			// 
			this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton2.Location = new System.Drawing.Point(280, 140);
			this.CancelButton2.Name = "CancelButton2";
			this.CancelButton2.Size = new System.Drawing.Size(75, 23);
			this.CancelButton2.TabIndex = 3;
			this.CancelButton2.Text = "Cancel";
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(8, 8);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(352, 16);
			this.HeaderLabel.TabIndex = 4;
			this.HeaderLabel.Text = "Enter a description for the new profile";
			// 
			// CopyTableAccessCheck
			// 
			this.CopyTableAccessCheck.Checked = true;
			this.CopyTableAccessCheck.Location = new System.Drawing.Point(96, 72);
			this.CopyTableAccessCheck.Name = "CopyTableAccessCheck";
			this.CopyTableAccessCheck.Size = new System.Drawing.Size(256, 18);
			this.CopyTableAccessCheck.TabIndex = 5;
			this.CopyTableAccessCheck.Text = "Copy table access rights";
			// 
			// CopyColumnAccessCheck
			// 
			this.CopyColumnAccessCheck.Checked = true;
			this.CopyColumnAccessCheck.Location = new System.Drawing.Point(96, 92);
			this.CopyColumnAccessCheck.Name = "CopyColumnAccessCheck";
			this.CopyColumnAccessCheck.Size = new System.Drawing.Size(256, 18);
			this.CopyColumnAccessCheck.TabIndex = 6;
			this.CopyColumnAccessCheck.Text = "Copy column access rights";
			// 
			// CopyRowAccessCheck
			// 
			this.CopyRowAccessCheck.Checked = true;
			this.CopyRowAccessCheck.Location = new System.Drawing.Point(96, 112);
			this.CopyRowAccessCheck.Name = "CopyRowAccessCheck";
			this.CopyRowAccessCheck.Size = new System.Drawing.Size(256, 18);
			this.CopyRowAccessCheck.TabIndex = 7;
			this.CopyRowAccessCheck.Text = "Copy row access rights";
			// 
			// DatabaseAccessProfileCopy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(376, 210);
			this.Name = "DatabaseAccessProfileCopy";
			this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Copy Profile";
			this.Validating += new System.ComponentModel.CancelEventHandler(this.DatabaseAccessProfileCopy_Validating);
			this.BackPanel.ResumeLayout(false);
			this.BackPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Returns the text exactly as typed, without trimming.
		/// </summary>
		public string Description
		{
			get { return DescriptionText.Text; }
		}

		public bool CopyTableAccessRights
		{
			get { return CopyTableAccessCheck.Checked; }
		}

		public bool CopyColumnAccessRights
		{
			get { return CopyColumnAccessCheck.Checked; }
		}

		public bool CopyRowAccessRights
		{
			get { return CopyRowAccessCheck.Checked; }
		}

		/// <summary>
		/// Only an empty string is refused; a description of spaces alone passes. Setting Cancel
		/// keeps the dialog open after the message.
		/// </summary>
		private void DatabaseAccessProfileCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DescriptionText.Text == "")
			{
				MessageBox.Show("Please enter a description for the new profile.");
				e.Cancel = true;
			}
		}
	}
}
