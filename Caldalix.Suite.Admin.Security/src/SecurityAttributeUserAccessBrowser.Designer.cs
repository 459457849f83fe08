namespace Caldalix.Suite.Admin.Security
{
    partial class SecurityAttributeUserAccessBrowser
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.showInactiveLabel = new Caldalix.UI.ZenvitiaLabel();
            this.inactiveCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.filterLabel = new Caldalix.UI.ZenvitiaLabel();
            this.listViewPanel = new Caldalix.UI.ZenvitiaPanel();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.InheritedAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.OverrideAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.CumulativeAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.filterText = new Caldalix.UI.ZenvitiaHintTextBox();
            this.countPanel = new Caldalix.UI.ZenvitiaPanel();
            this.filterCountLabel = new Caldalix.UI.ZenvitiaLabel();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.zenvitiaPanel1.SuspendLayout();
            this.listViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.countPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CarryButton
            // 
            this.CarryButton.TabIndex = 0;
            this.CarryButton.Click += new System.EventHandler(this.CarryButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.TabIndex = 2;
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.countPanel);
            this.GridClientPanel.Controls.Add(this.listViewPanel);
            this.GridClientPanel.Controls.Add(this.zenvitiaPanel1);
            this.GridClientPanel.Size = new System.Drawing.Size(471, 346);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(471, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 346);
            // 
            // CopyButton
            // 
            this.CopyButton.TabIndex = 3;
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(68, 2);
            this.HorizRule.Visible = false;
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(65, 2);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(559, 350);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(559, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(559, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(559, 414);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(559, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(551, 16);
            this.HeaderLabel.Text = "Security Attribute Access Levels For All Users";
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Controls.Add(this.filterText);
            this.zenvitiaPanel1.Controls.Add(this.filterLabel);
            this.zenvitiaPanel1.Controls.Add(this.inactiveCheck);
            this.zenvitiaPanel1.Controls.Add(this.showInactiveLabel);
            this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(471, 28);
            this.zenvitiaPanel1.TabIndex = 24;
            // 
            // showInactiveLabel
            // 
            this.showInactiveLabel.AutoSize = true;
            this.showInactiveLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.showInactiveLabel.Location = new System.Drawing.Point(383, 8);
            this.showInactiveLabel.Name = "showInactiveLabel";
            this.showInactiveLabel.Size = new System.Drawing.Size(77, 13);
            this.showInactiveLabel.TabIndex = 0;
            this.showInactiveLabel.Text = "Show inactive:";
            this.showInactiveLabel.Visible = false;
            // 
            // inactiveCheck
            // 
            this.inactiveCheck.AutoSize = true;
            this.inactiveCheck.Location = new System.Drawing.Point(457, 8);
            this.inactiveCheck.Name = "inactiveCheck";
            this.inactiveCheck.Size = new System.Drawing.Size(15, 14);
            this.inactiveCheck.TabIndex = 1;
            this.inactiveCheck.UseVisualStyleBackColor = true;
            this.inactiveCheck.Visible = false;
            this.inactiveCheck.CheckedChanged += new System.EventHandler(this.inactiveCheck_CheckedChanged);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new System.Drawing.Point(4, 8);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(32, 13);
            this.filterLabel.TabIndex = 2;
            this.filterLabel.Text = "Filter:";
            // 
            // listViewPanel
            // 
            this.listViewPanel.Controls.Add(this.ListView);
            this.listViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPanel.Location = new System.Drawing.Point(0, 28);
            this.listViewPanel.Name = "listViewPanel";
            this.listViewPanel.Size = new System.Drawing.Size(471, 318);
            this.listViewPanel.TabIndex = 25;
            // 
            // ListView
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(220, 222, 217);
            this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionColumn,
            this.InheritedAccessColumn,
            this.OverrideAccessColumn,
            this.ToggleColumn,
            this.CumulativeAccessColumn});
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(471, 318);
            this.ListView.TabIndex = 24;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.DataPropertyName = "AccountDescription";
            this.DescriptionColumn.HeaderText = "User";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DescriptionColumn.Width = 54;
            // 
            // InheritedAccessColumn
            // 
            this.InheritedAccessColumn.DataPropertyName = "InheritedAccessLevel";
            this.InheritedAccessColumn.HeaderText = "Inherited Access";
            this.InheritedAccessColumn.Name = "InheritedAccessColumn";
            this.InheritedAccessColumn.ReadOnly = true;
            this.InheritedAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.InheritedAccessColumn.Width = 111;
            // 
            // OverrideAccessColumn
            // 
            this.OverrideAccessColumn.DataPropertyName = "OverrideAccessLevel";
            this.OverrideAccessColumn.HeaderText = "Override Access";
            this.OverrideAccessColumn.Name = "OverrideAccessColumn";
            this.OverrideAccessColumn.ReadOnly = true;
            this.OverrideAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.OverrideAccessColumn.Width = 110;
            // 
            // ToggleColumn
            // 
            this.ToggleColumn.DataPropertyName = "ToggleImage";
            this.ToggleColumn.HeaderText = "";
            this.ToggleColumn.Name = "ToggleColumn";
            this.ToggleColumn.ReadOnly = true;
            this.ToggleColumn.Width = 5;
            // 
            // CumulativeAccessColumn
            // 
            this.CumulativeAccessColumn.DataPropertyName = "CumulativeAccessLevel";
            this.CumulativeAccessColumn.HeaderText = "Cumulative Access";
            this.CumulativeAccessColumn.Name = "CumulativeAccessColumn";
            this.CumulativeAccessColumn.ReadOnly = true;
            this.CumulativeAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CumulativeAccessColumn.Width = 122;
            // 
            // filterText
            // 
            this.filterText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterText.HintText = "Type the beginning of a user name here";
            this.filterText.Location = new System.Drawing.Point(40, 5);
            this.filterText.Margin = new System.Windows.Forms.Padding(4, 6, 0, 4);
            this.filterText.Name = "filterText";
            this.filterText.Size = new System.Drawing.Size(343, 20);
            this.filterText.TabIndex = 4;
            this.filterText.Accepted += new System.EventHandler(this.filterText_Accepted);
            // 
            // countPanel
            // 
            this.countPanel.Controls.Add(this.filterCountLabel);
            this.countPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.countPanel.Location = new System.Drawing.Point(0, 330);
            this.countPanel.Name = "countPanel";
            this.countPanel.Size = new System.Drawing.Size(471, 16);
            this.countPanel.TabIndex = 26;
            // 
            // filterCountLabel
            // 
            this.filterCountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterCountLabel.Location = new System.Drawing.Point(0, 0);
            this.filterCountLabel.Name = "filterCountLabel";
            this.filterCountLabel.Size = new System.Drawing.Size(471, 16);
            this.filterCountLabel.TabIndex = 0;
            this.filterCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SecurityAttributeUserAccessBrowser
            // 
            this.Name = "SecurityAttributeUserAccessBrowser";
            this.Size = new System.Drawing.Size(563, 426);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.zenvitiaPanel1.ResumeLayout(false);
            this.zenvitiaPanel1.PerformLayout();
            this.listViewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.countPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UI.ZenvitiaPanel zenvitiaPanel1;
        private UI.ZenvitiaLabel filterLabel;
        private UI.ZenvitiaCheckBox inactiveCheck;
        private UI.ZenvitiaLabel showInactiveLabel;
        private UI.ZenvitiaPanel listViewPanel;
        private UI.ZenvitiaDataGridView ListView;
        private UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
        private UI.ZenvitiaDataGridViewTextBoxColumn InheritedAccessColumn;
        private UI.ZenvitiaDataGridViewTextBoxColumn OverrideAccessColumn;
        private System.Windows.Forms.DataGridViewImageColumn ToggleColumn;
        private UI.ZenvitiaDataGridViewTextBoxColumn CumulativeAccessColumn;
        private UI.ZenvitiaHintTextBox filterText;
        private UI.ZenvitiaPanel countPanel;
        private UI.ZenvitiaLabel filterCountLabel;
    }
}
