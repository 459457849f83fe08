namespace Caldalix.Suite.Admin.Security {
    partial class LogicalGroupAccessEditor {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.DetailPanel = new Caldalix.UI.ZenvitiaPanel();
            this.AccessGrid = new Caldalix.UI.ZenvitiaDataGridView();
            this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.AccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.AccessLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.DetailPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(356, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(96, 264);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.DetailPanel);
            this.ClientPanel.Size = new System.Drawing.Size(356, 232);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(356, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(356, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 72);
            this.ContentPanel.Size = new System.Drawing.Size(452, 268);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
            this.NoDataLabel.Size = new System.Drawing.Size(452, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
            this.HeaderPanel.Size = new System.Drawing.Size(452, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Location = new System.Drawing.Point(2, 10);
            this.MainPanel.Size = new System.Drawing.Size(452, 340);
            // 
            // TopPanel
            // 
            this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
            this.TopPanel.Size = new System.Drawing.Size(452, 32);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
            this.HeaderLabel.Size = new System.Drawing.Size(440, 20);
            // 
            // DetailPanel
            // 
            this.DetailPanel.Controls.Add(this.AccessGrid);
            this.DetailPanel.Controls.Add(this.AccessLabel);
            this.DetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailPanel.Location = new System.Drawing.Point(0, 0);
            this.DetailPanel.Name = "DetailPanel";
            this.DetailPanel.Padding = new System.Windows.Forms.Padding(2);
            this.DetailPanel.Size = new System.Drawing.Size(356, 232);
            this.DetailPanel.TabIndex = 1;
            // 
            // AccessGrid
            // 
            this.AccessGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionColumn,
            this.AccessColumn,
            this.ToggleColumn});
            this.AccessGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccessGrid.Location = new System.Drawing.Point(2, 146);
            this.AccessGrid.Name = "AccessGrid";
            this.AccessGrid.RowTemplate.Height = 18;
            this.AccessGrid.Size = new System.Drawing.Size(352, 84);
            this.AccessGrid.TabIndex = 4;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.DataPropertyName = "LogicalGroupProfileDescription";
            this.DescriptionColumn.HeaderText = "Profile Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DescriptionColumn.Width = 107;
            // 
            // AccessColumn
            // 
            this.AccessColumn.DataPropertyName = "AccessLevel";
            this.AccessColumn.HeaderText = "Access Level";
            this.AccessColumn.Name = "AccessColumn";
            this.AccessColumn.ReadOnly = true;
            this.AccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.AccessColumn.Width = 88;
            // 
            // ToggleColumn
            // 
            this.ToggleColumn.DataPropertyName = "ToggleImage";
            this.ToggleColumn.HeaderText = "";
            this.ToggleColumn.Name = "ToggleColumn";
            this.ToggleColumn.ReadOnly = true;
            this.ToggleColumn.Width = 5;
            // 
            // AccessLabel
            // 
            this.AccessLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AccessLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.AccessLabel.Location = new System.Drawing.Point(2, 2);
            this.AccessLabel.Name = "AccessLabel";
            this.AccessLabel.Size = new System.Drawing.Size(352, 144);
            this.AccessLabel.TabIndex = 3;
            this.AccessLabel.Text = "There are no Logical Group Profile records available for the program that this Lo" +
    "gical Group is associated with.";
            this.AccessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LogicalGroupAccessEditor
            // 
            this.Name = "LogicalGroupAccessEditor";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(456, 352);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.DetailPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Caldalix.UI.ZenvitiaPanel DetailPanel;
        private Caldalix.UI.ZenvitiaLabel AccessLabel;
        private Caldalix.UI.ZenvitiaDataGridView AccessGrid;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn AccessColumn;
        private System.Windows.Forms.DataGridViewImageColumn ToggleColumn;
    }
}
