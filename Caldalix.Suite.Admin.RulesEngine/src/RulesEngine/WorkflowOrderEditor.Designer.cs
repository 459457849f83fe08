namespace Caldalix.Suite.Admin.RulesEngine
{
    partial class WorkflowOrderEditor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.upButton = new Caldalix.UI.ZenvitiaButton();
            this.downButton = new Caldalix.UI.ZenvitiaButton();
            this.zenvitiaDataGridView1 = new Caldalix.UI.ZenvitiaDataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.programColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zenvitiaDataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.upButton);
            this.ButtonPanel.Controls.Add(this.downButton);
            this.ButtonPanel.Size = new System.Drawing.Size(89, 260);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.downButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.upButton, 0);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.zenvitiaLabel1);
            this.ClientPanel.Controls.Add(this.zenvitiaDataGridView1);
            this.ClientPanel.Size = new System.Drawing.Size(367, 228);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 264);
            // 
            // upButton
            // 
            this.upButton.Location = new System.Drawing.Point(8, 102);
            this.upButton.Name = "upButton";
            this.upButton.Size = new System.Drawing.Size(75, 23);
            this.upButton.TabIndex = 2;
            this.upButton.Text = "Up";
            this.upButton.UseVisualStyleBackColor = true;
            this.upButton.Click += new System.EventHandler(this.upButton_Click);
            // 
            // downButton
            // 
            this.downButton.Location = new System.Drawing.Point(8, 136);
            this.downButton.Name = "downButton";
            this.downButton.Size = new System.Drawing.Size(75, 23);
            this.downButton.TabIndex = 3;
            this.downButton.Text = "Down";
            this.downButton.UseVisualStyleBackColor = true;
            this.downButton.Click += new System.EventHandler(this.downButton_Click);
            // 
            // zenvitiaDataGridView1
            // 
            this.zenvitiaDataGridView1.AddNewItemEnabled = false;
            this.zenvitiaDataGridView1.AddNewItemVisible = false;
            this.zenvitiaDataGridView1.AllowUserToOrderColumns = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
            this.zenvitiaDataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.zenvitiaDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.zenvitiaDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.programColumn,
            this.tableNameColumn,
            this.descriptionColumn});
            this.zenvitiaDataGridView1.DeleteItemEnabled = false;
            this.zenvitiaDataGridView1.DeleteItemVisible = false;
            this.zenvitiaDataGridView1.EditItemEnabled = false;
            this.zenvitiaDataGridView1.EditItemVisible = false;
            this.zenvitiaDataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.zenvitiaDataGridView1.Location = new System.Drawing.Point(0, 26);
            this.zenvitiaDataGridView1.Name = "zenvitiaDataGridView1";
            this.zenvitiaDataGridView1.RefreshListEnabled = false;
            this.zenvitiaDataGridView1.RefreshListVisible = false;
            this.zenvitiaDataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.zenvitiaDataGridView1.Size = new System.Drawing.Size(367, 202);
            this.zenvitiaDataGridView1.TabIndex = 1;
            this.zenvitiaDataGridView1.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grid_RowPrePaint);
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "Name";
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            this.nameColumn.Width = 60;
            // 
            // programColumn
            // 
            this.programColumn.DataPropertyName = "ProgramName";
            this.programColumn.HeaderText = "Program";
            this.programColumn.Name = "programColumn";
            this.programColumn.ReadOnly = true;
            this.programColumn.Width = 71;
            // 
            // tableNameColumn
            // 
            this.tableNameColumn.DataPropertyName = "TableName";
            this.tableNameColumn.HeaderText = "Table";
            this.tableNameColumn.Name = "tableNameColumn";
            this.tableNameColumn.ReadOnly = true;
            this.tableNameColumn.Width = 59;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.DataPropertyName = "Description";
            this.descriptionColumn.HeaderText = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.ReadOnly = true;
            this.descriptionColumn.Width = 85;
            // 
            // zenvitiaLabel1
            // 
            this.zenvitiaLabel1.AutoSize = true;
            this.zenvitiaLabel1.Location = new System.Drawing.Point(0, 8);
            this.zenvitiaLabel1.Name = "zenvitiaLabel1";
            this.zenvitiaLabel1.Size = new System.Drawing.Size(335, 13);
            this.zenvitiaLabel1.TabIndex = 2;
            this.zenvitiaLabel1.Text = "Select a rule and use the Up/Down buttons to set the rule firing order.";
            // 
            // WorkflowOrderEditor
            // 
            this.Name = "WorkflowOrderEditor";
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.zenvitiaDataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Caldalix.UI.ZenvitiaButton upButton;
        private Caldalix.UI.ZenvitiaButton downButton;
        public Caldalix.UI.ZenvitiaDataGridView zenvitiaDataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn programColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tableNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
        private UI.ZenvitiaLabel zenvitiaLabel1;
    }
}
