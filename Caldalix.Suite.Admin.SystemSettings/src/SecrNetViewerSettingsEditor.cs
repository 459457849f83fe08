/*
 * Edits the NetViewer settings inside an admin editor. SetData stores the settings object and
 * enables the path and URL group from its enabled flag. Bind ties the text boxes and checkbox to
 * that object. Unless the login is the system user or the server grants report-admin access, Bind
 * then locks every input and the button panel. Toggling the checkbox enables or disables the
 * group, and Verify Path sends the typed path to the server and shows the outcome in a message
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;

using NullableTypes;


using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Summary description for SecrNetViewerSettingsEditor.
    /// </summary>
    public class SecrNetViewerSettingsEditor : AdminEditor
    {
        /// <summary>
        /// Holds the path, URL and verify controls, so its Enabled state governs all of them
        /// together.
        /// </summary>
        private ZenvitiaGroupBox NetViewerSettingsGroupBox;
        private ZenvitiaCheckBox cbEnableNetViewer;
        private ZenvitiaLabel netviewerFileLocationLabel;
        private ZenvitiaTextBox netviewerLocationTextBox;
        private Button verifyNetviewerLocationbutton;
        private ZenvitiaLabel netviewerUrlLocationLabel;
        private ZenvitiaTextBox netvieweUrlLocationTextBox;

        /// <summary>
        /// Binding source for Bind, so Bind relies on SetData having stored it first.
        /// </summary>
        SecrNetViewerSettings data;

        public SecrNetViewerSettingsEditor()
        {
            InitializeComponent();

            mainCaption = "NetViewer";
        }

        protected override void Bind()
        {
            netviewerLocationTextBox.DataBindings.Add("SafeStringBind", data, "NetViewerPath");
            netvieweUrlLocationTextBox.DataBindings.Add("SafeStringBind", data, "NetViewerUrl");
            cbEnableNetViewer.DataBindings.Add("SafeBind", data, "NetViewerEnabled");
            
            base.Bind();

            // The server check only runs for logins other than the system user, because && stops
            // at the first false test.
            if (!isTheLoggedInUserTheSystemUser() && !doesUserHaveReportAdminPrivileges())
            {
                NetViewerSettingsGroupBox.Enabled = false;
                cbEnableNetViewer.Enabled = false;
                ButtonPanel.Enabled = false;
            }
        }

        /// <summary>
        /// The result is true unless Execute or ProcessServerStatus throws a ServerLogicException,
        /// which means a refused server status becomes false. Any other exception type passes on to
        /// the caller.
        /// </summary>
        private bool doesUserHaveReportAdminPrivileges()
        {
            bool doesUserHavePrivileges = true;
            try
            {
                ServerLogicExecutor selectCmd = new ServerLogicExecutor();
                selectCmd.ServerSideObject = "com.norlania.servlets.AdminServlet";
                selectCmd.ServerCommand = "checkreportadminaccess";
                selectCmd.Execute();
                selectCmd.ProcessServerStatus();
            }
            catch (ServerLogicException)
            {
                doesUserHavePrivileges = false;
            }

            return doesUserHavePrivileges;
        }


        private bool isTheLoggedInUserTheSystemUser()
        {
            // The comparison ignores case, so "system" becomes "SYSTEM" and matches.
            return (Caldalix.Suite.Net.SessionState.GetInstance().AppCredentials.LoginName.ToUpper() == "SYSTEM");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.NetViewerSettingsGroupBox = new ZenvitiaGroupBox();
            this.cbEnableNetViewer = new ZenvitiaCheckBox();
            this.netviewerFileLocationLabel = new ZenvitiaLabel();
            this.netviewerLocationTextBox = new ZenvitiaTextBox();
            this.netviewerUrlLocationLabel = new ZenvitiaLabel();
            this.netvieweUrlLocationTextBox = new ZenvitiaTextBox();
            this.verifyNetviewerLocationbutton = new System.Windows.Forms.Button();
            ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.NetViewerSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Size = new System.Drawing.Size(89, 260);
            // 
            // ClientPanel
            // 
            this.ClientPanel.AutoSize = true;
            this.ClientPanel.Controls.Add(this.cbEnableNetViewer);
            this.ClientPanel.Controls.Add(this.NetViewerSettingsGroupBox);
            this.ClientPanel.Size = new System.Drawing.Size(367, 228);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 264);
            // 
            // table
            // 
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 1;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            table.Size = new System.Drawing.Size(200, 100);
            table.TabIndex = 0;
            // 
            // NetViewerSettingsGroupBox
            // 
            this.NetViewerSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NetViewerSettingsGroupBox.Controls.Add(this.verifyNetviewerLocationbutton);
            this.NetViewerSettingsGroupBox.Controls.Add(this.netviewerLocationTextBox);
            this.NetViewerSettingsGroupBox.Controls.Add(this.netviewerFileLocationLabel);
            this.NetViewerSettingsGroupBox.Controls.Add(this.netviewerUrlLocationLabel);
            this.NetViewerSettingsGroupBox.Controls.Add(this.netvieweUrlLocationTextBox);
            this.NetViewerSettingsGroupBox.Enabled = false;
            this.NetViewerSettingsGroupBox.Location = new System.Drawing.Point(7, 29);
            this.NetViewerSettingsGroupBox.Name = "NetViewerSettingsGroupBox";
            this.NetViewerSettingsGroupBox.Size = new System.Drawing.Size(349, 150);
            this.NetViewerSettingsGroupBox.TabIndex = 0;
            this.NetViewerSettingsGroupBox.TabStop = false;
            // 
            // cbEnableNetViewer
            // 
            this.cbEnableNetViewer.AutoSize = true;
            this.cbEnableNetViewer.Location = new System.Drawing.Point(19, 12);
            this.cbEnableNetViewer.Name = "cbEnableNetViewer";
            this.cbEnableNetViewer.Size = new System.Drawing.Size(111, 17);
            this.cbEnableNetViewer.TabIndex = 1;
            this.cbEnableNetViewer.Text = "Enable NetViewer";
            this.cbEnableNetViewer.UseVisualStyleBackColor = true;
            this.cbEnableNetViewer.CheckedChanged += new System.EventHandler(this.cbEnableNetViewer_CheckedChanged);
            // 
            // netviewerUrlLocationLabel
            // 
            this.netviewerUrlLocationLabel.AutoSize = true;
            this.netviewerUrlLocationLabel.Location = new System.Drawing.Point(9, 21);
            this.netviewerUrlLocationLabel.Name = "netviewerUrlLocationLabel";
            this.netviewerUrlLocationLabel.Size = new System.Drawing.Size(124, 13);
            this.netviewerUrlLocationLabel.TabIndex = 18;
            this.netviewerUrlLocationLabel.Text = "NetViewer URL:";
            this.netvieweUrlLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.netvieweUrlLocationTextBox.Location = new System.Drawing.Point(111, 18);
            this.netvieweUrlLocationTextBox.Name = "netvieweUrlLocationTextBox";
            this.netvieweUrlLocationTextBox.Size = new System.Drawing.Size(223, 20);
            this.netvieweUrlLocationTextBox.TabIndex = 19;

            // 
            // netviewerFileLocationLabel
            // 
            this.netviewerFileLocationLabel.AutoSize = true;
            this.netviewerFileLocationLabel.Location = new System.Drawing.Point(9, 53);
            this.netviewerFileLocationLabel.Name = "netviewerFileLocationLabel";
            this.netviewerFileLocationLabel.Size = new System.Drawing.Size(124, 13);
            this.netviewerFileLocationLabel.TabIndex = 15;
            this.netviewerFileLocationLabel.Text = "NetViewer Path:";
            // 
            // netviewerLocationTextBox
            // 
            this.netviewerLocationTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.netviewerLocationTextBox.Location = new System.Drawing.Point(111, 50);
            this.netviewerLocationTextBox.Name = "netviewerLocationTextBox";
            this.netviewerLocationTextBox.Size = new System.Drawing.Size(223, 20);
            this.netviewerLocationTextBox.TabIndex = 16;
            // 
            // verifyNetviewerLocationbutton
            // 
            this.verifyNetviewerLocationbutton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.verifyNetviewerLocationbutton.Location = new System.Drawing.Point(222, 77);
            this.verifyNetviewerLocationbutton.Name = "verifyNetviewerLocationbutton";
            this.verifyNetviewerLocationbutton.Size = new System.Drawing.Size(112, 23);
            this.verifyNetviewerLocationbutton.TabIndex = 17;
            this.verifyNetviewerLocationbutton.Text = "Verify Path";
            this.verifyNetviewerLocationbutton.UseVisualStyleBackColor = true;
            this.verifyNetviewerLocationbutton.Click += new System.EventHandler(this.verifyNetviewerLocationbutton_Click);
            // 
            // SecrNetViewerSettingsEditor
            // 
            this.Name = "SecrNetViewerSettingsEditor";
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.NetViewerSettingsGroupBox.ResumeLayout(false);
            this.NetViewerSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void SetData(object data)
        {
            // The cast throws if the object passed in is not SecrNetViewerSettings.
            this.data = (SecrNetViewerSettings)data;
            base.SetData(data);

            // Syncs the group box to the stored flag right away, before the user touches the
            // checkbox.
            handleEnabledCheckBox(this.data.NetViewerEnabled);
        }

        private void cbEnableNetViewer_CheckedChanged(object sender, System.EventArgs e)
        {
            handleEnabledCheckBox(cbEnableNetViewer.Checked);
        }

        /// <summary>
        /// The group follows the flag: true enables it, and false disables it.
        /// </summary>
        private void handleEnabledCheckBox(NullableBoolean isChecked)
        {
            if (isChecked)
            {
                NetViewerSettingsGroupBox.Enabled = true;
            }
            else
            {
                NetViewerSettingsGroupBox.Enabled = false;
            }
        }

        private void verifyNetviewerLocationbutton_Click(object sender, EventArgs e)
        {
            try
            {
                Caldalix.Suite.Net.ServerLogicExecutor updateCmd = new Caldalix.Suite.Net.ServerLogicExecutor();
                updateCmd.ServerSideObject = "com.norlania.servlets.AdminServlet";
                updateCmd.ServerCommand = "checknetviewerpath";
                // The current text box text is sent as typed, even if it has not yet been written
                // back to the bound data.
                updateCmd.AddServerParam("netviewerPath", netviewerLocationTextBox.Text);
                updateCmd.Execute();
                updateCmd.ProcessServerStatus();
                MessageBox.Show("The NetViewer Path was successfully verified.");
            }
            catch (ServerLogicException ex)
            {
                // Both an unreachable path and any other server-reported failure land here, and
                // the user sees the server's message.
                MessageBox.Show(ex.Message);
            }
        }


    }
}
