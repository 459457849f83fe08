/*
 * Shows security attributes in a grid with image, description, access-level and toggle-image
 * columns, each bound by property name and docked inside the inherited GridClientPanel; the
 * constructor builds the grid, then hands it and two of its columns to inherited members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Account
{
	public class GroupProgramAttributeBrowser : AccountProgramAttributeBrowser
	{
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private System.Windows.Forms.DataGridViewImageColumn ImageColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn AccessLevelColumn;
		private System.Windows.Forms.DataGridViewImageColumn ToggleColumn;

		private System.ComponentModel.IContainer components = null;

		public GroupProgramAttributeBrowser()
		{
			InitializeComponent();

			// These assignments must follow InitializeComponent, because the grid and columns are
			// only created there; placed earlier, they would hand the inherited members null
			// references.
			AdminGrid = ListView;
			accessColumn = AccessLevelColumn;
			toggleColumn = ToggleColumn;     //allow disallow toggle
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//=======================================================================
		#region Component Designer generated code

		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.ImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.AccessLevelColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.ListView);
            // 
            // CopyButton
            // 
            this.CopyButton.Location = new System.Drawing.Point(8, 128);
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(66, 2);
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(63, 2);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            // 
            // ListView
            // 
            this.ListView.AllowUserToOrderColumns = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
            this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImageColumn,
            this.DescriptionColumn,
            this.AccessLevelColumn,
            this.ToggleColumn});
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(387, 276);
            this.ListView.TabIndex = 21;
            // 
            // ImageColumn
            // 
            this.ImageColumn.DataPropertyName = "Image";
            this.ImageColumn.HeaderText = "";
            this.ImageColumn.Name = "ImageColumn";
            this.ImageColumn.ReadOnly = true;
            this.ImageColumn.Width = 5;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.DataPropertyName = "Description";
            this.DescriptionColumn.HeaderText = "Security Attribute";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DescriptionColumn.Width = 112;
            // 
            // AccessLevelColumn
            // 
            this.AccessLevelColumn.DataPropertyName = "AccessLevel";
            this.AccessLevelColumn.HeaderText = "Access Level";
            this.AccessLevelColumn.Name = "AccessLevelColumn";
            this.AccessLevelColumn.ReadOnly = true;
            this.AccessLevelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.AccessLevelColumn.Width = 96;
            // 
            // ToggleColumn
            // 
            this.ToggleColumn.DataPropertyName = "ToggleImage";
            this.ToggleColumn.HeaderText = "";
            this.ToggleColumn.Name = "ToggleColumn";
            this.ToggleColumn.ReadOnly = true;
            this.ToggleColumn.Width = 5;
            // 
            // GroupProgramAttributeBrowser
            // 
            this.Name = "GroupProgramAttributeBrowser";
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
