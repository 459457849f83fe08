using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
namespace Caldalix.Suite.Admin.Security {
	partial class AccountDatabaseAccessProfileEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected Caldalix.UI.ZenvitiaPanel AccessLevelPanel;
        protected Caldalix.UI.ZenvitiaLabel AccessLevelLabel;
        protected Caldalix.UI.ZenvitiaComboBox AccessLevelCombo;
        private Caldalix.UI.ZenvitiaPanel AccessDetailPanel;
        private Caldalix.UI.ZenvitiaComboBox ProfileCombo;
        private Caldalix.UI.ZenvitiaLabel ProfilesLabel;
        protected Caldalix.UI.ZenvitiaPanel BottomPanel;
        private Caldalix.UI.ZenvitiaButton EditButton;
        protected AxSHDocVw.AxWebBrowser WebBrowser;
        private Caldalix.UI.ZenvitiaPanel DPPanel;
        protected Caldalix.UI.ZenvitiaPanel ClientPanel2;
        private Caldalix.UI.ZenvitiaButton SaveAsButton;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Caldalix.Suite.Admin.Security.AccountDatabaseAccessProfileEditor));
			this.ClientPanel2 = new Caldalix.UI.ZenvitiaPanel();
			this.AccessDetailPanel = new Caldalix.UI.ZenvitiaPanel();
			this.BottomPanel = new Caldalix.UI.ZenvitiaPanel();
			this.WebBrowser = new AxSHDocVw.AxWebBrowser();
			this.DPPanel = new Caldalix.UI.ZenvitiaPanel();
			this.EditButton = new Caldalix.UI.ZenvitiaButton();
			this.ProfileCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.ProfilesLabel = new Caldalix.UI.ZenvitiaLabel();
			this.AccessLevelPanel = new Caldalix.UI.ZenvitiaPanel();
			this.AccessLevelCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.AccessLevelLabel = new Caldalix.UI.ZenvitiaLabel();
			this.SaveAsButton = new Caldalix.UI.ZenvitiaButton();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ClientPanel2.SuspendLayout();
			this.AccessDetailPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).BeginInit();
			this.DPPanel.SuspendLayout();
			this.AccessLevelPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.SaveAsButton);
			this.ButtonPanel.Location = new System.Drawing.Point(448, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 316);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveAsButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.ClientPanel2);
			this.ClientPanel.Padding = new System.Windows.Forms.Padding(2);
			this.ClientPanel.Size = new System.Drawing.Size(448, 284);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(448, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(448, 24);
			// 
			// SummaryButton
			// 
			this.SummaryButton.TabIndex = 1;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(536, 320);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(536, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(536, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(536, 384);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(536, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(528, 16);
			this.HeaderLabel.Text = "Database Access Profile";
			// 
			// ClientPanel2
			// 
			this.ClientPanel2.Controls.Add(this.AccessDetailPanel);
			this.ClientPanel2.Controls.Add(this.AccessLevelPanel);
			this.ClientPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ClientPanel2.Location = new System.Drawing.Point(2, 2);
			this.ClientPanel2.Name = "ClientPanel2";
			this.ClientPanel2.Size = new System.Drawing.Size(444, 280);
			this.ClientPanel2.TabIndex = 1;
			// 
			// AccessDetailPanel
			// 
			this.AccessDetailPanel.Controls.Add(this.BottomPanel);
			this.AccessDetailPanel.Controls.Add(this.DPPanel);
			this.AccessDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AccessDetailPanel.Location = new System.Drawing.Point(0, 32);
			this.AccessDetailPanel.Name = "AccessDetailPanel";
			this.AccessDetailPanel.Size = new System.Drawing.Size(444, 248);
			this.AccessDetailPanel.TabIndex = 1;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.WebBrowser);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BottomPanel.Location = new System.Drawing.Point(0, 32);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(444, 216);
			this.BottomPanel.TabIndex = 6;
			// 
			// WebBrowser
			// 
			this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WebBrowser.Enabled = true;
			this.WebBrowser.Location = new System.Drawing.Point(0, 0);
			this.WebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WebBrowser.OcxState")));
			this.WebBrowser.Size = new System.Drawing.Size(444, 216);
			this.WebBrowser.TabIndex = 0;
			// 
			// DPPanel
			// 
			this.DPPanel.Controls.Add(this.EditButton);
			this.DPPanel.Controls.Add(this.ProfileCombo);
			this.DPPanel.Controls.Add(this.ProfilesLabel);
			this.DPPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.DPPanel.Location = new System.Drawing.Point(0, 0);
			this.DPPanel.Name = "DPPanel";
			this.DPPanel.Padding = new System.Windows.Forms.Padding(6);
			this.DPPanel.Size = new System.Drawing.Size(444, 32);
			this.DPPanel.TabIndex = 5;
			// 
			// EditButton
			// 
			this.EditButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.EditButton.Location = new System.Drawing.Point(366, 4);
			this.EditButton.Name = "EditButton";
			this.EditButton.Size = new System.Drawing.Size(72, 23);
			this.EditButton.TabIndex = 3;
			this.EditButton.Text = "Edit Profile";
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			// 
			// ProfileCombo
			// 
			this.ProfileCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ProfileCombo.Location = new System.Drawing.Point(136, 5);
			this.ProfileCombo.Name = "ProfileCombo";
			this.ProfileCombo.Size = new System.Drawing.Size(224, 21);
			this.ProfileCombo.TabIndex = 2;         
			// 
			// ProfilesLabel
			// 
			this.ProfilesLabel.Location = new System.Drawing.Point(8, 2);
			this.ProfilesLabel.Name = "ProfilesLabel";
			this.ProfilesLabel.Size = new System.Drawing.Size(128, 28);
			this.ProfilesLabel.TabIndex = 0;
			this.ProfilesLabel.Text = "Select a saved profile:";
            this.ProfilesLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
			// AccessLevelPanel
			// 
			this.AccessLevelPanel.Controls.Add(this.AccessLevelCombo);
			this.AccessLevelPanel.Controls.Add(this.AccessLevelLabel);
			this.AccessLevelPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AccessLevelPanel.Location = new System.Drawing.Point(0, 0);
			this.AccessLevelPanel.Name = "AccessLevelPanel";
			this.AccessLevelPanel.Size = new System.Drawing.Size(444, 32);
			this.AccessLevelPanel.TabIndex = 0;
			// 
			// AccessLevelCombo
			// 
			this.AccessLevelCombo.Location = new System.Drawing.Point(135, 6);
			this.AccessLevelCombo.Name = "AccessLevelCombo";
			this.AccessLevelCombo.Size = new System.Drawing.Size(137, 21);
			this.AccessLevelCombo.TabIndex = 1;
			// 
			// AccessLevelLabel
			// 
			this.AccessLevelLabel.Location = new System.Drawing.Point(6, 8);
			this.AccessLevelLabel.Name = "AccessLevelLabel";
			this.AccessLevelLabel.Size = new System.Drawing.Size(130, 16);
			this.AccessLevelLabel.TabIndex = 0;
			this.AccessLevelLabel.Text = "Select an Access Level:";
			// 
			// SaveAsButton
			// 
			this.SaveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SaveAsButton.Location = new System.Drawing.Point(8, 304);
			this.SaveAsButton.Name = "SaveAsButton";
			this.SaveAsButton.Size = new System.Drawing.Size(72, 23);
			this.SaveAsButton.TabIndex = 2;
			this.SaveAsButton.Text = "Save As";
			this.SaveAsButton.Visible = false;
			// 
			// AccountDatabaseAccessProfileEditor
			// 
			this.Name = "AccountDatabaseAccessProfileEditor";
			this.Size = new System.Drawing.Size(536, 392);
			this.ParentChanged += new System.EventHandler(this.AccountDatabaseAccessProfileEditor_ParentChanged);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ClientPanel2.ResumeLayout(false);
			this.AccessDetailPanel.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).EndInit();
			this.DPPanel.ResumeLayout(false);
			this.AccessLevelPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion

    }    
}
