/*
 * Edits an HttpConnectionSettings object in a dialog that covers the server URL, server
 * authentication and an optional proxy with its own authentication. Assigning Settings copies the
 * object's values into the controls. Reading Settings, or pressing OK, Verify or Save to XML,
 * copies the controls back into that same object. OK and Save to XML call their host-supplied
 * callback, and Verify raises OnVerify, only when the object's Validate returns true; Load from
 * XML just calls its callback. Three check boxes each enable or disable the group of fields they
 * govern.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Net;

namespace Caldalix.UI
{
    [ToolboxBitmap(typeof(UserControl))]
    public class HttpConnectionSettingsForm : ZenvitiaForm
    {
        internal ZenvitiaCheckBox CheckUseProxy;
        internal ZenvitiaGroupBox GroupProxySettings;
        internal ZenvitiaCheckBox CheckProxyAuth;
        internal ZenvitiaTextBox TextProxyPort;
        private ZenvitiaFieldLabel LabelProxyPort;
        internal ZenvitiaTextBox TextProxyServer;
        private ZenvitiaFieldLabel LabelProxyServer;
        private ZenvitiaGroupBox GroupProxyAuth;
        internal ZenvitiaComboBox ComboProxyAuthType;
        private ZenvitiaFieldLabel LabelProxyAuthType;
        internal ZenvitiaTextBox TextProxyDomain;
        private ZenvitiaFieldLabel LabelProxyDomain;
        internal ZenvitiaTextBox TextProxyPassword;
        private ZenvitiaFieldLabel LabelProxyPassword;
        internal ZenvitiaTextBox TextProxyUser;
        private ZenvitiaFieldLabel LabelProxyUser;
        internal ZenvitiaCheckBox CheckHttpAuth;
        internal ZenvitiaGroupBox GroupServerAuth;
        internal ZenvitiaComboBox ComboServerAuthType;
        private ZenvitiaFieldLabel LabelServerAuthType;
        internal ZenvitiaTextBox TextServerDomain;
        private ZenvitiaFieldLabel LabelDomain;
        internal ZenvitiaTextBox TextServerPassword;
        private ZenvitiaFieldLabel LabelServerPassword;
        internal ZenvitiaTextBox TextServerUser;
        private ZenvitiaFieldLabel LabelServerUser;
        private ZenvitiaButton ButtonVerify;
        internal ZenvitiaFieldLabel LabelUrl;
        internal ZenvitiaTextBox TextUrl;
        /// <summary>
        /// Called by the OK button after the form has been written into settings and validated; if
        /// left null, OK does nothing further and the form stays open.
        /// </summary>
        private Caldalix.ActionDelegate onSave;
        private ZenvitiaTableLayoutPanel authenticationTable;
        private ZenvitiaFieldLabel zenvitiaFieldLabel1;
        private ZenvitiaButton SaveButton;
        private ZenvitiaButton ButtonCancel;
        private ZenvitiaButton ButtonLoadFromXml;
        private ZenvitiaButton SaveButtonToXml;
        private ComboBox ComboServerAuthSave;
        /// <summary>
        /// The object the form edits in place; it is assigned through Settings and written to by
        /// every save path.
        /// </summary>
        private HttpConnectionSettings settings;
        private ActionDelegate onSaveToXml;
        private ActionDelegate onLoadFromXml;

        public HttpConnectionSettingsForm()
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
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Builds the control tree. The server authentication, proxy and proxy authentication
        /// groups start disabled, and only their check boxes' CheckedChanged handlers enable them,
        /// so each group's Enabled value here must match an unchecked box.
        /// </summary>
        private void InitializeComponent() {
            this.CheckUseProxy = new ZenvitiaCheckBox();
            this.GroupProxySettings = new ZenvitiaGroupBox();
            this.LabelProxyServer = new ZenvitiaFieldLabel();
            this.TextProxyServer = new ZenvitiaTextBox();
            this.TextProxyPort = new ZenvitiaTextBox();
            this.LabelProxyPort = new ZenvitiaFieldLabel();
            this.CheckProxyAuth = new ZenvitiaCheckBox();
            this.GroupProxyAuth = new ZenvitiaGroupBox();
            this.LabelProxyAuthType = new ZenvitiaFieldLabel();
            this.ComboProxyAuthType = new ZenvitiaComboBox();
            this.TextProxyDomain = new ZenvitiaTextBox();
            this.TextProxyPassword = new ZenvitiaTextBox();
            this.LabelProxyDomain = new ZenvitiaFieldLabel();
            this.LabelProxyUser = new ZenvitiaFieldLabel();
            this.TextProxyUser = new ZenvitiaTextBox();
            this.LabelProxyPassword = new ZenvitiaFieldLabel();
            this.CheckHttpAuth = new ZenvitiaCheckBox();
            this.GroupServerAuth = new ZenvitiaGroupBox();
            this.authenticationTable = new ZenvitiaTableLayoutPanel();
            this.zenvitiaFieldLabel1 = new ZenvitiaFieldLabel();
            this.TextServerDomain = new ZenvitiaTextBox();
            this.ComboServerAuthSave = new ComboBox();
            this.LabelServerAuthType = new ZenvitiaFieldLabel();
            this.ComboServerAuthType = new ZenvitiaComboBox();
            this.TextServerPassword = new ZenvitiaTextBox();
            this.LabelDomain = new ZenvitiaFieldLabel();
            this.LabelServerUser = new ZenvitiaFieldLabel();
            this.TextServerUser = new ZenvitiaTextBox();
            this.LabelServerPassword = new ZenvitiaFieldLabel();
            this.ButtonVerify = new ZenvitiaButton();
            this.LabelUrl = new ZenvitiaFieldLabel();
            this.TextUrl = new ZenvitiaTextBox();
            this.SaveButton = new ZenvitiaButton();
            this.ButtonCancel = new ZenvitiaButton();
            this.ButtonLoadFromXml = new ZenvitiaButton();
            this.SaveButtonToXml = new ZenvitiaButton();
            ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
            ZenvitiaPanel proxySettingsPanel = new ZenvitiaPanel();
            ZenvitiaTableLayoutPanel proxySettingsTable = new ZenvitiaTableLayoutPanel();
            ZenvitiaPanel proxyAuthPanel = new ZenvitiaPanel();
            ZenvitiaTableLayoutPanel proxyAuthTable = new ZenvitiaTableLayoutPanel();
            ZenvitiaPanel serverAuthPanel = new ZenvitiaPanel();
            ZenvitiaFlowLayoutPanel flow = new ZenvitiaFlowLayoutPanel();
            ZenvitiaTableLayoutPanel mainTable = new ZenvitiaTableLayoutPanel();
            this.BackPanel.SuspendLayout();
            table.SuspendLayout();
            proxySettingsPanel.SuspendLayout();
            this.GroupProxySettings.SuspendLayout();
            proxySettingsTable.SuspendLayout();
            proxyAuthPanel.SuspendLayout();
            this.GroupProxyAuth.SuspendLayout();
            proxyAuthTable.SuspendLayout();
            serverAuthPanel.SuspendLayout();
            this.GroupServerAuth.SuspendLayout();
            this.authenticationTable.SuspendLayout();
            flow.SuspendLayout();
            this.SuspendLayout();
            
            // BackPanel
            // 
            this.BackPanel.Controls.Add(table);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Size = new System.Drawing.Size(462, 504);
            
            // table
            // 
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle());
            table.Controls.Add(proxySettingsPanel, 0, 2);
            table.Controls.Add(serverAuthPanel, 0, 1);
            table.Controls.Add(this.ButtonVerify, 2, 0);
            table.Controls.Add(this.LabelUrl, 0, 0);
            table.Controls.Add(this.TextUrl, 1, 0);
            table.Controls.Add(flow, 3, 0);
            table.Controls.Add(mainTable, 2, 1);
            table.Dock = System.Windows.Forms.DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.Padding = new System.Windows.Forms.Padding(12);
            table.RowCount = 3;
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            table.Size = new System.Drawing.Size(462, 504);
            table.TabIndex = 0;
            
            // proxySettingsPanel
            // 
            proxySettingsPanel.AutoSize = true;
            proxySettingsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(proxySettingsPanel, 3);
            proxySettingsPanel.Controls.Add(this.CheckUseProxy);
            proxySettingsPanel.Controls.Add(this.GroupProxySettings);
            proxySettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            proxySettingsPanel.Location = new System.Drawing.Point(12, 250);
            proxySettingsPanel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            proxySettingsPanel.Name = "proxySettingsPanel";
            proxySettingsPanel.Size = new System.Drawing.Size(330, 232);
            proxySettingsPanel.TabIndex = 4;
            
        
            // CheckUseProxy
            // 
            this.CheckUseProxy.AutoSize = true;
            this.CheckUseProxy.Location = new System.Drawing.Point(8, 0);
            this.CheckUseProxy.Margin = new System.Windows.Forms.Padding(0);
            this.CheckUseProxy.Name = "CheckUseProxy";
            this.CheckUseProxy.Size = new System.Drawing.Size(110, 17);
            this.CheckUseProxy.TabIndex = 0;
            this.CheckUseProxy.Text = "Use Proxy Server";
            this.CheckUseProxy.CheckedChanged += new System.EventHandler(this.CheckUseProxy_CheckedChanged);
            // 
            // GroupProxySettings
            // 
            this.GroupProxySettings.AutoSize = true;
            this.GroupProxySettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupProxySettings.Controls.Add(proxySettingsTable);
            this.GroupProxySettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupProxySettings.Enabled = false;
            this.GroupProxySettings.Location = new System.Drawing.Point(0, 0);
            this.GroupProxySettings.Name = "GroupProxySettings";
            this.GroupProxySettings.Size = new System.Drawing.Size(330, 232);
            this.GroupProxySettings.TabIndex = 1;
            this.GroupProxySettings.TabStop = false;
            // 
            // proxySettingsTable
            // 
            proxySettingsTable.AutoSize = true;
            proxySettingsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            proxySettingsTable.ColumnCount = 4;
            proxySettingsTable.ColumnStyles.Add(new ColumnStyle());
            proxySettingsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66.67F));
            proxySettingsTable.ColumnStyles.Add(new ColumnStyle());
            proxySettingsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            proxySettingsTable.Controls.Add(this.LabelProxyServer, 0, 0);
            proxySettingsTable.Controls.Add(this.TextProxyServer, 1, 0);
            proxySettingsTable.Controls.Add(this.TextProxyPort, 3, 0);
            proxySettingsTable.Controls.Add(this.LabelProxyPort, 2, 0);
            proxySettingsTable.Controls.Add(proxyAuthPanel, 0, 1);
            proxySettingsTable.Dock = DockStyle.Top;
            proxySettingsTable.Location = new System.Drawing.Point(12, 22);
            proxySettingsTable.Name = "proxySettingsTable";
            proxySettingsTable.RowCount = 2;
            proxySettingsTable.RowStyles.Add(new RowStyle());
            proxySettingsTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            proxySettingsTable.Size = new System.Drawing.Size(306, 198);
            proxySettingsTable.TabIndex = 0;
            
            // LabelProxyServer
            this.LabelProxyServer.AssociatedControl = this.TextProxyServer;
            this.LabelProxyServer.Location = new System.Drawing.Point(0, 0);
            this.LabelProxyServer.Name = "LabelProxyServer";
            this.LabelProxyServer.Size = new System.Drawing.Size(80, 32);
            this.LabelProxyServer.TabIndex = 0;
            this.LabelProxyServer.Text = "Proxy Server:";
            // TextProxyServer
            this.TextProxyServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextProxyServer.Location = new System.Drawing.Point(88, 6);
            this.TextProxyServer.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.TextProxyServer.Name = "TextProxyServer";
            this.TextProxyServer.Size = new System.Drawing.Size(108, 21);
            this.TextProxyServer.TabIndex = 1;
            // 
            // TextProxyPort
            // 
            this.TextProxyPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextProxyPort.Location = new System.Drawing.Point(252, 6);
            this.TextProxyPort.Name = "TextProxyPort";
            this.TextProxyPort.Size = new System.Drawing.Size(54, 21);
            this.TextProxyPort.TabIndex = 3;
            // 
            // LabelProxyPort
            // 
            this.LabelProxyPort.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.LabelProxyPort.AssociatedControl = this.TextProxyPort;
            this.LabelProxyPort.Location = new System.Drawing.Point(204, 0);
            this.LabelProxyPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabelProxyPort.Name = "LabelProxyPort";
            this.LabelProxyPort.Size = new System.Drawing.Size(40, 32);
            this.LabelProxyPort.TabIndex = 2;
            this.LabelProxyPort.Text = "Port:";
            
            // proxyAuthPanel
            // 
            proxyAuthPanel.AutoSize = true;
            proxyAuthPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            proxySettingsTable.SetColumnSpan(proxyAuthPanel, 4);
            proxyAuthPanel.Controls.Add(this.CheckProxyAuth);
            proxyAuthPanel.Controls.Add(this.GroupProxyAuth);
            proxyAuthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            proxyAuthPanel.Location = new System.Drawing.Point(0, 36);
            proxyAuthPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            proxyAuthPanel.Name = "proxyAuthPanel";
            proxyAuthPanel.Size = new System.Drawing.Size(306, 162);
            proxyAuthPanel.TabIndex = 4;
            
        
            // CheckProxyAuth
            // 
            this.CheckProxyAuth.AutoSize = true;
            this.CheckProxyAuth.Location = new System.Drawing.Point(8, 0);
            this.CheckProxyAuth.Margin = new System.Windows.Forms.Padding(0);
            this.CheckProxyAuth.Name = "CheckProxyAuth";
            this.CheckProxyAuth.Size = new System.Drawing.Size(207, 17);
            this.CheckProxyAuth.TabIndex = 0;
            this.CheckProxyAuth.Text = "Proxy Server Requires Authentication";
            this.CheckProxyAuth.CheckedChanged += new System.EventHandler(this.CheckProxyAuth_CheckedChanged);
            // 
            // GroupProxyAuth
            // 
            this.GroupProxyAuth.AutoSize = true;
            this.GroupProxyAuth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupProxyAuth.Controls.Add(proxyAuthTable);
            this.GroupProxyAuth.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupProxyAuth.Enabled = false;
            this.GroupProxyAuth.Location = new System.Drawing.Point(0, 0);
            this.GroupProxyAuth.Name = "GroupProxyAuth";
            this.GroupProxyAuth.Size = new System.Drawing.Size(306, 162);
            this.GroupProxyAuth.TabIndex = 1;
            this.GroupProxyAuth.TabStop = false;
            // 
            // proxyAuthTable
            // 
            proxyAuthTable.AutoSize = true;
            proxyAuthTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            proxyAuthTable.ColumnCount = 2;
            proxyAuthTable.ColumnStyles.Add(new ColumnStyle());
            proxyAuthTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            proxyAuthTable.Controls.Add(this.LabelProxyAuthType, 0, 0);
            proxyAuthTable.Controls.Add(TextProxyDomain, 1, 3);
            proxyAuthTable.Controls.Add(this.ComboProxyAuthType, 1, 0);
            proxyAuthTable.Controls.Add(this.TextProxyPassword, 1, 2);
            proxyAuthTable.Controls.Add(this.LabelProxyDomain, 0, 3);
            proxyAuthTable.Controls.Add(this.LabelProxyUser, 0, 1);
            proxyAuthTable.Controls.Add(this.TextProxyUser, 1, 1);
            proxyAuthTable.Controls.Add(this.LabelProxyPassword, 0, 2);
            proxyAuthTable.Dock = DockStyle.Top;
            proxyAuthTable.Location = new System.Drawing.Point(12, 22);
            proxyAuthTable.Name = "proxyAuthTable";
            proxyAuthTable.RowCount = 4;
            proxyAuthTable.RowStyles.Add(new RowStyle());
            proxyAuthTable.RowStyles.Add(new RowStyle());
            proxyAuthTable.RowStyles.Add(new RowStyle());
            proxyAuthTable.RowStyles.Add(new RowStyle());
            proxyAuthTable.Size = new System.Drawing.Size(282, 128);
            proxyAuthTable.TabIndex = 0;
            
            // LabelProxyAuthType
            this.LabelProxyAuthType.AssociatedControl = this.ComboProxyAuthType;
            this.LabelProxyAuthType.Location = new System.Drawing.Point(0, 0);
            this.LabelProxyAuthType.Name = "LabelProxyAuthType";
            this.LabelProxyAuthType.Size = new System.Drawing.Size(64, 32);
            this.LabelProxyAuthType.TabIndex = 0;
            this.LabelProxyAuthType.Text = "Type:";
            // ComboProxyAuthType
            this.ComboProxyAuthType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ComboProxyAuthType.Items.AddRange(new object[] {
            "Basic",
            "Digest",
            "NTLM",
            "Kerberos"});
            this.ComboProxyAuthType.Location = new System.Drawing.Point(72, 6);
            this.ComboProxyAuthType.Name = "ComboProxyAuthType";
            this.ComboProxyAuthType.Size = new System.Drawing.Size(210, 22);
            this.ComboProxyAuthType.TabIndex = 1;
            // 
            // TextProxyDomain
            // 
            TextProxyDomain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TextProxyDomain.Location = new System.Drawing.Point(72, 102);
            TextProxyDomain.Name = "TextProxyDomain";
            TextProxyDomain.Size = new System.Drawing.Size(210, 21);
            TextProxyDomain.TabIndex = 7;
            // 
            // TextProxyPassword
            // 
            this.TextProxyPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextProxyPassword.Location = new System.Drawing.Point(72, 70);
            this.TextProxyPassword.Name = "TextProxyPassword";
            this.TextProxyPassword.Size = new System.Drawing.Size(210, 21);
            this.TextProxyPassword.TabIndex = 5;
            this.TextProxyPassword.UseSystemPasswordChar = true;
            // 
            // LabelProxyDomain
            // 
            LabelProxyDomain.AssociatedControl = TextProxyDomain;
            LabelProxyDomain.Location = new System.Drawing.Point(0, 96);
            LabelProxyDomain.Name = "LabelProxyDomain";
            LabelProxyDomain.Size = new System.Drawing.Size(64, 32);
            LabelProxyDomain.TabIndex = 6;
            LabelProxyDomain.Text = "Domain:";
            // 
            // LabelProxyUser
            // 
            this.LabelProxyUser.AssociatedControl = this.TextProxyUser;
            this.LabelProxyUser.Location = new System.Drawing.Point(0, 32);
            this.LabelProxyUser.Name = "LabelProxyUser";
            this.LabelProxyUser.Size = new System.Drawing.Size(64, 32);
            this.LabelProxyUser.TabIndex = 2;
            this.LabelProxyUser.Text = "User Name:";
            // 
            // TextProxyUser
            // 
            this.TextProxyUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextProxyUser.Location = new System.Drawing.Point(72, 38);
            this.TextProxyUser.Name = "TextProxyUser";
            this.TextProxyUser.Size = new System.Drawing.Size(210, 21);
            this.TextProxyUser.TabIndex = 4;
            // 
            // LabelProxyPassword
            // 
            this.LabelProxyPassword.AssociatedControl = this.TextProxyPassword;
            this.LabelProxyPassword.Location = new System.Drawing.Point(0, 64);
            this.LabelProxyPassword.Name = "LabelProxyPassword";
            this.LabelProxyPassword.Size = new System.Drawing.Size(64, 32);
            this.LabelProxyPassword.TabIndex = 4;
            this.LabelProxyPassword.Text = "Password:";
            
            // serverAuthPanel
            // 
            serverAuthPanel.AutoSize = true;
            serverAuthPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(serverAuthPanel, 3);
            serverAuthPanel.Controls.Add(this.CheckHttpAuth);
            serverAuthPanel.Controls.Add(this.GroupServerAuth);
            serverAuthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            serverAuthPanel.Location = new System.Drawing.Point(12, 48);
            serverAuthPanel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
            serverAuthPanel.Name = "serverAuthPanel";
            serverAuthPanel.Size = new System.Drawing.Size(330, 194);
            serverAuthPanel.TabIndex = 3;
            
            // CheckHttpAuth
            // 
            this.CheckHttpAuth.AutoSize = true;
            this.CheckHttpAuth.Location = new System.Drawing.Point(8, 0);
            this.CheckHttpAuth.Margin = new System.Windows.Forms.Padding(0);
            this.CheckHttpAuth.Name = "CheckHttpAuth";
            this.CheckHttpAuth.Size = new System.Drawing.Size(176, 17);
            this.CheckHttpAuth.TabIndex = 0;
            this.CheckHttpAuth.Text = "Server Requires Authentication";
            this.CheckHttpAuth.CheckedChanged += new System.EventHandler(this.CheckHttpAuth_CheckedChanged);
            // 
            // GroupServerAuth
            // 
            this.GroupServerAuth.AutoSize = true;
            this.GroupServerAuth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupServerAuth.Controls.Add(this.authenticationTable);
            this.GroupServerAuth.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupServerAuth.Enabled = false;
            this.GroupServerAuth.Location = new System.Drawing.Point(0, 0);
            this.GroupServerAuth.Name = "GroupServerAuth";
            this.GroupServerAuth.Size = new System.Drawing.Size(330, 194);
            this.GroupServerAuth.TabIndex = 1;
            this.GroupServerAuth.TabStop = false;
            
            // 
            // authenticationTable
            // 
            this.authenticationTable.AutoSize = true;
            this.authenticationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.authenticationTable.ColumnCount = 2;
            this.authenticationTable.ColumnStyles.Add(new ColumnStyle());
            this.authenticationTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.authenticationTable.Controls.Add(this.zenvitiaFieldLabel1, 0, 4);
            this.authenticationTable.Controls.Add(this.ComboServerAuthSave, 0, 4);
            this.authenticationTable.Controls.Add(this.LabelServerAuthType, 0, 0);
            this.authenticationTable.Controls.Add(this.TextServerDomain, 1, 3);
            this.authenticationTable.Controls.Add(this.ComboServerAuthType, 1, 0);
            this.authenticationTable.Controls.Add(this.TextServerPassword, 1, 2);
            this.authenticationTable.Controls.Add(this.LabelDomain, 0, 3);
            this.authenticationTable.Controls.Add(this.LabelServerUser, 0, 1);
            this.authenticationTable.Controls.Add(this.TextServerUser, 1, 1);
            this.authenticationTable.Controls.Add(this.LabelServerPassword, 0, 2);
            this.authenticationTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.authenticationTable.Location = new System.Drawing.Point(12, 22);
            this.authenticationTable.Name = "authenticationTable";
            this.authenticationTable.RowCount = 5;
            this.authenticationTable.RowStyles.Add(new RowStyle());
            this.authenticationTable.RowStyles.Add(new RowStyle());
            this.authenticationTable.RowStyles.Add(new RowStyle());
            this.authenticationTable.RowStyles.Add(new RowStyle());
            this.authenticationTable.RowStyles.Add(new RowStyle());
            this.authenticationTable.Size = new System.Drawing.Size(306, 160);
            this.authenticationTable.TabIndex = 0;
            // 
            // zenvitiaFieldLabel1
            // 
            this.zenvitiaFieldLabel1.AssociatedControl = this.TextServerDomain;
            this.zenvitiaFieldLabel1.Location = new System.Drawing.Point(0, 128);
            this.zenvitiaFieldLabel1.Name = "zenvitiaFieldLabel1";
            this.zenvitiaFieldLabel1.Size = new System.Drawing.Size(64, 32);
            this.zenvitiaFieldLabel1.TabIndex = 9;
            this.zenvitiaFieldLabel1.Text = "Save:";
            // 
            // TextServerDomain
            // 
            this.TextServerDomain.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextServerDomain.Location = new System.Drawing.Point(72, 102);
            this.TextServerDomain.Name = "TextServerDomain";
            this.TextServerDomain.Size = new System.Drawing.Size(234, 21);
            this.TextServerDomain.TabIndex = 7;
            // 
            // ComboServerAuthSave
            // 
            this.ComboServerAuthSave.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboServerAuthSave.FormattingEnabled = true;
            this.ComboServerAuthSave.Items.AddRange(new object[] {
            "Don\'t Save Credentials",
            "Save Domain",
            "Save Domain and User Name",
            "Save Domain, User Name and Password"});
            this.ComboServerAuthSave.Location = new System.Drawing.Point(71, 131);
            this.ComboServerAuthSave.Name = "ComboServerAuthSave";
            this.ComboServerAuthSave.Size = new System.Drawing.Size(232, 21);
            this.ComboServerAuthSave.TabIndex = 8;
            // 
            // LabelServerAuthType
            // 
            this.LabelServerAuthType.AssociatedControl = this.ComboServerAuthType;
            this.LabelServerAuthType.Location = new System.Drawing.Point(0, 0);
            this.LabelServerAuthType.Name = "LabelServerAuthType";
            this.LabelServerAuthType.Size = new System.Drawing.Size(64, 32);
            this.LabelServerAuthType.TabIndex = 0;
            this.LabelServerAuthType.Text = "Type:";
            // 
            // ComboServerAuthType
            // 
            this.ComboServerAuthType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ComboServerAuthType.Items.AddRange(new object[] {
            "Basic",
            "Digest",
            "NTLM",
            "Kerberos",
            "Form"});
            this.ComboServerAuthType.Location = new System.Drawing.Point(72, 6);
            this.ComboServerAuthType.Name = "ComboServerAuthType";
            this.ComboServerAuthType.Size = new System.Drawing.Size(234, 22);
            this.ComboServerAuthType.TabIndex = 1;
            // 
            // TextServerPassword
            // 
            this.TextServerPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextServerPassword.Location = new System.Drawing.Point(72, 70);
            this.TextServerPassword.Name = "TextServerPassword";
            this.TextServerPassword.Size = new System.Drawing.Size(234, 21);
            this.TextServerPassword.TabIndex = 5;
            this.TextServerPassword.UseSystemPasswordChar = true;
            // 
            // LabelDomain
            // 
            LabelDomain.AssociatedControl = TextServerDomain;
            LabelDomain.Location = new System.Drawing.Point(0, 96);
            LabelDomain.Name = "LabelDomain";
            LabelDomain.Size = new System.Drawing.Size(64, 32);
            LabelDomain.TabIndex = 6;
            LabelDomain.Text = "Domain:";
            // 
            // LabelServerUser
            // 
            this.LabelServerUser.AssociatedControl = this.TextServerUser;
            this.LabelServerUser.Location = new System.Drawing.Point(0, 32);
            this.LabelServerUser.Name = "LabelServerUser";
            this.LabelServerUser.Size = new System.Drawing.Size(64, 32);
            this.LabelServerUser.TabIndex = 2;
            this.LabelServerUser.Text = "User Name:";
            // 
            // TextServerUser
            // 
            this.TextServerUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextServerUser.Location = new System.Drawing.Point(72, 38);
            this.TextServerUser.Name = "TextServerUser";
            this.TextServerUser.Size = new System.Drawing.Size(234, 21);
            this.TextServerUser.TabIndex = 3;
            // 
            // LabelServerPassword
            // 
            this.LabelServerPassword.AssociatedControl = this.TextServerPassword;
            this.LabelServerPassword.Location = new System.Drawing.Point(0, 64);
            this.LabelServerPassword.Name = "LabelServerPassword";
            this.LabelServerPassword.Size = new System.Drawing.Size(64, 32);
            this.LabelServerPassword.TabIndex = 4;
            this.LabelServerPassword.Text = "Password:";
            
            // 
            // ButtonVerify
            // 
            this.ButtonVerify.Location = new System.Drawing.Point(274, 16);
            this.ButtonVerify.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.ButtonVerify.Name = "ButtonVerify";
            this.ButtonVerify.Size = new System.Drawing.Size(72, 24);
            this.ButtonVerify.TabIndex = 2;
            this.ButtonVerify.Text = "Verify";
            this.ButtonVerify.Click += new System.EventHandler(this.ButtonVerify_Click);
            // 
            // LabelUrl
            // 
            this.LabelUrl.AssociatedControl = this.TextUrl;
            this.LabelUrl.Location = new System.Drawing.Point(12, 12);
            this.LabelUrl.Name = "LabelUrl";
            this.LabelUrl.Size = new System.Drawing.Size(72, 32);
            this.LabelUrl.TabIndex = 0;
            this.LabelUrl.Text = "Server URL:";
            // 
            // TextUrl
            // 
            this.TextUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextUrl.Location = new System.Drawing.Point(92, 18);
            this.TextUrl.Name = "TextUrl";
            this.TextUrl.Size = new System.Drawing.Size(178, 21);
            this.TextUrl.TabIndex = 1;
            // 
            // flow
            // 
            flow.AutoSize = true;
            flow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flow.Controls.Add(this.SaveButton);
            flow.Controls.Add(this.ButtonCancel);
            flow.Controls.Add(this.ButtonLoadFromXml);
            flow.Controls.Add(this.SaveButtonToXml);
            table.SetRowSpan(flow, 3);
            flow.Dock = System.Windows.Forms.DockStyle.Fill;
            flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flow.Location = new System.Drawing.Point(346, 12);
            flow.Name = "flow";
            flow.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            flow.Size = new System.Drawing.Size(104, 234);
            flow.TabIndex = 5;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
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
            this.ButtonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(8, 32);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 8);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(96, 24);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "Cancel";
            // 
            // ButtonLoadFromXml
            // 
            this.ButtonLoadFromXml.Location = new System.Drawing.Point(8, 72);
            this.ButtonLoadFromXml.Margin = new System.Windows.Forms.Padding(0, 8, 0, 4);
            this.ButtonLoadFromXml.Name = "ButtonLoadFromXml";
            this.ButtonLoadFromXml.Size = new System.Drawing.Size(96, 24);
            this.ButtonLoadFromXml.TabIndex = 2;
            this.ButtonLoadFromXml.Text = "Load from XML";
            this.ButtonLoadFromXml.Click += new System.EventHandler(this.ButtonLoadFromXml_Click);
            // 
            // SaveButtonToXml
            // 
            this.SaveButtonToXml.Location = new System.Drawing.Point(8, 104);
            this.SaveButtonToXml.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.SaveButtonToXml.Name = "SaveButtonToXml";
            this.SaveButtonToXml.Size = new System.Drawing.Size(96, 24);
            this.SaveButtonToXml.TabIndex = 3;
            this.SaveButtonToXml.Text = "Save to XML";
            this.SaveButtonToXml.Click += new System.EventHandler(this.SaveButtonToXml_Click);
            
            // mainTable
            // 
            mainTable.AutoSize = true;
            mainTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            mainTable.ColumnCount = 3;
            mainTable.ColumnStyles.Add(new ColumnStyle());
            mainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mainTable.ColumnStyles.Add(new ColumnStyle());
            mainTable.Location = new System.Drawing.Point(12, 246);
            mainTable.Name = "mainTable";
            mainTable.RowCount = 3;
            mainTable.RowStyles.Add(new RowStyle());
            mainTable.RowStyles.Add(new RowStyle());
            mainTable.RowStyles.Add(new RowStyle());
            mainTable.Size = new System.Drawing.Size(0, 0);
            mainTable.TabIndex = 13;
            
            // Form
            // 
            this.ClientSize = new System.Drawing.Size(470, 538);
            this.Name = "HttpConnectionSettingsForm";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.Text = "HTTP Connection Settings";
            this.BackPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            proxySettingsPanel.ResumeLayout(false);
            proxySettingsPanel.PerformLayout();
            this.GroupProxySettings.ResumeLayout(false);
            this.GroupProxySettings.PerformLayout();
            proxySettingsTable.ResumeLayout(false);
            proxySettingsTable.PerformLayout();
            proxyAuthPanel.ResumeLayout(false);
            proxyAuthPanel.PerformLayout();
            this.GroupProxyAuth.ResumeLayout(false);
            this.GroupProxyAuth.PerformLayout();
            proxyAuthTable.ResumeLayout(false);
            proxyAuthTable.PerformLayout();
            serverAuthPanel.ResumeLayout(false);
            serverAuthPanel.PerformLayout();
            this.GroupServerAuth.ResumeLayout(false);
            this.GroupServerAuth.PerformLayout();
            this.authenticationTable.ResumeLayout(false);
            this.authenticationTable.PerformLayout();
            flow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public ActionDelegate OnSave {
            get { return onSave; }
            set { onSave = value; }
        }

        public ActionDelegate OnSaveToXml
        {
            get { return onSaveToXml; }
            set { onSaveToXml = value; }
        }

        public ActionDelegate OnLoadFromXml
        {
            get { return onLoadFromXml; }
            set { onLoadFromXml = value; }
        }


        /// <summary>
        /// Reading this has a side effect: the getter first copies the current control values into
        /// the stored object and ignores whether Validate passed, so a caller can get settings back
        /// that OK would have refused.
        /// </summary>
        public HttpConnectionSettings Settings {
            set { 
                settings = value; 
                InitFormFromSettings(settings); }
            get {
                SaveFormToSettings(settings);
                return settings;
            }

        }

        private void InitFormFromSettings(HttpConnectionSettings settings)
        {
            // A null argument fills the controls with the defaults of a new
            // HttpConnectionSettings, while the settings field itself stays null.
            if (settings == null)
            {
                settings = new HttpConnectionSettings();
            }
            TextUrl.Text = settings.Url;
            // Setting Checked raises CheckedChanged only when the value changes; because the
            // groups start disabled, a false flag leaves a group disabled and a true one enables
            // it through the handler.
            CheckHttpAuth.Checked = settings.NeedHttpAuth;
            ComboServerAuthType.Text = settings.HttpAuthType;
            TextServerUser.Text = settings.HttpUser;
            TextServerPassword.Text = settings.HttpPassword;
            TextServerDomain.Text = settings.HttpDomain;
            // Values 0 to 3 pick the four save choices in their listed order and -1 clears the
            // selection; any other value makes the ComboBox setter throw.
            ComboServerAuthSave.SelectedIndex = settings.HttpSaveType;
            CheckUseProxy.Checked = settings.UseProxy;
            TextProxyServer.Text = settings.ProxyServer;
            TextProxyPort.Text = settings.ProxyPort;
            CheckProxyAuth.Checked = settings.NeedProxyAuth;
            ComboProxyAuthType.Text = settings.ProxyAuthType;
            TextProxyUser.Text = settings.ProxyUser;
            TextProxyPassword.Text = settings.ProxyPassword;
            TextProxyDomain.Text = settings.ProxyDomain;
        }

        // return true on success
        private bool SaveFormToSettings(HttpConnectionSettings settings)
        {
            if (settings == null)
            {
                settings = new HttpConnectionSettings();
            }
            settings.Url = TextUrl.Text;
            settings.NeedHttpAuth = CheckHttpAuth.Checked;
            settings.HttpAuthType = ComboServerAuthType.Text;
            // SelectedIndex is -1 when no save choice is selected, and that value is stored as is.
            settings.HttpSaveType = ComboServerAuthSave.SelectedIndex;
            settings.HttpUser = TextServerUser.Text;
            settings.HttpPassword = TextServerPassword.Text;
            settings.HttpDomain = TextServerDomain.Text;
            // From this form, HttpSaveTypeLimit always receives the same value as HttpSaveType.
            settings.HttpSaveTypeLimit = settings.HttpSaveType;
            settings.UseProxy = CheckUseProxy.Checked;
            settings.ProxyServer = TextProxyServer.Text;
            settings.ProxyPort = TextProxyPort.Text;
            settings.NeedProxyAuth = CheckProxyAuth.Checked;
            settings.ProxyAuthType = ComboProxyAuthType.Text;
            settings.ProxyUser = TextProxyUser.Text;
            settings.ProxyPassword = TextProxyPassword.Text;
            settings.ProxyDomain = TextProxyDomain.Text;

            // The settings object's own Validate decides success, and every click handler that
            // checks this result stops before its callback when it is false.
            return settings.Validate();
        }
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            if(!SaveFormToSettings(settings))
            {
                return;
            }
            if (onSave != null)
            {
                onSave();
            }
        }

        /// <summary>
        /// Neither saves nor validates first, and does not refill the controls; they change only if
        /// Settings is assigned again.
        /// </summary>
        private void ButtonLoadFromXml_Click(object sender, System.EventArgs e)
        {
            if (onLoadFromXml != null)
            {
                onLoadFromXml();
            }
        }

        private void CheckHttpAuth_CheckedChanged(object sender, System.EventArgs e)
        {
            GroupServerAuth.Enabled = CheckHttpAuth.Checked;
        }

        private void SaveButtonToXml_Click(object sender, System.EventArgs e)
        {
            if (!SaveFormToSettings(settings))
            {
                return;
            }
            if (onSaveToXml != null)
            {
                onSaveToXml();
            }
        }

        private void CheckUseProxy_CheckedChanged(object sender, System.EventArgs e)
        {
            GroupProxySettings.Enabled = CheckUseProxy.Checked;

        }

        private void CheckProxyAuth_CheckedChanged(object sender, System.EventArgs e)
        {
            GroupProxyAuth.Enabled = CheckProxyAuth.Checked;
        }

        /// <summary>
        /// Uses the same save-and-validate step as OK, so the form's values are already in the
        /// stored settings when OnVerify runs. Each press passes a new VerifyEventArgs, and nothing
        /// is read back from it here.
        /// </summary>
        private void ButtonVerify_Click(object sender, System.EventArgs e)
        {
            if (!SaveFormToSettings(settings))
            {
                return;
            }

            if (OnVerify != null)
            {
                VerifyEventArgs verifyArgs = new VerifyEventArgs();
                OnVerify(this, verifyArgs);
            }
        }

        /// <summary>
        /// A public field rather than an event, so any holder can replace or invoke the whole
        /// handler list; while it is null, Verify only saves.
        /// </summary>
        public EventHandler<VerifyEventArgs> OnVerify;
    }
}
