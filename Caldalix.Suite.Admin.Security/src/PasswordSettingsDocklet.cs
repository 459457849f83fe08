/*
 * Holds an admin editor panel for password policy: expiry, strength rules, forced change after
 * first login and account lockout. SetData stores a PasswordSecurity object, and Bind then ties
 * each input to one of its properties by name, so SetData must run before Bind. The "Password
 * expires" box drives EnableDisableControls at bind time and on every toggle. That method enables
 * the duration and warning boxes, or blanks them and writes cleared values straight back into the
 * shared settings object.
 */
using System;

namespace Caldalix.Suite.Admin.Security
{
    /// <summary>
    /// Edit security settings
    /// </summary>
    public class PasswordSettingsDocklet
        : AdminEditor
    {
        /// <summary>
        /// InitializeComponent must run first, because it creates every control that the later
        /// binding and enable logic use.
        /// </summary>
        public PasswordSettingsDocklet()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this.mainCaption = "Password Settings";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, never from the
            // finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Must still run when disposing is false so the base class can release its own
            // resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelRequireChangeAfterLogin = new Caldalix.UI.ZenvitiaFieldLabel();
            this.CheckRequireChangeAfterLogin = new Caldalix.UI.ZenvitiaCheckBox();
            this.lockOutGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.LabelLockoutAfter = new Caldalix.UI.ZenvitiaFieldLabel();
            this.TextNumAttempts = new Caldalix.UI.ZenvitiaTextBox();
            this.CheckRequireResetAfterLockout = new Caldalix.UI.ZenvitiaCheckBox();
            this.LabelRequireResetAfterLockout = new Caldalix.UI.ZenvitiaFieldLabel();
            this.FromAddressText = new Caldalix.UI.ZenvitiaTextBox();
            this.FromAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.LabelText3 = new Caldalix.UI.ZenvitiaLabel();
            this.TextEmail = new Caldalix.UI.ZenvitiaTextBox();
            this.LabelNotifyOfLockout = new Caldalix.UI.ZenvitiaFieldLabel();
            this.passwordStrengthGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.LabelMinLength = new Caldalix.UI.ZenvitiaFieldLabel();
            this.TextMinLength = new Caldalix.UI.ZenvitiaTextBox();
            this.CheckRequireSpecialChars = new Caldalix.UI.ZenvitiaCheckBox();
            this.RequireNumbers = new Caldalix.UI.ZenvitiaFieldLabel();
            this.CheckRequireNumbers = new Caldalix.UI.ZenvitiaCheckBox();
            this.LabelRequireSpecialChars = new Caldalix.UI.ZenvitiaFieldLabel();
            this.RequireAlphabets = new Caldalix.UI.ZenvitiaFieldLabel();
            this.CheckRequireAlphabets = new Caldalix.UI.ZenvitiaCheckBox();
            this.expirationPanel = new Caldalix.UI.ZenvitiaPanel();
            this.CheckExpires = new Caldalix.UI.ZenvitiaCheckBox();
            this.GroupExpiration = new Caldalix.UI.ZenvitiaGroupBox();
            this.LabelDuration = new Caldalix.UI.ZenvitiaFieldLabel();
            this.TextDuration = new Caldalix.UI.ZenvitiaTextBox();
            this.LabelText2 = new Caldalix.UI.ZenvitiaLabel();
            this.LabelWarning = new Caldalix.UI.ZenvitiaFieldLabel();
            this.TextExpirationWarning = new Caldalix.UI.ZenvitiaTextBox();
            Caldalix.UI.ZenvitiaTableLayoutPanel table;
            Caldalix.UI.ZenvitiaTableLayoutPanel lockOutTable;
            Caldalix.UI.ZenvitiaTableLayoutPanel passwordStrengthTable;
            Caldalix.UI.ZenvitiaTableLayoutPanel expirationTable;
            table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            lockOutTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            passwordStrengthTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            expirationTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            this.lockOutGroup.SuspendLayout();
            lockOutTable.SuspendLayout();
            this.passwordStrengthGroup.SuspendLayout();
            passwordStrengthTable.SuspendLayout();
            this.expirationPanel.SuspendLayout();
            this.GroupExpiration.SuspendLayout();
            expirationTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(520, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 452);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            this.ClientPanel.Size = new System.Drawing.Size(520, 420);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(520, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(520, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(608, 456);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(608, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(608, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(608, 520);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(608, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(600, 16);
            this.HeaderLabel.Text = "Password Settings";
            // 
            // table
            // 
            table.AutoSize = true;
            table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.Controls.Add(this.LabelRequireChangeAfterLogin, 0, 0);
            table.Controls.Add(this.lockOutGroup, 0, 3);
            table.Controls.Add(this.CheckRequireChangeAfterLogin, 1, 0);
            table.Controls.Add(this.passwordStrengthGroup, 0, 1);
            table.Controls.Add(this.expirationPanel, 0, 2);
            table.Dock = System.Windows.Forms.DockStyle.Top;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 4;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.Size = new System.Drawing.Size(503, 483);
            table.TabIndex = 0;
            // 
            // LabelRequireChangeAfterLogin
            // 
            this.LabelRequireChangeAfterLogin.AssociatedControl = this.CheckRequireChangeAfterLogin;
            this.LabelRequireChangeAfterLogin.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelRequireChangeAfterLogin.Location = new System.Drawing.Point(0, 0);
            this.LabelRequireChangeAfterLogin.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.LabelRequireChangeAfterLogin.Name = "LabelRequireChangeAfterLogin";
            this.LabelRequireChangeAfterLogin.Size = new System.Drawing.Size(256, 32);
            this.LabelRequireChangeAfterLogin.TabIndex = 0;
            this.LabelRequireChangeAfterLogin.Text = "Force user to change password after initial login:";
            // 
            // CheckRequireChangeAfterLogin
            // 
            this.CheckRequireChangeAfterLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckRequireChangeAfterLogin.Location = new System.Drawing.Point(264, 0);
            this.CheckRequireChangeAfterLogin.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.CheckRequireChangeAfterLogin.Name = "CheckRequireChangeAfterLogin";
            this.CheckRequireChangeAfterLogin.Size = new System.Drawing.Size(239, 32);
            this.CheckRequireChangeAfterLogin.TabIndex = 1;
            // 
            // lockOutGroup
            // 
            this.lockOutGroup.AutoSize = true;
            this.lockOutGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(this.lockOutGroup, 2);
            this.lockOutGroup.Controls.Add(lockOutTable);
            this.lockOutGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.lockOutGroup.Location = new System.Drawing.Point(0, 314);
            this.lockOutGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lockOutGroup.Name = "lockOutGroup";
            this.lockOutGroup.Size = new System.Drawing.Size(503, 169);
            this.lockOutGroup.TabIndex = 4;
            this.lockOutGroup.TabStop = false;
            this.lockOutGroup.Text = "User account lock out settings:";
            // 
            // lockOutTable
            // 
            lockOutTable.AutoSize = true;
            lockOutTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            lockOutTable.ColumnCount = 3;
            lockOutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            lockOutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            lockOutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            lockOutTable.Controls.Add(this.LabelLockoutAfter, 0, 0);
            lockOutTable.Controls.Add(this.CheckRequireResetAfterLockout, 1, 3);
            lockOutTable.Controls.Add(this.LabelRequireResetAfterLockout, 0, 3);
            lockOutTable.Controls.Add(this.FromAddressText, 1, 2);
            lockOutTable.Controls.Add(this.FromAddressLabel, 0, 2);
            lockOutTable.Controls.Add(this.TextNumAttempts, 1, 0);
            lockOutTable.Controls.Add(this.LabelText3, 2, 0);
            lockOutTable.Controls.Add(this.TextEmail, 1, 1);
            lockOutTable.Controls.Add(this.LabelNotifyOfLockout, 0, 1);
            lockOutTable.Dock = System.Windows.Forms.DockStyle.Top;
            lockOutTable.Location = new System.Drawing.Point(12, 21);
            lockOutTable.Name = "lockOutTable";
            lockOutTable.RowCount = 4;
            lockOutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            lockOutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            lockOutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            lockOutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            lockOutTable.Size = new System.Drawing.Size(479, 136);
            lockOutTable.TabIndex = 0;
            // 
            // LabelLockoutAfter
            // 
            this.LabelLockoutAfter.AssociatedControl = this.TextNumAttempts;
            this.LabelLockoutAfter.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelLockoutAfter.Location = new System.Drawing.Point(0, 0);
            this.LabelLockoutAfter.Name = "LabelLockoutAfter";
            this.LabelLockoutAfter.Size = new System.Drawing.Size(245, 32);
            this.LabelLockoutAfter.TabIndex = 0;
            this.LabelLockoutAfter.Text = "Automatically lockout user after:";
            // 
            // TextNumAttempts
            // 
            this.TextNumAttempts.Dock = System.Windows.Forms.DockStyle.Left;
            this.TextNumAttempts.Location = new System.Drawing.Point(253, 6);
            this.TextNumAttempts.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.TextNumAttempts.Name = "TextNumAttempts";
            this.TextNumAttempts.Size = new System.Drawing.Size(35, 20);
            this.TextNumAttempts.TabIndex = 1;
            // 
            // CheckRequireResetAfterLockout
            // 
            lockOutTable.SetColumnSpan(this.CheckRequireResetAfterLockout, 2);
            this.CheckRequireResetAfterLockout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckRequireResetAfterLockout.Location = new System.Drawing.Point(253, 104);
            this.CheckRequireResetAfterLockout.Name = "CheckRequireResetAfterLockout";
            this.CheckRequireResetAfterLockout.Size = new System.Drawing.Size(226, 32);
            this.CheckRequireResetAfterLockout.TabIndex = 8;
            // 
            // LabelRequireResetAfterLockout
            // 
            this.LabelRequireResetAfterLockout.AssociatedControl = this.CheckRequireResetAfterLockout;
            this.LabelRequireResetAfterLockout.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelRequireResetAfterLockout.Location = new System.Drawing.Point(0, 104);
            this.LabelRequireResetAfterLockout.Name = "LabelRequireResetAfterLockout";
            this.LabelRequireResetAfterLockout.Size = new System.Drawing.Size(245, 32);
            this.LabelRequireResetAfterLockout.TabIndex = 7;
            this.LabelRequireResetAfterLockout.Text = "Require password reset after a locked out account has been reinstated:";
            // 
            // FromAddressText
            // 
            lockOutTable.SetColumnSpan(this.FromAddressText, 2);
            this.FromAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FromAddressText.Location = new System.Drawing.Point(253, 78);
            this.FromAddressText.Name = "FromAddressText";
            this.FromAddressText.Size = new System.Drawing.Size(226, 20);
            this.FromAddressText.TabIndex = 6;
            // 
            // FromAddressLabel
            // 
            this.FromAddressLabel.AssociatedControl = this.FromAddressText;
            this.FromAddressLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.FromAddressLabel.Location = new System.Drawing.Point(0, 72);
            this.FromAddressLabel.Name = "FromAddressLabel";
            this.FromAddressLabel.Size = new System.Drawing.Size(245, 32);
            this.FromAddressLabel.TabIndex = 5;
            this.FromAddressLabel.Text = "Lockout notification sender address:";
            // 
            // LabelText3
            // 
            this.LabelText3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelText3.Location = new System.Drawing.Point(292, 0);
            this.LabelText3.Name = "LabelText3";
            this.LabelText3.Size = new System.Drawing.Size(187, 32);
            this.LabelText3.TabIndex = 2;
            this.LabelText3.Text = "failed login attempts";
            this.LabelText3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextEmail
            // 
            lockOutTable.SetColumnSpan(this.TextEmail, 2);
            this.TextEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextEmail.Location = new System.Drawing.Point(253, 38);
            this.TextEmail.Multiline = true;
            this.TextEmail.Name = "TextEmail";
            this.TextEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TextEmail.Size = new System.Drawing.Size(226, 34);
            this.TextEmail.TabIndex = 4;
            // 
            // LabelNotifyOfLockout
            // 
            this.LabelNotifyOfLockout.AssociatedControl = this.TextEmail;
            this.LabelNotifyOfLockout.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelNotifyOfLockout.Location = new System.Drawing.Point(0, 32);
            this.LabelNotifyOfLockout.Name = "LabelNotifyOfLockout";
            this.LabelNotifyOfLockout.Size = new System.Drawing.Size(245, 40);
            this.LabelNotifyOfLockout.TabIndex = 3;
            this.LabelNotifyOfLockout.Text = "Send notification of automatic lockouts to (comma separated email addresses):";
            // 
            // passwordStrengthGroup
            // 
            this.passwordStrengthGroup.AutoSize = true;
            this.passwordStrengthGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(this.passwordStrengthGroup, 2);
            this.passwordStrengthGroup.Controls.Add(passwordStrengthTable);
            this.passwordStrengthGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordStrengthGroup.Location = new System.Drawing.Point(0, 40);
            this.passwordStrengthGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.passwordStrengthGroup.Name = "passwordStrengthGroup";
            this.passwordStrengthGroup.Size = new System.Drawing.Size(503, 161);
            this.passwordStrengthGroup.TabIndex = 2;
            this.passwordStrengthGroup.TabStop = false;
            this.passwordStrengthGroup.Text = "Password strength:";
            // 
            // passwordStrengthTable
            // 
            passwordStrengthTable.AutoSize = true;
            passwordStrengthTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            passwordStrengthTable.ColumnCount = 2;
            passwordStrengthTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            passwordStrengthTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            passwordStrengthTable.Controls.Add(this.LabelMinLength, 0, 0);
            passwordStrengthTable.Controls.Add(this.CheckRequireSpecialChars, 1, 3);
            passwordStrengthTable.Controls.Add(this.RequireNumbers, 0, 2);
            passwordStrengthTable.Controls.Add(this.LabelRequireSpecialChars, 0, 3);
            passwordStrengthTable.Controls.Add(this.CheckRequireNumbers, 1, 2);
            passwordStrengthTable.Controls.Add(this.TextMinLength, 1, 0);
            passwordStrengthTable.Controls.Add(this.RequireAlphabets, 0, 1);
            passwordStrengthTable.Controls.Add(this.CheckRequireAlphabets, 1, 1);
            passwordStrengthTable.Dock = System.Windows.Forms.DockStyle.Top;
            passwordStrengthTable.Location = new System.Drawing.Point(12, 21);
            passwordStrengthTable.Name = "passwordStrengthTable";
            passwordStrengthTable.RowCount = 4;
            passwordStrengthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            passwordStrengthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            passwordStrengthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            passwordStrengthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            passwordStrengthTable.Size = new System.Drawing.Size(479, 128);
            passwordStrengthTable.TabIndex = 0;
            // 
            // LabelMinLength
            // 
            this.LabelMinLength.AssociatedControl = this.TextMinLength;
            this.LabelMinLength.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelMinLength.Location = new System.Drawing.Point(0, 0);
            this.LabelMinLength.Name = "LabelMinLength";
            this.LabelMinLength.Size = new System.Drawing.Size(245, 32);
            this.LabelMinLength.TabIndex = 0;
            this.LabelMinLength.Text = "Minimum password length:";
            // 
            // TextMinLength
            // 
            this.TextMinLength.Dock = System.Windows.Forms.DockStyle.Left;
            this.TextMinLength.Location = new System.Drawing.Point(253, 6);
            this.TextMinLength.Name = "TextMinLength";
            this.TextMinLength.Size = new System.Drawing.Size(35, 20);
            this.TextMinLength.TabIndex = 1;
            // 
            // CheckRequireSpecialChars
            // 
            this.CheckRequireSpecialChars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckRequireSpecialChars.Location = new System.Drawing.Point(253, 96);
            this.CheckRequireSpecialChars.Name = "CheckRequireSpecialChars";
            this.CheckRequireSpecialChars.Size = new System.Drawing.Size(226, 32);
            this.CheckRequireSpecialChars.TabIndex = 7;
            // 
            // RequireNumbers
            // 
            this.RequireNumbers.AssociatedControl = this.CheckRequireNumbers;
            this.RequireNumbers.Dock = System.Windows.Forms.DockStyle.Left;
            this.RequireNumbers.Location = new System.Drawing.Point(0, 64);
            this.RequireNumbers.Name = "RequireNumbers";
            this.RequireNumbers.Size = new System.Drawing.Size(245, 32);
            this.RequireNumbers.TabIndex = 4;
            this.RequireNumbers.Text = "Require numeric characters in passwords:";
            // 
            // CheckRequireNumbers
            // 
            this.CheckRequireNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckRequireNumbers.Location = new System.Drawing.Point(253, 64);
            this.CheckRequireNumbers.Name = "CheckRequireNumbers";
            this.CheckRequireNumbers.Size = new System.Drawing.Size(226, 32);
            this.CheckRequireNumbers.TabIndex = 5;
            // 
            // LabelRequireSpecialChars
            // 
            this.LabelRequireSpecialChars.AssociatedControl = this.CheckRequireSpecialChars;
            this.LabelRequireSpecialChars.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelRequireSpecialChars.Location = new System.Drawing.Point(0, 96);
            this.LabelRequireSpecialChars.Name = "LabelRequireSpecialChars";
            this.LabelRequireSpecialChars.Size = new System.Drawing.Size(245, 32);
            this.LabelRequireSpecialChars.TabIndex = 6;
            this.LabelRequireSpecialChars.Text = "Require special characters in passwords:";
            // 
            // RequireAlphabets
            // 
            this.RequireAlphabets.AssociatedControl = this.CheckRequireAlphabets;
            this.RequireAlphabets.Dock = System.Windows.Forms.DockStyle.Left;
            this.RequireAlphabets.Location = new System.Drawing.Point(0, 32);
            this.RequireAlphabets.Name = "RequireAlphabets";
            this.RequireAlphabets.Size = new System.Drawing.Size(245, 32);
            this.RequireAlphabets.TabIndex = 2;
            this.RequireAlphabets.Text = "Require alphabetic characters in passwords:";
            // 
            // CheckRequireAlphabets
            // 
            this.CheckRequireAlphabets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckRequireAlphabets.Location = new System.Drawing.Point(253, 32);
            this.CheckRequireAlphabets.Name = "CheckRequireAlphabets";
            this.CheckRequireAlphabets.Size = new System.Drawing.Size(226, 32);
            this.CheckRequireAlphabets.TabIndex = 3;
            // 
            // expirationPanel
            // 
            this.expirationPanel.AutoSize = true;
            this.expirationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(this.expirationPanel, 2);
            this.expirationPanel.Controls.Add(this.CheckExpires);
            this.expirationPanel.Controls.Add(this.GroupExpiration);
            this.expirationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.expirationPanel.Location = new System.Drawing.Point(0, 209);
            this.expirationPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.expirationPanel.Name = "expirationPanel";
            this.expirationPanel.Size = new System.Drawing.Size(503, 97);
            this.expirationPanel.TabIndex = 3;
            // 
            // CheckExpires
            // 
            this.CheckExpires.AutoSize = true;
            this.CheckExpires.Location = new System.Drawing.Point(8, 0);
            this.CheckExpires.Margin = new System.Windows.Forms.Padding(0);
            this.CheckExpires.Name = "CheckExpires";
            this.CheckExpires.Size = new System.Drawing.Size(108, 17);
            this.CheckExpires.TabIndex = 0;
            this.CheckExpires.Text = "Password expires";
            this.CheckExpires.CheckedChanged += new System.EventHandler(this.CheckExpires_CheckedChanged);
            // 
            // GroupExpiration
            // 
            this.GroupExpiration.AutoSize = true;
            this.GroupExpiration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupExpiration.Controls.Add(expirationTable);
            this.GroupExpiration.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupExpiration.Location = new System.Drawing.Point(0, 0);
            this.GroupExpiration.Name = "GroupExpiration";
            this.GroupExpiration.Size = new System.Drawing.Size(503, 97);
            this.GroupExpiration.TabIndex = 1;
            this.GroupExpiration.TabStop = false;
            // 
            // expirationTable
            // 
            expirationTable.AutoSize = true;
            expirationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            expirationTable.ColumnCount = 3;
            expirationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            expirationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            expirationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            expirationTable.Controls.Add(this.LabelDuration, 0, 0);
            expirationTable.Controls.Add(this.TextDuration, 1, 0);
            expirationTable.Controls.Add(this.LabelText2, 2, 1);
            expirationTable.Controls.Add(this.LabelWarning, 0, 1);
            expirationTable.Controls.Add(this.TextExpirationWarning, 1, 1);
            expirationTable.Dock = System.Windows.Forms.DockStyle.Top;
            expirationTable.Location = new System.Drawing.Point(12, 21);
            expirationTable.Name = "expirationTable";
            expirationTable.RowCount = 2;
            expirationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            expirationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            expirationTable.Size = new System.Drawing.Size(479, 64);
            expirationTable.TabIndex = 0;
            // 
            // LabelDuration
            // 
            this.LabelDuration.AssociatedControl = this.TextDuration;
            this.LabelDuration.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelDuration.Location = new System.Drawing.Point(0, 0);
            this.LabelDuration.Name = "LabelDuration";
            this.LabelDuration.Size = new System.Drawing.Size(245, 32);
            this.LabelDuration.TabIndex = 0;
            this.LabelDuration.Text = "Duration of password in days:";
            // 
            // TextDuration
            // 
            this.TextDuration.Dock = System.Windows.Forms.DockStyle.Left;
            this.TextDuration.Location = new System.Drawing.Point(253, 6);
            this.TextDuration.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.TextDuration.Name = "TextDuration";
            this.TextDuration.Size = new System.Drawing.Size(35, 20);
            this.TextDuration.TabIndex = 1;
            // 
            // LabelText2
            // 
            this.LabelText2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelText2.Location = new System.Drawing.Point(296, 32);
            this.LabelText2.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.LabelText2.Name = "LabelText2";
            this.LabelText2.Size = new System.Drawing.Size(183, 32);
            this.LabelText2.TabIndex = 4;
            this.LabelText2.Text = "days or less";
            this.LabelText2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelWarning
            // 
            this.LabelWarning.AssociatedControl = this.TextExpirationWarning;
            this.LabelWarning.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelWarning.Location = new System.Drawing.Point(0, 32);
            this.LabelWarning.Name = "LabelWarning";
            this.LabelWarning.Size = new System.Drawing.Size(245, 32);
            this.LabelWarning.TabIndex = 2;
            this.LabelWarning.Text = "Warn that password will expire in:";
            // 
            // TextExpirationWarning
            // 
            this.TextExpirationWarning.Dock = System.Windows.Forms.DockStyle.Left;
            this.TextExpirationWarning.Location = new System.Drawing.Point(253, 38);
            this.TextExpirationWarning.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.TextExpirationWarning.Name = "TextExpirationWarning";
            this.TextExpirationWarning.Size = new System.Drawing.Size(35, 20);
            this.TextExpirationWarning.TabIndex = 3;
            // 
            // PasswordSettingsDocklet
            // 
            this.Name = "PasswordSettingsDocklet";
            this.Size = new System.Drawing.Size(608, 528);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            this.lockOutGroup.ResumeLayout(false);
            this.lockOutGroup.PerformLayout();
            lockOutTable.ResumeLayout(false);
            lockOutTable.PerformLayout();
            this.passwordStrengthGroup.ResumeLayout(false);
            this.passwordStrengthGroup.PerformLayout();
            passwordStrengthTable.ResumeLayout(false);
            passwordStrengthTable.PerformLayout();
            this.expirationPanel.ResumeLayout(false);
            this.expirationPanel.PerformLayout();
            this.GroupExpiration.ResumeLayout(false);
            this.GroupExpiration.PerformLayout();
            expirationTable.ResumeLayout(false);
            expirationTable.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// The outer table has four rows: change-after-login first, then the strength group, the
        /// expiry panel and the lockout group. Each field label is linked to its input through
        /// AssociatedControl.
        /// </summary>
        private Caldalix.UI.ZenvitiaFieldLabel LabelMinLength;
        private Caldalix.UI.ZenvitiaTextBox TextMinLength;
        private Caldalix.UI.ZenvitiaCheckBox CheckRequireAlphabets;
        private Caldalix.UI.ZenvitiaFieldLabel RequireAlphabets;
        private Caldalix.UI.ZenvitiaCheckBox CheckRequireNumbers;
        private Caldalix.UI.ZenvitiaFieldLabel RequireNumbers;
        private Caldalix.UI.ZenvitiaCheckBox CheckRequireSpecialChars;
        private Caldalix.UI.ZenvitiaFieldLabel LabelRequireSpecialChars;
        /// <summary>
        /// Sits in expirationPanel above GroupExpiration rather than inside it, so it stays usable
        /// while the expiry inputs are disabled. Its CheckedChanged event is wired to
        /// CheckExpires_CheckedChanged.
        /// </summary>
        private Caldalix.UI.ZenvitiaCheckBox CheckExpires;
        private Caldalix.UI.ZenvitiaFieldLabel LabelDuration;
        private Caldalix.UI.ZenvitiaTextBox TextDuration;
        private Caldalix.UI.ZenvitiaGroupBox GroupExpiration;
        private Caldalix.UI.ZenvitiaTextBox TextExpirationWarning;
        private Caldalix.UI.ZenvitiaFieldLabel LabelWarning;
        private Caldalix.UI.ZenvitiaLabel LabelText2;
        private Caldalix.UI.ZenvitiaTextBox TextNumAttempts;
        private Caldalix.UI.ZenvitiaFieldLabel LabelLockoutAfter;
        private Caldalix.UI.ZenvitiaLabel LabelText3;
        private Caldalix.UI.ZenvitiaCheckBox CheckRequireResetAfterLockout;
        private Caldalix.UI.ZenvitiaFieldLabel LabelRequireResetAfterLockout;
        private Caldalix.UI.ZenvitiaGroupBox passwordStrengthGroup;
        private Caldalix.UI.ZenvitiaGroupBox lockOutGroup;
        private Caldalix.UI.ZenvitiaCheckBox CheckRequireChangeAfterLogin;
        private Caldalix.UI.ZenvitiaFieldLabel LabelRequireChangeAfterLogin;
        private Caldalix.UI.ZenvitiaFieldLabel LabelNotifyOfLockout;
        private Caldalix.UI.ZenvitiaTextBox TextEmail;
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaTextBox FromAddressText;
        private Caldalix.UI.ZenvitiaFieldLabel FromAddressLabel;
        private Caldalix.UI.ZenvitiaPanel expirationPanel;

        /// <summary>
        /// Shared by Bind, which binds controls to it, and EnableDisableControls, which writes
        /// Duration and WarnBefore on it directly.
        /// </summary>
        private PasswordSecurity ps;
        protected override void SetData(object data)
        {
            // A value that is not a PasswordSecurity throws InvalidCastException here. Null passes
            // the cast, but Bind and EnableDisableControls then use ps.
            this.ps = (PasswordSecurity)data;
        }

        /// <summary>
        /// Needs SetData to have run first. Each member name must match a public property of
        /// PasswordSecurity, because WinForms resolves it by name only at run time.
        /// </summary>
        protected override void Bind()
        {
            // Check boxes bind through SafeBind, count boxes through SafeInt32Bind and address
            // boxes through SafeStringBind. These names are control properties that must exist on
            // the custom controls.
            CheckRequireChangeAfterLogin.DataBindings.Add("SafeBind", this.ps, "RequireChangeAfterInitialLogin");
            TextMinLength.DataBindings.Add("SafeInt32Bind", this.ps, "MinLength");
            CheckRequireAlphabets.DataBindings.Add("SafeBind", this.ps, "RequireAlpha");
            CheckRequireNumbers.DataBindings.Add("SafeBind", this.ps, "RequireNumeric");
            CheckRequireSpecialChars.DataBindings.Add("SafeBind", this.ps, "RequireSpecialChars");
            CheckExpires.DataBindings.Add("SafeBind", this.ps, "ForceExpiration");
            TextDuration.DataBindings.Add("SafeInt32Bind", this.ps, "Duration");
            TextExpirationWarning.DataBindings.Add("SafeInt32Bind", this.ps, "WarnBefore");
            // This count is shown before the fixed "failed login attempts" text in the same row.
            TextNumAttempts.DataBindings.Add("SafeInt32Bind", this.ps, "LockoutAfter");
            CheckRequireResetAfterLockout.DataBindings.Add("SafeBind", this.ps, "ForceChangeAfterLockout");
            // The multiline box is bound as one string, so the comma separated list is stored
            // exactly as typed.
            TextEmail.DataBindings.Add("SafeStringBind", this.ps, "EmailToAddressesForLockoutNotification");
            FromAddressText.DataBindings.Add("SafeStringBind", this.ps, "EmailFromAddressesForLockoutNotification");
            // Runs after the bindings are added, so the enabled state of the expiry fields matches
            // the loaded ForceExpiration value.
            EnableDisableControls();
        }

        /// <summary>
        /// Keeps the duration and warning inputs in step whenever the expiry box is toggled.
        /// </summary>
        private void CheckExpires_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        /// <summary>
        /// Enables or disables input controls based on settings.
        /// </summary>
        private void EnableDisableControls()
        {
            // Both inputs follow the single check box. For example, loading ForceExpiration as
            // false leaves Duration and WarnBefore disabled and then blank.
            TextDuration.Enabled = CheckExpires.Checked;
            TextExpirationWarning.Enabled = CheckExpires.Checked;
            // Unchecking expiry clears both the text boxes and the bound Duration and WarnBefore
            // values, so no stale period is kept. Checking it again does not bring the old values
            // back.
            if(CheckExpires.Checked == false)
            {
                TextDuration.Text = "";
                TextExpirationWarning.Text = "";
                // The bound properties are reset directly as well as through the text boxes, so
                // both settings hold the default NullableInt32.
                ps.Duration = default(NullableTypes.NullableInt32);
                ps.WarnBefore = default(NullableTypes.NullableInt32);
            }
        }

    }
}
