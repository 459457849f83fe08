using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// The groups page of the Account module: a grid of groups by description with the New,
	/// Edit, Delete, Copy and Summary verbs.
	/// </summary>
	public class GroupBrowser : AdminGridBrowser
	{
		private ZenvitiaDataGridView groupGrid;

		public GroupBrowser() : base()
		{
			this.mainCaption = "Groups";
			this.groupGrid = new ZenvitiaDataGridView();
			this.groupGrid.Name = "groupGrid";
			this.groupGrid.AutoGenerateColumns = false;
			this.groupGrid.ReadOnly = true;
			this.groupGrid.ItemNameSingular = "Group";
			this.groupGrid.ItemNamePlural = "Groups";
			DataGridViewTextBoxColumn descriptionColumn = new DataGridViewTextBoxColumn();
			descriptionColumn.Name = "descriptionColumn";
			descriptionColumn.HeaderText = "Group";
			descriptionColumn.DataPropertyName = "Description";
			descriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.groupGrid.Columns.Add(descriptionColumn);
			this.groupGrid.Dock = DockStyle.Fill;
			this.GridClientPanel.Controls.Add(this.groupGrid);
			this.AdminGrid = this.groupGrid;

			this.CopyButton.Visible = true;
			this.SummaryButton.Visible = true;
		}
	}
}
