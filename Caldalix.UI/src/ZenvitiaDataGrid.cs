/*
 * Extends the Windows Forms DataGrid with default colours and border, alternating row shading, and
 * a set of standard list verbs (add, edit, delete, refresh). Verb events, enabled and visible
 * flags, item names, verb text formats and the context menu are all forwarded to a
 * StandardVerbHelper created in InitializeComponent, which is handed this grid as an
 * IStandardVerbControl. Setting DataSource, DataMember or the whole binding first raises
 * DataSourceChanging with the incoming values. Mouse presses and moves are offered to a hosting
 * ZenvitiaForm before the grid handles them.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
using System.ComponentModel;
using System.Drawing.Design;

namespace Caldalix.UI {
    
    /// <summary>
    /// Using this type produces a compiler warning that names ZenvitiaDataGridView, and the toolbox
    /// does not offer it.
    /// </summary>
    [Obsolete("Use ZenvitiaDataGridView instead.")]
    [ToolboxItem(false), ToolboxBitmap(typeof(DataGrid))]
    public class ZenvitiaDataGrid: DataGrid, IStandardVerbControl {
        /// <summary>
        /// Backs AlternateBackColors; it is built in the constructor right after
        /// InitializeComponent, with this grid passed in.
        /// </summary>
        private AlternatingBackColorHelper alternatingBackColorHelper;
        /// <summary>
        /// Colour defaults are kept as system colour names so the same string feeds both
        /// Color.FromName in the constructor and the DefaultValue attributes, which the designer
        /// converts to a Color; because the two match, the designer treats a fresh grid's colours
        /// as unchanged and writes nothing for them.
        /// </summary>
        private const string defaultBackgroundColor = "Window";
        private const BorderStyle defaultBorderStyle = BorderStyle.None;
        private const string defaultHeaderForeColor = "ControlText";
        private const string defaultSelectionBackColor = "Highlight";
        private const string defaultSelectionForeColor = "HighlightText";
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds every standard-verb subscription and setting; it is null until InitializeComponent
        /// runs, so the constructor must call InitializeComponent before any verb property, verb
        /// event or ContextMenu is used.
        /// </summary>
        private StandardVerbHelper standardVerbHelper;
        
        /// <summary>
        /// Applies the defaults named in the DefaultValue attributes only after both helpers exist.
        /// </summary>
        public ZenvitiaDataGrid() {
            InitializeComponent();
            alternatingBackColorHelper = new AlternatingBackColorHelper(this);
            this.BackgroundColor = Color.FromName(defaultBackgroundColor);
            this.BorderStyle = ZenvitiaDataGrid.defaultBorderStyle;
            // Grid lines take the helper's shared GridColor rather than a named default; the
            // property is hidden from serialization, so this value is set again on every
            // construction instead of being stored by the designer.
            this.GridLineColor = AlternatingBackColorHelper.GridColor;
            this.HeaderForeColor = Color.FromName(ZenvitiaDataGrid.defaultHeaderForeColor);
            this.SelectionBackColor = Color.FromName(ZenvitiaDataGrid.defaultSelectionBackColor);
            this.SelectionForeColor = Color.FromName(ZenvitiaDataGrid.defaultSelectionForeColor);
            // Header background depends on theme state; the same call runs again from
            // OnSystemColorsChanged.
            this.RefreshHeaderBackColor();
        }
        
        /// <summary>
        /// Occurs when the user tries to add a new item to the list.
        /// </summary>
        [Category("Standard Verbs"), Description("Occurs when the user tries to add a new item to the list.")]
        public event EventHandler AddNewItem {
            // Handlers live in the verb helper and this control keeps no list of its own;
            // OnAddNewItem raises them by calling the helper. DeleteItem, EditItem and RefreshList
            // follow the same pattern.
            add { standardVerbHelper.AddNewItem += value; }
            remove { standardVerbHelper.AddNewItem -= value; }
        }
        
        /// <summary>
        /// Raised before a new data source, data member or binding is applied, with the incoming
        /// pair in the arguments; while handlers run, the grid's DataSource and DataMember still
        /// return the old values.
        /// </summary>
        public event EventHandler<DataSourceEventArgs> DataSourceChanging;
        
        /// <summary>
        /// Occurs when the user tries to delete an item from the list.
        /// </summary>
        [Category("Standard Verbs"), Description("Occurs when the user tries to delete an item from the list.")]
        public event EventHandler DeleteItem {
            add { standardVerbHelper.DeleteItem += value; }
            remove { standardVerbHelper.DeleteItem -= value; }
        }
        
        /// <summary>
        /// Occurs when the user tries to edit an item in the list.
        /// </summary>
        [Category("Standard Verbs"), Description("Occurs when the user tries to edit an item in the list.")]
        public event EventHandler EditItem {
            add { standardVerbHelper.EditItem += value; }
            remove { standardVerbHelper.EditItem -= value; }
        }
        
        /// <summary>
        /// Occurs when the user tries to refresh the list.
        /// </summary>
        [Category("Standard Verbs"), Description("Occurs when the user tries to refresh the list.")]
        public event EventHandler RefreshList {
            add { standardVerbHelper.RefreshList += value; }
            remove { standardVerbHelper.RefreshList -= value; }
        }
        
        /// <summary>
        /// Determines whether the user can add a new item to the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can add a new item to the list.")]
        public bool AddNewItemEnabled {
            // This and the other Enabled and Visible flags keep no state here; reads and writes go
            // straight to the verb helper.
            get { return standardVerbHelper.AddNewItemEnabled; }
            set { standardVerbHelper.AddNewItemEnabled = value; }
        }
        
        /// <summary>
        /// Determines whether the user can add a new item to the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can add a new item to the list.")]
        public bool AddNewItemVisible {
            get { return standardVerbHelper.AddNewItemVisible; }
            set { standardVerbHelper.AddNewItemVisible = value; }
        }
        
        /// <summary>
        /// Determines whether the control has a ledger appearance with different background colors in alternating rows.
        /// </summary>
        [Category("Colors"), DefaultValue(true), Description("Determines whether the control has a ledger appearance with different background colors in alternating rows.")]
        public bool AlternateBackColors {
            get { return alternatingBackColorHelper.AlternateBackColors; }
            set { alternatingBackColorHelper.AlternateBackColors = value; }
        }
        
        /// <summary>
        /// Hidden from the property grid, from designer serialization and from IntelliSense, so
        /// forms never store a colour here; the getter and setter only pass through to the base.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public new Color AlternatingBackColor {
            get {
                return base.AlternatingBackColor;
            }
            set {
                base.AlternatingBackColor = value;
            }
        }
        
        /// <summary>
        /// The default names the same string the constructor applies, so a newly created grid shows
        /// this property as unchanged in the designer.
        /// </summary>
        [DefaultValue(typeof(Color), defaultBackgroundColor)]
        public new Color BackgroundColor {
            get {
                return base.BackgroundColor;
            }
            set {
                base.BackgroundColor = value;
            }
        }
        
        [DefaultValue(defaultBorderStyle)]
        public new BorderStyle BorderStyle {
            get {
                return base.BorderStyle;
            }
            set {
                base.BorderStyle = value;
            }
        }
        
        /// <summary>
        /// Overridden rather than hidden, so even code holding a plain Control reference reads and
        /// writes the helper's menu; this override never passes the value to the base ContextMenu.
        /// </summary>
        public override ContextMenu ContextMenu {
            get { return standardVerbHelper.ContextMenu; }
            set { standardVerbHelper.ContextMenu = value; }
        }
        
        /// <summary>
        /// Declared with new, so only code that sees the grid as ZenvitiaDataGrid goes through this
        /// check; setting DataMember through a DataGrid reference skips DataSourceChanging.
        /// </summary>
        public new string DataMember {
            get {
                return base.DataMember;
            }
            set {
                // Strings compare by value here: assigning an equal member name raises nothing but
                // still reaches the base. The arguments pair the current DataSource with the new
                // member, e.g. switching from "Orders" to "Customers" passes (current source,
                // "Customers").
                if (value != base.DataMember) {
                    this.OnDataSourceChanging(new DataSourceEventArgs(this.DataSource, value));
                }
                base.DataMember = value;
            }
        }
        
        public new object DataSource {
            get {
                return base.DataSource;
            }
            set {
                // Both sides are typed object, so this tests reference identity: a different
                // object with equal contents still raises the event, while reassigning the same
                // instance does not. The arguments pair the new source with the current
                // DataMember.
                if (value != base.DataSource) {
                    this.OnDataSourceChanging(new DataSourceEventArgs(value, this.DataMember));
                }
                base.DataSource = value;
            }
        }
        
        /// <summary>
        /// Gives the grid zero outer margin when it is placed by a layout container.
        /// </summary>
        protected override Padding DefaultMargin {
            get {
                return new Padding(0, 0, 0, 0);
            }
        }
        
        /// <summary>
        /// Determines whether the user can delete an item from the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can delete an item from the list.")]
        public bool DeleteItemEnabled {
            get { return standardVerbHelper.DeleteItemEnabled; }
            set { standardVerbHelper.DeleteItemEnabled = value; }
        }
        
        /// <summary>
        /// Determines whether the user can delete an item from the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can delete an item from the list.")]
        public bool DeleteItemVisible {
            get { return standardVerbHelper.DeleteItemVisible; }
            set { standardVerbHelper.DeleteItemVisible = value; }
        }
        
        /// <summary>
        /// Determines whether the user can edit an item in the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can edit an item in the list.")]
        public bool EditItemEnabled {
            get { return standardVerbHelper.EditItemEnabled; }
            set { standardVerbHelper.EditItemEnabled = value; }
        }
        
        /// <summary>
        /// Determines whether the user can edit an item in the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can edit an item in the list.")]
        public bool EditItemVisible {
            get { return standardVerbHelper.EditItemVisible; }
            set { standardVerbHelper.EditItemVisible = value; }
        }
        
        /// <summary>
        /// The constructor sets the helper's GridColor, not the colour named in this DefaultValue;
        /// since the property is hidden from serialization, the attribute has no effect on what the
        /// designer writes.
        /// </summary>
        [DefaultValue(typeof(Color), "InactiveBorder"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Color GridLineColor {
            get {
                return base.GridLineColor;
            }
            set {
                base.GridLineColor = value;
            }
        }
        
        /// <summary>
        /// Not serialized; RefreshHeaderBackColor sets it at construction and again on each system
        /// colour change, replacing whatever a caller assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public new Color HeaderBackColor {
            get {
                return base.HeaderBackColor;
            }
            set {
                base.HeaderBackColor = value;
            }
        }
        
        [DefaultValue(typeof(Color), defaultHeaderForeColor)]
        public new Color HeaderForeColor {
            get {
                return base.HeaderForeColor;
            }
            set {
                base.HeaderForeColor = value;
            }
        }
        
        /// <summary>
        /// Determines the plural form of the kind of items contained in the list. This is used to format standard verbs.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue("Items"), Description("Determines the plural form of the kind of items contained in the list.")]
        public string ItemNamePlural {
            get { return standardVerbHelper.ItemNamePlural; }
            set { standardVerbHelper.ItemNamePlural = value; }
        }
        
        /// <summary>
        /// Determines the singular form of the kind of items contained in the list. This is used to format standard verbs.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue("Item"), Description("Determines the singular form of the kind of items contained in the list.")]
        [RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public string ItemNameSingular {
            get { return standardVerbHelper.ItemNameSingular; }
            set { standardVerbHelper.ItemNameSingular = value; }
        }
        
        /// <summary>
        /// Determines whether the user can refresh the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can refresh the list.")]
        public bool RefreshListEnabled {
            get { return standardVerbHelper.RefreshListEnabled; }
            set { standardVerbHelper.RefreshListEnabled = value; }
        }
        
        /// <summary>
        /// Determines whether the user can refresh the list.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue(true), Description("Determines whether the user can refresh the list.")]
        public bool RefreshListVisible {
            get { return standardVerbHelper.RefreshListVisible; }
            set { standardVerbHelper.RefreshListVisible = value; }
        }
        
        /// <summary>
        /// The base DataGrid tracks a single current cell, so the count is only 0 or 1: a current
        /// row of 4 yields 1, and RowNumber -1, meaning no current row, yields 0.
        /// </summary>
        int IStandardVerbControl.SelectedItemsCount {
            get {
                if (this.CurrentCell.RowNumber != -1) {
                    return 1;
                } else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Returns null for every selection, so no row text is offered through the interface.
        /// </summary>
        string IStandardVerbControl.SelectedItemText {
            get { return null; }
        }
        
        [DefaultValue(typeof(Color), defaultSelectionBackColor)]
        public new Color SelectionBackColor {
            get {
                return base.SelectionBackColor;
            }
            set {
                base.SelectionBackColor = value;
            }
        }
        
        [DefaultValue(typeof(Color), defaultSelectionForeColor)]
        public new Color SelectionForeColor {
            get {
                return base.SelectionForeColor;
            }
            set {
                base.SelectionForeColor = value;
            }
        }
        
        /// <summary>
        /// The designer's collection editor creates ZenvitiaDataGridTableStyle items instead of plain
        /// DataGridTableStyle.
        /// </summary>
        [Editor(typeof(TableStylesCollectionEditor), typeof(UITypeEditor))]
        public new GridTableStylesCollection TableStyles {
            get {
                return base.TableStyles;
            }
        }
        
        /// <summary>
        /// Formats the “add new item” standard verb.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue("&Add New {0}..."), Description("Formats the “add new item” standard verb.")]
        public string VerbFormatAddNewItem {
            get { return standardVerbHelper.VerbFormatAddNewItem; }
            set { standardVerbHelper.VerbFormatAddNewItem = value; }
        }
        
        /// <summary>
        /// Formats the “delete item” standard verb.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue("&Delete {0}"), Description("Formats the “delete item” standard verb.")]
        public string VerbFormatDeleteItem {
            get { return standardVerbHelper.VerbFormatDeleteItem; }
            set { standardVerbHelper.VerbFormatDeleteItem = value; }
        }
        
        /// <summary>
        /// Formats the “edit item” standard verb.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue("&Edit {0}..."), Description("Formats the “edit item” standard verb.")]
        public string VerbFormatEditItem {
            get { return standardVerbHelper.VerbFormatEditItem; }
            set { standardVerbHelper.VerbFormatEditItem = value; }
        }
        
        /// <summary>
        /// Formats the “refresh list” standard verb.
        /// </summary>
        [Category("Standard Verbs"), DefaultValue("&Refresh {0}"), Description("Formats the “refresh list” standard verb.")]
        public string VerbFormatRefreshList {
            get { return standardVerbHelper.VerbFormatRefreshList; }
            set { standardVerbHelper.VerbFormatRefreshList = value; }
        }
        
        /// <summary>
        /// Disposes the container that was handed to the verb helper at construction, then the base
        /// grid.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Creates the container first because the verb helper is constructed with it and with this
        /// grid; every verb member depends on this having run.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.standardVerbHelper = new StandardVerbHelper(this.components, this);
        }
        
        /// <summary>
        /// Raises AddNewItem by delegating to the helper that holds the handlers; an override that
        /// skips the base call leaves subscribers unnotified. The Delete, Edit and Refresh methods
        /// below work the same way.
        /// </summary>
        protected virtual void OnAddNewItem(EventArgs e) {
            standardVerbHelper.OnAddNewItem(e);
        }
        
        /// <summary>
        /// Throws for a null argument, then raises DataSourceChanging synchronously; an exception
        /// from a handler propagates out of the DataSource or DataMember setter or SetDataBinding
        /// before the base value changes, so the old binding stays in place.
        /// </summary>
        protected virtual void OnDataSourceChanging(DataSourceEventArgs e) {
            Exceptions.ThrowIfNull(e, "e");
            if (DataSourceChanging != null) {
                DataSourceChanging(this, e);
            }
        }
        
        protected virtual void OnDeleteItem(EventArgs e) {
            standardVerbHelper.OnDeleteItem(e);
        }
        
        protected virtual void OnEditItem(EventArgs e) {
            standardVerbHelper.OnEditItem(e);
        }
        
        /// <summary>
        /// Occurs when the mouse is pressed down on this control.
        /// 
        /// http://social.msdn.microsoft.com/Forums/is/csharpgeneral/thread/a2571f01-27c5-4b59-83c2-bb08e8875572
        /// </summary>
        /// <param name="e">An object that contains data about the event.</param>
        protected override void OnMouseDown(MouseEventArgs e) {
            Exceptions.ThrowIfNull(e, "e");
            // The hosting ZenvitiaForm gets the press first. If PerformMouseDown returns true, the
            // base handler is skipped, so MouseDown subscribers, including those added through
            // IStandardVerbControl.MouseDown, are not raised. On any other form, or with no form,
            // the press goes straight to the base.
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            if (form == null || !form.PerformMouseDown(this, e)) {
                base.OnMouseDown(e);
            }
        }
        
        /// <summary>
        /// Occurs when the mouse cursor is moved over this control.
        /// </summary>
        /// <param name="e">An object that contains data about the event.</param>
        protected override void OnMouseMove(MouseEventArgs e) {
            // Same routing as OnMouseDown: when a hosting ZenvitiaForm returns true from
            // PerformMouseMove, base processing and MouseMove subscribers are skipped.
            Exceptions.ThrowIfNull(e, "e");
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            if (form == null || !form.PerformMouseMove(this, e)) {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Selects the whole row of the new current cell before the base raises CurrentCellChanged,
        /// so subscribers already see that row selected.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            Select(this.CurrentCell.RowNumber);
            base.OnCurrentCellChanged(e);
        }

        protected virtual void OnRefreshList(EventArgs e) {
            standardVerbHelper.OnRefreshList(e);
        }
        
        /// <summary>
        /// Header colour is recomputed before the base handler runs, so it follows a switch between
        /// themed and unthemed display.
        /// </summary>
        protected override void OnSystemColorsChanged(EventArgs e) {
            this.RefreshHeaderBackColor();
            base.OnSystemColorsChanged(e);
        }
        
        /// <summary>
        /// Themed display uses a fixed LightGray; otherwise it uses the system Control colour,
        /// which follows the user's colour scheme.
        /// </summary>
        private void RefreshHeaderBackColor() {
            if (ZenvitiaControlBackgroundStyleHelper.IsThemed) {
                this.HeaderBackColor = Color.LightGray;
            } else {
                this.HeaderBackColor = SystemColors.Control;
            }
        }
        
        /// <summary>
        /// Unlike the DataSource and DataMember setters, this raises DataSourceChanging on every
        /// call, even when the pair is unchanged, then binds both at once through the base.
        /// </summary>
        public new void SetDataBinding(object dataSource, string dataMember) {
            this.OnDataSourceChanging(new DataSourceEventArgs(dataSource, dataMember));
            base.SetDataBinding(dataSource, dataMember);
        }

        #region IStandardVerb Members

        /// <summary>
        /// These explicit interface events forward to the ordinary Control events, so a caller
        /// holding only IStandardVerbControl can subscribe to double-clicks, keys and mouse
        /// buttons.
        /// </summary>
        event EventHandler IStandardVerbControl.DoubleClick {
            add { DoubleClick += value; }
            remove { DoubleClick -= value; }
        }

        event KeyEventHandler IStandardVerbControl.KeyDown {
            add { KeyDown += value; }
            remove { KeyDown -= value; }
        }

        event MouseEventHandler IStandardVerbControl.MouseDown {
            add { MouseDown += value; }
            remove { MouseDown -= value; }
        }

        event MouseEventHandler IStandardVerbControl.MouseUp {
            add { MouseUp += value; }
            remove { MouseUp -= value; }
        }

        /// <summary>
        /// Runs the delegate through Control.Invoke on the thread that owns the grid's handle and
        /// returns its result.
        /// </summary>
        object IStandardVerbControl.Invoke(Delegate e) {
            return this.Invoke(e);
        }

        #endregion
        
        /// <summary>
        /// Collection editor attached to TableStyles; the designer supplies the collection type
        /// through the constructor.
        /// </summary>
        private class TableStylesCollectionEditor: CollectionEditor {
            
            public TableStylesCollectionEditor(Type type) : 
                    base(type) {
            }
            
            /// <summary>
            /// With a single type listed, the designer's Add button creates only
            /// ZenvitiaDataGridTableStyle items; plain DataGridTableStyle cannot be added through
            /// this editor.
            /// </summary>
            protected override Type[] CreateNewItemTypes() {
                return new Type[] {
                        typeof(ZenvitiaDataGridTableStyle)};
            }
        }
    }
}
