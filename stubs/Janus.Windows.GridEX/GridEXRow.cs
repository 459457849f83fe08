// Stand-in for the Janus GridEX grid (a commercial control no package registry serves), written
// from this project's calls only: rows, sort keys and the field chooser.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// The kind of a grid row. A row of data has the default value 0.
	/// </summary>
	public enum RowType
	{
		GroupHeader = 1
	}

	/// <summary>
	/// A sort direction. Ascending is the default value 0.
	/// </summary>
	public enum SortOrder
	{
		Descending = 1
	}

	/// <summary>
	/// A row of the grid: a row of data, or the header of a group of rows with the caption of the
	/// group. Group headers may nest.
	/// </summary>
	public class GridEXRow
	{
		private readonly string groupCaption;
		private readonly GridEXRow parent;
		private readonly RowType rowType;
		private readonly List<GridEXRow> childRows = new List<GridEXRow>();
		private bool expanded;

		/// <summary>
		/// A row under the given group header, or at the top when parent is null; it is added to
		/// the parent's child rows.
		/// </summary>
		public GridEXRow(string groupCaption, GridEXRow parent, RowType rowType)
		{
			this.groupCaption = groupCaption;
			this.parent = parent;
			this.rowType = rowType;
			if (parent != null)
			{
				parent.childRows.Add(this);
			}
		}

		public string GroupCaption
		{
			get { return groupCaption; }
		}

		/// <summary>
		/// The group header this row belongs to, or null at the top level.
		/// </summary>
		public GridEXRow Parent
		{
			get { return parent; }
		}

		public RowType RowType
		{
			get { return rowType; }
		}

		/// <summary>
		/// Whether a group header shows its child rows.
		/// </summary>
		public bool Expanded
		{
			get { return expanded; }
			set { expanded = value; }
		}

		public GridEXRow[] GetChildRows()
		{
			return childRows.ToArray();
		}
	}

	/// <summary>
	/// Sorts a grid by one column in one direction.
	/// </summary>
	public class GridEXSortKey
	{
		private readonly DataGridViewColumn column;
		private readonly SortOrder sortOrder;

		public GridEXSortKey(DataGridViewColumn column, SortOrder sortOrder)
		{
			this.column = column;
			this.sortOrder = sortOrder;
		}

		public DataGridViewColumn Column
		{
			get { return column; }
		}

		public SortOrder SortOrder
		{
			get { return sortOrder; }
		}
	}

	/// <summary>
	/// A window listing the grid's columns; checking a column shows it, unchecking hides it.
	/// </summary>
	public class GridEXFieldChooser : Form
	{
		private readonly CheckedListBox fieldList = new CheckedListBox();
		private readonly DataGridView grid;

		public GridEXFieldChooser(DataGridView grid)
		{
			this.grid = grid;
			this.Text = "Field Chooser";
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			fieldList.Dock = DockStyle.Fill;
			fieldList.CheckOnClick = true;
			foreach (DataGridViewColumn column in grid.Columns)
			{
				fieldList.Items.Add(column.HeaderText, column.Visible);
			}
			fieldList.ItemCheck += new ItemCheckEventHandler(fieldList_ItemCheck);
			this.Controls.Add(fieldList);
		}

		private void fieldList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			grid.Columns[e.Index].Visible = (e.NewValue == CheckState.Checked);
		}
	}
}
