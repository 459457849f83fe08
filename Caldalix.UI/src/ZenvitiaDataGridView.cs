using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
using System.Collections;
using System.Reflection;

namespace Caldalix.UI
{
    /// <summary>
    /// Represents a customized Microsoft Windows grid control that displays data in a series of rows and columns.
    /// </summary>
    [
    ToolboxBitmapAttribute(typeof(DataGridView)),
    ]
    public class ZenvitiaDataGridView : DataGridView, IStandardVerbControl
    {
        #region Fields

        private const
        bool defaultAllowUserToAddRows = false;

        private const
        bool defaultAllowUserToDeleteRows = false;

        private const
        bool defaultAllowUserToOrderColumns = true;

        private const
        DataGridViewAutoSizeColumnsMode defaultAutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

        private const
        DataGridViewAutoSizeRowsMode defaultAutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

        private const
        DataGridViewColumnHeadersHeightSizeMode defaultColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

        private const
        bool defaultMultiSelect = false;

        private const
        bool defaultReadOnly = true;

        private const
        int defaultRowHeadersWidth = 24;

        private const
        DataGridViewSelectionMode defaultSelectionMode = DataGridViewSelectionMode.FullRowSelect;

        private const
        bool defaultStandardTab = true;

        private CarryEventHandler carry;

        public event CarryEventHandler CarrySettingValue
        {
            add { carry += value; }
            remove { carry -= value; }
        }

        protected virtual void OnCarrySettingValue(CarryEventArgs e)
        {
            if (carry != null) {
                carry(this, e);
            }
        }

        private CarryStartEventHandler carryStart;

        public event CarryStartEventHandler CarryStart
        {
            add { carryStart += value; }
            remove { carryStart -= value; }
        }

        protected virtual void OnCarryStart(CarryEventArgs e)
        {
            if (carryStart != null) {
                carryStart(this, e);
            }
        }

        private CarryEndEventHandler carryEnd;

        public event CarryEndEventHandler CarryEnd
        {
            add { carryEnd += value; }
            remove { carryEnd -= value; }
        }

        protected virtual void OnCarryEnd(CarryEventArgs e)
        {
            if (carryEnd != null) {
                carryEnd(this, e);
            }
        }

        private DataGridViewColumn customSortColumn;

        private SortOrder customSortOrder = SortOrder.None;

        private StandardVerbHelper standardVerbHelper;

        private DataGridViewCellStyle defaultAlternatingRowsDefaultCellStyle;

        private DataGridViewCellStyle defaultColumnHeadersDefaultCellStyle;

        private DataGridViewCellStyle defaultDefaultCellStyle;

        private DataGridViewCellStyle defaultRowHeadersDefaultCellStyle;

        private DataGridViewCellStyle defaultRowsDefaultCellStyle;

        private IContainer components;

        #endregion Fields

        /// <summary>
        /// Carries the cell's value down its column by writing each later row's cell directly; this
        /// path is used when the grid has no data source. Each written cell is also selected.
        /// Returns the number of rows written.
        /// </summary>
        int CarryViaCellValue(DataGridViewCell cell)
        {
            DataGridView dataGridView = cell.DataGridView;

            object value = cell.Value;
            int carriedRows = 0;

            int i;

            // CarryStart is raised before any row is written, with the source cell as both target
            // and origin.
            OnCarryStart(new CarryEventArgs(
                    cell.RowIndex, cell.ColumnIndex, value,
                    cell.RowIndex, cell.ColumnIndex
                ));

            // The loop runs from the row below the source to the last row. For a source in row 2
            // of a 5-row grid it writes rows 3 and 4 and returns 2.
            for (i = cell.RowIndex + 1; i < dataGridView.RowCount; ++i) {
                dataGridView.Rows[i].Cells[cell.ColumnIndex].Selected = true;
                dataGridView.Rows[i].Cells[cell.ColumnIndex].Value = value;

                OnCarrySettingValue(new CarryEventArgs(
                        i, cell.ColumnIndex, value,
                        cell.RowIndex, cell.ColumnIndex
                    ));
                ++carriedRows;
            }

            // After the loop i equals RowCount, so CarryEnd carries an index one past the last
            // row.
            OnCarryEnd(new CarryEventArgs(
                    i, cell.ColumnIndex, value,
                    cell.RowIndex, cell.ColumnIndex
                ));

            return carriedRows;
        }

        /// <summary>
        /// Writes the starting cell's bound property into every later item of the bound list
        /// through reflection and returns how many items were written. The list index is taken to
        /// match the row index, so the grid rows are assumed to be in the list's order. Items whose
        /// property has no setter are skipped and not counted.
        /// </summary>
        int CarryViaDataSource(DataGridViewCell cell)
        {
            object dataSource = cell.DataGridView.DataSource;

            IList list = dataSource as IList;

            if (list == null) {
                // A data source that is not an IList is cast to IListSource, so a source of any
                // other type throws here.
                list = ((IListSource)dataSource).GetList();
            }
            
            string property = cell.OwningColumn.DataPropertyName;

            object value = null;

            object dataBoundItem = cell.OwningRow.DataBoundItem;

            // The value is read from the bound object itself rather than from the cell, so
            // formatting applied by the grid does not reach the carried value.
            PropertyInfo prop = dataBoundItem.GetType().GetProperty(property);

            value = prop.GetValue(dataBoundItem, null);

            int carriedRows = 0;

            int i;

            OnCarryStart(new CarryEventArgs(
                    cell.RowIndex, cell.ColumnIndex, value,
                    cell.RowIndex, cell.ColumnIndex
                ));

            // The loop starts one past the starting row. When the starting row is the last one the
            // loop body never runs, so CarryStart and CarryEnd are still raised and 0 is returned.
            for (i = cell.OwningRow.Index + 1; i < list.Count; ++i) {
                object item = list[i];

                // Each item's own type is asked for the property, so lists whose items have
                // different types are handled, as long as every item has a property with that
                // name.
                PropertyInfo prop2 = item.GetType().GetProperty(property);
                if (prop2.CanWrite) {
                    prop2.SetValue(item, value, null);
                    OnCarrySettingValue(new CarryEventArgs(
                            i, cell.ColumnIndex, value,
                            cell.RowIndex, cell.ColumnIndex
                        ));
                    ++carriedRows;
                }
            }

            // On exit i equals list.Count, so CarryEnd reports the row just past the last item and
            // not a row that was written.
            OnCarryEnd(new CarryEventArgs(
                    i, cell.ColumnIndex, value,
                    cell.RowIndex, cell.ColumnIndex
                ));

            return carriedRows;
        }

        public ZenvitiaDataGridView()
        {
            InitializeComponent();
            
            AllowUserToAddRows = defaultAllowUserToAddRows;
            AllowUserToDeleteRows = defaultAllowUserToDeleteRows;
            AllowUserToOrderColumns = defaultAllowUserToOrderColumns;
            AutoSizeColumnsMode = defaultAutoSizeColumnsMode;
            AutoSizeRowsMode = defaultAutoSizeRowsMode;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.Fixed3D;
            ColumnHeadersHeightSizeMode = defaultColumnHeadersHeightSizeMode;
            GridColor = AlternatingBackColorHelper.GridColor;
            MultiSelect = defaultMultiSelect;
            ReadOnly = defaultReadOnly;
            RowHeadersWidth = defaultRowHeadersWidth;
            SelectionMode = defaultSelectionMode;
            StandardTab = defaultStandardTab;

            // The helper is built after InitializeComponent so that components already exists when
            // it is handed to the helper. The verb events and properties below all forward to it,
            // so it must exist before any of them are used.
            standardVerbHelper = new StandardVerbHelper(components, this);
        }

        #region IStandardVerbControl Members

        /// <summary>
        /// Occurs when the user tries to add a new item to the list.
        /// </summary>
        [Category("Standard Verbs")]
        [Description("Occurs when the user tries to add a new item to the list.")]
        public event EventHandler AddNewItem
        {
            add { standardVerbHelper.AddNewItem += value; }
            remove { standardVerbHelper.AddNewItem -= value; }
        }

        /// <summary>
        /// Occurs when the user tries to delete an item from the list.
        /// </summary>
        [Category("Standard Verbs")]
        [Description("Occurs when the user tries to delete an item from the list.")]
        public event EventHandler DeleteItem
        {
            add { standardVerbHelper.DeleteItem += value; }
            remove { standardVerbHelper.DeleteItem -= value; }
        }

        /// <summary>
        /// Occurs when the user tries to edit an item in the list.
        /// </summary>
        [Category("Standard Verbs")]
        [Description("Occurs when the user tries to edit an item in the list.")]
        public event EventHandler EditItem
        {
            add { standardVerbHelper.EditItem += value; }
            remove { standardVerbHelper.EditItem -= value; }
        }

        /// <summary>
        /// Occurs when the user tries to refresh the list.
        /// </summary>
        [Category("Standard Verbs")]
        [Description("Occurs when the user tries to refresh the list.")]
        public event EventHandler RefreshList
        {
            add { standardVerbHelper.RefreshList += value; }
            remove { standardVerbHelper.RefreshList -= value; }
        }

        /// <summary>
        /// Determines whether the user can add a new item to the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can add a new item to the list.")]
        public bool AddNewItemEnabled
        {
            get { return standardVerbHelper.AddNewItemEnabled; }
            set { standardVerbHelper.AddNewItemEnabled = value; }
        }

        /// <summary>
        /// Determines whether the user can add a new item to the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can add a new item to the list.")]
        public bool AddNewItemVisible
        {
            get { return standardVerbHelper.AddNewItemVisible; }
            set { standardVerbHelper.AddNewItemVisible = value; }
        }

        /// <summary>
        /// Determines whether the user can delete an item from the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can delete an item from the list.")]
        public bool DeleteItemEnabled
        {
            get { return standardVerbHelper.DeleteItemEnabled; }
            set { standardVerbHelper.DeleteItemEnabled = value; }
        }

        /// <summary>
        /// Determines whether the user can delete an item from the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can delete an item from the list.")]
        public bool DeleteItemVisible
        {
            get { return standardVerbHelper.DeleteItemVisible; }
            set { standardVerbHelper.DeleteItemVisible = value; }
        }

        /// <summary>
        /// Determines whether the user can edit an item in the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can edit an item in the list.")]
        public bool EditItemEnabled
        {
            get { return standardVerbHelper.EditItemEnabled; }
            set { standardVerbHelper.EditItemEnabled = value; }
        }

        /// <summary>
        /// Determines whether the user can edit an item in the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can edit an item in the list.")]
        public bool EditItemVisible
        {
            get { return standardVerbHelper.EditItemVisible; }
            set { standardVerbHelper.EditItemVisible = value; }
        }

        /// <summary>
        /// Determines the plural form of the kind of items contained in the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue("Items")]
        [Description("Determines the plural form of the kind of items contained in the list.")]
        public string ItemNamePlural
        {
            get { return standardVerbHelper.ItemNamePlural; }
            set { standardVerbHelper.ItemNamePlural = value; }
        }

        /// <summary>
        /// Determines the singular form of the kind of items contained in the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue("Item")]
        [Description("Determines the singular form of the kind of items contained in the list.")]
        [RefreshProperties(RefreshProperties.All)]
        public string ItemNameSingular
        {
            get { return standardVerbHelper.ItemNameSingular; }
            set { standardVerbHelper.ItemNameSingular = value; }
        }

        /// <summary>
        /// Determines whether the user can refresh the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can refresh the list.")]
        public bool RefreshListEnabled
        {
            get { return standardVerbHelper.RefreshListEnabled; }
            set { standardVerbHelper.RefreshListEnabled = value; }
        }

        /// <summary>
        /// Determines whether the user can refresh the list.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue(true)]
        [Description("Determines whether the user can refresh the list.")]
        public bool RefreshListVisible
        {
            get { return standardVerbHelper.RefreshListVisible; }
            set { standardVerbHelper.RefreshListVisible = value; }
        }

        /// <summary>
        /// Counts whole selected rows, which fits the full-row selection set up in the constructor.
        /// </summary>
        int IStandardVerbControl.SelectedItemsCount
        {
            get { return SelectedRows.Count; }
        }

        string IStandardVerbControl.SelectedItemText
        {
            get
            {
                // No single item text is supplied for the selection.
                return null;
            }
        }

        /// <summary>
        /// Formats the “add new item” standard verb.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue("&Add New {0}...")]
        [Description("Formats the “add new item” standard verb.")]
        public string VerbFormatAddNewItem
        {
            get { return standardVerbHelper.VerbFormatAddNewItem; }
            set { standardVerbHelper.VerbFormatAddNewItem = value; }
        }

        /// <summary>
        /// Formats the “delete item” standard verb.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue("&Delete {0}")]
        [Description("Formats the “delete item” standard verb.")]
        public string VerbFormatDeleteItem
        {
            get { return standardVerbHelper.VerbFormatDeleteItem; }
            set { standardVerbHelper.VerbFormatDeleteItem = value; }
        }

        /// <summary>
        /// Formats the “edit item” standard verb.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue("&Edit {0}...")]
        [Description("Formats the “edit item” standard verb.")]
        public string VerbFormatEditItem
        {
            get { return standardVerbHelper.VerbFormatEditItem; }
            set { standardVerbHelper.VerbFormatEditItem = value; }
        }

        /// <summary>
        /// Formats the “refresh list” standard verb.
        /// </summary>
        [Category("Standard Verbs")]
        [DefaultValue("&Refresh {0}")]
        [Description("Formats the “refresh list” standard verb.")]
        public string VerbFormatRefreshList
        {
            get { return standardVerbHelper.VerbFormatRefreshList; }
            set { standardVerbHelper.VerbFormatRefreshList = value; }
        }

        #endregion IStandardVerbControl Members

        /// <summary>
        /// Carries the value of the given cell down its column to all following rows.
        /// </summary>
        /// <param name="cell"></param>
        /// <returns>The number of rows the value was carried to.</returns>
        public int Carry(DataGridViewCell cell)
        {
            Exceptions.ThrowIfNull(cell, "cell");
            
            int carriedRows = 0;

            // An unbound grid copies cell values, and a bound grid copies through the bound
            // objects. A bound column whose DataPropertyName is empty is not carried and returns 0.
            if (this.DataSource == null) {
                carriedRows = CarryViaCellValue(cell);
            } else if (!string.IsNullOrEmpty(cell.OwningColumn.DataPropertyName)) {
                carriedRows = CarryViaDataSource(cell);
            }

            // The column is repainted so the values written through the data source become visible
            // even when the source raises no change notification.
            InvalidateColumn(cell.ColumnIndex);

            return carriedRows;
        }

        /// <summary>
        /// Carries from the current cell; returns 0 when there is no current cell.
        /// </summary>
        public int Carry()
        {
            if (CurrentCell == null) {
                return 0;
            } else {
                return Carry(CurrentCell);
            }
        }

        #region Default Property Values

        // AllowUserToAddRows

        [DefaultValue(defaultAllowUserToAddRows)]
        public new
        bool AllowUserToAddRows
        {
            get { return base.AllowUserToAddRows; }
            set { base.AllowUserToAddRows = value; }
        }

        // AllowUserToDeleteRows

        [DefaultValue(defaultAllowUserToDeleteRows)]
        public new
        bool AllowUserToDeleteRows
        {
            get { return base.AllowUserToDeleteRows; }
            set { base.AllowUserToDeleteRows = value; }
        }

        // AllowUserToOrderColumns

        [DefaultValue(defaultAllowUserToOrderColumns)]
        public new
        bool AllowUserToOrderColumns
        {
            get { return base.AllowUserToOrderColumns; }
            set { base.AllowUserToOrderColumns = value; }
        }

        // AutoSizeColumnsMode

        [DefaultValue(defaultAutoSizeColumnsMode)]
        public new
        DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return base.AutoSizeColumnsMode; }
            set { base.AutoSizeColumnsMode = value; }
        }

        // AutoSizeRowsMode

        [DefaultValue(defaultAutoSizeRowsMode)]
        public new
        DataGridViewAutoSizeRowsMode AutoSizeRowsMode
        {
            get { return base.AutoSizeRowsMode; }
            set { base.AutoSizeRowsMode = value; }
        }

        // BackgroundColor

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new
        Color BackgroundColor
        {
            get { return base.BackgroundColor; }
            set { base.BackgroundColor = value; }
        }

        // BorderStyle

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new
        BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        // ColumnHeadersHeightSizeMode

        [DefaultValue(defaultColumnHeadersHeightSizeMode)]
        public new
        DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
        {
            get { return base.ColumnHeadersHeightSizeMode; }
            set { base.ColumnHeadersHeightSizeMode = value; }
        }

        // ContextMenu

        public override
        ContextMenu ContextMenu
        {
            // The context menu is owned by the verb helper, so the add, edit, delete and refresh
            // commands are taken from the helper's menu.
            get { return standardVerbHelper.ContextMenu; }
            set { standardVerbHelper.ContextMenu = value; }
        }

        // DefaultMargin

        protected override System.Windows.Forms.Padding DefaultMargin
        {
            get
            {
                // A zero margin lets the grid sit flush against neighbouring controls when it is
                // docked or laid out.
                return new System.Windows.Forms.Padding(0, 0, 0, 0);
            }
        }

        // GridColor

        [Browsable(false)]
        [DefaultValue(typeof(Color), "InactiveBorder")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new
        Color GridColor
        {
            get { return base.GridColor; }
            set { base.GridColor = value; }
        }

        // MultiSelect

        [DefaultValue(defaultMultiSelect)]
        public new
        bool MultiSelect
        {
            get { return base.MultiSelect; }
            set { base.MultiSelect = value; }
        }

        // ReadOnly

        [DefaultValue(defaultReadOnly)]
        public new
        bool ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }

        // RowHeadersWidth

        [DefaultValue(defaultRowHeadersWidth)]
        public new
        int RowHeadersWidth
        {
            get { return base.RowHeadersWidth; }
            set { base.RowHeadersWidth = value; }
        }

        // SelectionMode

        [DefaultValue(defaultSelectionMode)]
        public new
        DataGridViewSelectionMode SelectionMode
        {
            get { return base.SelectionMode; }
            set { base.SelectionMode = value; }
        }

        // StandardTab

        [DefaultValue(defaultStandardTab)]
        public new
        bool StandardTab
        {
            get { return base.StandardTab; }
            set { base.StandardTab = value; }
        }

        #endregion Default Property Values

        #region Event Handling

        /// <summary>
        /// Raises the <see cref="AddNewItem"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="System.EventArgs"/> that contains event data.
        /// </param>
        protected virtual void OnAddNewItem(System.EventArgs e)
        {
            standardVerbHelper.OnAddNewItem(e);
        }

        /// <summary>
        /// Raises the <see cref="DataGridView.CellContentClick"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="DataGridViewCellEventArgs"/> that contains event data.
        /// </param>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
        
            // Only cells of rows (not the column header, row index -1) whose column holds the custom
            // check-box type are toggled here; the rest fall straight through to the base handler.
            if (e.RowIndex >= 0 && Columns[e.ColumnIndex].CellType == typeof(ZenvitiaDataGridViewCheckBoxCell)) {
                ZenvitiaDataGridViewCheckBoxCell cell = (ZenvitiaDataGridViewCheckBoxCell)Rows[e.RowIndex].Cells[e.ColumnIndex];
                // The cell's GetValue reports a bool for the nullable types and passes any other
                // value as stored, so true or the TrueValue reads as checked and the opposite
                // "T"/"F" string is written. A checked cell becomes "F" and an unchecked or empty
                // one becomes "T". This runs before the base handler so subscribers see the
                // toggled value.
                cell.Value = Equals(cell.Value, true) || Equals(cell.Value, cell.TrueValue) ? "F" : "T";
            }

            base.OnCellContentClick(e);
        }

        /// <summary>
        /// Raises the <see cref="DataGridView.ColumnHeaderMouseClick"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="DataGridViewCellMouseEventArgs"/> that contains event data.
        /// </param>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Columns marked NotSortable ignore the click entirely, and the base handler is not
            // called for them either.
            if (Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) {
                return;
            }

            // The base handler runs first: it sorts an automatic column in its own direction, which
            // the sort below replaces, so the order and glyph follow customSortOrder.
            base.OnColumnHeaderMouseClick(e);
            
            // Clicking a new column, or the first click of all, always sorts ascending. Clicking
            // the same column again flips the direction. The last sorted column is remembered so
            // the next click can tell which case applies.
            if (customSortColumn == null) {
                customSortOrder = SortOrder.Ascending;
            } else {
                DataGridViewColumn newColumn = Columns[e.ColumnIndex];
                if (newColumn != customSortColumn) {
                    customSortOrder = SortOrder.Ascending;
                } else {
                    customSortOrder = customSortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                }
            }

            ListSortDirection listSortDir = (customSortOrder == SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
            Sort(Columns[e.ColumnIndex], listSortDir);
            // The glyph is set after Sort so it shows the direction kept in customSortOrder.
            Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = customSortOrder;
            customSortColumn = Columns[e.ColumnIndex];
        }

        /// <summary>
        /// Raises the <see cref="Control.CreateControl"/> method.
        /// </summary>
        protected override void OnCreateControl()
        {
            // The defaults are captured only once, on the first creation, because OnCreateControl
            // can run again after the handle is recreated; capturing again would take the user's
            // styles as the defaults.
            if (defaultAlternatingRowsDefaultCellStyle == null) {
                defaultAlternatingRowsDefaultCellStyle = AlternatingRowsDefaultCellStyle.Clone();
                defaultColumnHeadersDefaultCellStyle = ColumnHeadersDefaultCellStyle.Clone();
                defaultDefaultCellStyle = DefaultCellStyle.Clone();
                defaultRowHeadersDefaultCellStyle = RowHeadersDefaultCellStyle.Clone();
                defaultRowsDefaultCellStyle = RowsDefaultCellStyle.Clone();

                // The alternating back colour and the header wrap setting are changed only at run
                // time. At design time the captured styles stay as the base defaults, so the
                // ShouldSerialize checks compare against unaltered styles.
                if (!DesignMode) {
                    defaultAlternatingRowsDefaultCellStyle.BackColor = AlternatingBackColorHelper.Calculate();
                    defaultColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                }

                // init defaults
                ResetAlternatingRowsDefaultCellStyle();
                ResetColumnHeadersDefaultCellStyle();
                ResetDefaultCellStyle();
                ResetRowHeadersDefaultCellStyle();
                ResetRowsDefaultCellStyle();
            }

            base.OnCreateControl();
        }
        
        /// <summary>
        /// Raises the <see cref="DeleteItem"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="System.EventArgs"/> that contains event data.
        /// </param>
        protected virtual void OnDeleteItem(System.EventArgs e)
        {
            standardVerbHelper.OnDeleteItem(e);
        }

        /// <summary>
        /// Raises the <see cref="EditItem"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="System.EventArgs"/> that contains event data.
        /// </param>
        protected virtual void OnEditItem(System.EventArgs e)
        {
            standardVerbHelper.OnEditItem(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseEventArgs"/> that contains event data.
        /// </param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            
            // A hosting ZenvitiaForm gets the first chance to handle the mouse event. Base
            // processing, such as selection, runs only when the form is absent or returns false.
            ZenvitiaForm zenvitiaForm = FindForm() as ZenvitiaForm;
            if (zenvitiaForm == null || !zenvitiaForm.PerformMouseDown(this, e)) {
                base.OnMouseDown(e);
                // Mono's grid selects the row whose header is clicked but leaves another row
                // current; as on Windows, that row becomes the current one.
                HitTestInfo hit = HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.RowHeader && CurrentCell != null) {
                    CurrentCell = Rows[hit.RowIndex].Cells[CurrentCell.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="MouseEventArgs"/> that contains event data.
        /// </param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            ZenvitiaForm zenvitiaForm = FindForm() as ZenvitiaForm;
            if (zenvitiaForm == null || !zenvitiaForm.PerformMouseMove(this, e)) {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="RefreshList"/> event.
        /// </summary>
        /// <param name="e">
        /// An <see cref="System.EventArgs"/> that contains event data.
        /// </param>
        protected virtual void OnRefreshList(System.EventArgs e)
        {
            standardVerbHelper.OnRefreshList(e);
        }

        #endregion Event Handling

        #region Default Property Handling

        public
        void ResetAlternatingRowsDefaultCellStyle()
        {
            AlternatingRowsDefaultCellStyle = defaultAlternatingRowsDefaultCellStyle.Clone();
        }

        public
        void ResetColumnHeadersDefaultCellStyle()
        {
            ColumnHeadersDefaultCellStyle = defaultColumnHeadersDefaultCellStyle.Clone();
        }

        public
        void ResetDefaultCellStyle()
        {
            DefaultCellStyle = defaultDefaultCellStyle.Clone();
        }

        public
        void ResetRowHeadersDefaultCellStyle()
        {
            RowHeadersDefaultCellStyle = defaultRowHeadersDefaultCellStyle.Clone();
        }

        public
        void ResetRowsDefaultCellStyle()
        {
            RowsDefaultCellStyle = defaultRowsDefaultCellStyle.Clone();
        }

        /// <summary>
        /// The designer writes a style to code only when it differs from the captured default.
        /// These comparisons assume OnCreateControl has already filled the default fields.
        /// </summary>
        public
        bool ShouldSerializeAlternatingRowsDefaultCellStyle()
        {
            return !AlternatingRowsDefaultCellStyle.Equals(defaultAlternatingRowsDefaultCellStyle);
        }

        public
        bool ShouldSerializeColumnHeadersDefaultCellStyle()
        {
            return !ColumnHeadersDefaultCellStyle.Equals(defaultColumnHeadersDefaultCellStyle);
        }

        public
        bool ShouldSerializeDefaultCellStyle()
        {
            return !DefaultCellStyle.Equals(defaultDefaultCellStyle);
        }

        public
        bool ShouldSerializeRowHeadersDefaultCellStyle()
        {
            return !RowHeadersDefaultCellStyle.Equals(defaultRowHeadersDefaultCellStyle);
        }

        public
        bool ShouldSerializeRowsDefaultCellStyle()
        {
            return !RowsDefaultCellStyle.Equals(defaultRowsDefaultCellStyle);
        }

        #endregion Default Property Handling

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="DataGridView"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        private
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region IStandardVerbControl Members

        event EventHandler IStandardVerbControl.DoubleClick
        {
            add { DoubleClick += value; }
            remove { DoubleClick -= value; }
        }

        event KeyEventHandler IStandardVerbControl.KeyDown
        {
            add { KeyDown += value; }
            remove { KeyDown -= value; }
        }

        event MouseEventHandler IStandardVerbControl.MouseDown
        {
            add { MouseDown += value; }
            remove { MouseDown -= value; }
        }

        event MouseEventHandler IStandardVerbControl.MouseUp
        {
            add { MouseUp += value; }
            remove { MouseUp -= value; }
        }

        /// <summary>
        /// Lets the verb helper marshal calls onto the control's UI thread.
        /// </summary>
        object IStandardVerbControl.Invoke(Delegate e)
        {
            return Invoke(e);
        }

        #endregion IStandardVerbControl Members

        public delegate void CarryEndEventHandler(object sender, CarryEventArgs e);

        public delegate void CarryEventHandler(object sender, CarryEventArgs e);

        public delegate void CarryStartEventHandler(object sender, CarryEventArgs e);
    }
    
    /// <summary>
    /// Represents the visual characteristics of a cell for a specific <see cref="ZenvitiaDataGridView"/> column.
    /// </summary>
    public
    class ZenvitiaDataGridViewCheckBoxCellStyle
    : DataGridViewCellStyle
    {
        private const
        DataGridViewContentAlignment defaultAlignment = DataGridViewContentAlignment.MiddleCenter;

        private const
        string defaultNullValue = "F";

        /// <summary>
        /// Initializes a new instance of the <see cref="ZenvitiaDataGridViewCheckBoxCellStyle"/> class.
        /// </summary>
        public
        ZenvitiaDataGridViewCheckBoxCellStyle()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZenvitiaDataGridViewCheckBoxCellStyle"/> class.
        /// </summary>
        /// <param name="dataGridViewCellStyle">
        /// The <see cref="DataGridViewCellStyle"/> to be used as a prototype for this instance.
        /// </param>
        public
        ZenvitiaDataGridViewCheckBoxCellStyle(DataGridViewCellStyle dataGridViewCellStyle)
        : base(dataGridViewCellStyle)
        {
            Initialize();
        }

        #region Default Property Values

        // Alignment

        [DefaultValue(defaultAlignment)]
        public new
        DataGridViewContentAlignment Alignment
        {
            get { return base.Alignment; }
            set { base.Alignment = value; }
        }

        // NullValue

        [DefaultValue(defaultNullValue)]
        public new
        object NullValue
        {
            get { return base.NullValue; }
            set { base.NullValue = value; }
        }

        #endregion Default Property Values

        /// <summary>
        /// Shared by both constructors so that a style copied from a prototype still ends up with
        /// centred alignment and an "F" null value, whatever the prototype held.
        /// </summary>
        void Initialize()
        {
            Alignment = defaultAlignment;
            NullValue = defaultNullValue;
        }
    }

    /// <summary>
    /// Represents a cell that contains a check box within a <see cref="ZenvitiaDataGridView"/>.
    /// </summary>
    [
    ToolboxItem(false)
    ]
    public
    class ZenvitiaDataGridViewCheckBoxCell
    : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZenvitiaDataGridViewCheckBoxCell"/> class.
        /// </summary>
        public
        ZenvitiaDataGridViewCheckBoxCell()
        {
        }

        /// <summary>
        /// Gets the value of the cell.
        /// </summary>
        /// <param name="rowIndex">
        /// The zero-based index of the cell's parent row or -1 if the cell is a column header cell.
        /// </param>
        /// <returns>
        /// The cell <see cref="Object.Value"/>.
        /// </returns>
        protected override
        object GetValue(int rowIndex)
        {
            object value = base.GetValue(rowIndex);
        
            // Values of the nullable wrapper types are turned into a plain bool so the base
            // check-box painting sees a checked or unchecked state. A null NullableString is shown
            // as unchecked rather than indeterminate.
            if (value is NullableTypes.NullableBoolean) {
                NullableTypes.NullableBoolean nb = (NullableTypes.NullableBoolean)value;
                return nb.IsTrue;
            } else if (value is NullableTypes.NullableString) {
                NullableTypes.NullableString s = (NullableTypes.NullableString)value;

                if (s.IsNull) {
                    return false;
                }

                // Only a string exactly equal to the column's TrueValue reads as checked; any
                // other non-null string, including the FalseValue and IndeterminateValue, reads as
                // unchecked. The cast assumes TrueValue holds a string, as the column sets it to
                // "T".
                return s.Value == (string)TrueValue;
            }

            // Any other value type, such as a plain string or bool, is passed through unchanged to
            // the base cell.
            return value;
        }

        /// <summary>
        /// Raises the <see cref="DataGridViewCell.ContentClick"/> event.
        /// </summary>
        /// <param name="e">
        /// A <see cref="DataGridViewCellEventArgs"/> that contains event data.
        /// </param>
        protected override
        void OnContentClick(DataGridViewCellEventArgs e)
        {
            // The grid's click has already toggled the value, so the cell's own toggle is not run.
            // Mono begins an edit on a click on the current cell; that edit still holds the old
            // value as a bool, which is no "T"/"F", so it is left without being committed.
            if (IsInEditMode)
                DataGridView.CancelEdit();
            // Committing the edit right after the click pushes the new value into the cell or data
            // source at once instead of leaving it pending until the cell loses focus.
            DataGridView.EndEdit();
        }

        /// <summary>
        /// Attempts to set the <see cref="Object.Value"/> for the cell.
        /// </summary>
        /// <param name="rowIndex">
        /// The zero-based index of the cell's parent row or -1 if the cell is a column header cell.
        /// </param>
        /// <param name="value">
        /// The cell <see cref="Object.Value"/>.
        /// </param>
        /// <returns>
        /// true if the cell's value is set; otherwise, false.
        /// </returns>
        protected override
        bool SetValue(int rowIndex, object value)
        {
            // The current stored value decides the conversion: when the bound field already holds
            // a NullableString, an incoming plain string such as "T" or "F" is wrapped so the
            // stored type stays the same.
            object v = base.GetValue(rowIndex);
            if (v is NullableTypes.NullableString && value is string) {
                value = new NullableTypes.NullableString((string)value);
            }
            // Values of any other type, or stores that do not hold a NullableString, go to the
            // base cell unchanged.
            return base.SetValue(rowIndex, value);
        }
    }

    /// <summary>
    /// Represents a column that contains check boxes hosted in <see cref="ZenvitiaDataGridViewCheckBoxCell"/> objects.
    /// </summary>
    [
    Serializable(),
    ToolboxItem(false)
    ]
    public
    class ZenvitiaDataGridViewCheckBoxColumn
    : DataGridViewCheckBoxColumn
    {
        /// <summary>
        /// Represents the default unchecked value, which is "F".
        /// </summary>
        private const
        string defaultFalseValue = "F";

        /// <summary>
        /// Represents the default indeterminate value, which is "F".
        /// </summary>
        private const
        string defaultIndeterminateValue = "F";

        /// <summary>
        /// Represents the default <see cref="DataGridViewColumn.SortMode"/> value, which is DataGridViewColumnSortMode.Programmatic.
        /// </summary>
        private const
        DataGridViewColumnSortMode defaultSortMode = DataGridViewColumnSortMode.Programmatic;

        /// <summary>
        /// Represents the default <see cref="ThreeState"/> value, which is false.
        /// </summary>
        private const
        bool defaultThreeState = false;

        /// <summary>
        /// Represents the default checked value, which is "T".
        /// </summary>
        private const
        string defaultTrueValue = "T";



        /// <summary>
        /// This one shared instance serves only as the template; each column gets a clone, so
        /// editing one column's style never changes another column or the template.
        /// </summary>
        private
        static readonly ZenvitiaDataGridViewCheckBoxCellStyle defaultDefaultCellStyle;

        static
        ZenvitiaDataGridViewCheckBoxColumn()
        {
            defaultDefaultCellStyle = new ZenvitiaDataGridViewCheckBoxCellStyle();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZenvitiaDataGridViewCheckBoxColumn"/> class.
        /// </summary>
        public
        ZenvitiaDataGridViewCheckBoxColumn()
        {
            CellTemplate = new ZenvitiaDataGridViewCheckBoxCell();

            // The default style is applied before the values so every new column starts centred
            // and shows "F" for null cells.
            ResetDefaultCellStyle();

            // Unchecked and indeterminate both use "F", and ThreeState is off, so a cell can hold
            // only "T" or "F".
            FalseValue = defaultFalseValue;
            IndeterminateValue = defaultIndeterminateValue;
            // Programmatic sort mode leaves sorting to the grid's header-click handler instead of
            // the base automatic sort.
            SortMode = defaultSortMode;
            ThreeState = defaultThreeState;
            TrueValue = defaultTrueValue;
        }

        #region Default Property Values

        public override
        DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set {
                // Mono's base constructor sets a plain check-box cell through this property; it
                // stands until the constructor above replaces it.
                if (base.CellTemplate == null && value is DataGridViewCheckBoxCell) {
                    base.CellTemplate = value;
                    return;
                }
                // Only the custom check-box cell is accepted, because the grid's click toggling
                // and the "T"/"F" value conversion rely on that cell type.
                if (value == null || !(value is ZenvitiaDataGridViewCheckBoxCell)) {
                    throw
                    new ArgumentException("Invalid cell type, this column can only contain a ZenvitiaDataGridViewCheckBoxCell.");
                }
                base.CellTemplate = value;
            }
        }

        // FalseValue

        [DefaultValue(defaultFalseValue)]
        public new
        object FalseValue
        {
            get { return base.FalseValue; }
            set { base.FalseValue = value; }
        }
        
        // IndeterminateValue

        [DefaultValue(defaultIndeterminateValue)]
        public new
        object IndeterminateValue
        {
            get { return base.IndeterminateValue; }
            set { base.IndeterminateValue = value; }
        }

        // SortMode

        [DefaultValue(defaultSortMode)]
        public new
        DataGridViewColumnSortMode SortMode
        {
            get { return base.SortMode; }
            set { base.SortMode = value; }
        }
        
        // ThreeState

        [DefaultValue(defaultThreeState)]
        public new
        bool ThreeState
        {
            get { return base.ThreeState; }
            set { base.ThreeState = value; }
        }

        // TrueValue

        [DefaultValue(defaultTrueValue)]
        public new
        object TrueValue
        {
            get { return base.TrueValue; }
            set { base.TrueValue = value; }
        }

        #endregion Default Property Values

        public
        void ResetDefaultCellStyle()
        {
            DefaultCellStyle = defaultDefaultCellStyle.Clone();
        }

        public
        bool ShouldSerializeDefaultCellStyle()
        {
            // The designer writes the column's style to code only when it differs from the
            // template style.
            return !defaultDefaultCellStyle.Equals(DefaultCellStyle);
        }
    }
}
