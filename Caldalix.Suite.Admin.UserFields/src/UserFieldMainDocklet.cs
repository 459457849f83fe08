/*
 * Shows user field profiles in an unbound grid that RefreshGrid rebuilds from UserFieldList
 * whenever the data, filter, grouping, sort keys or layout change. The kept profiles are ordered
 * by the group columns and then the sort keys, and AddRows writes a bold header row for each group
 * value, followed recursively by that group's members. Three structures stay in step with the
 * grid: rows holds one GridEXRow per grid row at the same index, items maps data rows to profiles,
 * and groupValues maps header rows to their group value. Apart from Group By This Column and New,
 * the context menu commands only raise events, so any action is left to their handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Janus.Windows.GridEX;
using NullableTypes;

namespace Caldalix.Suite.Admin.UserFields
{
    /// <summary>
    /// The user field page: the user field profiles in a grid, grouped (by module, then tab, unless
    /// the user changes it) with a header row per group ("Module: Matters [2 items]") that a click
    /// collapses or expands, an optional filter row and the grouping box above it. A right click on a
    /// column header offers the grid commands, on a group header New and Select Here; each raises its
    /// event for the manager.
    /// </summary>
    public class UserFieldMainDocklet : AdminBrowser
    {
        /// <summary>
        /// Property names that are also column names, outermost group first. They are copied into a
        /// new list whenever they are used, so the static array is never changed.
        /// </summary>
        private static readonly string[] DefaultGroups = { "ModuleName", "TabNameAndID" };
        // Property shown in each column, and its caption; "Edit" marks the selected rows.
        private static readonly string[,] Fields = {
            { "Edit", "Edit" }, { "Description", "Field" }, { "ModuleName", "Module" }, { "TabName", "Tab" },
            { "DataType", "Data Type" }, { "Type_Cd", "Type" }, { "Position", "Position" }, { "Required", "Required" },
            { "LookupCodeCategoryName", "Lookup Category" }, { "EditMaskLabel", "Edit Mask" }, { "TabNameAndID", "Tab" } };
        /// <summary>
        /// Background colours cycled by top-level group index when IsColorCoded is set. For
        /// example, the fifth top group uses index 4 % 4 = 0, which is LightYellow.
        /// </summary>
        private static readonly Color[] GroupColors = { Color.LightYellow, Color.Honeydew, Color.AliceBlue, Color.MistyRose };

        private ZenvitiaDataGridEx grid;
        private ZenvitiaPanel filterPanel;
        private TextBox filterText;
        private ZenvitiaLabel groupingBox;
        private ContextMenuStrip headerMenu;
        private ContextMenuStrip groupMenu;
        /// <summary>
        /// The column whose header was right-clicked last, which Group By This Column acts on.
        /// </summary>
        private DataGridViewColumn menuColumn;

        private IList userFieldList = new ArrayList();
        private List<string> groups = new List<string>(DefaultGroups);
        private readonly List<GridEXSortKey> sortKeys = new List<GridEXSortKey>();
        /// <summary>
        /// One entry per grid row, at the same index as grid.Rows. Every index lookup in both
        /// directions relies on this, so rows and grid rows are only ever added or cleared
        /// together.
        /// </summary>
        private readonly List<GridEXRow> rows = new List<GridEXRow>();
        /// <summary>
        /// Holds data rows only. ContainsKey is how the code tells a data row from a group header.
        /// </summary>
        private readonly Dictionary<GridEXRow, UserFieldProfile> items = new Dictionary<GridEXRow, UserFieldProfile>();
        /// <summary>
        /// The value each group header was formed from (for example "Matters"), which GroupNew
        /// reports per property.
        /// </summary>
        private readonly Dictionary<GridEXRow, string> groupValues = new Dictionary<GridEXRow, string>();
        private readonly Hashtable selectedNewGroups = new Hashtable();

        /// <summary>
        /// Only isFilterRowHidden and isColorCoded affect how the grid is built; the other two are
        /// only stored and returned by their properties.
        /// </summary>
        private bool isGroupingBoxHidden, isFilterRowHidden, isGroupSuspended, isColorCoded;

        public event EventHandler<EditEventArgs> OnEditSelectedItems;
        public event GroupsChangedEventHandler OnGridGroupingChanged;
        public event EventHandler OnGroupContextClickNew, OnGroupContextClickSelectHere;
        public event EventHandler OnHeaderContextClickFieldChooser, OnHeaderContextClickColorCode,
            OnHeaderContextClickCollapseAll, OnHeaderContextClickExpandAll, OnHeaderContextClickInvertSelection,
            OnHeaderContextClickDefaultGroups, OnHeaderContextClickRemoveGroups, OnHeaderContextClickSuspendGroups,
            OnHeaderContextClickHideGroupingBox, OnHeaderContextClickHideFilterRow, OnHeaderContextClickSortBySelection,
            OnHeaderContextClickSelectAll;

        public UserFieldMainDocklet()
        {
            mainCaption = "User Fields";
            HeaderLabel.Text = "User Fields";
            CopyButton.Visible = true;
            ConfigureButton.Visible = true;
            ConfigureButton.Text = "Customize";

            grid = new ZenvitiaDataGridEx();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            for (int i = 0; i < Fields.GetLength(0); i++)
            {
                // Column 0 (Edit) is a check box that mirrors row selection. Every other column
                // shows a property value as text.
                DataGridViewColumn column = i == 0 ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = column.DataPropertyName = Fields[i, 0];
                column.HeaderText = Fields[i, 1];
                // Programmatic sort mode stops the grid from reordering rows itself on a header
                // click. Order comes only from groups and sortKeys inside RefreshGrid.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                grid.Columns.Add(column);
            }
            // This column stays hidden but is the default second group column, so its values still
            // appear in group captions. Hidden columns are also skipped by the filter.
            grid.Columns["TabNameAndID"].Visible = false;
            grid.CellMouseClick += new DataGridViewCellMouseEventHandler(grid_CellMouseClick);
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(grid_ColumnHeaderMouseClick);
            grid.SelectionChanged += new EventHandler(grid_SelectionChanged);

            filterText = new TextBox();
            filterText.Dock = DockStyle.Fill;
            // Every keystroke rebuilds the grid with the new filter.
            filterText.TextChanged += delegate { RefreshGrid(); };
            ZenvitiaLabel filterLabel = new ZenvitiaLabel();
            filterLabel.Text = "Filter:";
            filterLabel.Dock = DockStyle.Left;
            filterLabel.Width = 40;
            filterPanel = new ZenvitiaPanel();
            filterPanel.Dock = DockStyle.Top;
            filterPanel.Height = 22;
            filterPanel.Controls.Add(filterText);
            filterPanel.Controls.Add(filterLabel);

            groupingBox = new ZenvitiaLabel();
            groupingBox.Dock = DockStyle.Top;
            groupingBox.Height = 20;

            headerMenu = new ContextMenuStrip();
            headerMenu.Items.Add("Group By This Column", null, delegate { GroupBy(menuColumn); });
            AddMenuItem(headerMenu, "Field Chooser", () => OnHeaderContextClickFieldChooser);
            AddMenuItem(headerMenu, "Color Code", () => OnHeaderContextClickColorCode);
            AddMenuItem(headerMenu, "Collapse All", () => OnHeaderContextClickCollapseAll);
            AddMenuItem(headerMenu, "Expand All", () => OnHeaderContextClickExpandAll);
            AddMenuItem(headerMenu, "Select All", () => OnHeaderContextClickSelectAll);
            AddMenuItem(headerMenu, "Invert Selection", () => OnHeaderContextClickInvertSelection);
            AddMenuItem(headerMenu, "Sort By Selection", () => OnHeaderContextClickSortBySelection);
            AddMenuItem(headerMenu, "Default Groups", () => OnHeaderContextClickDefaultGroups);
            AddMenuItem(headerMenu, "Remove Groups", () => OnHeaderContextClickRemoveGroups);
            AddMenuItem(headerMenu, "Suspend / Resume Groups", () => OnHeaderContextClickSuspendGroups);
            AddMenuItem(headerMenu, "Hide / Show Grouping Box", () => OnHeaderContextClickHideGroupingBox);
            AddMenuItem(headerMenu, "Hide / Show Filter Row", () => OnHeaderContextClickHideFilterRow);
            groupMenu = new ContextMenuStrip();
            groupMenu.Items.Add("New", null, delegate { GroupNew(); });
            AddMenuItem(groupMenu, "Select Here", () => OnGroupContextClickSelectHere);

            // The grid is brought to the front so it docks last and fills the space left under the
            // top-docked filter panel and grouping box.
            ListDockSite.Controls.Add(grid);
            ListDockSite.Controls.Add(groupingBox);
            ListDockSite.Controls.Add(filterPanel);
            grid.BringToFront();
        }

        /// <summary>
        /// The event is passed as a function and read when the item is clicked. When the menu is
        /// built in the constructor no handler is attached yet, so reading the event then would
        /// capture null.
        /// </summary>
        private void AddMenuItem(ContextMenuStrip menu, string text, Func<EventHandler> handler)
        {
            menu.Items.Add(text, null, delegate
            {
                EventHandler h = handler();
                if (h != null)
                {
                    h(this, EventArgs.Empty);
                }
            });
        }

        #region Data

        [Browsable(false)]
        public IList UserFieldList
        {
            set
            {
                userFieldList = value;
                RefreshGrid();
            }
        }

        [Browsable(false)]
        public object[] SelectedItems
        {
            get
            {
                // Data rows only, in display order. Group headers are left out even when the grid
                // has them selected.
                return rows.Where(r => items.ContainsKey(r) && grid.Rows[rows.IndexOf(r)].Selected).Select(r => (object)items[r]).ToArray();
            }
        }

        public override DataItem SelectedItem
        {
            get
            {
                object[] selected = SelectedItems;
                // The first selected profile in display order, or null when no data row is
                // selected.
                return selected.Length > 0 ? (DataItem)selected[0] : null;
            }
        }

        /// <summary>
        /// Property name -> group value of the groups along the path of the group header a New was chosen on.
        /// </summary>
        [Browsable(false)]
        public Hashtable SelectedNewGroups
        {
            get { return selectedNewGroups; }
        }

        /// <summary>The current row (the one clicked last), or null.</summary>
        [Browsable(false)]
        public GridEXRow HighlightedRow
        {
            // Maps the grid's current row to its GridEXRow through the shared index, so the result
            // can be a group header.
            get { return grid.CurrentRow == null ? null : rows[grid.CurrentRow.Index]; }
        }

        [Browsable(false)]
        public GridEXRow[] Rows
        {
            get { return rows.ToArray(); }
        }

        /// <summary>The display positions of the data rows that are not selected.</summary>
        [Browsable(false)]
        public ArrayList UnselectedRowPositions
        {
            get
            {
                ArrayList positions = new ArrayList();
                for (int i = 0; i < rows.Count; i++)
                {
                    if (items.ContainsKey(rows[i]) && !grid.Rows[i].Selected)
                    {
                        // These positions are indices into rows, so they count header rows too.
                        positions.Add(i);
                    }
                }
                return positions;
            }
        }

        private static string Value(object item, string property)
        {
            // The property is looked up by name at run time. A name the item does not have gives
            // null and so an empty string.
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(item)[property];
            object value = descriptor == null ? null : descriptor.GetValue(item);
            // Null and NullableTypes values whose IsNull is true both give "", which keeps
            // filtering, sorting and grouping on empty strings instead of null.
            return value == null || (value is INullable && ((INullable)value).IsNull) ? "" : value.ToString();
        }

        /// <summary>
        /// Builds the grid anew from the list: the rows the filter keeps, grouped by the group columns and, in each
        /// group, ordered by the sort keys; the selection, the collapsed groups and the current row are kept.
        /// </summary>
        public void RefreshGrid()
        {
            // Selection, collapsed groups and the current row are captured before the rows are
            // cleared. The GridEXRow objects are rebuilt, so state is kept by profile or by
            // caption.
            HashSet<UserFieldProfile> selected = new HashSet<UserFieldProfile>(SelectedItems.Cast<UserFieldProfile>());
            // Collapsed groups are keyed by unique caption without the item count. For example,
            // "Module: Matters [2 items]" becomes "Module: Matters [3 items]" after a field is
            // added, and both give "::Module: Matters", so the group stays collapsed.
            HashSet<string> collapsed = new HashSet<string>(rows.Where(r => r.RowType == RowType.GroupHeader && !r.Expanded).Select(r => BuildUniqueCaption(r)));
            GridEXRow current = HighlightedRow;
            // A data row is remembered by its profile and a header by its unique caption.
            object currentKey = current == null ? null : items.ContainsKey(current) ? (object)items[current] : BuildUniqueCaption(current);

            // While the filter row is hidden, its text is ignored.
            string filter = isFilterRowHidden ? "" : filterText.Text.Trim();
            // A profile is kept when the filter is empty or when any visible column from index 1
            // on contains the text, ignoring case. The Edit column at index 0 is never searched.
            IEnumerable<UserFieldProfile> list = userFieldList.Cast<UserFieldProfile>()
                .Where(u => filter == "" || Enumerable.Range(1, Fields.GetLength(0) - 1).Any(i => grid.Columns[i].Visible
                    && Value(u, Fields[i, 0]).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0));
            // The constant key gives every profile the same rank. It only seeds an ordered
            // sequence so groups and sort keys can be appended with ThenBy, and the sort being
            // stable keeps list order for ties.
            IOrderedEnumerable<UserFieldProfile> ordered = list.OrderBy(u => 0);
            foreach (string group in groups)
            {
                // Copied into a local so each ThenBy lambda keeps its own column name.
                string g = group;
                // Sorting by the group columns first matters because GroupBy in AddRows keeps
                // first-appearance order. The groups therefore come out alphabetical and each
                // group's members stay in sort-key order.
                ordered = ordered.ThenBy(u => Value(u, g), StringComparer.CurrentCultureIgnoreCase);
            }
            foreach (GridEXSortKey key in sortKeys)
            {
                string name = key.Column.Name;
                // Sorting on Edit uses selection rather than text. In ascending order, unselected
                // profiles (false) come before selected ones (true).
                Func<UserFieldProfile, object> by = u => name == "Edit" ? (object)selected.Contains(u) : Value(u, name);
                ordered = key.SortOrder == Janus.Windows.GridEX.SortOrder.Descending ? ordered.ThenByDescending(by) : ordered.ThenBy(by);
            }

            // The current cell is cleared before the rows are removed, so it never refers to a
            // deleted row.
            grid.CurrentCell = null;
            grid.Rows.Clear();
            rows.Clear();
            items.Clear();
            groupValues.Clear();
            AddRows(ordered.ToList(), 0, null, 0);

            for (int i = 0; i < rows.Count; i++)
            {
                GridEXRow row = rows[i];
                if (row.RowType == RowType.GroupHeader)
                {
                    // Headers start expanded unless their caption was collapsed before the
                    // rebuild.
                    row.Expanded = !collapsed.Contains(BuildUniqueCaption(row));
                }
            }
            UpdateVisibility();
            for (int i = 0; i < rows.Count; i++)
            {
                GridEXRow row = rows[i];
                // Current and selected state are restored only on visible rows. A row inside a
                // collapsed group stays unselected even if it was selected before.
                bool isCurrent = currentKey != null && (items.ContainsKey(row) ? currentKey.Equals(items[row]) : currentKey.Equals(BuildUniqueCaption(row)));
                if (isCurrent && grid.Rows[i].Visible)
                {
                    grid.CurrentCell = grid.Rows[i].Cells[1];
                }
                grid.Rows[i].Selected = items.ContainsKey(row) && selected.Contains(items[row]) && grid.Rows[i].Visible;
            }
            // With the default groups this reads "Grouped by: Module > Tab", using header texts.
            groupingBox.Text = groups.Count == 0 ? "Not grouped: right-click a column header to group by it"
                : "Grouped by: " + string.Join(" > ", groups.Select(g => grid.Columns[g].HeaderText).ToArray());
            // Called directly so the Edit check boxes match the restored selection.
            grid_SelectionChanged(this, EventArgs.Empty);
        }

        private void AddRows(IList<UserFieldProfile> list, int level, GridEXRow parent, int color)
        {
            // Once every group column has been used, the remaining profiles become data rows under
            // the innermost header, or at top level when there are no groups.
            if (level == groups.Count)
            {
                foreach (UserFieldProfile u in list)
                {
                    GridEXRow row = new GridEXRow(null, parent, default(RowType));
                    int index = grid.Rows.Add();
                    // Cells are filled from column 1. The Edit cell is set by
                    // grid_SelectionChanged.
                    for (int i = 1; i < Fields.GetLength(0); i++)
                    {
                        grid.Rows[index].Cells[i].Value = Value(u, Fields[i, 0]);
                    }
                    if (isColorCoded)
                    {
                        grid.Rows[index].DefaultCellStyle.BackColor = GroupColors[color % GroupColors.Length];
                    }
                    rows.Add(row);
                    items[row] = u;
                }
                return;
            }
            string column = groups[level];
            // Groups appear in the order their keys first occur in the list, which RefreshGrid has
            // already sorted by this column.
            foreach (IGrouping<string, UserFieldProfile> group in list.GroupBy(u => Value(u, column)))
            {
                List<UserFieldProfile> members = group.ToList();
                // For example, "Module: Matters [2 items]", built from the column caption, the
                // group value and the member count.
                GridEXRow header = new GridEXRow(grid.Columns[column].HeaderText + ": " + group.Key + " [" + members.Count + " items]", parent, RowType.GroupHeader);
                int index = grid.Rows.Add();
                // The caption goes in the Field column and is indented four spaces per level. A
                // header at level 1 gets four leading spaces.
                grid.Rows[index].Cells[1].Value = new string(' ', level * 4) + header.GroupCaption;
                grid.Rows[index].DefaultCellStyle.Font = new Font(grid.Font, FontStyle.Bold);
                grid.Rows[index].DefaultCellStyle.BackColor = SystemColors.Control;
                rows.Add(header);
                groupValues[header] = group.Key;
                // Post-increment gives each top-level group the next colour index (0, 1, 2…).
                // Nested groups pass on their parent's index, so all rows under one top group
                // share a colour.
                AddRows(members, level + 1, header, level == 0 ? color++ : color);
            }
        }

        /// <summary>A row shows when every group header above it is expanded.</summary>
        private void UpdateVisibility()
        {
            for (int i = 0; i < rows.Count; i++)
            {
                bool visible = true;
                // One collapsed ancestor at any depth hides the row.
                for (GridEXRow p = rows[i].Parent; p != null; p = p.Parent)
                {
                    visible = visible && p.Expanded;
                }
                // The current cell is cleared before its row is hidden, so the current cell never
                // sits on an invisible row.
                if (!visible && grid.CurrentRow != null && grid.CurrentRow.Index == i)
                {
                    grid.CurrentCell = null;
                }
                grid.Rows[i].Visible = visible;
            }
        }

        /// <summary>
        /// "::caption::parent caption..." of a group header: each caption up to its "[".
        /// </summary>
        public string BuildUniqueCaption(GridEXRow currRow)
        {
            string uniqueCaption = "";
            for (GridEXRow temp = currRow; temp != null; temp = temp.Parent)
            {
                string caption = temp.GroupCaption;
                // Expects every row on the path to have a caption containing "[", which holds for
                // group headers. A tab header under "Module: Matters" gives "::Tab:
                // General::Module: Matters", innermost first.
                uniqueCaption = uniqueCaption + "::" + caption.Substring(0, caption.IndexOf("[")).Trim();
            }
            return uniqueCaption;
        }

        /// <summary>Makes the data row of that profile current and selected, its groups expanded.</summary>
        public void Find(NullableInt32 userFieldProfile_id)
        {
            // Only data rows are searched. An id that no row shows leaves the grid unchanged, and
            // a row removed by the filter is not found.
            GridEXRow row = rows.FirstOrDefault(r => items.ContainsKey(r) && items[r].UserFieldProfile_id.Equals(userFieldProfile_id));
            if (row != null)
            {
                // The existing selection is cleared, so afterwards the found row is the only one
                // selected.
                ClearGridSelection();
                MakeCurrent(row);
                SelectRow(row);
            }
        }

        /// <summary>Makes the group header of that unique caption current, its groups expanded.</summary>
        public void FindGroup(string uniqueCaption)
        {
            GridEXRow row = rows.FirstOrDefault(r => r.RowType == RowType.GroupHeader && BuildUniqueCaption(r) == uniqueCaption);
            if (row != null)
            {
                MakeCurrent(row);
            }
        }

        private void MakeCurrent(GridEXRow row)
        {
            // Every ancestor header is expanded first, so the row is visible when it becomes
            // current.
            for (GridEXRow p = row.Parent; p != null; p = p.Parent)
            {
                p.Expanded = true;
            }
            UpdateVisibility();
            grid.CurrentCell = grid.Rows[rows.IndexOf(row)].Cells[1];
        }

        #endregion

        #region Selection

        public void SelectRow(GridEXRow row)
        {
            // An unknown row gives -1, which the overload ignores.
            SelectRow(rows.IndexOf(row));
        }

        /// <summary>Selects the row at that display position when it shows (after expanding groups).</summary>
        public void SelectRow(int position)
        {
            // Visibility is refreshed first, so groups expanded just before this call are taken
            // into account. Positions out of range or in a collapsed group are ignored.
            UpdateVisibility();
            if (position >= 0 && position < rows.Count && grid.Rows[position].Visible)
            {
                grid.Rows[position].Selected = true;
            }
        }

        public void ClearGridSelection()
        {
            grid.ClearSelection();
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                // The check box of each data row follows its selection. Header rows are always
                // unchecked.
                grid.Rows[i].Cells[0].Value = items.ContainsKey(rows[i]) && grid.Rows[i].Selected;
            }
        }

        #endregion

        #region Groups, columns and layout

        [Browsable(false)]
        public bool IsGrouped
        {
            get { return groups.Count > 0; }
        }

        [Browsable(false)]
        public bool IsGroupSuspended
        {
            get { return isGroupSuspended; }
            set { isGroupSuspended = value; }
        }

        [Browsable(false)]
        public bool IsGroupingBoxHidden
        {
            get { return isGroupingBoxHidden; }
            set { isGroupingBoxHidden = value; }
        }

        [Browsable(false)]
        public bool IsFilterRowHidden
        {
            get { return isFilterRowHidden; }
            set { isFilterRowHidden = value; }
        }

        /// <summary>Data rows painted in one colour per top group.</summary>
        [Browsable(false)]
        public bool IsColorCoded
        {
            get { return isColorCoded; }
            set { isColorCoded = value; }
        }

        public void DoDefaultGrouping()
        {
            // A fresh copy, so later Add or Clear calls do not touch DefaultGroups.
            groups = new List<string>(DefaultGroups);
            RefreshGrid();
        }

        public void DoRemoveGrouping()
        {
            groups.Clear();
            RefreshGrid();
        }

        /// <summary>The user groups by one more column (raises OnGridGroupingChanged).</summary>
        private void GroupBy(DataGridViewColumn column)
        {
            // Null, the Edit column and a column already grouped are ignored, so a column appears
            // at most once in groups.
            if (column == null || column.Name == "Edit" || groups.Contains(column.Name))
            {
                return;
            }
            string[] old = groups.ToArray();
            groups.Add(column.Name);
            RefreshGrid();
            if (OnGridGroupingChanged != null)
            {
                // The event is raised after the grid has been rebuilt, with copies of the group
                // lists from before and after.
                OnGridGroupingChanged(this, new GroupsChangedEventArgs(old, groups.ToArray()));
            }
        }

        public void CollapseAllGroups()
        {
            SetExpanded(false);
        }

        public void ExpandAllGroups()
        {
            SetExpanded(true);
        }

        private void SetExpanded(bool expanded)
        {
            foreach (GridEXRow row in rows.Where(r => r.RowType == RowType.GroupHeader))
            {
                row.Expanded = expanded;
            }
            // All headers change at once, followed by a single visibility pass.
            UpdateVisibility();
        }

        public void ShowGroupingBox()
        {
            // Only the label's visibility changes here. IsGroupingBoxHidden is set separately
            // through its property.
            groupingBox.Visible = true;
        }

        public void HideGroupingBox()
        {
            groupingBox.Visible = false;
        }

        public void ShowFilterRow()
        {
            filterPanel.Visible = true;
            isFilterRowHidden = false;
            // The grid is rebuilt because the filter text applies only while the row is shown.
            RefreshGrid();
        }

        public void HideFilterRow()
        {
            filterPanel.Visible = false;
            isFilterRowHidden = true;
            RefreshGrid();
        }

        /// <summary>The field chooser of the grid; the caller shows it.</summary>
        public GridEXFieldChooser ShowFieldChooser()
        {
            return new GridEXFieldChooser(grid);
        }

        public DataGridViewColumn GetColumn(string name)
        {
            return grid.Columns[name];
        }

        public void ClearSortKeys()
        {
            // The grid is not rebuilt here. A following AddSortKey rebuilds it with the new set.
            sortKeys.Clear();
        }

        public void AddSortKey(GridEXSortKey sortKey)
        {
            // Keys apply in the order they are added, after the group columns, so they order rows
            // within each group.
            sortKeys.Add(sortKey);
            RefreshGrid();
        }

        /// <summary>Writes the layout (group columns, sort keys, hidden columns), one line each.</summary>
        public void SaveGridProperties(ref MemoryStream stream)
        {
            // The writer is flushed but not closed, so the caller's MemoryStream stays usable. It
            // holds three lines: group names, then "Name:" plus the numeric SortOrder per key,
            // then the hidden column names, each comma separated.
            StreamWriter writer = new StreamWriter(stream);
            writer.WriteLine(string.Join(",", groups.ToArray()));
            writer.WriteLine(string.Join(",", sortKeys.Select(k => k.Column.Name + ":" + (int)k.SortOrder).ToArray()));
            writer.WriteLine(string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Where(c => !c.Visible).Select(c => c.Name).ToArray()));
            writer.Flush();
        }

        /// <summary>Reads a layout SaveGridProperties wrote and shows the grid with it.</summary>
        public void LoadGridProperties(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            // A missing line reads as empty, and empty entries are dropped, so a short or empty
            // stream gives no groups, no keys and no hidden columns.
            Func<string[]> line = () => (reader.ReadLine() ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            groups = new List<string>(line());
            sortKeys.Clear();
            foreach (string key in line())
            {
                string[] parts = key.Split(':');
                sortKeys.Add(new GridEXSortKey(grid.Columns[parts[0]], (Janus.Windows.GridEX.SortOrder)int.Parse(parts[1])));
            }
            string[] hidden = line();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Every column's visibility is reset from the saved list. A column left out of it,
                // TabNameAndID included, becomes visible.
                column.Visible = hidden.Contains(column.Name) == false;
            }
            RefreshGrid();
        }

        #endregion

        #region Mouse and verbs

        /// <summary>A click on a group header expands or collapses it; a right click offers New and Select Here.</summary>
        private void grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column header row. Clicks on data rows are left to the grid's
            // own selection handling.
            if (e.RowIndex < 0 || rows[e.RowIndex].RowType != RowType.GroupHeader)
            {
                return;
            }
            GridEXRow row = rows[e.RowIndex];
            if (e.Button == MouseButtons.Right)
            {
                // Making the header current lets GroupNew and Select Here find it through
                // HighlightedRow.
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[1];
                groupMenu.Show(grid, grid.PointToClient(Cursor.Position));
            }
            else
            {
                row.Expanded = !row.Expanded;
                UpdateVisibility();
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && items.ContainsKey(rows[e.RowIndex]))
            {
                EditSelectedItem();
            }
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only right clicks are handled here. The column is kept for Group By This Column.
                menuColumn = grid.Columns[e.ColumnIndex];
                headerMenu.Show(grid, grid.PointToClient(Cursor.Position));
            }
        }

        /// <summary>New from a group header: the new field takes the group values along its path.</summary>
        private void GroupNew()
        {
            selectedNewGroups.Clear();
            // Counts the header's depth first. Depth n means it groups by groups[n-1], because the
            // grid was built with the current group list.
            int level = 0;
            for (GridEXRow p = HighlightedRow; p != null; p = p.Parent)
            {
                level++;
            }
            for (GridEXRow p = HighlightedRow; p != null; p = p.Parent)
            {
                // Walking up from the innermost header: a tab header under "Module: Matters" sets
                // groups[1] to the tab value, then groups[0] ("ModuleName") to "Matters".
                selectedNewGroups[groups[--level]] = groupValues[p];
            }
            // Raised even when no row is current, in which case SelectedNewGroups is empty.
            if (OnGroupContextClickNew != null)
            {
                OnGroupContextClickNew(this, EventArgs.Empty);
            }
        }

        /// <summary>Edit works on all selected rows (OnEditSelectedItems).</summary>
        protected override void EditSelectedItem()
        {
            // The old status is cleared first. A non-empty Status set by the handler is then
            // shown, with Cancel passed along.
            SetStatusText("", false);
            if (OnEditSelectedItems != null)
            {
                EditEventArgs args = new EditEventArgs();
                // Data carries only the first selected profile, or null when none is selected.
                args.Data = SelectedItem;
                OnEditSelectedItems(this, args);
                if (args.Status != null && args.Status != "")
                {
                    SetStatusText(args.Status, args.Cancel);
                }
            }
        }

        #endregion
    }
}
