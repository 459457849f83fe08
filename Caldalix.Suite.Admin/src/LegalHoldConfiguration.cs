/*
 * Edits one legal hold integration setting that is held as a single "%:%"-delimited string. The
 * constructor creates the controls, reads proxy settings from the "proxy" script parameter, splits
 * the incoming text into the URL, DB id, account name, password and second-URL boxes, and then
 * asks the admin servlet for a server setting that decides whether the second URL can be edited.
 * OK rebuilds the string from the boxes into currentText, which the caller reads through
 * CurrentText once the dialog returns OK. Verify posts a hold-list command to one or both URLs
 * through the stored proxy fields and shows the outcome in a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Net;
using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using System.Xml;
using NullableTypes;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Summary description for LegalHold.
    /// </summary>
    public class LegalHoldConfiguration : ZenvitiaForm
    {
        /// <summary>
        /// One key serves both for decrypting the proxy password token and for encrypting and
        /// decrypting the stored account password, so changing it leaves strings saved earlier
        /// unreadable.
        /// </summary>
        private const string PROXY_ENCRYPTION_KEY = "REPLACE_WITH_PROXY_ENCRYPTION_KEY";

        internal ZenvitiaGroupBox LHSettings;
        private ZenvitiaGroupBox LHIntData;
        internal ZenvitiaTextBox apiUserName;
        private ZenvitiaButton SaveButton;
        private ZenvitiaButton ButtonCancel;

        // Start: proxy information
        private string currentText;
        /// <summary>
        /// The proxy fields from here to ProxyDomain are filled only by SetProxyInfo and
        /// SetEnabled, and are copied into the HTTP settings at verify time by setProxyInfo.
        /// </summary>
        public bool UseProxy;
        public string ProxyServer;
        public string ProxyPort;
        public bool NeedProxyAuth;
        public string ProxyAuthType;
        public string ProxyUser;
        public string ProxyPassword;
        public string ProxyDomain;
        /// <summary>
        /// Set from the server reply in the constructor; when true, the second URL box is enabled
        /// and Verify checks both URLs.
        /// </summary>
        public NullableBoolean siteminderIntegrationOnOff;
        // End: proxy information

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaTableLayoutPanel table;
        private Caldalix.UI.ZenvitiaPanel lhSettingsPanel;
        private Caldalix.UI.ZenvitiaTableLayoutPanel lhSettingsTable;
        private Caldalix.UI.ZenvitiaPanel lhAuthPanel;
        private Caldalix.UI.ZenvitiaTableLayoutPanel lhAuthTable;
        private Caldalix.UI.ZenvitiaTableLayoutPanel mainTable;
        private Caldalix.UI.ZenvitiaFlowLayoutPanel flow;
        internal Caldalix.UI.ZenvitiaTextBox apiUserPassword;
        private Caldalix.UI.ZenvitiaFieldLabel apiPasswordLabel;
        private Caldalix.UI.ZenvitiaFieldLabel dbIdLabel;
        internal Caldalix.UI.ZenvitiaTextBox legalHoldURL;
        private Caldalix.UI.ZenvitiaFieldLabel legalHoldURLLabel;
        private Caldalix.UI.ZenvitiaFieldLabel LabelProxyUser;
        internal Caldalix.UI.ZenvitiaTextBox dbId;
        private Caldalix.UI.ZenvitiaButton ButtonVerify;
        private ZenvitiaFieldLabel zenvitiaFieldLabel1;
        private ZenvitiaFieldLabel legalHoldNonSMURLLabel;
        internal ZenvitiaTextBox legalHoldNonSMURL;

        /// <summary>
        /// The setter does not store the value: it parses it into the text boxes. The getter
        /// returns currentText, which only CreateParameterText fills, so reading right after a set
        /// gives the last string built on OK, or null if OK was never pressed.
        /// </summary>
        public String CurrentText
        {
            set { SetLHInfo(value); }
            get { return currentText; }
        }

        public NullableBoolean SiteMinderIntegrationOnOff
        {
            set { this.siteminderIntegrationOnOff = value; }
            get { return siteminderIntegrationOnOff; }
        }

        /// <summary>
        /// InitializeComponent has to run first because SetLHInfo writes into controls it creates.
        /// Any failure in the server query is swallowed, which leaves the second URL controls
        /// disabled as the designer set them.
        /// </summary>
        public LegalHoldConfiguration(String text, ScriptParameters parameters)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            initProxyInformation(parameters);
            SetLHInfo(text);

            //determine if SiteMinder is enabled on the server
            try
            {
                ServerLogicExecutor execute = new ServerLogicExecutor();
                execute.ServerSideObject = "com.norlania.servlets.AdminServlet";
                execute.ServerCommand = "authenticationsettingsview";
                execute.Execute();
                XmlDocument responseAsXMLDocument = execute.ResponseAsXmlDocument();

                if (responseAsXMLDocument != null)
                {
                    XmlTraverser xSessionTraverser = new XmlTraverser(responseAsXMLDocument);

                    // Convert.ToBoolean returns false for a null string, so a missing tag or value
                    // counts as off. Text other than "True" or "False" throws, and the catch below
                    // absorbs it.
                    siteminderIntegrationOnOff = Convert.ToBoolean(GetSystemSetting(xSessionTraverser, "SITEMINDER ACTIVATED"));
                    if (siteminderIntegrationOnOff == true)
                    {
                        legalHoldNonSMURL.Enabled = true;
                        legalHoldNonSMURLLabel.Enabled = true;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Turns the setting name into its XML tag, looks that tag up in the traverser and returns
        /// its STRINGVALUE entry. Returns null when either the tag or that key is absent.
        /// </summary>
        private string GetSystemSetting(XmlTraverser xmlTraverser, string name)
        {
            String aTagName = ZenvitiaUtil.ToXmlTag(name);
            System.Collections.IDictionary aTag = xmlTraverser.Get(aTagName);

            if (aTag == null)
            {
                return null;
            }

            if (aTag.Contains("STRINGVALUE"))
            {
                return (String)aTag["STRINGVALUE"];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only the first parameter named "proxy" is used, because the loop breaks after it. A
        /// parse failure inside SetProxyInfo is swallowed, so the proxy fields keep whatever values
        /// were assigned before the failure.
        /// </summary>
        private void initProxyInformation(ScriptParameters parameters)
        {
            int index;

            for (index = 0; index < parameters.Count; index++)
            {
                ScriptParameter param = parameters[index];
                if (param.Name.Equals((NullableString)"proxy"))
                {
                    try
                    {
                        SetProxyInfo((String)param.ParameterValue);
                    }
                    catch (Exception)
                    {
                    }

                    break;
                }
            }
        }

        private void SetProxyInfo(string value)
        {
            if (value == null)
            {
                value = "";
            }

            // Token order is mode, server, port, auth type, user, encrypted password. For example,
            // "enabled%:%host%:%8080" sets UseProxy true, NeedProxyAuth false, ProxyServer "host"
            // and ProxyPort "8080", and the last three stay unset. A null or empty value yields
            // one empty token, which turns the proxy off.
            String[] toks = value.Split(new String[] { "%:%" }, StringSplitOptions.None);

            if (toks.Length > 0)
            {
                SetEnabled(toks[0]);
            }

            if (toks.Length > 1)
            {
                this.ProxyServer = toks[1];
            }

            if (toks.Length > 2)
            {
                this.ProxyPort = toks[2];
            }

            if (toks.Length > 3)
            {
                this.ProxyAuthType = toks[3];
            }

            if (toks.Length > 4)
            {
                this.ProxyUser = toks[4];
            }

            if (toks.Length > 5)
            {
                // Uses the two-argument decrypt, unlike decryptApiPassword, and performs no
                // character substitution first.
                this.ProxyPassword = NORLANIACryptRC4SHA1.DecryptString(toks[5], PROXY_ENCRYPTION_KEY);
            }
        }

        /// <summary>
        /// Compares case-sensitively against exactly "enabled" or "authenticated"; any other text,
        /// including an empty string, turns off both the proxy and proxy authentication.
        /// </summary>
        private void SetEnabled(string value)
        {
            if ("enabled".Equals(value))
            {
                UseProxy = true;
                NeedProxyAuth = false;
            }
            else if ("authenticated".Equals(value))
            {
                UseProxy = true;
                NeedProxyAuth = true;
            }
            else
            {
                UseProxy = false;
                NeedProxyAuth = false;
            }
        }

        private void SetLHInfo(string value)
        {
            if (value == null)
            {
                value = "";
            }

            String[] toks = value.Split(new String[] { "%:%" }, StringSplitOptions.None);

            if (toks.Length > 0)
            {
                legalHoldURL.Text = toks[0];
                legalHoldURL.Text = legalHoldURL.Text.Trim();
            }

            if (toks.Length > 1)
            {
                dbId.Text = toks[1];
                dbId.Text = dbId.Text.Trim();
            }

            if (toks.Length > 2)
            {
                apiUserName.Text = toks[2];
                apiUserName.Text = apiUserName.Text.Trim();
            }

            if (toks.Length > 3)
            {
                apiUserPassword.Text = toks[3];
                // A token that is exactly "%:" is treated as an empty password rather than being
                // decrypted.
                if (apiUserPassword.Text.Equals("%:"))
                {
                    apiUserPassword.Text = "";
                }
                else
                {
                    // Any other token is trimmed and passed to decryptApiPassword, which undoes
                    // the character mapping before decrypting.
                    string encApiPassword = apiUserPassword.Text.Trim();
                    apiUserPassword.Text = decryptApiPassword(encApiPassword);
                }
            }

            if (toks.Length > 4)
            {
                legalHoldNonSMURL.Text = toks[4];
                // The ":%" check runs before trimming, so it matches only the exact token. The
                // single space that CreateParameterText writes for an empty second URL comes back
                // as "" after the trim.
                if (legalHoldNonSMURL.Text.Equals(":%"))
                {
                    legalHoldNonSMURL.Text = "";
                }
                legalHoldNonSMURL.Text = legalHoldNonSMURL.Text.Trim();
            }
        }

        /// <summary>
        /// Encrypts with PROXY_ENCRYPTION_KEY and SHA1 hashing, then maps '/', '+' and '=' to '_',
        /// '-' and '$'. decryptApiPassword reverses the same three mappings, so both methods have
        /// to change together.
        /// </summary>
        private String encryptApiPassword(String apiPassword)
        {
            String value = NORLANIACryptRC4SHA1.EncryptString(apiPassword, PROXY_ENCRYPTION_KEY, PKCryptPasswordHashAlgorithm.SHA1);
            try
            {
                value = value.Replace("/", "_");
                value = value.Replace("+", "-");
                value = value.Replace("=", "$");
            }
            catch (Exception)
            {
            }
            return value;

        }

        private String decryptApiPassword(String encApiPassword)
        {
            string value = encApiPassword.Replace("_", "/");
            value = value.Replace("-", "+");
            value = value.Replace("$", "=");
            value = NORLANIACryptRC4SHA1.DecryptString(value, PROXY_ENCRYPTION_KEY, PKCryptPasswordHashAlgorithm.SHA1);
            return value;
        }



        /// <summary>
        /// Save returns true unconditionally, so OK always rebuilds currentText and closes with
        /// DialogResult.OK.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            bool result = Save();

            if (result)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool Save()
        {
            CreateParameterText();

            return true;
        }

        private void CreateParameterText()
        {
            StringBuilder strBuf = new StringBuilder();

            // The URL text goes in as the format string itself, so braces in it are read as format
            // syntax.
            strBuf.AppendFormat(legalHoldURL.Text.Trim());
            strBuf.AppendFormat("%:%{0}", dbId.Text.Trim());
            strBuf.AppendFormat("%:%{0}", apiUserName.Text.Trim());
            string encApiPassword = encryptApiPassword(apiUserPassword.Text.Trim());
            strBuf.AppendFormat("%:%{0}", encApiPassword);
            string nonSmUrl = legalHoldNonSMURL.Text.Trim();
            if("".Equals(nonSmUrl))
                nonSmUrl = " ";
            strBuf.AppendFormat("%:%{0}", nonSmUrl);

            currentText = strBuf.ToString();
        }

        private void ButtonVerify_Click(object sender, EventArgs e)
        {
            // Values are taken straight from the boxes rather than from currentText, so unsaved
            // edits get verified.
            string thisUrl = legalHoldURL.Text;
            string nonSmurl = legalHoldNonSMURL.Text;

            // If there is no trailing slash then add one so legal hold doesn't have to do a redirect.
            thisUrl = thisUrl.Trim();
            if (!thisUrl.EndsWith("/"))
            {
                thisUrl = thisUrl + "/";
            }
            nonSmurl = nonSmurl.Trim();
            if (!nonSmurl.EndsWith("/"))
            {
                nonSmurl = nonSmurl + "/";
            }

            string verify_result = "";
            //if Siteminder is enabled on the server..try and verify both urls
            if (siteminderIntegrationOnOff == true)
            {
                // When the flag is on, the first URL is checked with isSiteminderURL true, and a
                // ServerLogicException whose message contains "requires form based authentication"
                // counts as success. The second URL is then checked, and both results go into one
                // message.
                verify_result = verify_result + legalHoldURLLabel.Text + "  ";
                try
                {

                    verifyLH(thisUrl, true);
                    verify_result = verify_result + "Url is valid and responsive.";
                }
                catch (ServerLogicException se)
                {
                    if (se.Message.Contains("requires form based authentication"))
                        verify_result = verify_result + "Url is valid and responsive.  A Siteminder based authentication form was found.";
                    else
                        verify_result = verify_result + "Verification failed.  A Siteminder based authentication form was not found. " + se.Message;
                }
                catch (Exception exp)
                {
                    verify_result = verify_result + "Verification failed. " + exp.Message;
                }

                verify_result = verify_result + "\n\n" + legalHoldNonSMURLLabel.Text + "  ";
                try
                {
                    verifyLH(nonSmurl, false);
                    verify_result = verify_result + "Url is valid and responsive.";
                }
                catch (ServerLogicException ex)
                {
                    verify_result = verify_result + "Verification failed. " + ex.Message;
                }
                catch (Exception ex)
                {
                    verify_result = verify_result + "Verification failed. " + ex.Message;
                }

            }
            //if Siteminder isn't enabled on the server..just verify the LH url
            else
            {
                // When the flag is off or unset, only the first URL is checked and the second URL
                // box is ignored.
                verify_result = legalHoldURLLabel.Text + "  ";
                try
                {
                    verifyLH(thisUrl, false);
                    verify_result = verify_result + "Url is valid and responsive.";
                }
                catch (ServerLogicException ex)
                {
                    verify_result = verify_result + "Verification failed. " + ex.Message;
                }
                catch (Exception ex)
                {
                    verify_result = verify_result + "Verification failed. " + ex.Message;
                }

            }

            // Shows the combined text in a modal message box; no field or saved string is changed
            // by verification.
            VerifyComplete(verify_result);
        }

        /// <summary>
        /// Builds connection settings for the URL, copies in the proxy fields, sends the hold-list
        /// command with the account, encrypted password, DB id and an empty matter number, and lets
        /// any failure from Execute or ProcessLegalHoldStatus propagate to ButtonVerify_Click.
        /// </summary>
        private void verifyLH(string thisUrl, bool isSiteminderURL)
        {
            HttpConnectionSettings settings = getHttpConnectionSettings(thisUrl);
            // Has to follow getHttpConnectionSettings, which sets UseProxy and NeedProxyAuth to
            // false; this call overwrites them with the form's proxy fields.
            settings = setProxyInfo(settings);
            IServerLogicExecutor execute = new ServerLogicExecutor(false, null, settings);

            execute.ServerSideObject = "com.caldalix.legalhold.servlet.BaseServlet";
            execute.AddServerParam("cmd", "suiteint.holdlist");
            execute.AddServerParam("username", apiUserName.Text.Trim());
            String plainTextPassword = apiUserPassword.Text;
            // The password sent here is the trimmed plain text from the box, encrypted with the
            // lowercased, trimmed account name as the key. This is a different helper and key from
            // the stored form made by encryptApiPassword.
            string encApiPassword = NORLANIACryptRC4MD5.EncryptString(apiUserName.Text.ToLower().Trim(), plainTextPassword.Trim());
            execute.AddServerParam("password", encApiPassword);
            execute.AddServerParam("selectedDb", dbId.Text.Trim());
            execute.AddServerParam("matterNumber", "");
            try
            {
                execute.Execute();
                execute.ProcessLegalHoldStatus();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        void VerifyComplete(string result)
        {
            ZenvitiaMessageBox.ShowDialog(result);
        }

        /// <summary>
        /// Copies every proxy field onto the settings object it was given and returns that same
        /// object.
        /// </summary>
        private HttpConnectionSettings setProxyInfo(HttpConnectionSettings settings)
        {
            // Set the proxy.
            settings.UseProxy = UseProxy;
            settings.NeedProxyAuth = NeedProxyAuth;
            settings.ProxyAuthType = ProxyAuthType;
            settings.ProxyDomain = ProxyDomain;
            settings.ProxyPassword = ProxyPassword;
            settings.ProxyPort = ProxyPort;
            settings.ProxyServer = ProxyServer;
            settings.ProxyUser = ProxyUser;

            return settings;
        }

        /// <summary>
        /// Starts from fresh settings with the URL set, HTTP and proxy authentication off, no proxy
        /// and isURLAlreadyComplete true.
        /// </summary>
        private HttpConnectionSettings getHttpConnectionSettings(string thisUrl)
        {
            HttpConnectionSettings settings = new HttpConnectionSettings();

            settings.Url = thisUrl;
            settings.NeedHttpAuth = false;
            settings.NeedProxyAuth = false;
            settings.UseProxy = false;
            settings.isURLAlreadyComplete = true;

            return settings;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.lhSettingsPanel = new Caldalix.UI.ZenvitiaPanel();
            this.LHSettings = new Caldalix.UI.ZenvitiaGroupBox();
            this.lhSettingsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.lhAuthPanel = new Caldalix.UI.ZenvitiaPanel();
            this.LHIntData = new Caldalix.UI.ZenvitiaGroupBox();
            this.legalHoldNonSMURLLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.legalHoldNonSMURL = new Caldalix.UI.ZenvitiaTextBox();
            this.zenvitiaFieldLabel1 = new Caldalix.UI.ZenvitiaFieldLabel();
            this.apiUserPassword = new Caldalix.UI.ZenvitiaTextBox();
            this.ButtonVerify = new Caldalix.UI.ZenvitiaButton();
            this.dbId = new Caldalix.UI.ZenvitiaTextBox();
            this.dbIdLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.legalHoldURL = new Caldalix.UI.ZenvitiaTextBox();
            this.legalHoldURLLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.apiPasswordLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.lhAuthTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.LabelProxyUser = new Caldalix.UI.ZenvitiaFieldLabel();
            this.apiUserName = new Caldalix.UI.ZenvitiaTextBox();
            this.mainTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.flow = new Caldalix.UI.ZenvitiaFlowLayoutPanel();
            this.SaveButton = new Caldalix.UI.ZenvitiaButton();
            this.ButtonCancel = new Caldalix.UI.ZenvitiaButton();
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
            this.table.ColumnCount = 4;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.Controls.Add(this.lhSettingsPanel, 0, 2);
            this.table.Controls.Add(this.mainTable, 2, 1);
            this.table.Controls.Add(this.flow, 3, 0);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.Padding = new System.Windows.Forms.Padding(12);
            this.table.RowCount = 3;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.table.Size = new System.Drawing.Size(458, 274);
            this.table.TabIndex = 0;
            //
            // lhSettingsPanel
            //
            this.lhSettingsPanel.AutoSize = true;
            this.lhSettingsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.table.SetColumnSpan(this.lhSettingsPanel, 3);
            this.lhSettingsPanel.Controls.Add(this.LHSettings);
            this.lhSettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhSettingsPanel.Location = new System.Drawing.Point(12, 16);
            this.lhSettingsPanel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.lhSettingsPanel.Name = "lhSettingsPanel";
            this.lhSettingsPanel.Size = new System.Drawing.Size(326, 243);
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
            this.LHSettings.Size = new System.Drawing.Size(326, 243);
            this.LHSettings.TabIndex = 1;
            this.LHSettings.TabStop = false;
            //
            // lhSettingsTable
            //
            this.lhSettingsTable.AutoSize = true;
            this.lhSettingsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lhSettingsTable.ColumnCount = 4;
            this.lhSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lhSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.67F));
            this.lhSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lhSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.lhSettingsTable.Controls.Add(this.lhAuthPanel, 0, 2);
            this.lhSettingsTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhSettingsTable.Location = new System.Drawing.Point(12, 22);
            this.lhSettingsTable.Name = "lhSettingsTable";
            this.lhSettingsTable.RowCount = 3;
            this.lhSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lhSettingsTable.Size = new System.Drawing.Size(302, 209);
            this.lhSettingsTable.TabIndex = 0;
            //
            // lhAuthPanel
            //
            this.lhAuthPanel.AutoSize = true;
            this.lhAuthPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lhSettingsTable.SetColumnSpan(this.lhAuthPanel, 4);
            this.lhAuthPanel.Controls.Add(this.LHIntData);
            this.lhAuthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lhAuthPanel.Location = new System.Drawing.Point(0, 4);
            this.lhAuthPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lhAuthPanel.Name = "lhAuthPanel";
            this.lhAuthPanel.Size = new System.Drawing.Size(302, 205);
            this.lhAuthPanel.TabIndex = 4;
            //
            // LHIntData
            //
            this.LHIntData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LHIntData.Controls.Add(this.legalHoldNonSMURLLabel);
            this.LHIntData.Controls.Add(this.legalHoldNonSMURL);
            this.LHIntData.Controls.Add(this.zenvitiaFieldLabel1);
            this.LHIntData.Controls.Add(this.ButtonVerify);
            this.LHIntData.Controls.Add(this.dbId);
            this.LHIntData.Controls.Add(this.dbIdLabel);
            this.LHIntData.Controls.Add(this.legalHoldURL);
            this.LHIntData.Controls.Add(this.legalHoldURLLabel);
            this.LHIntData.Controls.Add(this.apiUserPassword);
            this.LHIntData.Controls.Add(this.apiPasswordLabel);
            this.LHIntData.Controls.Add(this.lhAuthTable);
            this.LHIntData.Controls.Add(this.LabelProxyUser);
            this.LHIntData.Controls.Add(this.apiUserName);
            this.LHIntData.Dock = System.Windows.Forms.DockStyle.Top;
            this.LHIntData.Location = new System.Drawing.Point(0, 0);
            this.LHIntData.Name = "LHIntData";
            this.LHIntData.Size = new System.Drawing.Size(302, 205);
            this.LHIntData.TabIndex = 1;
            this.LHIntData.TabStop = false;
            //
            // legalHoldNonSMURLLabel
            //
            this.legalHoldNonSMURLLabel.AssociatedControl = this.legalHoldNonSMURL;
            this.legalHoldNonSMURLLabel.Enabled = false;
            this.legalHoldNonSMURLLabel.Location = new System.Drawing.Point(0, 139);
            this.legalHoldNonSMURLLabel.Name = "legalHoldNonSMURLLabel";
            this.legalHoldNonSMURLLabel.Size = new System.Drawing.Size(88, 32);
            this.legalHoldNonSMURLLabel.TabIndex = 5;
            this.legalHoldNonSMURLLabel.Text = "Legal Hold Non SiteMinder URL:";
            //
            // legalHoldNonSMURL
            //
            this.legalHoldNonSMURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.legalHoldNonSMURL.Enabled = false;
            this.legalHoldNonSMURL.Location = new System.Drawing.Point(96, 146);
            this.legalHoldNonSMURL.Name = "legalHoldNonSMURL";
            this.legalHoldNonSMURL.Size = new System.Drawing.Size(194, 21);
            this.legalHoldNonSMURL.TabIndex = 5;
            //
            // zenvitiaFieldLabel1
            //
            this.zenvitiaFieldLabel1.AssociatedControl = this.apiUserPassword;
            this.zenvitiaFieldLabel1.Location = new System.Drawing.Point(9, 174);
            this.zenvitiaFieldLabel1.Name = "zenvitiaFieldLabel1";
            this.zenvitiaFieldLabel1.Size = new System.Drawing.Size(198, 31);
            this.zenvitiaFieldLabel1.TabIndex = 4;
            this.zenvitiaFieldLabel1.Text = "If Proxy Settings will be used please set that information before verifying:";
            //
            // apiUserPassword
            //
            this.apiUserPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.apiUserPassword.Location = new System.Drawing.Point(96, 110);
            this.apiUserPassword.Name = "apiUserPassword";
            this.apiUserPassword.Size = new System.Drawing.Size(194, 21);
            this.apiUserPassword.TabIndex = 4;
            this.apiUserPassword.UseSystemPasswordChar = true;
            //
            // ButtonVerify
            //
            this.ButtonVerify.Location = new System.Drawing.Point(218, 181);
            this.ButtonVerify.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.ButtonVerify.Name = "ButtonVerify";
            this.ButtonVerify.Size = new System.Drawing.Size(72, 24);
            this.ButtonVerify.TabIndex = 6;
            this.ButtonVerify.Text = "Verify";
            this.ButtonVerify.Click += new System.EventHandler(this.ButtonVerify_Click);
            //
            // dbId
            //
            this.dbId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dbId.Location = new System.Drawing.Point(96, 38);
            this.dbId.Name = "dbId";
            this.dbId.Size = new System.Drawing.Size(194, 21);
            this.dbId.TabIndex = 2;
            //
            // dbIdLabel
            //
            this.dbIdLabel.AssociatedControl = this.dbId;
            this.dbIdLabel.Location = new System.Drawing.Point(0, 31);
            this.dbIdLabel.Name = "dbIdLabel";
            this.dbIdLabel.Size = new System.Drawing.Size(88, 32);
            this.dbIdLabel.TabIndex = 2;
            this.dbIdLabel.Text = "Unique DB ID:";
            //
            // legalHoldURL
            //
            this.legalHoldURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.legalHoldURL.Location = new System.Drawing.Point(96, 2);
            this.legalHoldURL.Name = "legalHoldURL";
            this.legalHoldURL.Size = new System.Drawing.Size(194, 21);
            this.legalHoldURL.TabIndex = 1;
            //
            // legalHoldURLLabel
            //
            this.legalHoldURLLabel.AssociatedControl = this.legalHoldURL;
            this.legalHoldURLLabel.Location = new System.Drawing.Point(0, -5);
            this.legalHoldURLLabel.Name = "legalHoldURLLabel";
            this.legalHoldURLLabel.Size = new System.Drawing.Size(88, 32);
            this.legalHoldURLLabel.TabIndex = 1;
            this.legalHoldURLLabel.Text = "Legal Hold URL:";
            //
            // apiPasswordLabel
            //
            this.apiPasswordLabel.AssociatedControl = this.apiUserPassword;
            this.apiPasswordLabel.Location = new System.Drawing.Point(0, 103);
            this.apiPasswordLabel.Name = "apiPasswordLabel";
            this.apiPasswordLabel.Size = new System.Drawing.Size(88, 32);
            this.apiPasswordLabel.TabIndex = 4;
            this.apiPasswordLabel.Text = "Account Password:";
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
            this.lhAuthTable.Size = new System.Drawing.Size(278, 0);
            this.lhAuthTable.TabIndex = 0;
            //
            // LabelProxyUser
            //
            this.LabelProxyUser.AssociatedControl = this.apiUserName;
            this.LabelProxyUser.Location = new System.Drawing.Point(0, 67);
            this.LabelProxyUser.Name = "LabelProxyUser";
            this.LabelProxyUser.Size = new System.Drawing.Size(88, 32);
            this.LabelProxyUser.TabIndex = 3;
            this.LabelProxyUser.Text = "Account Name:";
            //
            // apiUserName
            //
            this.apiUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.apiUserName.Location = new System.Drawing.Point(96, 74);
            this.apiUserName.Name = "apiUserName";
            this.apiUserName.Size = new System.Drawing.Size(194, 21);
            this.apiUserName.TabIndex = 3;
            //
            // mainTable
            //
            this.mainTable.AutoSize = true;
            this.mainTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTable.ColumnCount = 3;
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mainTable.Location = new System.Drawing.Point(340, 12);
            this.mainTable.Name = "mainTable";
            this.mainTable.RowCount = 3;
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTable.Size = new System.Drawing.Size(0, 0);
            this.mainTable.TabIndex = 13;
            //
            // flow
            //
            this.flow.AutoSize = true;
            this.flow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flow.Controls.Add(this.SaveButton);
            this.flow.Controls.Add(this.ButtonCancel);
            this.flow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flow.Location = new System.Drawing.Point(342, 12);
            this.flow.Name = "flow";
            this.flow.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.table.SetRowSpan(this.flow, 3);
            this.flow.Size = new System.Drawing.Size(104, 250);
            this.flow.TabIndex = 5;
            //
            // SaveButton
            //
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.Location = new System.Drawing.Point(8, 0);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(96, 24);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "OK";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            //
            // ButtonCancel
            //
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(8, 32);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 8);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(96, 24);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "Cancel";
            //
            // LegalHoldConfiguration
            //
            this.ClientSize = new System.Drawing.Size(466, 308);
            this.Name = "LegalHoldConfiguration";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.Text = "Legal Hold Integration";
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
        #endregion
    }
}
