#region

using System;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

using Caldalix.Suite.Admin;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.UI;

#endregion


namespace Caldalix.Suite.Admin.Security
{
	public partial class DBAccessProfileEditor : AdminEditor
	{
		private ZenvitiaPanel ProfilePanel;
		private ZenvitiaPanel DetailPanel;
		private ZenvitiaLabel DescriptionLabel;
		private ZenvitiaTextBox DescriptionText;
		private ZenvitiaDataGridView TableGrid;
		private ZenvitiaSplitter zenvitiaSplitter1;
		private ZenvitiaPanel RPanel;
		
        private ZenvitiaButton carryButton;
        
        int lastGridClicked;

        private ZenvitiaDataGridView ColumnGrid;
        private ZenvitiaDataGridViewTextBoxColumn Field;
        private ZenvitiaDataGridViewCheckBoxColumn fieldAccessCanSelectCol;
        private ZenvitiaDataGridViewCheckBoxColumn fieldAccessCanUpdateCol;
        private ZenvitiaDataGridViewTextBoxColumn Table;
        private ZenvitiaDataGridViewCheckBoxColumn tableAccessCanSelectCol;
        private ZenvitiaDataGridViewCheckBoxColumn tableAccessCanInsertCol;
        private ZenvitiaDataGridViewCheckBoxColumn tableAccessCanUpdateCol;
        private ZenvitiaDataGridViewCheckBoxColumn tableAccessCanDeleteCol;
        private System.EventHandler refreshColumnAccessAttributes;
        private System.EventHandler refreshTableAccessAttributes;
        private SelectCarryEventHandler selectCarry;

        int lastColumnClicked = -1;
        int lastRowClicked = -1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ProfilePanel = new ZenvitiaPanel();
			this.DescriptionText = new ZenvitiaTextBox();
			this.DescriptionLabel = new ZenvitiaLabel();
			this.DetailPanel = new ZenvitiaPanel();
			this.RPanel = new ZenvitiaPanel();
			this.ColumnGrid = new ZenvitiaDataGridView();
			this.Field = new ZenvitiaDataGridViewTextBoxColumn();
			this.fieldAccessCanSelectCol = new ZenvitiaDataGridViewCheckBoxColumn();
			this.fieldAccessCanUpdateCol = new ZenvitiaDataGridViewCheckBoxColumn();
			this.zenvitiaSplitter1 = new ZenvitiaSplitter();
			this.TableGrid = new ZenvitiaDataGridView();
			this.carryButton = new ZenvitiaButton();
			this.Table = new ZenvitiaDataGridViewTextBoxColumn();
			this.tableAccessCanSelectCol = new ZenvitiaDataGridViewCheckBoxColumn();
			this.tableAccessCanInsertCol = new ZenvitiaDataGridViewCheckBoxColumn();
			this.tableAccessCanUpdateCol = new ZenvitiaDataGridViewCheckBoxColumn();
			this.tableAccessCanDeleteCol = new ZenvitiaDataGridViewCheckBoxColumn();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ProfilePanel.SuspendLayout();
			this.DetailPanel.SuspendLayout();
			this.RPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ColumnGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TableGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.carryButton);
			this.ButtonPanel.Location = new System.Drawing.Point(544, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(96, 388);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.DetailPanel);
			this.ClientPanel.Controls.Add(this.ProfilePanel);
			this.ClientPanel.Size = new System.Drawing.Size(544, 356);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(544, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(544, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 72);
			this.ContentPanel.Size = new System.Drawing.Size(640, 392);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
			this.NoDataLabel.Size = new System.Drawing.Size(640, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(640, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(640, 464);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(640, 32);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(628, 20);
			this.HeaderLabel.Text = "Database Access Profile Editor";
			// 
			// ProfilePanel
			// 
			this.ProfilePanel.Controls.Add(this.DescriptionText);
			this.ProfilePanel.Controls.Add(this.DescriptionLabel);
			this.ProfilePanel.Dock = DockStyle.Top;
			this.ProfilePanel.Location = new System.Drawing.Point(0, 0);
			this.ProfilePanel.Name = "ProfilePanel";
			this.ProfilePanel.Size = new System.Drawing.Size(544, 40);
			this.ProfilePanel.TabIndex = 0;
			// 
			// DescriptionText
			// 
			this.DescriptionText.Location = new System.Drawing.Point(101, 14);
			this.DescriptionText.Name = "DescriptionText";
			this.DescriptionText.Size = new System.Drawing.Size(364, 20);
			this.DescriptionText.TabIndex = 1;
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(9, 16);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(88, 15);
			this.DescriptionLabel.TabIndex = 0;
			this.DescriptionLabel.Text = "Description:";
			this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DetailPanel
			// 
			this.DetailPanel.Controls.Add(this.RPanel);
			this.DetailPanel.Controls.Add(this.zenvitiaSplitter1);
			this.DetailPanel.Controls.Add(this.TableGrid);
			this.DetailPanel.Dock = DockStyle.Fill;
			this.DetailPanel.Location = new System.Drawing.Point(0, 40);
			this.DetailPanel.Name = "DetailPanel";
			this.DetailPanel.Size = new System.Drawing.Size(544, 316);
			this.DetailPanel.TabIndex = 1;
			// 
			// RPanel
			// 
			this.RPanel.Controls.Add(this.ColumnGrid);
			this.RPanel.Dock = DockStyle.Fill;
			this.RPanel.Location = new System.Drawing.Point(316, 0);
			this.RPanel.Name = "RPanel";
			this.RPanel.Size = new System.Drawing.Size(228, 316);
			this.RPanel.TabIndex = 2;
			// 
			// ColumnGrid
			// 
			this.ColumnGrid.AddNewItemVisible = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(222)))), ((int)(((byte)(217)))));
			this.ColumnGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ColumnGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.ColumnGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Field,
            this.fieldAccessCanSelectCol,
            this.fieldAccessCanUpdateCol});
			this.ColumnGrid.DeleteItemVisible = false;
			this.ColumnGrid.Dock = DockStyle.Fill;
			this.ColumnGrid.EditItemVisible = false;
			this.ColumnGrid.Location = new System.Drawing.Point(0, 0);
			this.ColumnGrid.Name = "ColumnGrid";
			this.ColumnGrid.ReadOnly = false;
			this.ColumnGrid.Size = new System.Drawing.Size(228, 316);
			this.ColumnGrid.TabIndex = 23;
			// 
			// Field
			// 
			this.Field.DataPropertyName = "ColumnName";
			this.Field.HeaderText = "Field";
			this.Field.Name = "Field";
			this.Field.ReadOnly = true;
			this.Field.Width = 55;
			// 
			// fieldAccessCanSelectCol
			// 
			this.fieldAccessCanSelectCol.DataPropertyName = "CanSelect";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.NullValue = "F";
			this.fieldAccessCanSelectCol.DefaultCellStyle = dataGridViewCellStyle3;
			this.fieldAccessCanSelectCol.HeaderText = "Select";
			this.fieldAccessCanSelectCol.Name = "fieldAccessCanSelectCol";
			this.fieldAccessCanSelectCol.Width = 63;
			// 
			// fieldAccessCanUpdateCol
			// 
			this.fieldAccessCanUpdateCol.DataPropertyName = "CanUpdate";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.NullValue = "F";
			this.fieldAccessCanUpdateCol.DefaultCellStyle = dataGridViewCellStyle4;
			this.fieldAccessCanUpdateCol.HeaderText = "Update";
			this.fieldAccessCanUpdateCol.Name = "fieldAccessCanUpdateCol";
			this.fieldAccessCanUpdateCol.Width = 68;
			// 
			// zenvitiaSplitter1
			// 
			this.zenvitiaSplitter1.Location = new System.Drawing.Point(304, 0);
			this.zenvitiaSplitter1.Name = "zenvitiaSplitter1";
			this.zenvitiaSplitter1.Size = new System.Drawing.Size(12, 316);
			this.zenvitiaSplitter1.TabIndex = 1;
			this.zenvitiaSplitter1.TabStop = false;
			// 
			// TableGrid
			// 
			this.TableGrid.AddNewItemEnabled = false;
			this.TableGrid.AddNewItemVisible = false;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
			this.TableGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.TableGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.TableGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Table,
            this.tableAccessCanSelectCol,
            this.tableAccessCanInsertCol,
            this.tableAccessCanUpdateCol,
            this.tableAccessCanDeleteCol});
			this.TableGrid.DeleteItemVisible = false;
			this.TableGrid.Dock = System.Windows.Forms.DockStyle.Left;
			this.TableGrid.EditItemVisible = false;
			this.TableGrid.ItemNameSingular = "Table Access Attribute";
			this.TableGrid.Location = new System.Drawing.Point(0, 0);
			this.TableGrid.Name = "TableGrid";
			this.TableGrid.ReadOnly = false;
			this.TableGrid.Size = new System.Drawing.Size(304, 316);
			this.TableGrid.TabIndex = 0;
			this.TableGrid.RefreshList += new System.EventHandler(this.TableGrid_RefreshList);
			// 
			// carryButton
			// 
			this.carryButton.Location = new System.Drawing.Point(12, 183);
			this.carryButton.Name = "carryButton";
			this.carryButton.Size = new System.Drawing.Size(72, 23);
			this.carryButton.TabIndex = 2;
			this.carryButton.Text = "Carry";
			this.carryButton.UseVisualStyleBackColor = true;
			this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
			// 
			// Table
			// 
			this.Table.DataPropertyName = "TableName";
			this.Table.HeaderText = "Table";
			this.Table.Name = "Table";
			this.Table.ReadOnly = true;
			this.Table.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Table.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Table.Width = 41;
			// 
			// tableAccessCanSelectCol
			// 
			this.tableAccessCanSelectCol.DataPropertyName = "CanSelect";
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle7.NullValue = "F";
			this.tableAccessCanSelectCol.DefaultCellStyle = dataGridViewCellStyle7;
			this.tableAccessCanSelectCol.HeaderText = "Select";
			this.tableAccessCanSelectCol.Name = "tableAccessCanSelectCol";
			this.tableAccessCanSelectCol.ReadOnly = true;
			this.tableAccessCanSelectCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tableAccessCanSelectCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tableAccessCanSelectCol.Width = 44;
			// 
			// tableAccessCanInsertCol
			// 
			this.tableAccessCanInsertCol.DataPropertyName = "CanInsert";
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.NullValue = "F";
			this.tableAccessCanInsertCol.DefaultCellStyle = dataGridViewCellStyle8;
			this.tableAccessCanInsertCol.HeaderText = "Insert";
			this.tableAccessCanInsertCol.Name = "tableAccessCanInsertCol";
			this.tableAccessCanInsertCol.ReadOnly = true;
			this.tableAccessCanInsertCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tableAccessCanInsertCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tableAccessCanInsertCol.Width = 40;
			// 
			// tableAccessCanUpdateCol
			// 
			this.tableAccessCanUpdateCol.DataPropertyName = "CanUpdate";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.NullValue = "F";
			this.tableAccessCanUpdateCol.DefaultCellStyle = dataGridViewCellStyle9;
			this.tableAccessCanUpdateCol.HeaderText = "Update";
			this.tableAccessCanUpdateCol.Name = "tableAccessCanUpdateCol";
			this.tableAccessCanUpdateCol.ReadOnly = true;
			this.tableAccessCanUpdateCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tableAccessCanUpdateCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tableAccessCanUpdateCol.Width = 49;
			// 
			// tableAccessCanDeleteCol
			// 
			this.tableAccessCanDeleteCol.DataPropertyName = "CanDelete";
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.NullValue = "F";
			this.tableAccessCanDeleteCol.DefaultCellStyle = dataGridViewCellStyle10;
			this.tableAccessCanDeleteCol.HeaderText = "Delete";
			this.tableAccessCanDeleteCol.Name = "tableAccessCanDeleteCol";
			this.tableAccessCanDeleteCol.ReadOnly = true;
			this.tableAccessCanDeleteCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.tableAccessCanDeleteCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.tableAccessCanDeleteCol.Width = 45;
			// 
			// DBAccessProfileEditor
			// 
			this.Name = "DBAccessProfileEditor";
			this.Size = new System.Drawing.Size(640, 472);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ProfilePanel.ResumeLayout(false);
			this.ProfilePanel.PerformLayout();
			this.DetailPanel.ResumeLayout(false);
			this.RPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ColumnGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TableGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
