/*
 * An admin editor that binds SMTP e-mail settings from a SuiteEmailSettings object to its controls
 * and refuses to validate while the password and its confirmation differ. Bind reads the data
 * field that SetData stores, so the object must be set before binding. Two checkboxes enable or
 * disable their groups of fields. A mismatch is flagged by an error icon beside the confirmation
 * box, hidden while either password box has focus and recomputed when focus leaves it.
 */
using Caldalix.UI;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Edits e-mail server information for system settings.
	/// </summary>
	public class SuiteEmailSettingsEditor : AdminEditor
	{
		private SuiteEmailSettings data;
		private ZenvitiaGroupBox enabledGroup;
		private ZenvitiaCheckBox requiresAuthenticationCheck;
		private ZenvitiaTextBox addressText;
		private ZenvitiaGroupBox requiresAuthenticationGroup;
		private ZenvitiaTextBox loginText;
		private ZenvitiaTextBox passwordText;
		private ZenvitiaTextBox passwordConfirmationText;
		private ZenvitiaErrorProvider errorProvider;
		private ZenvitiaDataLabel TLSLabel;
		private ZenvitiaCheckBox enableTLSCheck;
		private ZenvitiaGroupBox zenvitiaGroupBox1;
		private ZenvitiaTextBox emailBaseURLText;
		private ZenvitiaCheckBox enabledCheck;
		private System.ComponentModel.IContainer components;

		public SuiteEmailSettingsEditor()
		{
			InitializeComponent();
			mainCaption = "E-mail";
		}

		/// <summary>
		/// Toggles TRUE (error is shown) and FALSE (error is hidden) for the password confirmation error.
		/// </summary>
		private bool PasswordConfirmationErrorVisible
		{
			get
			{
				return errorProvider.GetError(passwordConfirmationText) != null;
			}
			set
			{
				// image assumes increasing width area, therefore decreasing area to the
				// image size
				if (value)
				{
					// Docking left and narrowing by the icon width leaves room for the icon beside
					// the box; a 184-pixel password box and 16-pixel icon give a 168-pixel
					// confirmation box.
					passwordConfirmationText.Dock = DockStyle.Left;
					passwordConfirmationText.Width = passwordText.Width - errorProvider.Icon.Width;
					errorProvider.SetError(passwordConfirmationText, "The passwords do not match");
				}
				else
				{
					// Fill restores the full width once the icon is gone.
					passwordConfirmationText.Dock = DockStyle.Fill;
					errorProvider.SetError(passwordConfirmationText, null);
				}
            }
		}

		/// <summary>
		/// Gets TRUE (the passwords match) and FALSE (they do not).
		/// </summary>
		private bool PasswordConfirmed
		{
			get
			{
				return passwordText.Text == passwordConfirmationText.Text;
			}
		}

		protected override void Bind()
		{
			enabledCheck.DataBindings.Add("SafeBind", data, "EnableServerSideEmailing");
			addressText.DataBindings.Add("SafeStringBind", data, "SmtpServerAddress");
			enableTLSCheck.DataBindings.Add("SafeBind", data, "EnableTLS");
			requiresAuthenticationCheck.DataBindings.Add("SafeBind", data, "SmtpRequiresAuthentication");
			loginText.DataBindings.Add("SafeStringBind", data, "SmtpServerLogin");
			passwordText.DataBindings.Add("SafeStringBind", data, "SmtpServerPassword");
			// The confirmation box is not bound, so it is seeded from the bound password and a
			// freshly loaded record counts as confirmed. This must follow the password binding,
			// because the password's TextChanged handler empties the confirmation.
			passwordConfirmationText.Text = passwordText.Text;
			emailBaseURLText.DataBindings.Add("SafeStringBind", data, "EmailBaseURL");

			base.Bind();
		}

		private void ZenvitiaTextBox_Enter(object sender, System.EventArgs e)
		{
			// Hides the error while either password box is being edited.
			PasswordConfirmationErrorVisible = false;
		}

		private void ZenvitiaTextBox_Validated(object sender, System.EventArgs e)
		{
			// Compares both boxes after either one loses focus.
			PasswordConfirmationErrorVisible = !PasswordConfirmed;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void enabledCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The group starts disabled in the designer, so this keeps it in step with the
			// checkbox, including when binding sets it.
			enabledGroup.Enabled = enabledCheck.Checked;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Caldalix.UI.ZenvitiaFieldLabel addressLabel;
			Caldalix.UI.ZenvitiaFieldLabel passwordConfirmationLabel;
			Caldalix.UI.ZenvitiaFieldLabel loginLabel;
			Caldalix.UI.ZenvitiaFieldLabel passwordLabel;
			Caldalix.UI.ZenvitiaTableLayoutPanel enabledTable;
			Caldalix.UI.ZenvitiaPanel requiresAuthenticationPanel;
			Caldalix.UI.ZenvitiaTableLayoutPanel requiresAuthenticationTable;
			Caldalix.UI.ZenvitiaTableLayoutPanel zenvitiaTableLayoutPanel1;
			Caldalix.UI.ZenvitiaFieldLabel emailBaseUrlLabel;
			this.addressText = new Caldalix.UI.ZenvitiaTextBox();
			this.passwordConfirmationText = new Caldalix.UI.ZenvitiaTextBox();
			this.loginText = new Caldalix.UI.ZenvitiaTextBox();
			this.passwordText = new Caldalix.UI.ZenvitiaTextBox();
			this.requiresAuthenticationCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.requiresAuthenticationGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.TLSLabel = new Caldalix.UI.ZenvitiaDataLabel();
			this.enableTLSCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.emailBaseURLText = new Caldalix.UI.ZenvitiaTextBox();
			this.enabledCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.enabledGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.errorProvider = new Caldalix.UI.ZenvitiaErrorProvider();
			this.zenvitiaGroupBox1 = new Caldalix.UI.ZenvitiaGroupBox();
			addressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			passwordConfirmationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			loginLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			passwordLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			enabledTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			requiresAuthenticationPanel = new Caldalix.UI.ZenvitiaPanel();
			requiresAuthenticationTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			zenvitiaTableLayoutPanel1 = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			emailBaseUrlLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			enabledTable.SuspendLayout();
			requiresAuthenticationPanel.SuspendLayout();
			this.requiresAuthenticationGroup.SuspendLayout();
			requiresAuthenticationTable.SuspendLayout();
			zenvitiaTableLayoutPanel1.SuspendLayout();
			this.enabledGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.zenvitiaGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(368, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 345);
			this.ButtonPanel.TabIndex = 1;
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.zenvitiaGroupBox1);
			this.ClientPanel.Controls.Add(this.enabledCheck);
			this.ClientPanel.Controls.Add(this.enabledGroup);
			this.ClientPanel.Size = new System.Drawing.Size(368, 313);
			this.ClientPanel.TabIndex = 0;
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(368, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(368, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(456, 349);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(456, 437);
			// 
			// TopPanel
			// 
			this.TopPanel.TabIndex = 1;
			// 
			// addressLabel
			// 
			addressLabel.AssociatedControl = this.addressText;
			addressLabel.Dock = System.Windows.Forms.DockStyle.Left;
			addressLabel.Location = new System.Drawing.Point(0, 0);
			addressLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			addressLabel.Name = "addressLabel";
			addressLabel.Size = new System.Drawing.Size(140, 32);
			addressLabel.TabIndex = 1;
			addressLabel.Text = "SMTP server &address:";
			// 
			// addressText
			// 
			this.addressText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.addressText.Location = new System.Drawing.Point(148, 6);
			this.addressText.Margin = new System.Windows.Forms.Padding(4, 6, 0, 4);
			this.addressText.Name = "addressText";
			this.addressText.Size = new System.Drawing.Size(196, 20);
			this.addressText.TabIndex = 1;
			// 
			// passwordConfirmationLabel
			// 
			passwordConfirmationLabel.AssociatedControl = this.passwordConfirmationText;
			passwordConfirmationLabel.Dock = System.Windows.Forms.DockStyle.Left;
			passwordConfirmationLabel.Location = new System.Drawing.Point(0, 64);
			passwordConfirmationLabel.Name = "passwordConfirmationLabel";
			passwordConfirmationLabel.Size = new System.Drawing.Size(128, 32);
			passwordConfirmationLabel.TabIndex = 5;
			passwordConfirmationLabel.Text = "Confirm password:";
			// 
			// passwordConfirmationText
			// 
			this.passwordConfirmationText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.passwordConfirmationText.Location = new System.Drawing.Point(136, 70);
			this.passwordConfirmationText.Name = "passwordConfirmationText";
			this.passwordConfirmationText.Size = new System.Drawing.Size(184, 20);
			this.passwordConfirmationText.TabIndex = 5;
			this.passwordConfirmationText.UseSystemPasswordChar = true;
			this.passwordConfirmationText.Enter += new System.EventHandler(this.ZenvitiaTextBox_Enter);
			this.passwordConfirmationText.Validated += new System.EventHandler(this.ZenvitiaTextBox_Validated);
			// 
			// loginLabel
			// 
			loginLabel.AssociatedControl = this.loginText;
			loginLabel.Dock = System.Windows.Forms.DockStyle.Left;
			loginLabel.Location = new System.Drawing.Point(0, 0);
			loginLabel.Name = "loginLabel";
			loginLabel.Size = new System.Drawing.Size(128, 32);
			loginLabel.TabIndex = 1;
			loginLabel.Text = "SMTP server &login:";
			// 
			// loginText
			// 
			this.loginText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.loginText.Location = new System.Drawing.Point(136, 6);
			this.loginText.Name = "loginText";
			this.loginText.Size = new System.Drawing.Size(184, 20);
			this.loginText.TabIndex = 1;
			// 
			// passwordLabel
			// 
			passwordLabel.AssociatedControl = this.passwordText;
			passwordLabel.Dock = System.Windows.Forms.DockStyle.Left;
			passwordLabel.Location = new System.Drawing.Point(0, 32);
			passwordLabel.Name = "passwordLabel";
			passwordLabel.Size = new System.Drawing.Size(128, 32);
			passwordLabel.TabIndex = 3;
			passwordLabel.Text = "SMTP server &password:";
			// 
			// passwordText
			// 
			this.passwordText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.passwordText.Location = new System.Drawing.Point(136, 38);
			this.passwordText.Name = "passwordText";
			this.passwordText.Size = new System.Drawing.Size(184, 20);
			this.passwordText.TabIndex = 3;
			this.passwordText.UseSystemPasswordChar = true;
			this.passwordText.TextChanged += new System.EventHandler(this.passwordText_TextChanged);
			this.passwordText.Enter += new System.EventHandler(this.ZenvitiaTextBox_Enter);
			this.passwordText.Validated += new System.EventHandler(this.ZenvitiaTextBox_Validated);
			// 
			// enabledTable
			// 
			enabledTable.AutoSize = true;
			enabledTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			enabledTable.ColumnCount = 2;
			enabledTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			enabledTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			enabledTable.Controls.Add(addressLabel, 0, 0);
			enabledTable.Controls.Add(this.addressText, 1, 0);
			enabledTable.Controls.Add(requiresAuthenticationPanel, 0, 2);
			enabledTable.Controls.Add(this.TLSLabel, 0, 1);
			enabledTable.Controls.Add(this.enableTLSCheck, 1, 1);
			enabledTable.Dock = System.Windows.Forms.DockStyle.Fill;
			enabledTable.Location = new System.Drawing.Point(12, 21);
			enabledTable.Name = "enabledTable";
			enabledTable.RowCount = 4;
			enabledTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			enabledTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			enabledTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			enabledTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			enabledTable.Size = new System.Drawing.Size(344, 189);
			enabledTable.TabIndex = 0;
			// 
			// requiresAuthenticationPanel
			// 
			requiresAuthenticationPanel.AutoSize = true;
			requiresAuthenticationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			enabledTable.SetColumnSpan(requiresAuthenticationPanel, 2);
			requiresAuthenticationPanel.Controls.Add(this.requiresAuthenticationCheck);
			requiresAuthenticationPanel.Controls.Add(this.requiresAuthenticationGroup);
			requiresAuthenticationPanel.Dock = System.Windows.Forms.DockStyle.Top;
			requiresAuthenticationPanel.Location = new System.Drawing.Point(0, 60);
			requiresAuthenticationPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			requiresAuthenticationPanel.Name = "requiresAuthenticationPanel";
			requiresAuthenticationPanel.Size = new System.Drawing.Size(344, 129);
			requiresAuthenticationPanel.TabIndex = 2;
			// 
			// requiresAuthenticationCheck
			// 
			this.requiresAuthenticationCheck.AutoSize = true;
			this.requiresAuthenticationCheck.Location = new System.Drawing.Point(8, 0);
			this.requiresAuthenticationCheck.Name = "requiresAuthenticationCheck";
			this.requiresAuthenticationCheck.Size = new System.Drawing.Size(138, 17);
			this.requiresAuthenticationCheck.TabIndex = 0;
			this.requiresAuthenticationCheck.Text = "Requires a&uthentication";
			this.requiresAuthenticationCheck.CheckedChanged += new System.EventHandler(this.requiresAuthenticationCheck_CheckedChanged);
			// 
			// requiresAuthenticationGroup
			// 
			this.requiresAuthenticationGroup.AutoSize = true;
			this.requiresAuthenticationGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.requiresAuthenticationGroup.Controls.Add(requiresAuthenticationTable);
			this.requiresAuthenticationGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.requiresAuthenticationGroup.Enabled = false;
			this.requiresAuthenticationGroup.Location = new System.Drawing.Point(0, 0);
			this.requiresAuthenticationGroup.Name = "requiresAuthenticationGroup";
			this.requiresAuthenticationGroup.Size = new System.Drawing.Size(344, 129);
			this.requiresAuthenticationGroup.TabIndex = 3;
			this.requiresAuthenticationGroup.TabStop = false;
			// 
			// requiresAuthenticationTable
			// 
			requiresAuthenticationTable.AutoSize = true;
			requiresAuthenticationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			requiresAuthenticationTable.ColumnCount = 2;
			requiresAuthenticationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			requiresAuthenticationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			requiresAuthenticationTable.Controls.Add(passwordConfirmationLabel, 0, 2);
			requiresAuthenticationTable.Controls.Add(loginLabel, 0, 0);
			requiresAuthenticationTable.Controls.Add(this.passwordConfirmationText, 1, 2);
			requiresAuthenticationTable.Controls.Add(this.loginText, 1, 0);
			requiresAuthenticationTable.Controls.Add(passwordLabel, 0, 1);
			requiresAuthenticationTable.Controls.Add(this.passwordText, 1, 1);
			requiresAuthenticationTable.Dock = System.Windows.Forms.DockStyle.Top;
			requiresAuthenticationTable.Location = new System.Drawing.Point(12, 21);
			requiresAuthenticationTable.Name = "requiresAuthenticationTable";
			requiresAuthenticationTable.RowCount = 3;
			requiresAuthenticationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			requiresAuthenticationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			requiresAuthenticationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			requiresAuthenticationTable.Size = new System.Drawing.Size(320, 96);
			requiresAuthenticationTable.TabIndex = 4;
			// 
			// TLSLabel
			// 
			this.TLSLabel.Location = new System.Drawing.Point(4, 36);
			this.TLSLabel.Name = "TLSLabel";
			this.TLSLabel.Size = new System.Drawing.Size(136, 20);
			this.TLSLabel.TabIndex = 3;
			this.TLSLabel.Text = "Enable TLS:";
			this.TLSLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// enableTLSCheck
			// 
			this.enableTLSCheck.Location = new System.Drawing.Point(148, 36);
			this.enableTLSCheck.Name = "enableTLSCheck";
			this.enableTLSCheck.Size = new System.Drawing.Size(21, 20);
			this.enableTLSCheck.TabIndex = 4;
			this.enableTLSCheck.UseVisualStyleBackColor = true;
			// 
			// zenvitiaTableLayoutPanel1
			// 
			zenvitiaTableLayoutPanel1.AutoSize = true;
			zenvitiaTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			zenvitiaTableLayoutPanel1.ColumnCount = 2;
			zenvitiaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			zenvitiaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			zenvitiaTableLayoutPanel1.Controls.Add(emailBaseUrlLabel, 0, 0);
			zenvitiaTableLayoutPanel1.Controls.Add(this.emailBaseURLText, 1, 0);
			zenvitiaTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			zenvitiaTableLayoutPanel1.Location = new System.Drawing.Point(12, 21);
			zenvitiaTableLayoutPanel1.Name = "zenvitiaTableLayoutPanel1";
			zenvitiaTableLayoutPanel1.RowCount = 3;
			zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			zenvitiaTableLayoutPanel1.Size = new System.Drawing.Size(344, 32);
			zenvitiaTableLayoutPanel1.TabIndex = 4;
			// 
			// emailBaseUrlLabel
			// 
			emailBaseUrlLabel.AssociatedControl = this.emailBaseURLText;
			emailBaseUrlLabel.Dock = System.Windows.Forms.DockStyle.Left;
			emailBaseUrlLabel.Location = new System.Drawing.Point(0, 0);
			emailBaseUrlLabel.Name = "emailBaseUrlLabel";
			emailBaseUrlLabel.Size = new System.Drawing.Size(140, 32);
			emailBaseUrlLabel.TabIndex = 1;
			emailBaseUrlLabel.Text = "Email base URL:";
			// 
			// emailBaseURLText
			// 
			this.emailBaseURLText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.emailBaseURLText.Location = new System.Drawing.Point(148, 6);
			this.emailBaseURLText.Name = "emailBaseURLText";
			this.emailBaseURLText.Size = new System.Drawing.Size(196, 20);
			this.emailBaseURLText.TabIndex = 1;
			// 
			// enabledCheck
			// 
			this.enabledCheck.AutoSize = true;
			this.enabledCheck.Location = new System.Drawing.Point(8, 0);
			this.enabledCheck.Name = "enabledCheck";
			this.enabledCheck.Size = new System.Drawing.Size(164, 17);
			this.enabledCheck.TabIndex = 0;
			this.enabledCheck.Text = "Server-side e-mailing &enabled";
			this.enabledCheck.CheckedChanged += new System.EventHandler(this.enabledCheck_CheckedChanged);
			// 
			// enabledGroup
			// 
			this.enabledGroup.AutoSize = true;
			this.enabledGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.enabledGroup.Controls.Add(enabledTable);
			this.enabledGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.enabledGroup.Enabled = false;
			this.enabledGroup.Location = new System.Drawing.Point(0, 0);
			this.enabledGroup.Name = "enabledGroup";
			this.enabledGroup.Size = new System.Drawing.Size(368, 222);
			this.enabledGroup.TabIndex = 1;
			this.enabledGroup.TabStop = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// zenvitiaGroupBox1
			// 
			this.zenvitiaGroupBox1.AutoSize = true;
			this.zenvitiaGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.zenvitiaGroupBox1.Controls.Add(zenvitiaTableLayoutPanel1);
			this.zenvitiaGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.zenvitiaGroupBox1.Location = new System.Drawing.Point(0, 222);
			this.zenvitiaGroupBox1.Name = "zenvitiaGroupBox1";
			this.zenvitiaGroupBox1.Size = new System.Drawing.Size(368, 65);
			this.zenvitiaGroupBox1.TabIndex = 4;
			this.zenvitiaGroupBox1.TabStop = false;
			// 
			// SuiteEmailSettingsEditor
			// 
			this.Name = "SuiteEmailSettingsEditor";
			this.Size = new System.Drawing.Size(456, 445);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			enabledTable.ResumeLayout(false);
			enabledTable.PerformLayout();
			requiresAuthenticationPanel.ResumeLayout(false);
			requiresAuthenticationPanel.PerformLayout();
			this.requiresAuthenticationGroup.ResumeLayout(false);
			this.requiresAuthenticationGroup.PerformLayout();
			requiresAuthenticationTable.ResumeLayout(false);
			requiresAuthenticationTable.PerformLayout();
			zenvitiaTableLayoutPanel1.ResumeLayout(false);
			zenvitiaTableLayoutPanel1.PerformLayout();
			this.enabledGroup.ResumeLayout(false);
			this.enabledGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.zenvitiaGroupBox1.ResumeLayout(false);
			this.zenvitiaGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overridden to validate e-mail server settings.
		/// </summary>
		protected override bool InternalValidateData()
		{
			// Validation also fails on a mismatch even if the error icon is not showing.
			return base.InternalValidateData() && PasswordConfirmed;
		}

		private void passwordText_TextChanged(object sender, System.EventArgs e)
		{
			// Any change to the password, typed or from binding, forces the confirmation to be
			// retyped.
			passwordConfirmationText.Text = null;
		}

		private void requiresAuthenticationCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// The group starts disabled and follows this checkbox.
			requiresAuthenticationGroup.Enabled = requiresAuthenticationCheck.Checked;
		}

		protected override void SetData(object data)
		{
			// Any object that is not a SuiteEmailSettings makes this cast throw.
			this.data = (SuiteEmailSettings) data;
			base.SetData(data);
		}
	}
}
