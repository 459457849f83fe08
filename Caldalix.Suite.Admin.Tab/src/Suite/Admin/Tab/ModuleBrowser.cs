/*
 * Lists the modules of a program in an editable grid where only caption and position can change,
 * since the name column is read-only. Save is the only visible button, and CurrentProgram only
 * stores the program the list belongs to.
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
	/// <summary>
	/// Grid of the modules of one program (ModuleManager fills it). Caption and position are edited
	/// in place; Save hands the whole list to the OnSaveAll handlers.
	/// </summary>
	public class ModuleBrowser : AdminGridBrowser
	{
		private ZenvitiaDataGridView ListView;
		private ZenvitiaDataGridViewTextBoxColumn NameColumn;
		private ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
		private ZenvitiaDataGridViewTextBoxColumn PositionColumn;
		private IContainer components;

		private Program currentProgram;

		public ModuleBrowser()
		{
			this.InitializeComponent();
			mainCaption = "Modules";
			hideEmptyGrid = true;
			noDataText = "There are no modules available for the selected program.";
			// Must follow InitializeComponent, which creates ListView.
			this.AdminGrid = ListView;
			isEditable = true;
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
			this.NameColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.CaptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.PositionColumn = new ZenvitiaDataGridViewTextBoxColumn();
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
			this.SaveButton.Visible = true;
			this.NewButton.Visible = false;
			this.EditButton.Visible = false;
			this.DeleteButton.Visible = false;
			this.HorizRule.Visible = false;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Text = "Modules";
			// 
			// ListView
			// 
			this.ListView.AddNewItemVisible = false;
			this.ListView.DeleteItemVisible = false;
			this.ListView.EditItemVisible = false;
			this.ListView.Columns.AddRange(new DataGridViewColumn[] {
				this.NameColumn,
				this.CaptionColumn,
				this.PositionColumn});
			this.ListView.Dock = DockStyle.Fill;
			this.ListView.Location = new Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.ReadOnly = false;
			this.ListView.RefreshListVisible = false;
			this.ListView.TabIndex = 22;
			// 
			// NameColumn
			// 
			this.NameColumn.DataPropertyName = "Name";
			this.NameColumn.HeaderText = "Module";
			this.NameColumn.Name = "NameColumn";
			this.NameColumn.ReadOnly = true;
			// 
			// CaptionColumn
			// 
			this.CaptionColumn.DataPropertyName = "Caption";
			this.CaptionColumn.HeaderText = "Caption";
			this.CaptionColumn.Name = "CaptionColumn";
			// 
			// PositionColumn
			// 
			this.PositionColumn.DataPropertyName = "Position";
			this.PositionColumn.HeaderText = "Position";
			this.PositionColumn.Name = "PositionColumn";
			// 
			// ModuleBrowser
			// 
			this.Name = "ModuleBrowser";
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The program whose modules are listed.
		/// </summary>
		public Program CurrentProgram
		{
			get { return currentProgram; }
			set { currentProgram = value; }
		}
	}
}
