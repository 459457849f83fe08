/*
 * Lets an administrator edit the legal hold integration settings (API address, account name and
 * shared secret), stored as one string with fields joined by "%:%" and the secret kept encrypted.
 * The constructor parses the incoming string into the text boxes with setLHInfo, and OK rebuilds
 * it into currentText with CreateParameterText. validationSuccess is shared state: edits clear it,
 * and a Verify round trip through the server sets it. OK closes the dialog only while it is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Caldalix.Net;
using Caldalix.Suite.Net;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix;


namespace Caldalix.Suite.Admin
{
	/// <summary>
	/// Configuration dialog for the legal hold integration.
	/// </summary>
	public class GalsatorLegalHoldConfiguration : ZenvitiaForm
	{
		/// <summary>
		/// Key used by both encryptApiPassword and decryptApiPassword, and by verifyLH, so stored
		/// secrets decrypt only with this same value.
		/// </summary>
		private const string PROXY_ENCRYPTION_KEY = "<PROXY_ENCRYPTION_KEY>";
        internal ZenvitiaGroupBox LHSettings;
		private System.ComponentModel.IContainer components;
        private ZenvitiaTableLayoutPanel table;
        private ZenvitiaPanel lhSettingsPanel;
        private ZenvitiaTableLayoutPanel lhSettingsTable;
        private ZenvitiaFieldLabel labelAccName;
        private ZenvitiaPanel lhAuthPanel;
        private ZenvitiaGroupBox LHIntData;
        internal ZenvitiaTextBox txtAccName;
        internal ZenvitiaTextBox txtLegalHoldAPI;
        private ZenvitiaFieldLabel labelLegalHoldAPI;
        private ZenvitiaTableLayoutPanel lhAuthTable;
        private ZenvitiaFieldLabel labelSharedSecret;
        internal ZenvitiaTextBox txtSharedSecret;
        private ZenvitiaFlowLayoutPanel flow;
        private ZenvitiaButton buttonSave;
        private ZenvitiaButton buttonCancel;
        private ZenvitiaButton buttonVerify;

        public GalsatorLegalHoldConfiguration(string text, ScriptParameters parameters)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Loading the boxes fires their TextChanged handlers, which clear validationSuccess,
            // so the assignment below must come after this call to take effect.
            setLHInfo(text);
            validationSuccess = validateFields();
		}

        /// <summary>
        /// True only when all three boxes hold non-whitespace text; this says nothing about whether
        /// the server accepts the values.
        /// </summary>
        private bool validateFields()
        {
            return !string.IsNullOrEmpty(txtLegalHoldAPI.Text.Trim()) && !string.IsNullOrEmpty(txtAccName.Text.Trim()) && !string.IsNullOrEmpty(txtSharedSecret.Text.Trim());
        }

        private void setLHInfo(string value)
        {
            if (value == null)
            {
                value = "";
            }

            // Split always returns at least one element. A null or empty value therefore only sets
            // the API box to empty and leaves the other two boxes as they are. Segments after the
            // third are ignored.
            string[] lhInfo = value.Split(new string[] {"%:%" }, StringSplitOptions.None);
            if (lhInfo.Length > 0)
            {
                txtLegalHoldAPI.Text = lhInfo[0];
                txtLegalHoldAPI.Text = txtLegalHoldAPI.Text.Trim();
                if (lhInfo.Length > 1)
                {
                    txtAccName.Text = lhInfo[1];
                    txtAccName.Text = txtAccName.Text.Trim();
                    if (lhInfo.Length > 2)
                    {
                        txtSharedSecret.Text = lhInfo[2];
                        // This check runs before trimming, so only the exact text "%:" counts as
                        // an empty secret. For example, "u%:%bob%:%%:" loads with a blank secret.
                        if (txtSharedSecret.Text.Equals("%:"))
                        {
                            txtSharedSecret.Text = "";
                        }
                        else
                        {
                            string encApiPassword = txtSharedSecret.Text.Trim();
                            txtSharedSecret.Text = decryptApiPassword(encApiPassword);
                        }
                    }
                }
            }
        }

        /**
        * Encrypt the supplied API password with the proxy key.
        * return encrypted api password, with "/" characters substituted with "_",
        * "+" chars substituted with "-" and "=" chars substituted with "$".
        */
        private string encryptApiPassword(string apiPassword)
        {
            // The substitutions below are undone in decryptApiPassword. Example: "a/b+c=" is
            // stored as "a_b-c$". The round trip holds only if the encrypted text never already
            // contains "_", "-" or "$".
            string encApiPassword = NORLANIACryptRC4SHA1.EncryptString(apiPassword, PROXY_ENCRYPTION_KEY, PKCryptPasswordHashAlgorithm.MD5);
            try
            {
                encApiPassword = encApiPassword.Replace("/", "_");
                encApiPassword = encApiPassword.Replace("+", "-");
                encApiPassword = encApiPassword.Replace("=", "$");
            }
            catch (Exception e) { }
            return encApiPassword;
        }

        private string decryptApiPassword(string encApiPassword)
        {
            // Reverses the three substitutions from encryptApiPassword before decrypting with the
            // same key and hash setting.
            string deEncPassword = encApiPassword.Replace("_", "/");
            deEncPassword = deEncPassword.Replace("-", "+");
            deEncPassword = deEncPassword.Replace("$", "=");
            deEncPassword = NORLANIACryptRC4SHA1.DecryptString(deEncPassword, PROXY_ENCRYPTION_KEY, PKCryptPasswordHashAlgorithm.MD5);
            return deEncPassword;
        }

		#region Event Handlers

		private void SaveButton_Click(object sender, EventArgs e)
		{
			// Save always returns true, so currentText is rebuilt even when the check below then
			// keeps the dialog open.
			if(Save())
            {
                if (validationSuccess)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    ZenvitiaMessageBox.ShowDialog("Unable to connect to Legal Hold. Please verify  your settings.");
                }
			}
		}

		private bool Save()
		{
		   CreateParameterText();
		   return true;
		}
		#endregion

		#region private methods

		/// <summary>
		/// Writes the inverse of the format setLHInfo reads: "api%:%account%:%encryptedSecret", all
		/// trimmed. An empty secret is still encrypted rather than written as "%:".
		/// </summary>
		private void CreateParameterText()
		{
               
                StringBuilder lh = new StringBuilder();
                
                lh.AppendFormat("{0}", this.txtLegalHoldAPI.Text.Trim());
                lh.AppendFormat("%:%{0}", this.txtAccName.Text.Trim());
                string encPassword = encryptApiPassword(this.txtSharedSecret.Text.Trim());
                lh.AppendFormat("%:%{0}", encPassword);     
                currentText = lh.ToString();
		}

		#endregion

        private void ButtonVerify_Click(object sender, EventArgs e)
        {
            // The trailing slash only affects thisUrl; verifyLH reads its values straight from the
            // text boxes.
            string thisUrl = this.txtLegalHoldAPI.Text;

            thisUrl = thisUrl.Trim();

            if (!thisUrl.EndsWith("/"))
            {
                thisUrl += "/";
            }

            string result = "";
            result = labelLegalHoldAPI.Text + "  ";
            try
            {
                verifyLH(thisUrl, false);
                result += "Url is valid and responsive.";
                // Apart from the constructor, this is the only place that sets validationSuccess
                // to true. Any later edit to a field clears it again.
                validationSuccess = true;
            }
            catch (ServerLogicException serverError)
            {
                result += "Verification failed. " + serverError.Message;
                validationSuccess = false;
            }
            catch (Exception error)
            {
                result += "Verification failed. " + error.Message;
                validationSuccess = false;
            }
            // Shows one message either way, beginning with the API label's text.
            VerifyComplete(result);
        }

        /// <summary>
        /// Asks the server to verify the legal hold integration settings.
        /// </summary>
        /// <param name="thisUrl"></param>
        /// <param name="isSiteminderURL"></param>
        private void verifyLH(string thisUrl, bool isSiteminderURL)
        {
            // Asks the admin servlet to check the settings. Execute must run before
            // ProcessLegalHoldStatus. Any exception reaches ButtonVerify_Click, which reports it.
            // The password is encrypted with the RC4/MD5 routine and sent without the character
            // substitutions used for storage.
            IServerLogicExecutor exec = new ServerLogicExecutor();
            exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
            exec.AddServerParam("cmd", "verifylhint");
            exec.AddServerParam("apiurl", this.txtLegalHoldAPI.Text.Trim());
            exec.AddServerParam("username", this.txtAccName.Text.Trim());
            string encpassword = NORLANIACryptRC4MD5.EncryptString(this.txtSharedSecret.Text.Trim(), PROXY_ENCRYPTION_KEY);
            exec.AddServerParam("password", encpassword);

            try
            {
                exec.Execute();
                exec.ProcessLegalHoldStatus();
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        private void VerifyComplete(string result)
        {
            ZenvitiaMessageBox.ShowDialog(result);
        }

        /// <summary>
        /// Read by SaveButton_Click. It is cleared by every TextChanged handler and set by the
        /// constructor and by Verify.
        /// </summary>
        public bool validationSuccess
        {
            get;
            set;
        }
        /// <summary>
        /// The serialized settings produced by OK, for the caller to read after a DialogResult of
        /// OK.
        /// </summary>
        public string currentText
        {
            get;
            set;
        }

        /// <summary>
        /// Each edit invalidates an earlier successful verification, so the user must run Verify
        /// again before OK can close.
        /// </summary>
        private void txtLegalHoldAPI_TextChanged(object sender, EventArgs e)
        {
            validationSuccess = false;
        }

        private void txtAccName_TextChanged(object sender, EventArgs e)
        {
            validationSuccess = false;
        }

        private void txtSharedSecret_TextChanged(object sender, EventArgs e)
        {
            validationSuccess = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons sit in a top-down flow spanning all three rows of the right column. Cancel
        /// closes through its DialogResult without rebuilding currentText. The secret box masks its
        /// input.
        /// </summary>
        private void InitializeComponent() {
            this.table = new ZenvitiaTableLayoutPanel();
            this.lhSettingsPanel = new ZenvitiaPanel();
            this.LHSettings = new ZenvitiaGroupBox();
            this.lhSettingsTable = new ZenvitiaTableLayoutPanel();
            this.lhAuthPanel = new ZenvitiaPanel();
            this.LHIntData = new ZenvitiaGroupBox();
            this.txtAccName = new ZenvitiaTextBox();
            this.labelAccName = new ZenvitiaFieldLabel();
            this.txtLegalHoldAPI = new ZenvitiaTextBox();
            this.labelLegalHoldAPI = new ZenvitiaFieldLabel();
            this.lhAuthTable = new ZenvitiaTableLayoutPanel();
            this.labelSharedSecret = new ZenvitiaFieldLabel();
            this.txtSharedSecret = new ZenvitiaTextBox();
            this.flow = new ZenvitiaFlowLayoutPanel();
            this.buttonCancel = new ZenvitiaButton();
            this.buttonSave = new ZenvitiaButton();
            this.buttonVerify = new ZenvitiaButton();
            this.BackPanel.SuspendLayout();
            this.table.SuspendLayout();
            this.lhSettingsPanel.SuspendLayout();
            this.LHSettings.SuspendLayout();
            this.lhSettingsTable.SuspendLayout();
            this.lhAuthPanel.SuspendLayout();
            this.LHIntData.SuspendLayout();
            this.flow.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.table);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Size = new System.Drawing.Size(458, 274);
            // 
            // table
            // 
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.Controls.Add(this.lhSettingsPanel, 0, 2);
            this.table.Controls.Add(this.flow, 1, 0);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.Padding = new System.Windows.Forms.Padding(12);
            this.table.RowCount = 3;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.Size = new System.Drawing.Size(458, 274);
            this.table.TabIndex = 0;
            // 
            // lhSettingsPanel
            // 
            this.lhSettingsPanel.AutoSize = true;
            this.lhSettingsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lhSettingsPanel.Controls.Add(this.LHSettings);
            this.lhSettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhSettingsPanel.Location = new System.Drawing.Point(12, 16);
            this.lhSettingsPanel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.lhSettingsPanel.Name = "lhSettingsPanel";
            this.lhSettingsPanel.Size = new System.Drawing.Size(330, 175);
            this.lhSettingsPanel.TabIndex = 4;
            // 
            // LHSettings
            // 
            this.LHSettings.AutoSize = true;
            this.LHSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LHSettings.Controls.Add(this.lhSettingsTable);
            this.LHSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.LHSettings.Location = new System.Drawing.Point(0, 0);
            this.LHSettings.Name = "LHSettings";
            this.LHSettings.Size = new System.Drawing.Size(330, 175);
            this.LHSettings.TabIndex = 1;
            this.LHSettings.TabStop = false;
            // 
            // lhSettingsTable
            // 
            this.lhSettingsTable.AutoSize = true;
            this.lhSettingsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lhSettingsTable.ColumnCount = 1;
            this.lhSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lhSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.lhSettingsTable.Controls.Add(this.lhAuthPanel, 0, 2);
            this.lhSettingsTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhSettingsTable.Location = new System.Drawing.Point(12, 22);
            this.lhSettingsTable.Name = "lhSettingsTable";
            this.lhSettingsTable.RowCount = 3;
            this.lhSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhSettingsTable.Size = new System.Drawing.Size(306, 141);
            this.lhSettingsTable.TabIndex = 0;
            // 
            // lhAuthPanel
            // 
            this.lhAuthPanel.AutoSize = true;
            this.lhAuthPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lhAuthPanel.Controls.Add(this.LHIntData);
            this.lhAuthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhAuthPanel.Location = new System.Drawing.Point(0, 4);
            this.lhAuthPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lhAuthPanel.Name = "lhAuthPanel";
            this.lhAuthPanel.Size = new System.Drawing.Size(306, 137);
            this.lhAuthPanel.TabIndex = 4;
            // 
            // LHIntData
            // 
            this.LHIntData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LHIntData.Controls.Add(this.txtAccName);
            this.LHIntData.Controls.Add(this.labelAccName);
            this.LHIntData.Controls.Add(this.txtLegalHoldAPI);
            this.LHIntData.Controls.Add(this.labelLegalHoldAPI);
            this.LHIntData.Controls.Add(this.lhAuthTable);
            this.LHIntData.Controls.Add(this.labelSharedSecret);
            this.LHIntData.Controls.Add(this.txtSharedSecret);
            this.LHIntData.Dock = System.Windows.Forms.DockStyle.Top;
            this.LHIntData.Location = new System.Drawing.Point(0, 0);
            this.LHIntData.Name = "LHIntData";
            this.LHIntData.Size = new System.Drawing.Size(306, 137);
            this.LHIntData.TabIndex = 1;
            this.LHIntData.TabStop = false;
            // 
            // txtAccName
            // 
            this.txtAccName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccName.Location = new System.Drawing.Point(105, 59);
            this.txtAccName.Name = "txtAccName";
            this.txtAccName.Size = new System.Drawing.Size(189, 21);
            this.txtAccName.TabIndex = 2;
            this.txtAccName.TextChanged += new System.EventHandler(this.txtAccName_TextChanged);
            // 
            // labelAccName
            // 
            this.labelAccName.AssociatedControl = this.txtAccName;
            this.labelAccName.Location = new System.Drawing.Point(9, 52);
            this.labelAccName.Name = "labelAccName";
            this.labelAccName.Size = new System.Drawing.Size(88, 32);
            this.labelAccName.TabIndex = 2;
            this.labelAccName.Text = "Account Name:";
            // 
            // txtLegalHoldAPI
            // 
            this.txtLegalHoldAPI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLegalHoldAPI.Location = new System.Drawing.Point(105, 23);
            this.txtLegalHoldAPI.Name = "txtLegalHoldAPI";
            this.txtLegalHoldAPI.Size = new System.Drawing.Size(189, 21);
            this.txtLegalHoldAPI.TabIndex = 1;
            this.txtLegalHoldAPI.TextChanged += new System.EventHandler(this.txtLegalHoldAPI_TextChanged);
            // 
            // labelLegalHoldAPI
            // 
            this.labelLegalHoldAPI.AssociatedControl = this.txtLegalHoldAPI;
            this.labelLegalHoldAPI.Location = new System.Drawing.Point(9, 16);
            this.labelLegalHoldAPI.Name = "labelLegalHoldAPI";
            this.labelLegalHoldAPI.Size = new System.Drawing.Size(88, 32);
            this.labelLegalHoldAPI.TabIndex = 1;
            this.labelLegalHoldAPI.Text = "Legal Hold REST API:";
            // 
            // lhAuthTable
            // 
            this.lhAuthTable.AutoSize = true;
            this.lhAuthTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lhAuthTable.ColumnCount = 2;
            this.lhAuthTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lhAuthTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lhAuthTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhAuthTable.Location = new System.Drawing.Point(12, 22);
            this.lhAuthTable.Name = "lhAuthTable";
            this.lhAuthTable.RowCount = 3;
            this.lhAuthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhAuthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhAuthTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhAuthTable.Size = new System.Drawing.Size(282, 0);
            this.lhAuthTable.TabIndex = 0;
            // 
            // labelSharedSecret
            // 
            this.labelSharedSecret.AssociatedControl = this.txtSharedSecret;
            this.labelSharedSecret.Location = new System.Drawing.Point(9, 88);
            this.labelSharedSecret.Name = "labelSharedSecret";
            this.labelSharedSecret.Size = new System.Drawing.Size(88, 32);
            this.labelSharedSecret.TabIndex = 3;
            this.labelSharedSecret.Text = "Shared Secret:";
            // 
            // txtSharedSecret
            // 
            this.txtSharedSecret.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSharedSecret.Location = new System.Drawing.Point(105, 95);
            this.txtSharedSecret.Name = "txtSharedSecret";
            this.txtSharedSecret.Size = new System.Drawing.Size(189, 21);
            this.txtSharedSecret.TabIndex = 3;
            this.txtSharedSecret.UseSystemPasswordChar = true;
            this.txtSharedSecret.TextChanged += new System.EventHandler(this.txtSharedSecret_TextChanged);
            // 
            // flow
            // 
            this.flow.AutoSize = true;
            this.flow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flow.Controls.Add(this.buttonCancel);
            this.flow.Controls.Add(this.buttonSave);
            this.flow.Controls.Add(this.buttonVerify);
            this.flow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flow.Location = new System.Drawing.Point(346, 12);
            this.flow.Name = "flow";
            this.flow.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.table.SetRowSpan(this.flow, 3);
            this.flow.Size = new System.Drawing.Size(100, 250);
            this.flow.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(8, 4);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 24);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(8, 36);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(92, 24);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "OK";
            this.buttonSave.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // buttonVerify
            // 
            this.buttonVerify.Location = new System.Drawing.Point(8, 68);
            this.buttonVerify.Margin = new System.Windows.Forms.Padding(0, 4, 0, 8);
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Size = new System.Drawing.Size(92, 24);
            this.buttonVerify.TabIndex = 2;
            this.buttonVerify.Text = "Verify";
            this.buttonVerify.Click += new System.EventHandler(this.ButtonVerify_Click);
            // 
            // GalsatorLegalHoldConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(466, 308);
            this.Name = "GalsatorLegalHoldConfiguration";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.Text = "Galsator Legal Hold Integration";
            this.BackPanel.ResumeLayout(false);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.lhSettingsPanel.ResumeLayout(false);
            this.lhSettingsPanel.PerformLayout();
            this.LHSettings.ResumeLayout(false);
            this.LHSettings.PerformLayout();
            this.lhSettingsTable.ResumeLayout(false);
            this.lhSettingsTable.PerformLayout();
            this.lhAuthPanel.ResumeLayout(false);
            this.LHIntData.ResumeLayout(false);
            this.LHIntData.PerformLayout();
            this.flow.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
