namespace Caldalix.Suite.Admin.RulesEngine
{
    partial class ConfigEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Caldalix.UI.ZenvitiaLabel LabelFromAddress;
        private Caldalix.UI.ZenvitiaCheckBox CheckAllowLoginCache;
        private Caldalix.UI.ZenvitiaCheckBox CheckAllowSilentLogin;
        private Caldalix.UI.ZenvitiaTextBox TextEmailFromAddress;
        private Caldalix.UI.ZenvitiaLabel fromDescription;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelFromAddress = new Caldalix.UI.ZenvitiaLabel();
            this.CheckAllowLoginCache = new Caldalix.UI.ZenvitiaCheckBox();
            this.CheckAllowSilentLogin = new Caldalix.UI.ZenvitiaCheckBox();
            this.TextEmailFromAddress = new Caldalix.UI.ZenvitiaTextBox();
            this.fromDescription = new Caldalix.UI.ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(282, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 186);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.fromDescription);
            this.ClientPanel.Controls.Add(this.TextEmailFromAddress);
            this.ClientPanel.Controls.Add(this.CheckAllowSilentLogin);
            this.ClientPanel.Controls.Add(this.CheckAllowLoginCache);
            this.ClientPanel.Controls.Add(this.LabelFromAddress);
            this.ClientPanel.Size = new System.Drawing.Size(282, 154);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(282, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(282, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(370, 190);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(370, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(370, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(370, 254);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(370, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(362, 16);
            this.HeaderLabel.Text = "Alert Configuration:";
            // 
            // LabelFromAddress
            // 
            this.LabelFromAddress.AutoSize = true;
            this.LabelFromAddress.Location = new System.Drawing.Point(8, 8);
            this.LabelFromAddress.Name = "LabelFromAddress";
            this.LabelFromAddress.Size = new System.Drawing.Size(193, 13);
            this.LabelFromAddress.TabIndex = 5;
            this.LabelFromAddress.Text = "\"From\" Address to use with E-mail alerts:";
            // 
            // CheckAllowLoginCache
            // 
            this.CheckAllowLoginCache.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckAllowLoginCache.Location = new System.Drawing.Point(8, 56);
            this.CheckAllowLoginCache.Name = "CheckAllowLoginCache";
            this.CheckAllowLoginCache.Size = new System.Drawing.Size(748, 48);
            this.CheckAllowLoginCache.TabIndex = 6;
            this.CheckAllowLoginCache.Text = "Allow the Alert Monitor application to cache login information in the client regi" +
                "stry to facilitate a silent login everytime the computer boots up.";
            this.CheckAllowLoginCache.Visible = false;
            // 
            // CheckAllowSilentLogin
            // 
            this.CheckAllowSilentLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckAllowSilentLogin.Location = new System.Drawing.Point(8, 104);
            this.CheckAllowSilentLogin.Name = "CheckAllowSilentLogin";
            this.CheckAllowSilentLogin.Size = new System.Drawing.Size(748, 48);
            this.CheckAllowSilentLogin.TabIndex = 7;
            this.CheckAllowSilentLogin.Text = "Allow the Alert Monitor program to automatically pass user login information to S" +
                "uite web applications.";
            this.CheckAllowSilentLogin.Visible = false;
            // 
            // TextEmailFromAddress
            // 
            this.TextEmailFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextEmailFromAddress.Location = new System.Drawing.Point(8, 24);
            this.TextEmailFromAddress.Name = "TextEmailFromAddress";
            this.TextEmailFromAddress.Size = new System.Drawing.Size(748, 20);
            this.TextEmailFromAddress.TabIndex = 8;
            // 
            // fromDescription
            // 
            this.fromDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fromDescription.Location = new System.Drawing.Point(24, 56);
            this.fromDescription.Name = "fromDescription";
            this.fromDescription.Size = new System.Drawing.Size(258, 69);
            this.fromDescription.TabIndex = 10;
            this.fromDescription.Text = "The \'From address\' is used to display on E-mail alerts delivered to E-mail recipi" +
                "ents. This address can be an actual E-mail address or simulated E-mail address.";
            this.fromDescription.Visible = false;
            // 
            // ConfigEditor
            // 
            this.Name = "ConfigEditor";
            this.Size = new System.Drawing.Size(370, 262);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
