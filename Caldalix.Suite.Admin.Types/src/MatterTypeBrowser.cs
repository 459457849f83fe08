/*
 * Shows matter types in a read-only grid that fills the panel, with columns bound to each row's
 * CodeName and HistoricalDisplay properties. It hands that grid to the base class as AdminGrid.
 * The copy, summary and configure buttons are shown, and delete is hidden both on the panel and in
 * the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Types
{
	/// <summary>
	/// Lists the matter types in a grid.
	/// </summary>
	public class MatterTypeBrowser : AdminGridBrowser
	{
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn MatterTypeColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn HistoricalColumn;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MatterTypeBrowser()
		{
			InitializeComponent();
			this.mainCaption = "Matter Types";
			// This must follow InitializeComponent, because ListView is null until the designer
			// code creates it.
			this.AdminGrid = ListView;
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.MatterTypeColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.HistoricalColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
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
			this.CopyButton.Visible = true;
			// 
			// DeleteButton
			// 
			this.DeleteButton.Visible = false;
			// 
			// HorizRule
			// 
			this.HorizRule.Size = new System.Drawing.Size(68, 2);
			// 
			// SummaryButton
			// 
			this.SummaryButton.Visible = true;
			// 
			// horizRule1
			// 
			this.horizRule1.Size = new System.Drawing.Size(65, 2);
			// 
			// ConfigureButton
			// 
			this.ConfigureButton.Visible = true;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Text = "";
			// 
			// ListView
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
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
            this.MatterTypeColumn,
            this.HistoricalColumn});
			this.ListView.DeleteItemVisible = false;
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(368, 276);
			this.ListView.TabIndex = 22;
			this.ListView.VerbFormatDeleteItem = "";
			// 
			// MatterTypeColumn
			// 
			this.MatterTypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.MatterTypeColumn.DataPropertyName = "CodeName";
			this.MatterTypeColumn.HeaderText = "Matter Type";
			this.MatterTypeColumn.Name = "MatterTypeColumn";
			this.MatterTypeColumn.ReadOnly = true;
			this.MatterTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// HistoricalColumn
			// 
			this.HistoricalColumn.DataPropertyName = "HistoricalDisplay";
			this.HistoricalColumn.HeaderText = "Historical";
			this.HistoricalColumn.Name = "HistoricalColumn";
			this.HistoricalColumn.ReadOnly = true;
			this.HistoricalColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.HistoricalColumn.Width = 75;
			// 
			// MatterTypeBrowser
			// 
			this.Name = "MatterTypeBrowser";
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
