/*
 * A modal dialog that collects a name, a login name and three copy options, then hands them to its
 * caller through read-only properties that read the controls directly. The caller shows the dialog
 * and reads those properties once it closes with OK. The form's Validating handler shows a message
 * box and cancels validation when either name field is empty.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Security;
using Caldalix.Suite.Admin.ViewProfile;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// The caller reads the properties below once the dialog closes with OK.
	/// </summary>
	public class UserCopy : Caldalix.UI.ZenvitiaForm
	{
		private Caldalix.UI.ZenvitiaLabel HeaderLabel;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel1;
		/// <summary>
		/// Its DialogResult is OK, so clicking it closes the dialog with the result the caller
		/// checks before reading the properties; CancelButton2 does the same with Cancel.
		/// </summary>
		private Caldalix.UI.ZenvitiaButton OkButton;
		private Caldalix.UI.ZenvitiaCheckBox CopyViewAttributesCheckBox;
		private Caldalix.UI.ZenvitiaCheckBox CopySecurityAttributesCheckBox;
		private Caldalix.UI.ZenvitiaCheckBox CopyGroupMembershipCheckBox;
		private Caldalix.UI.ZenvitiaTextBox UserNameText;
		private Caldalix.UI.ZenvitiaLabel UserNameLabel;
		private Caldalix.UI.ZenvitiaButton CancelButton2;
		private Caldalix.UI.ZenvitiaLabel LoginNameLabel;
		private Caldalix.UI.ZenvitiaTextBox LoginNameText;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UserCopy()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, never from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.CopyViewAttributesCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopySecurityAttributesCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyGroupMembershipCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
            this.OkButton = new Caldalix.UI.ZenvitiaButton();
            this.UserNameText = new Caldalix.UI.ZenvitiaTextBox();
            this.UserNameLabel = new Caldalix.UI.ZenvitiaLabel();
            this.CancelButton2 = new Caldalix.UI.ZenvitiaButton();
            this.LoginNameText = new Caldalix.UI.ZenvitiaTextBox();
            this.LoginNameLabel = new Caldalix.UI.ZenvitiaLabel();
            this.BackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.LoginNameText);
            this.BackPanel.Controls.Add(this.LoginNameLabel);
            this.BackPanel.Controls.Add(this.CancelButton2);
            this.BackPanel.Controls.Add(this.zenvitiaLabel1);
            this.BackPanel.Controls.Add(this.OkButton);
            this.BackPanel.Controls.Add(this.UserNameText);
            this.BackPanel.Controls.Add(this.UserNameLabel);
            this.BackPanel.Controls.Add(this.CopyViewAttributesCheckBox);
            this.BackPanel.Controls.Add(this.CopySecurityAttributesCheckBox);
            this.BackPanel.Controls.Add(this.CopyGroupMembershipCheckBox);
            this.BackPanel.Controls.Add(this.HeaderLabel);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Name = "BackPanel";
            this.BackPanel.Size = new System.Drawing.Size(368, 198);
            // 
            // CopyViewAttributesCheckBox
            // 
            this.CopyViewAttributesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CopyViewAttributesCheckBox.Location = new System.Drawing.Point(16, 139);
            this.CopyViewAttributesCheckBox.Name = "CopyViewAttributesCheckBox";
            this.CopyViewAttributesCheckBox.Size = new System.Drawing.Size(184, 16);
            this.CopyViewAttributesCheckBox.TabIndex = 7;
            this.CopyViewAttributesCheckBox.Text = "Copy View Attributes:";
            // 
            // CopySecurityAttributesCheckBox
            // 
            this.CopySecurityAttributesCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CopySecurityAttributesCheckBox.Location = new System.Drawing.Point(16, 115);
            this.CopySecurityAttributesCheckBox.Name = "CopySecurityAttributesCheckBox";
            this.CopySecurityAttributesCheckBox.Size = new System.Drawing.Size(184, 16);
            this.CopySecurityAttributesCheckBox.TabIndex = 6;
            this.CopySecurityAttributesCheckBox.Text = "Copy Security Attributes:";
            // 
            // CopyGroupMembershipCheckBox
            // 
            this.CopyGroupMembershipCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CopyGroupMembershipCheckBox.Location = new System.Drawing.Point(16, 91);
            this.CopyGroupMembershipCheckBox.Name = "CopyGroupMembershipCheckBox";
            this.CopyGroupMembershipCheckBox.Size = new System.Drawing.Size(184, 16);
            this.CopyGroupMembershipCheckBox.TabIndex = 5;
            this.CopyGroupMembershipCheckBox.Text = "Copy Group Membership:";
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
            this.zenvitiaLabel1.Text = "Enter the information for the new user account";
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(192, 164);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 10;
            this.OkButton.Text = "Ok";
            // 
            // UserNameText
            // 
            this.UserNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.UserNameText.Location = new System.Drawing.Point(96, 35);
            this.UserNameText.Name = "UserNameText";
            this.UserNameText.Size = new System.Drawing.Size(256, 21);
            this.UserNameText.TabIndex = 9;
            this.UserNameText.Text = "";
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.BackColor = System.Drawing.SystemColors.Control;
            this.UserNameLabel.Location = new System.Drawing.Point(16, 38);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(80, 16);
            this.UserNameLabel.TabIndex = 8;
            this.UserNameLabel.Text = "User Name:";
            // 
            // CancelButton2
            // 
            this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.Location = new System.Drawing.Point(280, 162);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.TabIndex = 12;
            this.CancelButton2.Text = "Cancel";
            // 
            // LoginNameText
            // 
            this.LoginNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.LoginNameText.Location = new System.Drawing.Point(96, 64);
            this.LoginNameText.Name = "LoginNameText";
            this.LoginNameText.Size = new System.Drawing.Size(256, 21);
            this.LoginNameText.TabIndex = 14;
            this.LoginNameText.Text = "";
            // 
            // LoginNameLabel
            // 
            this.LoginNameLabel.BackColor = System.Drawing.SystemColors.Control;
            this.LoginNameLabel.Location = new System.Drawing.Point(16, 66);
            this.LoginNameLabel.Name = "LoginNameLabel";
            this.LoginNameLabel.Size = new System.Drawing.Size(80, 16);
            this.LoginNameLabel.TabIndex = 13;
            this.LoginNameLabel.Text = "Login Name:";
            // 
            // UserCopy
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(376, 232);
            this.DockPadding.Bottom = 4;
            this.DockPadding.Left = 4;
            this.DockPadding.Right = 4;
            this.DockPadding.Top = 30;
            this.Name = "UserCopy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy Profile";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.UserCopy_Validating);
            this.BackPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Reads the live text box, so callers should read it after ShowDialog returns OK and
		/// before the form is disposed.
		/// </summary>
		public string UserName
		{
			get { return UserNameText.Text;}
		}

        /// <summary>
        /// Like UserName, this reads the text box live, and an empty value is caught only by the
        /// Validating handler.
        /// </summary>
        public string LoginName
        {
            get { return LoginNameText.Text; }
        }

		/// <summary>
		/// InitializeComponent sets no Checked value on the three option boxes, so each reads false
		/// unless the user ticks it.
		/// </summary>
		public bool CopyGroupMembership
		{
			get {return CopyGroupMembershipCheckBox.Checked;}
		}

		public bool CopySecurityAttributes
		{
			get {return CopySecurityAttributesCheckBox.Checked;}
		}

		public bool CopyViewAttributes
		{
			get {return CopyViewAttributesCheckBox.Checked;}
		}

		/// <summary>
		/// Both checks always run, so two empty fields give two message boxes in turn. Only an
		/// exact empty string is rejected; spaces pass.
		/// </summary>
		private void UserCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (UserNameText.Text == "")
            {
                MessageBox.Show("Please enter a User name for the new user.");
                // Cancel is only ever set to true here and never reset, so a failed first check
                // stands even when the login name is filled.
                e.Cancel = true;
            }

            if (LoginNameText.Text == "")
            {
                MessageBox.Show("Please enter a Login name for the new user.");
                e.Cancel = true;
            }
        }
	}
}
