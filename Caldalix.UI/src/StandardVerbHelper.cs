namespace Caldalix.UI
{
    using Caldalix;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// A utility class that makes providing standard list management verbs in the context menu easy.
    /// </summary>
    /// <example>
    /// <code>
    /// public class MyControl : ListView
    /// {
    ///     private StandardVerbHelper _standardVerbHelper;
    ///
    ///     public MyControl()
    ///     {
    ///         _standardVerbHelper = new StandardVerbHelper(components, this);
    ///     }
    ///
    ///     //...implement the IStandardVerbControl interface
    /// }
    /// </code></example>
    internal class StandardVerbHelper : Component
    {
        // Fields
        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string Category = "Standard Verbs";

        /// <summary>
        /// Default value of AddNewItemEnabled.
        /// </summary>
        public const bool DefaultAddNewItemEnabled = true;

        /// <summary>
        /// Default value of AddNewItemVisible.
        /// </summary>
        public const bool DefaultAddNewItemVisible = true;

        /// <summary>
        /// Default value of DeleteItemEnabled.
        /// </summary>
        public const bool DefaultDeleteItemEnabled = true;

        /// <summary>
        /// Default value of DeleteItemVisible.
        /// </summary>
        public const bool DefaultDeleteItemVisible = true;

        /// <summary>
        /// Default value of EditItemEnabled.
        /// </summary>
        public const bool DefaultEditItemEnabled = true;

        /// <summary>
        /// Default value of EditItemVisible.
        /// </summary>
        public const bool DefaultEditItemVisible = true;

        /// <summary>
        /// Default value of ItemNameSingular.
        /// </summary>
        public const string DefaultItemNameSingular = "Item";

        /// <summary>
        /// Default value of ItemNamePlural.
        /// </summary>
        public const string DefaultItemNamePlural = "Items";

        /// <summary>
        /// Default value of RefreshListEnabled.
        /// </summary>
        public const bool DefaultRefreshListEnabled = true;

        /// <summary>
        /// Default value of RefreshListVisible.
        /// </summary>
        public const bool DefaultRefreshListVisible = true;

        /// <summary>
        /// Default value of VerbFormatAddNewItem.
        /// </summary>
        public const string DefaultVerbFormatAddNewItem = "&Add New {0}...";

        /// <summary>
        /// Default value of VerbFormatDeleteItem.
        /// </summary>
        public const string DefaultVerbFormatDeleteItem = "&Delete {0}";

        /// <summary>
        /// Default value of VerbFormatEditItem.
        /// </summary>
        public const string DefaultVerbFormatEditItem = "&Edit {0}...";

        /// <summary>
        /// Default value of VerbFormatRefreshList.
        /// </summary>
        public const string DefaultVerbFormatRefreshList = "&Refresh {0}";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionAddNewItem = "Occurs when the user tries to add a new item to the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionAddNewItemEnabled = "Determines whether the user can add a new item to the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionAddNewItemVisible = "Determines whether the user can add a new item to the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionDeleteItem = "Occurs when the user tries to delete an item from the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionDeleteItemEnabled = "Determines whether the user can delete an item from the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionDeleteItemVisible = "Determines whether the user can delete an item from the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionEditItem = "Occurs when the user tries to edit an item in the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionEditItemEnabled = "Determines whether the user can edit an item in the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionEditItemVisible = "Determines whether the user can edit an item in the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionItemNamePlural = "Determines the plural form of the kind of items contained in the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionItemNameSingular = "Determines the singular form of the kind of items contained in the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionRefreshList = "Occurs when the user tries to refresh the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionRefreshListEnabled = "Determines whether the user can refresh the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionRefreshListVisible = "Determines whether the user can refresh the list.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionVerbFormatAddNewItem = "Formats the “add new item” standard verb.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionVerbFormatDeleteItem = "Formats the “delete item” standard verb.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionVerbFormatEditItem = "Formats the “edit item” standard verb.";

        /// <summary>
        /// CommandDesigner related.
        /// </summary>
        public const string DescriptionVerbFormatRefreshList = "Formats the “refresh list” standard verb.";

        /// <summary>
        /// AddNewItem event.
        /// </summary>
        private EventHandler _addNewItem;

        /// <summary>
        /// DeleteItem event.
        /// </summary>
        private EventHandler _deleteItem;

        /// <summary>
        /// EditItem event.
        /// </summary>
        private EventHandler _editItem;

        /// <summary>
        /// RefreshList event.
        /// </summary>
        private EventHandler _refreshList;

        /// <summary>
        /// Maps the standard verb helper to a specific standard verb control.
        /// </summary>
        private IStandardVerbControl _control;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _addNewItemEnabled;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _addNewItemVisible;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _deleteItemEnabled;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _deleteItemVisible;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _editItemEnabled;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _editItemVisible;
        /// <summary>
        /// Indicates that a MouseUp event should be ignored.
        /// </summary>
        private bool _ignoreMouseUp;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private string _itemNamePlural;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private string _itemNameSingular;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _refreshListEnabled;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private bool _refreshListVisible;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private string _verbFormatAddNewItem;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private string _verbFormatDeleteItem;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private string _verbFormatEditItem;
        /// <summary>
        /// Backing variable for property.
        /// </summary>
        private string _verbFormatRefreshList;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// A context menu can be manually set before standard verbs are set up.
        /// </summary>
        private ContextMenu manualContextMenu;
        /// <summary>
        /// Menu item.
        /// </summary>
        private MenuItem refreshMenuItem;
        /// <summary>
        /// Menu item.
        /// </summary>
        private MenuItem separator1MenuItem;
        /// <summary>
        /// Menu item.
        /// </summary>
        private MenuItem editMenuItem;
        /// <summary>
        /// Menu item.
        /// </summary>
        private MenuItem deleteMenuItem;
        /// <summary>
        /// Menu item.
        /// </summary>
        private MenuItem separator2MenuItem;
        /// <summary>
        /// Menu item.
        /// </summary>
        private MenuItem addNewMenuItem;

        // Events
        /// <summary>
        /// Occurs when the user tries to add a new item to the list.
        /// </summary>
        public event EventHandler AddNewItem
        {
            // Synchronized accessors lock on this instance while combining or removing, so two
            // subscriptions made at once on different threads cannot overwrite each other. The
            // other three events follow the same rule.
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                _addNewItem = (EventHandler) Delegate.Combine(_addNewItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                _addNewItem = (EventHandler) Delegate.Remove(_addNewItem, value);
            }
        }

        /// <summary>
        /// Occurs when the user tries to delete an item from the list.
        /// </summary>
        public event EventHandler DeleteItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                _deleteItem = (EventHandler) Delegate.Combine(_deleteItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                _deleteItem = (EventHandler) Delegate.Remove(_deleteItem, value);
            }
        }

        /// <summary>
        /// Occurs when the user tries to edit an item in the list.
        /// </summary>
        public event EventHandler EditItem
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                _editItem = (EventHandler) Delegate.Combine(_editItem, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                _editItem = (EventHandler) Delegate.Remove(_editItem, value);
            }
        }

        /// <summary>
        /// Occurs when the user tries to refresh the list.
        /// </summary>
        public event EventHandler RefreshList
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                _refreshList = (EventHandler) Delegate.Combine(_refreshList, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                _refreshList = (EventHandler) Delegate.Remove(_refreshList, value);
            }
        }

        // Constructors
        /// <summary>
        /// Creates a new standard verb helper and attaches it to the specified control.
        /// </summary>
        public StandardVerbHelper(IContainer container, IStandardVerbControl control)
        {
            // InitializeComponent must run first so the menu and its items exist before they are
            // handed to the container; disposing the container then disposes them. Both container
            // and control must be non-null, since each is dereferenced here.
            InitializeComponent();
            container.Add(manualContextMenu);
            container.Add(refreshMenuItem);
            container.Add(separator1MenuItem);
            container.Add(editMenuItem);
            container.Add(deleteMenuItem);
            container.Add(separator2MenuItem);
            container.Add(addNewMenuItem);
            _control = control;
            _control.DoubleClick += new EventHandler(control_DoubleClick);
            _control.KeyDown += new KeyEventHandler(control_KeyDown);
            _control.MouseDown += new MouseEventHandler(control_MouseDown);
            _control.MouseUp += new MouseEventHandler(control_MouseUp);
            // Every verb starts visible and enabled, with the names "Item" and "Items" and the
            // default verb formats. Callers change these through the properties afterwards.
            _addNewItemEnabled = DefaultAddNewItemEnabled;
            _addNewItemVisible = DefaultAddNewItemVisible;
            _deleteItemEnabled = DefaultDeleteItemEnabled;
            _deleteItemVisible = DefaultDeleteItemVisible;
            _editItemEnabled = DefaultEditItemEnabled;
            _editItemVisible = DefaultEditItemVisible;
            _itemNameSingular = DefaultItemNameSingular;
            _itemNamePlural = DefaultItemNamePlural;
            _refreshListEnabled = DefaultRefreshListEnabled;
            _refreshListVisible = DefaultRefreshListVisible;
            _verbFormatAddNewItem = DefaultVerbFormatAddNewItem;
            _verbFormatDeleteItem = DefaultVerbFormatDeleteItem;
            _verbFormatEditItem = DefaultVerbFormatEditItem;
            _verbFormatRefreshList = DefaultVerbFormatRefreshList;
        }

        // Properties
        /// <summary>
        /// Determines whether the user can add a new item to the list.
        /// </summary>
        public bool AddNewItemEnabled
        {
            get
            {
                return _addNewItemEnabled;
            }
            // Only stored. The context menu applies it on its next Popup, and the key and
            // double-click handlers read it on each event, so no refresh call is needed. The other
            // flag properties behave the same.
            set
            {
                _addNewItemEnabled = value;
            }
        }

        /// <summary>
        /// Determines whether the user can add a new item to the list.
        /// </summary>
        public bool AddNewItemVisible
        {
            get
            {
                return _addNewItemVisible;
            }
            set
            {
                _addNewItemVisible = value;
            }
        }

        /// <summary>
        /// A context menu can be manually set before standard verbs are set up.
        /// </summary>
        public ContextMenu ContextMenu
        {
            get { return manualContextMenu; }
            // The menu assigned here is the one shown on right-click. The verb items and the Popup
            // handler that updates them were attached only to the menu built in
            // InitializeComponent.
            set { manualContextMenu = value; }
        }

        /// <summary>
        /// Determines whether the user can delete an item from the list.
        /// </summary>
        public bool DeleteItemEnabled
        {
            get
            {
                return _deleteItemEnabled;
            }
            set
            {
                _deleteItemEnabled = value;
            }
        }

        /// <summary>
        /// Determines whether the user can delete an item from the list.
        /// </summary>
        public bool DeleteItemVisible
        {
            get
            {
                return _deleteItemVisible;
            }
            set
            {
                _deleteItemVisible = value;
            }
        }

        /// <summary>
        /// Determines whether the user can edit an item in the list.
        /// </summary>
        public bool EditItemEnabled
        {
            get
            {
                return _editItemEnabled;
            }
            set
            {
                _editItemEnabled = value;
            }
        }

        /// <summary>
        /// Determines whether the user can edit an item in the list.
        /// </summary>
        public bool EditItemVisible
        {
            get
            {
                return _editItemVisible;
            }
            set
            {
                _editItemVisible = value;
            }
        }

        /// <summary>
        /// Determines the plural form of the kind of items contained in the list.
        /// </summary>
        public string ItemNamePlural
        {
            get
            {
                return _itemNamePlural;
            }
            // Used for Refresh always, and for Edit and Delete when zero or several items are
            // selected.
            set
            {
                _itemNamePlural = value;
            }
        }

        /// <summary>
        /// Determines the singular form of the kind of items contained in the list.
        /// </summary>
        public string ItemNameSingular
        {
            get
            {
                return _itemNameSingular;
            }
            // Used for Add New always, and for Edit and Delete when exactly one item is selected
            // but it has no text.
            set
            {
                _itemNameSingular = value;
            }
        }

        /// <summary>
        /// Determines whether the user can refresh the list.
        /// </summary>
        public bool RefreshListEnabled
        {
            get
            {
                return _refreshListEnabled;
            }
            set
            {
                _refreshListEnabled = value;
            }
        }

        /// <summary>
        /// Determines whether the user can refresh the list.
        /// </summary>
        public bool RefreshListVisible
        {
            get
            {
                return _refreshListVisible;
            }
            set
            {
                _refreshListVisible = value;
            }
        }

        /// <summary>
        /// Formats the “add new item” standard verb.
        /// </summary>
        public string VerbFormatAddNewItem
        {
            get
            {
                return _verbFormatAddNewItem;
            }
            // Passed to string.Format with a single argument: an item name or the quoted selection
            // text, followed by a space. A literal brace must be doubled, and any placeholder
            // above {0} throws FormatException when the menu opens. The other three formats follow
            // the same rule.
            set
            {
                _verbFormatAddNewItem = value;
            }
        }

        /// <summary>
        /// Formats the “delete item” standard verb.
        /// </summary>
        public string VerbFormatDeleteItem
        {
            get
            {
                return _verbFormatDeleteItem;
            }
            set
            {
                _verbFormatDeleteItem = value;
            }
        }

        /// <summary>
        /// Formats the “edit item” standard verb.
        /// </summary>
        public string VerbFormatEditItem
        {
            get
            {
                return _verbFormatEditItem;
            }
            set
            {
                _verbFormatEditItem = value;
            }
        }

        /// <summary>
        /// Formats the “refresh list” standard verb.
        /// </summary>
        public string VerbFormatRefreshList
        {
            get
            {
                return _verbFormatRefreshList;
            }
            set
            {
                _verbFormatRefreshList = value;
            }
        }

        // Methods
        /// <summary>
        /// Executes the AddNewMenuItem.Click event processing.
        /// </summary>
        private void addNewMenuItem_Click(object sender, EventArgs e)
        {
            // Menu clicks raise the event without re-checking the flags, since Popup has already
            // applied them to the item's Enabled and Visible state.
            OnAddNewItem(EventArgs.Empty);
        }

        /// <summary>
        /// Executes the control's DoubleClick event processing.
        /// </summary>
        private void control_DoubleClick(object sender, EventArgs e)
        {
            // Edits only when something is selected and the edit verb is both visible and enabled,
            // the same conditions under which Popup shows an enabled Edit item.
            if ((_control.SelectedItemsCount > 0) && _editItemVisible && _editItemEnabled)
            {
                OnEditItem(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Executes the control's KeyDown event processing.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            // All four keys, Insert and F5 included, are acted on only while at least one item is
            // selected. With an empty selection this handler does nothing. Handled keys return
            // without setting e.Handled.
            if (_control.SelectedItemsCount > 0)
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        if (_addNewItemVisible && _addNewItemEnabled)
                        {
                            OnAddNewItem(EventArgs.Empty);
                        }
                        return;

                    case Keys.Delete:
                        if (_deleteItemVisible && _deleteItemEnabled)
                        {
                            OnDeleteItem(EventArgs.Empty);
                        }
                        return;

                    case Keys.Return:
                        if (_editItemVisible && _editItemEnabled)
                        {
                            OnEditItem(EventArgs.Empty);
                        }
                        return;

                    case Keys.F5:
                        if (_refreshListVisible && _refreshListEnabled)
                        {
                            OnRefreshList(EventArgs.Empty);
                        }
                        return;
                }
            }
        }

        /// <summary>
        /// Executes the control's MouseDown event processing.
        /// </summary>
        public void control_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks above 1 marks the second press of a double-click. The next MouseUp is then
            // skipped, so a double-click neither opens the menu nor sends an extra up message. A
            // single press with any other button than left is forwarded to the control's window
            // through NativeMethods as a left-button down at the same point and with the same
            // modifier keys.
            if (e.Clicks > 1)
            {
                _ignoreMouseUp = true;
            }
            else if (e.Button != MouseButtons.Left)
            {
                NativeMethods.SendMessageLeftButtonDownOrUp(_control.Handle, true, Control.ModifierKeys, e.X, e.Y);
            }
        }

        /// <summary>
        /// Executes the control's MouseUp event processing.
        /// </summary>
        private void control_MouseUp(object sender, MouseEventArgs e)
        {
            MethodInvoker method = null;
            // The skip covers exactly one MouseUp and is cleared here.
            if (_ignoreMouseUp)
            {
                _ignoreMouseUp = false;
            }
            else
            {
                // Sends the up half of the press forwarded in control_MouseDown, so the control
                // receives a matched down and up pair.
                if (e.Button != MouseButtons.Left)
                {
                    NativeMethods.SendMessageLeftButtonDownOrUp(_control.Handle, false, Control.ModifierKeys, e.X, e.Y);
                }
                // Only the right button opens the menu, at the pointer position in the coordinates
                // of sender, the control raising the event. Invoke runs the delegate on the
                // control's thread and waits for it.
                if (e.Button == MouseButtons.Right)
                {
                    IStandardVerbControl control = _control;
                    if (method == null)
                    {
                        method = delegate {
                            manualContextMenu.Show((Control) sender, new System.Drawing.Point(e.X, e.Y));
                            return;
                        };
                    }
                    control.Invoke(method);
                }
            }
        }

        /// <summary>
        /// Executes the DeleteMenuItem.Click event processing.
        /// </summary>
        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            OnDeleteItem(EventArgs.Empty);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        /// <filterpriority>2</filterpriority>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Executes the EditMenuItem.Click event processing.
        /// </summary>
        private void editMenuItem_Click(object sender, EventArgs e)
        {
            OnEditItem(EventArgs.Empty);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            manualContextMenu = new ZenvitiaContextMenu();
            refreshMenuItem = new MenuItem();
            separator1MenuItem = new MenuItem();
            editMenuItem = new MenuItem();
            deleteMenuItem = new MenuItem();
            separator2MenuItem = new MenuItem();
            addNewMenuItem = new MenuItem();
            manualContextMenu.MenuItems.AddRange(new MenuItem[] { refreshMenuItem, separator1MenuItem, editMenuItem, deleteMenuItem, separator2MenuItem, addNewMenuItem });
            manualContextMenu.Popup += new EventHandler(manualContextMenu_Popup);
            refreshMenuItem.Index = 0;
            refreshMenuItem.Shortcut = Shortcut.F5;
            refreshMenuItem.Text = "refreshMenuItem";
            refreshMenuItem.Click += new EventHandler(refreshMenuItem_Click);
            separator1MenuItem.Index = 1;
            separator1MenuItem.Text = "-";
            editMenuItem.DefaultItem = true;
            editMenuItem.Index = 2;
            editMenuItem.Text = "editMenuItem";
            editMenuItem.Click += new EventHandler(editMenuItem_Click);
            deleteMenuItem.Index = 3;
            deleteMenuItem.Shortcut = Shortcut.Del;
            deleteMenuItem.Text = "deleteMenuItem";
            deleteMenuItem.Click += new EventHandler(deleteMenuItem_Click);
            separator2MenuItem.Index = 4;
            separator2MenuItem.Text = "-";
            addNewMenuItem.Index = 5;
            addNewMenuItem.Shortcut = Shortcut.Ins;
            addNewMenuItem.Text = "addNewMenuItem";
            addNewMenuItem.Click += new EventHandler(addNewMenuItem_Click);
        }

        /// <summary>
        /// Executes the ManualContextMenu.Popup event processing.
        /// </summary>
        private void manualContextMenu_Popup(object sender, EventArgs e)
        {
            // Runs each time the menu opens, so item text and visibility follow the current
            // selection and flags. With the default edit format, one selected item with text Order
            // 7 gives "&Edit “Order 7” ...". One item whose text EmptyStringToNull maps to null
            // gives "&Edit Item ...", and zero or several items give "&Edit Items ...".
            int selectedCount = _control.SelectedItemsCount;
            string selectedText = _control.SelectedItemText;
            if ((selectedCount == 1) && (ZenvitiaUtil.EmptyStringToNull(selectedText) != null))
            {
                editMenuItem.Text = string.Format(_verbFormatEditItem, "“" + selectedText + "” ");
                deleteMenuItem.Text = string.Format(_verbFormatDeleteItem, "“" + selectedText + "” ");
            }
            else if (selectedCount == 1)
            {
                editMenuItem.Text = string.Format(_verbFormatEditItem, _itemNameSingular + " ");
                deleteMenuItem.Text = string.Format(_verbFormatDeleteItem, _itemNameSingular + " ");
            }
            else
            {
                editMenuItem.Text = string.Format(_verbFormatEditItem, ItemNamePlural + " ");
                deleteMenuItem.Text = string.Format(_verbFormatDeleteItem, ItemNamePlural + " ");
            }
            refreshMenuItem.Text = string.Format(_verbFormatRefreshList, ItemNamePlural + " ");
            addNewMenuItem.Text = string.Format(_verbFormatAddNewItem, _itemNameSingular + " ");
            refreshMenuItem.Enabled = _refreshListEnabled;
            refreshMenuItem.Visible = _refreshListVisible;
            editMenuItem.Enabled = _editItemEnabled;
            // With nothing selected, Edit and Delete are hidden rather than only disabled. Enabled
            // follows the flags alone.
            editMenuItem.Visible = _editItemVisible && (selectedCount > 0);
            deleteMenuItem.Enabled = _deleteItemEnabled;
            deleteMenuItem.Visible = _deleteItemVisible && (selectedCount > 0);
            addNewMenuItem.Enabled = _addNewItemEnabled;
            addNewMenuItem.Visible = _addNewItemVisible;
            // The first separator shows only when Refresh and at least one item below it are
            // visible. The second shows only when Edit or Delete and Add New are all on screen
            // together. With default flags and nothing selected the menu shows Refresh, one
            // separator, then Add New.
            separator1MenuItem.Visible = refreshMenuItem.Visible && (editMenuItem.Visible || (deleteMenuItem.Visible || addNewMenuItem.Visible));
            separator2MenuItem.Visible = (editMenuItem.Visible || deleteMenuItem.Visible) && addNewMenuItem.Visible;
        }

        /// <summary>
        /// Raises the event named AddNewItem.
        /// </summary>
        public void OnAddNewItem(EventArgs e)
        {
            // Handlers receive this helper as sender, not the list control. With no subscribers
            // the call does nothing beyond the argument check. The other three raise methods
            // behave the same.
            Exceptions.ThrowIfNull(e, "e");
            if (_addNewItem != null)
            {
                _addNewItem(this, e);
            }
        }

        /// <summary>
        /// Raises the event named DeleteItem.
        /// </summary>
        public void OnDeleteItem(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (_deleteItem != null)
            {
                _deleteItem(this, e);
            }
        }

        /// <summary>
        /// Raises the event named EditItem.
        /// </summary>
        public void OnEditItem(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (_editItem != null)
            {
                _editItem(this, e);
            }
        }

        /// <summary>
        /// Raises the event named RefreshList.
        /// </summary>
        public void OnRefreshList(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (_refreshList != null)
            {
                _refreshList(this, e);
            }
        }

        /// <summary>
        /// Executes the RefreshMenuItem.Click event processing.
        /// </summary>
        private void refreshMenuItem_Click(object sender, EventArgs e)
        {
            OnRefreshList(EventArgs.Empty);
        }
    }
}
