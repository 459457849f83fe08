using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
    public partial class ProxyConfiguration : ZenvitiaForm
    {
        private System.ComponentModel.IContainer components;
        private ZenvitiaTableLayoutPanel table;
        internal ZenvitiaGroupBox GroupProxySettings;
        internal ZenvitiaCheckBox CheckProxyAuth;
        ZenvitiaPanel proxySettingsPanel;
        ZenvitiaTableLayoutPanel proxySettingsTable;
        internal ZenvitiaTextBox TextProxyPort;
        private ZenvitiaFieldLabel LabelProxyPort;
        internal ZenvitiaTextBox TextProxyServer;
        private ZenvitiaFieldLabel LabelProxyServer;
        ZenvitiaPanel proxyAuthPanel;
        private ZenvitiaGroupBox GroupProxyAuth;
        ZenvitiaTableLayoutPanel proxyAuthTable;
        internal ZenvitiaComboBox ComboProxyAuthType;
        private ZenvitiaFieldLabel LabelProxyAuthType;
        internal ZenvitiaTextBox TextProxyPassword;
        private ZenvitiaFieldLabel LabelProxyPassword;
        internal ZenvitiaTextBox TextProxyUser;
        private ZenvitiaFieldLabel LabelProxyUser;
        ZenvitiaTableLayoutPanel mainTable;
        ZenvitiaFlowLayoutPanel flow;
        private ZenvitiaButton SaveButton;
        private ZenvitiaButton ButtonCancel;
        private ZenvitiaComboBox ComboProxyEnabled;
        internal ZenvitiaTextBox TextProxyExclude;
        private ZenvitiaFieldLabel excludedAddressLabel;
        
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        
        private void InitializeComponent()
        {
            this.table = new ZenvitiaTableLayoutPanel();
            this.proxySettingsPanel = new ZenvitiaPanel();
            this.CheckProxyAuth = new ZenvitiaCheckBox();
            this.GroupProxySettings = new ZenvitiaGroupBox();
            this.proxySettingsTable = new ZenvitiaTableLayoutPanel();
            this.excludedAddressLabel = new ZenvitiaFieldLabel();
            this.TextProxyExclude = new ZenvitiaTextBox();
            this.LabelProxyServer = new ZenvitiaFieldLabel();
            this.TextProxyServer = new ZenvitiaTextBox();
            this.TextProxyPort = new ZenvitiaTextBox();
            this.LabelProxyPort = new ZenvitiaFieldLabel();
            this.proxyAuthPanel = new ZenvitiaPanel();
            this.GroupProxyAuth = new ZenvitiaGroupBox();
            this.proxyAuthTable = new ZenvitiaTableLayoutPanel();
            this.LabelProxyAuthType = new ZenvitiaFieldLabel();
            this.ComboProxyAuthType = new ZenvitiaComboBox();
            this.TextProxyPassword = new ZenvitiaTextBox();
            this.LabelProxyUser = new ZenvitiaFieldLabel();
            this.TextProxyUser = new ZenvitiaTextBox();
            this.LabelProxyPassword = new ZenvitiaFieldLabel();
            this.mainTable = new ZenvitiaTableLayoutPanel();
            this.flow = new ZenvitiaFlowLayoutPanel();
            this.SaveButton = new ZenvitiaButton();
            this.ButtonCancel = new ZenvitiaButton();
            this.ComboProxyEnabled = new ZenvitiaComboBox();
            this.BackPanel.SuspendLayout();
            this.table.SuspendLayout();
            this.proxySettingsPanel.SuspendLayout();
            this.GroupProxySettings.SuspendLayout();
            this.proxySettingsTable.SuspendLayout();
            this.proxyAuthPanel.SuspendLayout();
            this.GroupProxyAuth.SuspendLayout();
            this.proxyAuthTable.SuspendLayout();
            this.flow.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.ComboProxyEnabled);
            this.BackPanel.Controls.Add(this.table);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Size = new System.Drawing.Size(458, 257);
            // 
            // table
            // 
            this.table.ColumnCount = 4;
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.Controls.Add(this.proxySettingsPanel, 0, 2);
            this.table.Controls.Add(this.mainTable, 2, 1);
            this.table.Controls.Add(this.flow, 3, 0);
            this.table.Dock = DockStyle.Fill;
            this.table.Location = new Point(0, 0);
            this.table.Name = "table";
            this.table.Padding = new Padding(12);
            this.table.RowCount = 3;
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle());
            this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.table.Size = new System.Drawing.Size(458, 257);
            this.table.TabIndex = 0;
            // 
            // proxySettingsPanel
            // 
            this.proxySettingsPanel.AutoSize = true;
            this.proxySettingsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.table.SetColumnSpan(this.proxySettingsPanel, 3);
            this.proxySettingsPanel.Controls.Add(this.CheckProxyAuth);
            this.proxySettingsPanel.Controls.Add(this.GroupProxySettings);
            this.proxySettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.proxySettingsPanel.Location = new System.Drawing.Point(12, 16);
            this.proxySettingsPanel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.proxySettingsPanel.Name = "proxySettingsPanel";
            this.proxySettingsPanel.Size = new System.Drawing.Size(326, 232);
            this.proxySettingsPanel.TabIndex = 4;
            // 
            // CheckProxyAuth
            // 
            this.CheckProxyAuth.AutoSize = true;
            this.CheckProxyAuth.Location = new System.Drawing.Point(18, 92);
            this.CheckProxyAuth.Margin = new System.Windows.Forms.Padding(0);
            this.CheckProxyAuth.Name = "CheckProxyAuth";
            this.CheckProxyAuth.Size = new System.Drawing.Size(207, 17);
            this.CheckProxyAuth.TabIndex = 0;
            this.CheckProxyAuth.Text = "Proxy Server Requires Authentication";
            this.CheckProxyAuth.CheckedChanged += new System.EventHandler(this.CheckProxyAuth_CheckedChanged);
            // 
            // GroupProxySettings
            // 
            this.GroupProxySettings.AutoSize = true;
            this.GroupProxySettings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.GroupProxySettings.Controls.Add(this.proxySettingsTable);
            this.GroupProxySettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupProxySettings.Enabled = false;
            this.GroupProxySettings.Location = new System.Drawing.Point(0, 0);
            this.GroupProxySettings.Name = "GroupProxySettings";
            this.GroupProxySettings.Size = new System.Drawing.Size(326, 232);
            this.GroupProxySettings.TabIndex = 1;
            this.GroupProxySettings.TabStop = false;
            // 
            // proxySettingsTable
            // 
            this.proxySettingsTable.AutoSize = true;
            this.proxySettingsTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.proxySettingsTable.ColumnCount = 4;
            this.proxySettingsTable.ColumnStyles.Add(new ColumnStyle());
            this.proxySettingsTable.ColumnStyles.Add(new ColumnStyle());
            this.proxySettingsTable.ColumnStyles.Add(new ColumnStyle());
            this.proxySettingsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.proxySettingsTable.Controls.Add(this.excludedAddressLabel, 0, 1);
            this.proxySettingsTable.Controls.Add(this.TextProxyExclude, 1, 1);
            this.proxySettingsTable.Controls.Add(this.LabelProxyServer, 0, 0);
            this.proxySettingsTable.Controls.Add(this.TextProxyServer, 1, 0);
            this.proxySettingsTable.Controls.Add(this.TextProxyPort, 3, 0);
            this.proxySettingsTable.Controls.Add(this.LabelProxyPort, 2, 0);
            this.proxySettingsTable.Controls.Add(this.proxyAuthPanel, 0, 2);
            this.proxySettingsTable.Dock = DockStyle.Top;
            this.proxySettingsTable.Location = new Point(12, 22);
            this.proxySettingsTable.Name = "proxySettingsTable";
            this.proxySettingsTable.RowCount = 3;
            this.proxySettingsTable.RowStyles.Add(new RowStyle());
            this.proxySettingsTable.RowStyles.Add(new RowStyle());
            this.proxySettingsTable.RowStyles.Add(new RowStyle());
            this.proxySettingsTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.proxySettingsTable.Size = new System.Drawing.Size(302, 198);
            this.proxySettingsTable.TabIndex = 0;
            // 
            // excludedAddressLabel
            // 
            this.excludedAddressLabel.AssociatedControl = this.TextProxyExclude;
            this.excludedAddressLabel.Location = new System.Drawing.Point(0, 32);
            this.excludedAddressLabel.Name = "excludedAddressLabel";
            this.excludedAddressLabel.Size = new System.Drawing.Size(80, 32);
            this.excludedAddressLabel.TabIndex = 6;
            this.excludedAddressLabel.Text = "Excluded Addresses:";
            // 
            // TextProxyExclude
            // 
            this.TextProxyExclude.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.proxySettingsTable.SetColumnSpan(this.TextProxyExclude, 3);
            this.TextProxyExclude.Location = new System.Drawing.Point(88, 38);
            this.TextProxyExclude.Margin = new Padding(4, 6, 4, 0);
            this.TextProxyExclude.Name = "TextProxyExclude";
            this.TextProxyExclude.Size = new System.Drawing.Size(210, 21);
            this.TextProxyExclude.TabIndex = 6;
            // 
            // LabelProxyServer
            // 
            this.LabelProxyServer.AssociatedControl = this.TextProxyServer;
            this.LabelProxyServer.Location = new System.Drawing.Point(0, 0);
            this.LabelProxyServer.Name = "LabelProxyServer";
            this.LabelProxyServer.Size = new System.Drawing.Size(80, 32);
            this.LabelProxyServer.TabIndex = 0;
            this.LabelProxyServer.Text = "Proxy Server:";
            // 
            // TextProxyServer
            // 
            this.TextProxyServer.Dock = DockStyle.Fill;
            this.TextProxyServer.Location = new System.Drawing.Point(88, 6);
            this.TextProxyServer.Margin = new Padding(4, 6, 4, 0);
            this.TextProxyServer.Name = "TextProxyServer";
            this.TextProxyServer.Size = new System.Drawing.Size(105, 21);
            this.TextProxyServer.TabIndex = 1;
            // 
            // TextProxyPort
            // 
            this.TextProxyPort.Dock = DockStyle.Fill;
            this.TextProxyPort.Location = new System.Drawing.Point(249, 6);
            this.TextProxyPort.Name = "TextProxyPort";
            this.TextProxyPort.Size = new System.Drawing.Size(53, 21);
            this.TextProxyPort.TabIndex = 3;
            // 
            // LabelProxyPort
            // 
            this.LabelProxyPort.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.LabelProxyPort.AssociatedControl = this.TextProxyPort;
            this.LabelProxyPort.Location = new System.Drawing.Point(201, 0);
            this.LabelProxyPort.Margin = new Padding(4, 0, 4, 0);
            this.LabelProxyPort.Name = "LabelProxyPort";
            this.LabelProxyPort.Size = new System.Drawing.Size(40, 32);
            this.LabelProxyPort.TabIndex = 2;
            this.LabelProxyPort.Text = "Port:";
            // 
            // proxyAuthPanel
            // 
            this.proxyAuthPanel.AutoSize = true;
            this.proxyAuthPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.proxySettingsTable.SetColumnSpan(this.proxyAuthPanel, 4);
            this.proxyAuthPanel.Controls.Add(this.GroupProxyAuth);
            this.proxyAuthPanel.Dock = DockStyle.Top;
            this.proxyAuthPanel.Location = new Point(0, 68);
            this.proxyAuthPanel.Margin = new Padding(0, 4, 0, 0);
            this.proxyAuthPanel.Name = "proxyAuthPanel";
            this.proxyAuthPanel.Size = new System.Drawing.Size(302, 130);
            this.proxyAuthPanel.TabIndex = 4;
            // 
            // GroupProxyAuth
            // 
            this.GroupProxyAuth.AutoSize = true;
            this.GroupProxyAuth.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.GroupProxyAuth.Controls.Add(this.proxyAuthTable);
            this.GroupProxyAuth.Dock = DockStyle.Top;
            this.GroupProxyAuth.Enabled = false;
            this.GroupProxyAuth.Location = new Point(0, 0);
            this.GroupProxyAuth.Name = "GroupProxyAuth";
            this.GroupProxyAuth.Size = new System.Drawing.Size(302, 130);
            this.GroupProxyAuth.TabIndex = 1;
            this.GroupProxyAuth.TabStop = false;
            // 
            // proxyAuthTable
            // 
            this.proxyAuthTable.AutoSize = true;
            this.proxyAuthTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.proxyAuthTable.ColumnCount = 2;
            this.proxyAuthTable.ColumnStyles.Add(new ColumnStyle());
            this.proxyAuthTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.proxyAuthTable.Controls.Add(this.LabelProxyAuthType, 0, 0);
            this.proxyAuthTable.Controls.Add(this.ComboProxyAuthType, 1, 0);
            this.proxyAuthTable.Controls.Add(this.TextProxyPassword, 1, 2);
            this.proxyAuthTable.Controls.Add(this.LabelProxyUser, 0, 1);
            this.proxyAuthTable.Controls.Add(this.TextProxyUser, 1, 1);
            this.proxyAuthTable.Controls.Add(this.LabelProxyPassword, 0, 2);
            this.proxyAuthTable.Dock = DockStyle.Top;
            this.proxyAuthTable.Location = new Point(12, 22);
            this.proxyAuthTable.Name = "proxyAuthTable";
            this.proxyAuthTable.RowCount = 3;
            this.proxyAuthTable.RowStyles.Add(new RowStyle());
            this.proxyAuthTable.RowStyles.Add(new RowStyle());
            this.proxyAuthTable.RowStyles.Add(new RowStyle());
            this.proxyAuthTable.Size = new System.Drawing.Size(278, 96);
            this.proxyAuthTable.TabIndex = 0;
            // 
            // LabelProxyAuthType
            // 
            this.LabelProxyAuthType.AssociatedControl = this.ComboProxyAuthType;
            this.LabelProxyAuthType.Location = new System.Drawing.Point(0, 0);
            this.LabelProxyAuthType.Name = "LabelProxyAuthType";
            this.LabelProxyAuthType.Size = new System.Drawing.Size(64, 32);
            this.LabelProxyAuthType.TabIndex = 0;
            this.LabelProxyAuthType.Text = "Type:";
            // 
            // ComboProxyAuthType
            // 
            this.ComboProxyAuthType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ComboProxyAuthType.Items.AddRange(new object[] {
                                                                    "Basic",
                                                                    "Digest"});
            this.ComboProxyAuthType.Location = new System.Drawing.Point(72, 6);
            this.ComboProxyAuthType.Name = "ComboProxyAuthType";
            this.ComboProxyAuthType.Size = new System.Drawing.Size(206, 22);
            this.ComboProxyAuthType.TabIndex = 1;
            // 
            // TextProxyPassword
            // 
            this.TextProxyPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.TextProxyPassword.Location = new System.Drawing.Point(72, 70);
            this.TextProxyPassword.Name = "TextProxyPassword";
            this.TextProxyPassword.Size = new System.Drawing.Size(206, 21);
            this.TextProxyPassword.TabIndex = 5;
            this.TextProxyPassword.UseSystemPasswordChar = true;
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
            this.TextProxyUser.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.TextProxyUser.Location = new System.Drawing.Point(72, 38);
            this.TextProxyUser.Name = "TextProxyUser";
            this.TextProxyUser.Size = new System.Drawing.Size(206, 21);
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
            // 
            // mainTable
            // 
            this.mainTable.AutoSize = true;
            this.mainTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.mainTable.ColumnCount = 3;
            this.mainTable.ColumnStyles.Add(new ColumnStyle());
            this.mainTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainTable.ColumnStyles.Add(new ColumnStyle());
            this.mainTable.Location = new System.Drawing.Point(265, 12);
            this.mainTable.Name = "mainTable";
            this.mainTable.RowCount = 3;
            this.mainTable.RowStyles.Add(new RowStyle());
            this.mainTable.RowStyles.Add(new RowStyle());
            this.mainTable.RowStyles.Add(new RowStyle());
            this.mainTable.Size = new System.Drawing.Size(0, 0);
            this.mainTable.TabIndex = 13;
            // 
            // flow
            // 
            this.flow.AutoSize = true;
            this.flow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flow.Controls.Add(this.SaveButton);
            this.flow.Controls.Add(this.ButtonCancel);
            this.flow.Dock = DockStyle.Fill;
            this.flow.FlowDirection = FlowDirection.TopDown;
            this.flow.Location = new Point(342, 12);
            this.flow.Name = "flow";
            this.flow.Padding = new Padding(8, 0, 0, 0);
            this.table.SetRowSpan(this.flow, 3);
            this.flow.Size = new System.Drawing.Size(104, 236);
            this.flow.TabIndex = 5;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.SaveButton.Location = new System.Drawing.Point(8, 0);
            this.SaveButton.Margin = new Padding(0, 0, 0, 4);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(96, 24);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "OK";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(8, 32);
            this.ButtonCancel.Margin = new Padding(0, 4, 0, 8);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(96, 24);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = "Cancel";
            // 
            // ComboProxyEnabled
            // 
            this.ComboProxyEnabled.FormattingEnabled = true;
            this.ComboProxyEnabled.Items.AddRange(new object[] {
                                                                   "Use Default",
                                                                   "Override Default",
                                                                   "Disable Default"});
            this.ComboProxyEnabled.Location = new System.Drawing.Point(9, 8);
            this.ComboProxyEnabled.Name = "ComboProxyEnabled";
            this.ComboProxyEnabled.Size = new System.Drawing.Size(208, 22);
            this.ComboProxyEnabled.TabIndex = 2;
            this.ComboProxyEnabled.SelectedIndexChanged += new System.EventHandler(this.ComboProxyEnabled_SelectedIndexChanged);
            // 
            // ProxyConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(466, 291);
            this.Name = "ProxyConfiguration";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.Text = "Proxy Settings";
            this.BackPanel.ResumeLayout(false);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.proxySettingsPanel.ResumeLayout(false);
            this.proxySettingsPanel.PerformLayout();
            this.GroupProxySettings.ResumeLayout(false);
            this.GroupProxySettings.PerformLayout();
            this.proxySettingsTable.ResumeLayout(false);
            this.proxySettingsTable.PerformLayout();
            this.proxyAuthPanel.ResumeLayout(false);
            this.proxyAuthPanel.PerformLayout();
            this.GroupProxyAuth.ResumeLayout(false);
            this.GroupProxyAuth.PerformLayout();
            this.proxyAuthTable.ResumeLayout(false);
            this.proxyAuthTable.PerformLayout();
            this.flow.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
