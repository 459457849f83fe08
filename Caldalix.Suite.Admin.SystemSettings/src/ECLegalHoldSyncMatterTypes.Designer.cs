namespace Caldalix.Suite.Admin.SystemSettings
{
    partial class ECLegalHoldSyncMatterTypes
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.PanelTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.GroupBoxMT = new Caldalix.UI.ZenvitiaGroupBox();
            this.GridViewMT = new Caldalix.UI.ZenvitiaDataGridView();
            this.lookupCodeIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.syncToLHDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lhLookupCodesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.PanelTable.SuspendLayout();
            this.GroupBoxMT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lhLookupCodesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(390, 36);
            this.ButtonPanel.Size = new System.Drawing.Size(107, 234);
            // 
            // SaveButton
            // 
            this.SaveButton.Size = new System.Drawing.Size(66, 23);
            this.SaveButton.Text = "Sync";
            // 
            // ClientPanel
            // 
            this.ClientPanel.AutoSize = true;
            this.ClientPanel.Controls.Add(this.PanelTable);
            this.ClientPanel.Size = new System.Drawing.Size(497, 234);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(497, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(497, 24);
            // 
            // SummaryButton
            // 
            this.SummaryButton.Location = new System.Drawing.Point(8, 106);
            this.SummaryButton.Size = new System.Drawing.Size(66, 23);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.ContentPanel.Location = new System.Drawing.Point(3, 65);
            this.ContentPanel.Size = new System.Drawing.Size(497, 270);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(491, 21);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(491, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(491, 363);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(491, 48);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(483, 16);
            // 
            // PanelTable
            // 
            this.PanelTable.ColumnCount = 1;
            this.PanelTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.PanelTable.Controls.Add(this.GroupBoxMT, 0, 0);
            this.PanelTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTable.Location = new System.Drawing.Point(0, 0);
            this.PanelTable.Name = "PanelTable";
            this.PanelTable.RowCount = 1;
            this.PanelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PanelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PanelTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PanelTable.Size = new System.Drawing.Size(497, 234);
            this.PanelTable.TabIndex = 0;
            // 
            // GroupBoxMT
            // 
            this.GroupBoxMT.Controls.Add(this.GridViewMT);
            this.GroupBoxMT.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxMT.Name = "GroupBoxMT";
            this.GroupBoxMT.Size = new System.Drawing.Size(375, 234);
            this.GroupBoxMT.TabIndex = 0;
            this.GroupBoxMT.TabStop = false;
            this.GroupBoxMT.Text = "Matter Types";
            // 
            // GridViewMT
            // 
            this.GridViewMT.AddNewItemEnabled = false;
            this.GridViewMT.AddNewItemVisible = false;
            this.GridViewMT.AutoGenerateColumns = false;
            this.GridViewMT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lookupCodeIDDataGridViewTextBoxColumn,
            this.codeNameDataGridViewTextBoxColumn,
            this.statusDataGridViewTextBoxColumn,
            this.syncToLHDataGridViewCheckBoxColumn});
            this.GridViewMT.DataSource = this.lhLookupCodesBindingSource;
            this.GridViewMT.DeleteItemEnabled = false;
            this.GridViewMT.DeleteItemVisible = false;
            this.GridViewMT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewMT.EditItemEnabled = false;
            this.GridViewMT.EditItemVisible = false;
            this.GridViewMT.Location = new System.Drawing.Point(12, 21);
            this.GridViewMT.Name = "GridViewMT";
            this.GridViewMT.ReadOnly = false;
            this.GridViewMT.Size = new System.Drawing.Size(351, 201);
            this.GridViewMT.TabIndex = 0;
            this.GridViewMT.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.GridViewMT_DataBindingComplete);
            // 
            // lookupCodeIDDataGridViewTextBoxColumn
            // 
            this.lookupCodeIDDataGridViewTextBoxColumn.DataPropertyName = "LookupCode_ID";
            this.lookupCodeIDDataGridViewTextBoxColumn.HeaderText = "LookupCode_ID";
            this.lookupCodeIDDataGridViewTextBoxColumn.Name = "lookupCodeIDDataGridViewTextBoxColumn";
            this.lookupCodeIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.lookupCodeIDDataGridViewTextBoxColumn.Visible = false;
            this.lookupCodeIDDataGridViewTextBoxColumn.Width = 110;
            // 
            // codeNameDataGridViewTextBoxColumn
            // 
            this.codeNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.codeNameDataGridViewTextBoxColumn.DataPropertyName = "CodeName";
            this.codeNameDataGridViewTextBoxColumn.HeaderText = "Matter type";
            this.codeNameDataGridViewTextBoxColumn.Name = "codeNameDataGridViewTextBoxColumn";
            this.codeNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // statusDataGridViewTextBoxColumn
            // 
            this.statusDataGridViewTextBoxColumn.DataPropertyName = "Status";
            this.statusDataGridViewTextBoxColumn.HeaderText = "Status";
            this.statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
            this.statusDataGridViewTextBoxColumn.ReadOnly = true;
            this.statusDataGridViewTextBoxColumn.Visible = false;
            this.statusDataGridViewTextBoxColumn.Width = 62;
            // 
            // syncToLHDataGridViewCheckBoxColumn
            // 
            this.syncToLHDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.syncToLHDataGridViewCheckBoxColumn.DataPropertyName = "SyncToLH";
            this.syncToLHDataGridViewCheckBoxColumn.HeaderText = "Sync To LH";
            this.syncToLHDataGridViewCheckBoxColumn.Name = "syncToLHDataGridViewCheckBoxColumn";
            // Not read-only as a column: makeSyncedReadOnly locks the synced rows' cells, and Mono keeps a
            // tick in an unlocked cell of a read-only column from reaching its row.
            // 
            // lhLookupCodesBindingSource
            // 
            this.lhLookupCodesBindingSource.DataSource = typeof(Suite.Data.LhLookupCodes);
            // 
            // ECLegalHoldSyncMatterTypes
            // 
            this.Name = "ECLegalHoldSyncMatterTypes";
            this.Size = new System.Drawing.Size(491, 371);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.PanelTable.ResumeLayout(false);
            this.GroupBoxMT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lhLookupCodesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.ZenvitiaTableLayoutPanel PanelTable;
        private UI.ZenvitiaGroupBox GroupBoxMT;
        private UI.ZenvitiaDataGridView GridViewMT;
        private System.Windows.Forms.BindingSource lhLookupCodesBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn lookupCodeIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn syncToLHDataGridViewCheckBoxColumn;

    }
}
