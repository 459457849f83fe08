/*
 * Tests the suite's list box and grid controls without showing a window or sending input. Each
 * test hosts its control in a form so the control has handles and a binding context, then drives
 * it through its protected or non-public members. Those members are PerformDrawItem,
 * ContextMenu.OnPopup by reflection, the header and cell click handlers, and the DataGrid column
 * get and set methods. Row is the bound item type, with Access holding "T" or "F" flags or null.
 * Tests build their own controls and lists, so none depends on another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.UI;
using NullableTypes;
using Xunit;

namespace Caldalix.UI.Tests
{
	/// <summary>
	/// Lists and grids: items customized before drawing, the standard verbs, a grid showing a
	/// bound list and carrying a value down a column.
	/// </summary>
	public class ListTests
	{
		/// <summary>
		/// The bound item type; grids built from it without explicit columns get a column per
		/// property, named Code and Access.
		/// </summary>
		public class Row
		{
			public string Code { get; set; }
			public NullableString Access { get; set; }
		}

		/// <summary>
		/// The control is docked to fill the form's 300 by 200 client area, and handles are created
		/// for both without calling Show.
		/// </summary>
		static Form Host(Control control)
		{
			Form form = new Form();
			form.ClientSize = new Size(300, 200);
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.CreateControl();
			control.CreateControl();
			return form;
		}

		/// <summary>
		/// The list updates the menu's item texts, visibility and enabled state while the Popup
		/// event is raised; OnPopup is protected, so reflection raises it here.
		/// </summary>
		static ContextMenu Popup(ZenvitiaListBox list)
		{
			ContextMenu menu = list.ContextMenu;
			typeof(ContextMenu)
				.GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Invoke(menu, new object[] { EventArgs.Empty });
			return menu;
		}

		/// <summary>
		/// Matches the start of the text because item texts carry the list's item names; it returns
		/// null when no item matches, so callers that read Visible would then throw.
		/// </summary>
		static MenuItem Item(ContextMenu menu, string prefix)
		{
			foreach (MenuItem item in menu.MenuItems)
			{
				if (item.Text.StartsWith(prefix))
				{
					return item;
				}
			}
			return null;
		}

		[Fact]
		public void ListBoxItemsAreCustomizedAndDrawnOnAlternatingRows()
		{
			ZenvitiaListBox list = new ZenvitiaListBox();
			Host(list);
			list.Items.AddRange(new object[] { "Open", "Closed" });
			List<string> seen = new List<string>();
			list.CustomizeItem += delegate(object sender, ZenvitiaCustomizeItemEventArgs e)
			{
				seen.Add(e.DisplayText);
				e.FontStyle = FontStyle.Bold;
			};

			using (Bitmap bitmap = new Bitmap(100, 20))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// Index 1 draws "Closed" on an odd row, so only that item reaches CustomizeItem
				// and the alternate background fills the pixel at the right edge, past the text.
				list.PerformDrawItem(new DrawItemEventArgs(graphics, list.Font, new Rectangle(0, 0, 100, 20), 1, DrawItemState.None));
				Assert.Equal(new List<string> { "Closed" }, seen);
				Assert.NotEqual(list.BackColor.ToArgb(), bitmap.GetPixel(99, 10).ToArgb());

				list.AlternateBackColors = false;
				// With alternation off, the same odd row is painted in the list's own BackColor.
				list.PerformDrawItem(new DrawItemEventArgs(graphics, list.Font, new Rectangle(0, 0, 100, 20), 1, DrawItemState.None));
				Assert.Equal(list.BackColor.ToArgb(), bitmap.GetPixel(99, 10).ToArgb());
			}
		}

		[Fact]
		public void ListBoxMenuNamesTheSelectedItem()
		{
			ZenvitiaListBox list = new ZenvitiaListBox();
			Host(list);
			list.Items.AddRange(new object[] { "Order 7", "Order 8" });
			list.ItemNameSingular = "Order";
			list.ItemNamePlural = "Orders";

			ContextMenu menu = Popup(list);
			// Nothing is selected yet, so Edit is hidden, while Refresh and Add New show and use
			// the plural and singular names.
			Assert.False(Item(menu, "&Edit").Visible);
			Assert.True(Item(menu, "&Refresh Orders").Visible);
			Assert.True(Item(menu, "&Add New Order").Visible);

			list.SelectedIndex = 0;
			list.DeleteItemEnabled = false;
			// Popup is raised again so the menu reflects the new selection; the same menu object
			// is reused.
			Popup(list);
			// The Edit text quotes the selected item's display text.
			Assert.Equal("&Edit “Order 7” ...", Item(menu, "&Edit").Text);
			Assert.True(Item(menu, "&Edit").Visible);
			Assert.False(Item(menu, "&Delete").Enabled);
		}

		[Fact]
		public void ListBoxMenuRaisesTheVerbEvents()
		{
			ZenvitiaListBox list = new ZenvitiaListBox();
			Host(list);
			list.Items.Add("Order 7");
			list.SelectedIndex = 0;
			List<string> raised = new List<string>();
			list.EditItem += delegate { raised.Add("edit"); };
			list.DeleteItem += delegate { raised.Add("delete"); };
			list.AddNewItem += delegate { raised.Add("add"); };

			ContextMenu menu = Popup(list);
			// Edit is never clicked, so the events arrive only from the two clicks, in click
			// order.
			Item(menu, "&Delete").PerformClick();
			Item(menu, "&Add New").PerformClick();
			Assert.Equal(new List<string> { "delete", "add" }, raised);
		}

		[Fact]
		public void DataGridViewShowsABoundList()
		{
			List<Row> rows = new List<Row>
			{
				new Row { Code = "A", Access = "T" },
				new Row { Code = "B", Access = "F" },
				new Row { Code = "C", Access = "F" }
			};
			ZenvitiaDataGridView grid = new ZenvitiaDataGridView();
			Host(grid);
			grid.DataSource = rows;

			Assert.Equal(3, grid.Rows.Count);
			Assert.Equal("B", grid.Rows[1].Cells["Code"].Value);
		}

		[Fact]
		public void DataGridViewCarriesAValueDownTheBoundList()
		{
			List<Row> rows = new List<Row>
			{
				new Row { Code = "A", Access = "F" },
				new Row { Code = "B", Access = "T" },
				new Row { Code = "C", Access = "F" },
				new Row { Code = "D", Access = "F" }
			};
			ZenvitiaDataGridView grid = new ZenvitiaDataGridView();
			Host(grid);
			grid.DataSource = rows;
			List<int> written = new List<int>();
			grid.CarrySettingValue += delegate { written.Add(written.Count); };

			// Carrying from row 1 ("T") writes the value into rows 2 and 3 below it and returns 2.
			// CarrySettingValue is raised once per written row, and row 0 above stays "F".
			int carried = grid.Carry(grid.Rows[1].Cells["Access"]);

			Assert.Equal(2, carried);
			Assert.Equal(2, written.Count);
			Assert.Equal("F", rows[0].Access.Value);
			Assert.Equal("T", rows[2].Access.Value);
			Assert.Equal("T", rows[3].Access.Value);

			// a column bound to no property (View Profiles' Edit Mask) is not carried
			grid.Columns.Add("Mask", "Mask");
			// The column has no bound property, so nothing is written and the count is 0.
			Assert.Equal(0, grid.Carry(grid.Rows[1].Cells["Mask"]));
		}

		[Fact]
		public void CheckBoxColumnShowsTFFlagsAsChecks()
		{
			List<Row> rows = new List<Row>
			{
				new Row { Code = "A", Access = "T" },
				new Row { Code = "B", Access = "F" },
				new Row { Code = "C", Access = NullableString.Null }
			};
			ZenvitiaDataGridView grid = new ZenvitiaDataGridView();
			Host(grid);
			grid.AutoGenerateColumns = false;
			ZenvitiaDataGridViewCheckBoxColumn column = new ZenvitiaDataGridViewCheckBoxColumn();
			column.DataPropertyName = "Access";
			grid.Columns.Add(column);
			grid.DataSource = rows;

			// The check box column shows "T" as true, and both "F" and a null flag as false.
			Assert.Equal(true, grid.Rows[0].Cells[0].Value);
			Assert.Equal(false, grid.Rows[1].Cells[0].Value);
			Assert.Equal(false, grid.Rows[2].Cells[0].Value);
		}

		class ProbeGrid : ZenvitiaDataGridView
		{
			public void ClickHeader(int column)
			{
				// Row index -1 addresses the header cell of the column.
				OnColumnHeaderMouseClick(new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
			}

			public void ClickCell(int column, int row)
			{
				OnCellContentClick(new DataGridViewCellEventArgs(column, row));
			}
		}

		[Fact]
		public void HeaderClicksSortAscendingThenDescending()
		{
			ProbeGrid grid = new ProbeGrid();
			Host(grid);
			grid.Columns.Add(new ZenvitiaDataGridViewTextBoxColumn());
			grid.Rows.Add("B");
			grid.Rows.Add("A");
			grid.Rows.Add("C");

			// The first click sorts ascending so "A" leads; the second reverses it so "C" leads.
			grid.ClickHeader(0);
			Assert.Equal("A", grid.Rows[0].Cells[0].Value);
			Assert.Equal(SortOrder.Ascending, grid.SortOrder);
			grid.ClickHeader(0);
			Assert.Equal("C", grid.Rows[0].Cells[0].Value);
			Assert.Equal(SortOrder.Descending, grid.Columns[0].HeaderCell.SortGlyphDirection);
		}

		[Fact]
		public void CheckBoxClickTogglesPlainValues()
		{
			ProbeGrid grid = new ProbeGrid();
			Host(grid);
			grid.Columns.Add(new ZenvitiaDataGridViewCheckBoxColumn());
			grid.Rows.Add("T");
			grid.Rows.Add();

			// In an unbound column the plain "T" toggles to "F", and the empty second row toggles
			// to "T".
			grid.ClickCell(0, 0);
			grid.ClickCell(0, 1);
			Assert.Equal("F", grid.Rows[0].Cells[0].Value);
			Assert.Equal("T", grid.Rows[1].Cells[0].Value);
		}

		[Fact]
		public void ComboBoxColumnShowsItemNamesOfNullableStringValues()
		{
			ZenvitiaDataGridView grid = new ZenvitiaDataGridView();
			Host(grid);
			grid.AutoGenerateColumns = false;
			ZenvitiaDataGridViewComboBoxColumn column = new ZenvitiaDataGridViewComboBoxColumn();
			column.DataPropertyName = "Access";
			column.DataSource = new List<Row> { new Row { Code = "Yes", Access = "T" }, new Row { Code = "No", Access = "F" } };
			column.ValueMember = "Access";
			column.DisplayMember = "Code";
			grid.Columns.Add(column);
			grid.DataSource = new List<Row> { new Row { Code = "A", Access = "F" } };

			// The cell's "F" is matched against the ValueMember of the column's list, and its
			// DisplayMember "No" is shown.
			Assert.Equal("No", grid.Rows[0].Cells[0].FormattedValue);
		}

		[Fact]
		public void UnboundDataGridViewCarriesCellValues()
		{
			ZenvitiaDataGridView grid = new ZenvitiaDataGridView();
			Host(grid);
			grid.Columns.Add("Code", "Code");
			grid.Rows.Add("A");
			grid.Rows.Add("B");
			grid.Rows.Add("C");

			// Only row 2 lies below row 1, so one cell receives "B"; row 0 above keeps "A".
			Assert.Equal(1, grid.Carry(grid.Rows[1].Cells[0]));
			Assert.Equal("B", grid.Rows[2].Cells[0].Value);
			Assert.Equal("A", grid.Rows[0].Cells[0].Value);
		}

		class ProbeBoolColumn : ZenvitiaDataGridBoolColumn
		{
			public void Set(CurrencyManager source, int row, object value)
			{
				SetColumnValueAtRow(source, row, value);
			}
		}

		class ProbeComboBoxColumn : ZenvitiaDataGridComboBoxColumn
		{
			public object Get(CurrencyManager source, int row)
			{
				return GetColumnValueAtRow(source, row);
			}
		}

		[Fact]
		public void DataGridColumnsTakeEmptyValues()
		{
			List<Row> rows = new List<Row> { new Row { Code = null, Access = "T" } };
			// A BindingContext over the list supplies the CurrencyManager that the DataGrid column
			// methods read and write, with no grid involved.
			CurrencyManager source = (CurrencyManager)new BindingContext()[rows];

			// the check box set to its indeterminate state stores a null flag (NullValue as
			// Windows' DataGridBoolColumn sets it; Mono's starts at null)
			ProbeBoolColumn check = new ProbeBoolColumn();
			check.MappingName = "Access";
			check.TrueValue = "T";
			check.FalseValue = "F";
			check.NullValue = DBNull.Value;
			check.Set(source, 0, DBNull.Value);
			Assert.True(rows[0].Access.IsNull);

			// a row whose value is null is read for painting
			ProbeComboBoxColumn combo = new ProbeComboBoxColumn();
			combo.MappingName = "Code";
			// No grid assigns the column's PropertyDescriptor, so it is taken from the currency
			// manager's item properties.
			combo.PropertyDescriptor = source.GetItemProperties()["Code"];
			Assert.Null(combo.Get(source, 0));
		}
	}
}
