using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Account
{
    partial class UserListControl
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
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ZenvitiaTableLayoutPanel table;
            ZenvitiaFieldLabel filterLabel;
            ZenvitiaFieldLabel showInactiveLabel;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            table = new ZenvitiaTableLayoutPanel();
            filterLabel = new ZenvitiaFieldLabel();
            this.grid = new ZenvitiaDataGridView();
            this.filterText = new ZenvitiaHintTextBox();
            this.filterCountLabel = new ZenvitiaLabel();
            this.showInactiveCheck = new ZenvitiaCheckBox();
            showInactiveLabel = new ZenvitiaFieldLabel();
            this.userNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.loginNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.inactiveDisplayColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.lockedOutDisplayColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.lastLoginDateColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.expirationDateColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.UserIdColumn = new ZenvitiaDataGridViewTextBoxColumn();
            table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // table
            //
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            table.Controls.Add(this.grid, 0, 1);
            table.Controls.Add(this.filterText, 3, 0);
            table.Controls.Add(filterLabel, 2, 0);
            table.Controls.Add(this.showInactiveCheck, 1, 0);
            table.Controls.Add(showInactiveLabel, 0, 0);
            table.Controls.Add(this.filterCountLabel, 0, 2);
            table.Dock = DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 3;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Size = new System.Drawing.Size(353, 227);
            table.TabIndex = 1;
            //
            // grid
            //
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(242)))));
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userNameColumn,
            this.loginNameColumn,
            this.inactiveDisplayColumn,
            this.lockedOutDisplayColumn,
            this.lastLoginDateColumn,
            this.expirationDateColumn,
            this.UserIdColumn});
            table.SetColumnSpan(this.grid, 4);
            this.grid.DeleteItemEnabled = false;
            this.grid.DeleteItemVisible = false;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.ItemNamePlural = "Users";
            this.grid.ItemNameSingular = "User";
            this.grid.Location = new System.Drawing.Point(0, 40);
            this.grid.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.grid.Name = "grid";
            this.grid.RefreshListEnabled = false;
            this.grid.RefreshListVisible = false;
            this.grid.RowTemplate.Height = 18;
            this.grid.Size = new System.Drawing.Size(353, 166);
            this.grid.TabIndex = 4;
            this.grid.VerbFormatDeleteItem = "&Delete {0}...";
            this.grid.DataSourceChanged += new System.EventHandler(this.grid_DataSourceChanged);
            // 
            // userNameColumn
            // 
            this.userNameColumn.DataPropertyName = "UserName";
            this.userNameColumn.HeaderText = "User Name";
            this.userNameColumn.Name = "userNameColumn";
            this.userNameColumn.ReadOnly = true;
            this.userNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.userNameColumn.Width = 85;
            // 
            // loginNameColumn
            // 
            this.loginNameColumn.DataPropertyName = "LoginName";
            this.loginNameColumn.HeaderText = "Login Name";
            this.loginNameColumn.Name = "loginNameColumn";
            this.loginNameColumn.ReadOnly = true;
            this.loginNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.loginNameColumn.Width = 89;
            // 
            // inactiveDisplayColumn
            // 
            this.inactiveDisplayColumn.DataPropertyName = "InactiveDisplay";
            this.inactiveDisplayColumn.HeaderText = "Inactive";
            this.inactiveDisplayColumn.Name = "inactiveDisplayColumn";
            this.inactiveDisplayColumn.ReadOnly = true;
            this.inactiveDisplayColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.inactiveDisplayColumn.Width = 70;
            // 
            // lockedOutDisplayColumn
            // 
            this.lockedOutDisplayColumn.DataPropertyName = "LockedOutDisplay";
            this.lockedOutDisplayColumn.HeaderText = "Locked Out";
            this.lockedOutDisplayColumn.Name = "lockedOutDisplayColumn";
            this.lockedOutDisplayColumn.ReadOnly = true;
            this.lockedOutDisplayColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.lockedOutDisplayColumn.Width = 88;
            // 
            // lastLoginDateColumn
            // 
            this.lastLoginDateColumn.DataPropertyName = "LastLoginDate";
            this.lastLoginDateColumn.HeaderText = "Last Login";
            this.lastLoginDateColumn.Name = "lastLoginDateColumn";
            this.lastLoginDateColumn.ReadOnly = true;
            this.lastLoginDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.lastLoginDateColumn.Width = 81;
            // 
            // expirationDateColumn
            // 
            this.expirationDateColumn.DataPropertyName = "ExpirationDate";
            this.expirationDateColumn.HeaderText = "Expiration Date";
            this.expirationDateColumn.Name = "expirationDateColumn";
            this.expirationDateColumn.ReadOnly = true;
            this.expirationDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.expirationDateColumn.Width = 104;
            // 
            // UserIdColumn
            // 
            this.UserIdColumn.DataPropertyName = "User_id";
            this.UserIdColumn.HeaderText = "User ID";
            this.UserIdColumn.Name = "UserIdColumn";
            this.UserIdColumn.ReadOnly = true;
            this.UserIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.UserIdColumn.Width = 68;
            // 
            // filterText
            //
            this.filterText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterText.HintText = "Type the beginning of a user name here";
            this.filterText.Location = new System.Drawing.Point(210, 6);
            this.filterText.Margin = new System.Windows.Forms.Padding(4, 6, 0, 4);
            this.filterText.Name = "filterText";
            this.filterText.Size = new System.Drawing.Size(143, 20);
            this.filterText.TabIndex = 3;
            this.filterText.Accepted += new System.EventHandler(this.filterText_Accepted);
            // 
            // showInactiveCheck
            //
            this.showInactiveCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.showInactiveCheck.Location = new System.Drawing.Point(88, 0);
            this.showInactiveCheck.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.showInactiveCheck.Name = "showInactiveCheck";
            this.showInactiveCheck.Size = new System.Drawing.Size(16, 32);
            this.showInactiveCheck.TabIndex = 1;
            this.showInactiveCheck.UseVisualStyleBackColor = true;
            this.showInactiveCheck.CheckedChanged += new System.EventHandler(this.showInactiveCheck_CheckedChanged);
            // 
            // showInactiveLabel
            // 
            showInactiveLabel.AssociatedControl = this.showInactiveCheck;
            showInactiveLabel.Dock = System.Windows.Forms.DockStyle.Left;
            showInactiveLabel.Location = new System.Drawing.Point(0, 0);
            showInactiveLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            showInactiveLabel.Name = "showInactiveLabel";
            showInactiveLabel.Size = new System.Drawing.Size(80, 32);
            showInactiveLabel.TabIndex = 0;
            showInactiveLabel.Text = "Show inactive:";
            // 
            // filterLabel
            // 
            filterLabel.AssociatedControl = this.filterText;
            filterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            filterLabel.Location = new System.Drawing.Point(112, 0);
            filterLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 4);
            filterLabel.Name = "filterLabel";
            filterLabel.Size = new System.Drawing.Size(90, 32);
            filterLabel.TabIndex = 2;
            filterLabel.Text = "Filter:";
            // 
            // filterCountLabel
            //
            this.filterCountLabel.AutoSize = true;
            table.SetColumnSpan(this.filterCountLabel, 4);
            this.filterCountLabel.Location = new System.Drawing.Point(0, 214);
            this.filterCountLabel.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.filterCountLabel.Name = "filterCountLabel";
            this.filterCountLabel.Size = new System.Drawing.Size(80, 13);
            this.filterCountLabel.TabIndex = 5;
            this.filterCountLabel.Text = "filterCountLabel";
            this.filterCountLabel.Visible = false;
            // 
            // UserListControl
            // 
            this.Controls.Add(table);
            this.Name = "UserListControl";
            this.Size = new System.Drawing.Size(353, 227);
            table.ResumeLayout(false);
            table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ZenvitiaCheckBox showInactiveCheck;
        private ZenvitiaDataGridViewTextBoxColumn userNameColumn;
        private ZenvitiaDataGridViewTextBoxColumn loginNameColumn;
        private ZenvitiaDataGridViewTextBoxColumn inactiveDisplayColumn;
        private ZenvitiaDataGridViewTextBoxColumn lockedOutDisplayColumn;
        private ZenvitiaDataGridViewTextBoxColumn lastLoginDateColumn;
        private ZenvitiaDataGridViewTextBoxColumn expirationDateColumn;
        private ZenvitiaDataGridViewTextBoxColumn UserIdColumn;
        private ZenvitiaDataGridView grid;
        private ZenvitiaHintTextBox filterText;
        private ZenvitiaLabel filterCountLabel;
    }
}
