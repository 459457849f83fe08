/*
 * Shows entity types in a read-only admin grid whose two columns are bound to the CodeName and
 * HistoricalDisplay properties of each row. The constructor builds the controls, sets the caption,
 * then hands the grid to the AdminGridBrowser base through AdminGrid. The designer code shows the
 * copy, summary and configure buttons and hides delete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.Types
{
	/// <summary>
	/// Summary description for EntityTypeBrowser.
	/// </summary>
	public class EntityTypeBrowser : Caldalix.Suite.Admin.AdminGridBrowser
	{
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Both columns use Programmatic sort mode, so clicking a header sorts only if code handles
		/// it.
		/// </summary>
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn EntityTypeColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn HistoricalColumn;

		public EntityTypeBrowser()
		{
			InitializeComponent();
			this.mainCaption = "Entity Types";
			// Must come after InitializeComponent, since ListView is only created there.
			base.AdminGrid = this.ListView;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.EntityTypeColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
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
			this.GridClientPanel.Size = new System.Drawing.Size(368, 284);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Size = new System.Drawing.Size(88, 284);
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
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(456, 288);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(456, 352);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Text = "";
			// 
			// ListView
			// 
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
			this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EntityTypeColumn,
            this.HistoricalColumn});
			this.ListView.DeleteItemVisible = false;
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(368, 284);
			this.ListView.TabIndex = 21;
			this.ListView.VerbFormatDeleteItem = "";
			// 
			// EntityTypeColumn
			// 
			this.EntityTypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.EntityTypeColumn.DataPropertyName = "CodeName";
			this.EntityTypeColumn.HeaderText = "Entity Type";
			this.EntityTypeColumn.Name = "EntityTypeColumn";
			this.EntityTypeColumn.ReadOnly = true;
			this.EntityTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
			// EntityTypeBrowser
			// 
			this.Name = "EntityTypeBrowser";
			this.Size = new System.Drawing.Size(456, 360);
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
