/*
 * Lists player role lookup codes in a grid where an admin ticks which roles to sync to legal hold,
 * and on Save sends the ticked IDs as one comma-separated string. The constructor loads the list
 * and binds it in place of the designer's binding source. SaveData gathers the ticks through
 * getPlayerRolesToSync and, after a successful sync, locks every ticked checkbox cell through
 * makeSyncedReadOnly; the DataBindingComplete handler applies the same locks after each binding
 * pass. The playerRoles list is shared by the load, the grid and the save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.Suite;
using Caldalix.UI;

using CaldalixSuiteData = Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class ECLegalHoldSyncPlayerRoles : AdminEditor
    {
        /// <summary>
        /// Holds the grid's bound list; getPlayerRolesToSync reassigns it from the grid's
        /// DataSource before reading it.
        /// </summary>
        private IExtBindingList playerRoles;
        /// <summary>
        /// The same template is passed to both the fetch in initPlayerRolesSynced and the sync call
        /// in SaveData.
        /// </summary>
        private CaldalixSuiteData.DataTemplate playerRolesTemplate;


        private System.ComponentModel.IContainer components;

        private ZenvitiaTableLayoutPanel PanelTable;
        private ZenvitiaGroupBox GroupBoxPR;
        private ZenvitiaDataGridView GridViewPR;
        private System.Windows.Forms.BindingSource lhLookupCodesBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn lookupCodeIDDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PlayerType;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn syncToLHDataGridViewCheckBoxColumn1;

        public ECLegalHoldSyncPlayerRoles()
            : base()
        {
            InitializeComponent();

            mainCaption = "Galsator Legal Hold";
            this.playerRolesTemplate = AdminTemplates.GetPlayerRolesSyncLHTemplate();

            initPlayerRolesSynced();

            this.GridViewPR.DataSource = playerRoles;
            // Column 1 is Player Type (column 0 is the hidden ID), so rows are shown in ascending
            // order of player type.
            this.GridViewPR.Sort(this.GridViewPR.Columns[1], ListSortDirection.Ascending);
        }

        private void initPlayerRolesSynced()
        {
            CaldalixSuiteData.DataFactory adf = new CaldalixSuiteData.DataFactory();

            //grab the rolecodes for these keywords
            IDictionary<string, string> filters = new Dictionary<string, string>();
            filters.Add("infotoget", "playerroles");

            // The filter asks the getlhlookups query for player roles only, and the result
            // replaces any list held before.
            playerRoles = adf.GetItems(playerRolesTemplate, "getlhlookups", filters, true);
        }

        protected override void SaveData()
        {
            bool success = false;

            string errMsg = "";


            string playerrolestosync = getPlayerRolesToSync();

            // With no ticked rows nothing is sent and no status is shown, because success stays
            // false and errMsg stays empty.
            if (!string.IsNullOrWhiteSpace(playerrolestosync))
            {
                CaldalixSuiteData.DataFactory adf = new CaldalixSuiteData.DataFactory();
                success = adf.syncItems(playerrolestosync, (int)(CaldalixSuiteData.DataFactory.syncType.PlayerRole), playerRolesTemplate, "");
                if (success)
                {
                    // Locking happens only after a successful sync, so after a failed one the
                    // ticks stay editable.
                    makeSyncedReadOnly(GridViewPR);
                }
                else
                {
                    errMsg = "Player Roles not synced. Check logs for more info. " + adf.syncError;
                }
            }

            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                this.SetStatusText(errMsg, true);
            }
           

            if (success)
            {
                //if all successful
                this.SetStatusText("Data synced.", false);
            }
        }

        private void makeSyncedReadOnly(DataGridView grid)
        {
            foreach (DataGridViewRow dgvr in grid.Rows)
            {
                // Cell 4 is the Sync To LH checkbox, and the guard skips rows with fewer cells. A
                // ticked cell becomes read-only and an unticked one stays editable, so a synced
                // role cannot be unticked here.
                if (dgvr.Cells.Count >= 5)
                    dgvr.Cells[4].ReadOnly = (bool)dgvr.Cells[4].Value;
            }
        }

        private string getPlayerRolesToSync()
        {
            string ids2sync = "";

            // The list is read back from the grid so that it matches what the grid is showing when
            // Save is pressed.
            playerRoles = (IExtBindingList)GridViewPR.DataSource;

            CaldalixSuiteData.LhLookupCodes[] playerrolesarr = new CaldalixSuiteData.LhLookupCodes[playerRoles.Count];
            playerRoles.CopyTo(playerrolesarr, 0);


            // Every ticked row is included, which also covers rows already synced and locked.
            for (int i = 0; i < playerrolesarr.Length; i++)
            {
                if (playerrolesarr[i].SyncToLH)
                    ids2sync += playerrolesarr[i].LookupCode_ID + ",";
            }

            // Example: ticked IDs 3 and 7 build "3,7," and the trailing comma is removed to give
            // "3,7". With nothing ticked, the empty string is returned.
            if (ids2sync.Length > 0)
                ids2sync = ids2sync.Remove(ids2sync.LastIndexOf(","));

            return ids2sync;
        }

        private void GridViewPR_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after each binding pass, such as setting the data source, so the read-only
            // state of the cells follows the bound values.
            makeSyncedReadOnly(GridViewPR);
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.GroupBoxPR = new ZenvitiaGroupBox();
            this.GridViewPR = new Caldalix.UI.ZenvitiaDataGridView();
            this.lhLookupCodesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lookupCodeIDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlayerType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codeNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.syncToLHDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.PanelTable.SuspendLayout();
            this.GroupBoxPR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lhLookupCodesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Size = new System.Drawing.Size(89, 326);
            // 
            // SaveButton
            // 
            this.SaveButton.Text = "Sync";
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.PanelTable);
            this.ClientPanel.Size = new System.Drawing.Size(367, 294);
            // 
            // SummaryButton
            // 
            this.SummaryButton.Location = new System.Drawing.Point(8, 106);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 330);
            // 
            // MainPanel
            // 
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.MainPanel.Size = new System.Drawing.Size(456, 418);
            // 
            // PanelTable
            // 
            this.PanelTable.ColumnCount = 1;
            this.PanelTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.PanelTable.Controls.Add(this.GroupBoxPR, 0, 0);
            this.PanelTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTable.Location = new System.Drawing.Point(0, 0);
            this.PanelTable.Name = "PanelTable";
            this.PanelTable.RowCount = 1;
            this.PanelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PanelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PanelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PanelTable.Size = new System.Drawing.Size(367, 294);
            this.PanelTable.TabIndex = 0;
            // 
            // GroupBoxPR
            // 
            this.GroupBoxPR.Controls.Add(this.GridViewPR);
            this.GroupBoxPR.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxPR.Name = "GroupBoxPR";
            this.GroupBoxPR.Size = new System.Drawing.Size(367, 274);
            this.GroupBoxPR.TabIndex = 1;
            this.GroupBoxPR.TabStop = false;
            this.GroupBoxPR.Text = "Player Roles";
            // 
            // GridViewPR
            // 
            this.GridViewPR.AddNewItemEnabled = false;
            this.GridViewPR.AddNewItemVisible = false;
            this.GridViewPR.AutoGenerateColumns = false;
            this.GridViewPR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lookupCodeIDDataGridViewTextBoxColumn1,
            this.PlayerType,
            this.codeNameDataGridViewTextBoxColumn1,
            this.statusDataGridViewTextBoxColumn1,
            this.syncToLHDataGridViewCheckBoxColumn1});
            this.GridViewPR.DataSource = this.lhLookupCodesBindingSource;
            this.GridViewPR.DeleteItemEnabled = false;
            this.GridViewPR.DeleteItemVisible = false;
            this.GridViewPR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewPR.EditItemEnabled = false;
            this.GridViewPR.EditItemVisible = false;
            this.GridViewPR.Location = new System.Drawing.Point(12, 21);
            this.GridViewPR.Name = "GridViewPR";
            this.GridViewPR.ReadOnly = false;
            this.GridViewPR.Size = new System.Drawing.Size(343, 241);
            this.GridViewPR.TabIndex = 0;
            this.GridViewPR.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.GridViewPR_DataBindingComplete);
            // 
            // lhLookupCodesBindingSource
            // 
            this.lhLookupCodesBindingSource.DataSource = typeof(Caldalix.Suite.Data.LhLookupCodes);
            // 
            // lookupCodeIDDataGridViewTextBoxColumn1
            // 
            this.lookupCodeIDDataGridViewTextBoxColumn1.DataPropertyName = "LookupCode_ID";
            this.lookupCodeIDDataGridViewTextBoxColumn1.HeaderText = "LookupCode_ID";
            this.lookupCodeIDDataGridViewTextBoxColumn1.Name = "lookupCodeIDDataGridViewTextBoxColumn1";
            this.lookupCodeIDDataGridViewTextBoxColumn1.ReadOnly = true;
            this.lookupCodeIDDataGridViewTextBoxColumn1.Visible = false;
            this.lookupCodeIDDataGridViewTextBoxColumn1.Width = 110;
            // 
            // PlayerType
            // 
            this.PlayerType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.PlayerType.DataPropertyName = "PlayerType";
            this.PlayerType.HeaderText = "Player Type";
            this.PlayerType.Name = "PlayerType";
            this.PlayerType.ReadOnly = true;
            // 
            // codeNameDataGridViewTextBoxColumn1
            // 
            this.codeNameDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.codeNameDataGridViewTextBoxColumn1.DataPropertyName = "CodeName";
            this.codeNameDataGridViewTextBoxColumn1.HeaderText = "Player Role";
            this.codeNameDataGridViewTextBoxColumn1.Name = "codeNameDataGridViewTextBoxColumn1";
            this.codeNameDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // statusDataGridViewTextBoxColumn1
            // 
            this.statusDataGridViewTextBoxColumn1.DataPropertyName = "Status";
            this.statusDataGridViewTextBoxColumn1.HeaderText = "Status";
            this.statusDataGridViewTextBoxColumn1.Name = "statusDataGridViewTextBoxColumn1";
            this.statusDataGridViewTextBoxColumn1.ReadOnly = true;
            this.statusDataGridViewTextBoxColumn1.Visible = false;
            this.statusDataGridViewTextBoxColumn1.Width = 62;
            // 
            // syncToLHDataGridViewCheckBoxColumn1
            // 
            this.syncToLHDataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.syncToLHDataGridViewCheckBoxColumn1.DataPropertyName = "SyncToLH";
            this.syncToLHDataGridViewCheckBoxColumn1.HeaderText = "Sync To LH";
            this.syncToLHDataGridViewCheckBoxColumn1.Name = "syncToLHDataGridViewCheckBoxColumn1";
            // Not read-only as a column: makeSyncedReadOnly locks the synced rows' cells, and Mono keeps a
            // tick in an unlocked cell of a read-only column from reaching its row.
            // 
            // ECLegalHoldSyncPlayerRoles
            // 
            this.Name = "ECLegalHoldSyncPlayerRoles";
            this.Size = new System.Drawing.Size(456, 409);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.PanelTable.ResumeLayout(false);
            this.GroupBoxPR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lhLookupCodesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }

}
