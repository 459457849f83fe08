/*
 * Lists the fields of the tab set through Tab in a read-only grid whose only visible action is
 * Configure. When Configure is raised with a selected field, the event is replaced by one that
 * carries both the tab and that field, so handlers get the tab without looking it up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Tab
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// Grid of the fields (TabColumn rows) of one tab. Configure hands the selected field on with
	/// its tab, as ConfigureTabColumnEventArgs.
	/// </summary>
	public class ColumnBrowser : AdminGridBrowser
	{
		private ZenvitiaDataGridView ListView;
		private ZenvitiaDataGridViewTextBoxColumn DisplayNameColumn;
		private ZenvitiaDataGridViewTextBoxColumn ColumnNameColumn;
		private ZenvitiaDataGridViewTextBoxColumn ColumnTypeColumn;
		private IContainer components;

		private Tab tab;

		public ColumnBrowser()
		{
			this.InitializeComponent();
			mainCaption = "Fields";
			noDataText = "There are no fields available for the selected tab.";
			// Must follow InitializeComponent, which creates ListView; assigned earlier, it would
			// be null.
			this.AdminGrid = ListView;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ListView = new ZenvitiaDataGridView();
			this.DisplayNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.ColumnNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.ColumnTypeColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			((ISupportInitialize)(this.ListView)).BeginInit();
			this.SuspendLayout();
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.ListView);
			// 
			// ButtonPanel
			// 
			this.NewButton.Visible = false;
			this.EditButton.Visible = false;
			this.DeleteButton.Visible = false;
			this.HorizRule.Visible = false;
			this.ConfigureButton.Visible = true;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Text = "Fields";
			// 
			// ListView
			// 
			this.ListView.AddNewItemVisible = false;
			this.ListView.DeleteItemVisible = false;
			this.ListView.EditItemVisible = false;
			this.ListView.Columns.AddRange(new DataGridViewColumn[] {
				this.DisplayNameColumn,
				this.ColumnNameColumn,
				this.ColumnTypeColumn});
			this.ListView.Dock = DockStyle.Fill;
			this.ListView.Location = new Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RefreshListVisible = false;
			this.ListView.TabIndex = 22;
			// 
			// DisplayNameColumn
			// 
			this.DisplayNameColumn.DataPropertyName = "DisplayName";
			this.DisplayNameColumn.HeaderText = "Field";
			this.DisplayNameColumn.Name = "DisplayNameColumn";
			this.DisplayNameColumn.ReadOnly = true;
			// 
			// ColumnNameColumn
			// 
			this.ColumnNameColumn.DataPropertyName = "ColumnName";
			this.ColumnNameColumn.HeaderText = "Column";
			this.ColumnNameColumn.Name = "ColumnNameColumn";
			this.ColumnNameColumn.ReadOnly = true;
			// 
			// ColumnTypeColumn
			// 
			this.ColumnTypeColumn.DataPropertyName = "ColumnType";
			this.ColumnTypeColumn.HeaderText = "Type";
			this.ColumnTypeColumn.Name = "ColumnTypeColumn";
			this.ColumnTypeColumn.ReadOnly = true;
			// 
			// ColumnBrowser
			// 
			this.Name = "ColumnBrowser";
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The tab whose fields are listed; it goes with every Configure.
		/// </summary>
		public Tab Tab
		{
			get { return tab; }
			set { tab = value; }
		}

		/// <summary>
		/// Shows or hides the Configure button (hidden while there are no fields).
		/// </summary>
		public void ShowButtons(bool value)
		{
			this.ConfigureButton.Visible = value;
		}

		protected override void RaiseOnConfigure(DataItemEventArgs e)
		{
			// Nothing to configure without a selected field.
			if (e.DataItem == null)
				return;
			// The selected item must be a TabColumn or the cast throws; the tab is passed as
			// stored, so a Configure before Tab is set carries a null tab.
			base.RaiseOnConfigure(new ConfigureTabColumnEventArgs(tab, (TabColumn)e.DataItem));
		}
	}
}
