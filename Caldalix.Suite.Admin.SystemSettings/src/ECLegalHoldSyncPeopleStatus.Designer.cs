namespace Caldalix.Suite.Admin.SystemSettings
{
    partial class ECLegalHoldSyncPeopleStatus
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.PanelTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.GroupBoxPS = new Caldalix.UI.ZenvitiaGroupBox();
            this.GridViewPS = new Caldalix.UI.ZenvitiaDataGridView();
            this.lhLookupCodesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lookupCodeIDDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codeNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mapStatus = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.syncToLHDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.PanelTable.SuspendLayout();
            this.GroupBoxPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPS)).BeginInit();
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
            this.PanelTable.Controls.Add(this.GroupBoxPS, 0, 0);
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
            // GroupBoxPS
            // 
            this.GroupBoxPS.Controls.Add(this.GridViewPS);
            this.GroupBoxPS.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxPS.Name = "GroupBoxPS";
            this.GroupBoxPS.Size = new System.Drawing.Size(367, 274);
            this.GroupBoxPS.TabIndex = 1;
            this.GroupBoxPS.TabStop = false;
            this.GroupBoxPS.Text = "People Status";
            // 
            // GridViewPS
            // 
            this.GridViewPS.AddNewItemEnabled = false;
            this.GridViewPS.AddNewItemVisible = false;
            this.GridViewPS.AutoGenerateColumns = false;
            this.GridViewPS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lookupCodeIDDataGridViewTextBoxColumn1,
            this.codeNameDataGridViewTextBoxColumn1,
            this.statusDataGridViewTextBoxColumn1,
            this.mapStatus,
            this.syncToLHDataGridViewCheckBoxColumn1});
            this.GridViewPS.DataSource = this.lhLookupCodesBindingSource;
            this.GridViewPS.DeleteItemEnabled = false;
            this.GridViewPS.DeleteItemVisible = false;
            this.GridViewPS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridViewPS.EditItemEnabled = false;
            this.GridViewPS.EditItemVisible = false;
            this.GridViewPS.Location = new System.Drawing.Point(12, 21);
            this.GridViewPS.Name = "GridViewPS";
            this.GridViewPS.ReadOnly = false;
            this.GridViewPS.Size = new System.Drawing.Size(343, 241);
            this.GridViewPS.TabIndex = 0;
            this.GridViewPS.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.GridViewPS_DataBindingComplete);
            // 
            // lhLookupCodesBindingSource
            // 
            this.lhLookupCodesBindingSource.DataSource = typeof(Suite.Data.LhLookupCodes);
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
            // codeNameDataGridViewTextBoxColumn1
            // 
            this.codeNameDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.codeNameDataGridViewTextBoxColumn1.DataPropertyName = "CodeName";
            this.codeNameDataGridViewTextBoxColumn1.HeaderText = "Status Name";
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
            // mapStatus
            // 
            this.mapStatus.DataPropertyName = "MapStatus";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = "F";
            this.mapStatus.DefaultCellStyle = dataGridViewCellStyle1;
            this.mapStatus.HeaderText = "Active Status";
            this.mapStatus.Name = "mapStatus";
            this.mapStatus.Width = 95;
            // 
            // syncToLHDataGridViewCheckBoxColumn1
            // 
            this.syncToLHDataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.syncToLHDataGridViewCheckBoxColumn1.DataPropertyName = "SyncToLH";
            this.syncToLHDataGridViewCheckBoxColumn1.HeaderText = "Sync To LH";
            this.syncToLHDataGridViewCheckBoxColumn1.Name = "syncToLHDataGridViewCheckBoxColumn1";
            // 
            // ECLegalHoldSyncPeopleStatus
            // 
            this.Name = "ECLegalHoldSyncPeopleStatus";
            this.Size = new System.Drawing.Size(456, 409);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.PanelTable.ResumeLayout(false);
            this.GroupBoxPS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lhLookupCodesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.ZenvitiaTableLayoutPanel PanelTable;
        private UI.ZenvitiaGroupBox GroupBoxPS;
        private UI.ZenvitiaDataGridView GridViewPS;
        private System.Windows.Forms.BindingSource lhLookupCodesBindingSource;
        private System.Windows.Forms.DataGridViewCheckBoxColumn syncToLHDataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn lookupCodeIDDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn1;
        private UI.ZenvitiaDataGridViewCheckBoxColumn mapStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn syncToLHDataGridViewCheckBoxColumn1;
    }
}
