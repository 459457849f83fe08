/*
 * Hosts the legal hold lookup sync editors. A tab control holds Matter Types, Player Roles and
 * People Status pages, and each page holds one sync editor control that is built together with
 * this panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class ECMLHMainPanel : AdminPage
    {

        private System.ComponentModel.IContainer components;
        private ZenvitiaTabControl MLHLookupsManager;
        private ZenvitiaTabPage MLHMatterTypes;
        private ZenvitiaTabPage MLHPlayerRole;
        private ZenvitiaTabPage MLHPeopleStatus;
        /// <summary>
        /// Each editor is created in InitializeComponent. The player roles editor fetches its list
        /// in its own constructor, so building this panel triggers that load.
        /// </summary>
        private ECLegalHoldSyncMatterTypes MTSyncObj;
        private ECLegalHoldSyncPlayerRoles PRSyncObj;
        private ECLegalHoldSyncPeopleStatus PSSyncObj;

        public ECMLHMainPanel()
            : base()
        {
            InitializeComponent();
            mainCaption = "Galsator Legal Hold Integration";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MLHLookupsManager = new Caldalix.UI.ZenvitiaTabControl();
            this.MLHMatterTypes = new Caldalix.UI.ZenvitiaTabPage();
            this.MTSyncObj = new Caldalix.Suite.Admin.SystemSettings.ECLegalHoldSyncMatterTypes();
            this.MLHPlayerRole = new Caldalix.UI.ZenvitiaTabPage();
            this.PRSyncObj = new Caldalix.Suite.Admin.SystemSettings.ECLegalHoldSyncPlayerRoles();
            this.MLHPeopleStatus = new Caldalix.UI.ZenvitiaTabPage();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.MLHLookupsManager.SuspendLayout();
            this.MLHMatterTypes.SuspendLayout();
            this.MLHPlayerRole.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.MLHLookupsManager);
            this.ContentPanel.Location = new System.Drawing.Point(0, 48);
            this.ContentPanel.Size = new System.Drawing.Size(600, 332);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(600, 0);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(600, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.MainPanel.Size = new System.Drawing.Size(600, 380);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(600, 48);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(592, 16);
            // 
            // MLHLookupsManager
            // 
            this.MLHLookupsManager.Controls.Add(this.MLHMatterTypes);
            this.MLHLookupsManager.Controls.Add(this.MLHPlayerRole);
            this.MLHLookupsManager.Controls.Add(this.MLHPeopleStatus);
            this.MLHLookupsManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MLHLookupsManager.Location = new System.Drawing.Point(0, 4);
            this.MLHLookupsManager.Name = "MLHLookupsManager";
            this.MLHLookupsManager.Padding = new System.Windows.Forms.Padding(10);
            this.MLHLookupsManager.Size = new System.Drawing.Size(600, 328);
            this.MLHLookupsManager.TabIndex = 0;
            // 
            // MLHMatterTypes
            // 
            this.MLHMatterTypes.AutoSize = true;
            this.MLHMatterTypes.Controls.Add(this.MTSyncObj);
            this.MLHMatterTypes.Name = "MLHMatterTypes";
            this.MLHMatterTypes.Padding = new System.Windows.Forms.Padding(8);
            this.MLHMatterTypes.TabIndex = 0;
            this.MLHMatterTypes.Text = "Matter Types";
            // 
            // MTSyncObj
            // 
            this.MTSyncObj.Data = null;
            this.MTSyncObj.Location = new System.Drawing.Point(4, -68);
            this.MTSyncObj.Name = "MTSyncObj";
            this.MTSyncObj.Size = new System.Drawing.Size(550, 371);
            this.MTSyncObj.TabIndex = 0;
            // 
            // MLHPlayerRole
            // 
            this.MLHPlayerRole.Controls.Add(this.PRSyncObj);
            this.MLHPlayerRole.Name = "MLHPlayerRole";
            this.MLHPlayerRole.Padding = new System.Windows.Forms.Padding(8);
            this.MLHPlayerRole.TabIndex = 1;
            this.MLHPlayerRole.Text = "Player Roles";
            // 
            // PRSyncObj
            // 
            this.PRSyncObj.Data = null;
            this.PRSyncObj.Location = new System.Drawing.Point(8, -10);
            this.PRSyncObj.Name = "PRSyncObj";
            this.PRSyncObj.Size = new System.Drawing.Size(550, 300);
            this.PRSyncObj.TabIndex = 0;
            // 
            // MLHPeopleStatus
            // 
            this.MLHPeopleStatus.Name = "MLHPeopleStatus";
            this.MLHPeopleStatus.Padding = new System.Windows.Forms.Padding(8);
            this.MLHPeopleStatus.TabIndex = 2;
            this.MLHPeopleStatus.Text = "People Status";
            this.PSSyncObj = new ECLegalHoldSyncPeopleStatus();
            this.MLHPeopleStatus.Controls.Add(this.PSSyncObj);
            // 
            // ECMLHMainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ECMLHMainPanel";
            this.Size = new System.Drawing.Size(600, 380);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.MLHLookupsManager.ResumeLayout(false);
            this.MLHLookupsManager.PerformLayout();
            this.MLHMatterTypes.ResumeLayout(false);
            this.MLHPlayerRole.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }
    }
}
