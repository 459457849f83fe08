/*
 * Collects the old password and a new one typed twice; both new-password boxes share one
 * TextChanged handler that enables OK, and the two getters read the text boxes directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Authentication
{
	/// <summary>
	/// Asks for the current password and a new one (typed twice). OK is enabled only while the
	/// new password is given and both entries of it agree.
	/// </summary>
	public class PasswordResetForm : Form
	{
		private Label oldLabel;
		private Label newLabel;
		private Label verifyLabel;
		private TextBox oldText;
		private TextBox newText;
		private TextBox verifyText;
		private Button okButton;
		private Button cancelButton;

		public PasswordResetForm()
		{
			InitializeComponent();
		}

		public string PasswordOld
		{
			get { return this.oldText.Text; }
		}

		public string PasswordNew
		{
			get { return this.newText.Text; }
		}

		private void InitializeComponent()
		{
			this.oldLabel = new Label();
			this.newLabel = new Label();
			this.verifyLabel = new Label();
			this.oldText = new TextBox();
			this.newText = new TextBox();
			this.verifyText = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();

			this.oldLabel.Location = new Point(12, 15);
			this.oldLabel.Size = new Size(110, 20);
			this.oldLabel.Text = "&Old password:";
			this.oldText.Location = new Point(128, 12);
			this.oldText.Size = new Size(200, 21);
			this.oldText.Name = "oldText";
			this.oldText.UseSystemPasswordChar = true;
			this.oldText.TabIndex = 0;

			this.newLabel.Location = new Point(12, 45);
			this.newLabel.Size = new Size(110, 20);
			this.newLabel.Text = "&New password:";
			this.newText.Location = new Point(128, 42);
			this.newText.Size = new Size(200, 21);
			this.newText.Name = "newText";
			this.newText.UseSystemPasswordChar = true;
			this.newText.TabIndex = 1;
			this.newText.TextChanged += new EventHandler(this.passwordText_TextChanged);

			this.verifyLabel.Location = new Point(12, 75);
			this.verifyLabel.Size = new Size(110, 20);
			this.verifyLabel.Text = "&Verify password:";
			this.verifyText.Location = new Point(128, 72);
			this.verifyText.Size = new Size(200, 21);
			this.verifyText.Name = "verifyText";
			this.verifyText.UseSystemPasswordChar = true;
			this.verifyText.TabIndex = 2;
			this.verifyText.TextChanged += new EventHandler(this.passwordText_TextChanged);

			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Enabled = false;
			this.okButton.Location = new Point(172, 108);
			this.okButton.Size = new Size(75, 23);
			this.okButton.Name = "okButton";
			this.okButton.Text = "OK";
			this.okButton.TabIndex = 3;

			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(253, 108);
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Text = "Cancel";
			this.cancelButton.TabIndex = 4;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(340, 143);
			this.Controls.Add(this.oldLabel);
			this.Controls.Add(this.oldText);
			this.Controls.Add(this.newLabel);
			this.Controls.Add(this.newText);
			this.Controls.Add(this.verifyLabel);
			this.Controls.Add(this.verifyText);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordResetForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Reset Password";
			this.ResumeLayout(false);
		}

		private void passwordText_TextChanged(object sender, EventArgs e)
		{
			// Runs after an edit to either new-password box: "abc" and "abc" enables OK, while
			// "abc" and "ab", or two empty boxes, disable it. The old password is not checked.
			this.okButton.Enabled = this.newText.Text.Length != 0 && this.newText.Text == this.verifyText.Text;
		}
	}
}
