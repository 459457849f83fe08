/*
 * Extends the admin browser with a data grid, bound to an extended binding list, and a hidden Save
 * button, keeping the grid's current row in step with the form's BindingContext. Assigning Data
 * rebinds the grid, moves the PositionChanged subscription to the new list, calls the SetData hook
 * and restores the earlier selection by comparing key values read through each item's template.
 * RefreshDisplay does the same after a rebind. Saving is handed off: SaveData raises OnSaveAll
 * with the list, and a handler reports failure by setting Cancel or throwing ServerLogicException.
 * AdminGrid must be assigned by a subclass before Data is set, or nothing is bound.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// A browser with a grid and a save button
    /// </summary>
    public class AdminGridBrowser: AdminBrowser
    {

        #region Declarations
        /// <summary>
        /// Starts invisible; its Click runs SaveData.
        /// </summary>
        protected Caldalix.UI.ZenvitiaButton SaveButton;
        protected Caldalix.UI.ZenvitiaPanel GridClientPanel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Text put into NoDataLabel when hideEmptyGrid is on and the list is empty; subclasses may
        /// replace it before ToggleDisplay runs.
        /// </summary>
        protected string noDataText = "There is no data available for display";

        /// <summary>
        /// Backing field for AdminGrid; while it is null the Data getter returns null and the Data
        /// setter binds nothing.
        /// </summary>
        private ZenvitiaDataGridView adminGrid;
        /// <summary>
        /// When true, ToggleDisplay swaps the grid for NoDataLabel whenever the list has zero rows.
        /// </summary>
        protected bool hideEmptyGrid = false;
        /// <summary>
        /// When true, EditSelectedItem first saves the whole list if any item in it is dirty.
        /// </summary>
        protected bool forceSaveBeforeEdit = false;
        /// <summary>
        /// Holds SaveAllEventArgs.Cancel from the most recent SaveData; EditSelectedItem reads it
        /// right after its forced save to decide whether to stop.
        /// </summary>
        private bool lastSaveCancelled = false;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminGridBrowser"/> class.
        /// </summary>
        public AdminGridBrowser()
        {
            InitializeComponent();                
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by SaveData; handlers do the saving and signal failure by setting Cancel or
        /// throwing ServerLogicException.
        /// </summary>
        public event EventHandler<SaveAllEventArgs> OnSaveAll;
        /// <summary>
        /// Raised each time the currency manager for Data changes position.
        /// </summary>
        public event EventHandler SelectionChanged;
        #endregion

        #region dispose and init control
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds SaveButton to the inherited ButtonPanel and the fill-docked GridClientPanel to
        /// ContentPanel, then wires SaveButton.Click and Load. Each SetChildIndex to 0 moves that
        /// control to the front of its collection, so the last call made ends first, which sets the
        /// docking and layout order.
        /// </summary>
        private void InitializeComponent()
        {
            this.SaveButton = new Caldalix.UI.ZenvitiaButton();
            this.GridClientPanel = new Caldalix.UI.ZenvitiaPanel();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.SaveButton);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.GridClientPanel);
            this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.GridClientPanel, 0);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(8, 8);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(72, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.Visible = false;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridClientPanel.Location = new System.Drawing.Point(0, 4);
            this.GridClientPanel.Name = "GridClientPanel";
            this.GridClientPanel.Size = new System.Drawing.Size(368, 276);
            this.GridClientPanel.TabIndex = 0;
            // 
            // AdminGridBrowser
            // 
            this.Name = "AdminGridBrowser";
            this.Load += new System.EventHandler(this.AdminGridBrowser_Load);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public virtual IExtBindingList Data
        {
            // Keeps the selection across a rebind: reads the key of the current item, detaches
            // from the old list's currency manager, binds the new list, reattaches, then searches
            // for the same key. Example: if the item with key 42 was current and now sits at index
            // 3, the position becomes 3.
            set {
                // Remember the selected name and check for template
                object prevSelectedId = null;
                // Reading the key needs a template; an item without one only shows a message, and
                // no selection is restored.
                if (SelectedItem != null)
                {
                    DataTemplate template = AdminTemplates.GetSelectedTemplate(SelectedItem);
                    if (template == null)
                        MessageBox.Show("No template defined for :" + SelectedItem);
                    else
                    {
                        string keyProperty = template.KeyField;

                        Reflection.ReflectionService reflService = new Reflection.ReflectionService(SelectedItem);
                        if (reflService != null)
                        {
                            prevSelectedId = reflService.GetValue(keyProperty);
                        }
                    }

                }
   
                // Listen to events 
                EventHandler selectionChanged = new EventHandler(GridSelectionChanged);
                // The grid is not yet rebound here, so this.Data still returns the old list and
                // the handler is removed from that list's manager.
                if (this.Data != null)
                {
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                    cm.PositionChanged -= selectionChanged;
                }

                // Setting data source
                if (adminGrid != null)
                {
                    // Column generation is turned off so the grid keeps only its configured
                    // columns.
                    this.adminGrid.AutoGenerateColumns = false;
                    this.adminGrid.DataSource = value;
                }
                
                // Listen to events 
                if (this.Data != null)
                {
                    // Data now returns the new list; BindingContext yields one CurrencyManager per
                    // list, shared with the grid, so the handler sees the grid's row moves.
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                    cm.PositionChanged += selectionChanged;
                }

                // Subclass hook, called with the assigned value even when no grid exists.
                SetData(value);

                // Set the selected item to where it was before
                if (prevSelectedId != null && Data != null)
                {
                    // Keys are compared with Equals on boxed objects, so a boxed int never equals
                    // a boxed long; the search stops at the first match and leaves the position
                    // alone if none matches.
                    for (int index=0; index<Data.Count; index++)
                    {
                        DataItem dataItem = (DataItem)Data[index];
                        DataTemplate template = AdminTemplates.GetSelectedTemplate(dataItem);
                        string keyProperty = template.KeyField;

                        Reflection.ReflectionService reflService = new Reflection.ReflectionService(dataItem);
                        if (reflService != null && reflService.GetValue(keyProperty).Equals(prevSelectedId))
                        {
                            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                            cm.Position = index;
                            break;
                        }
                    }
                }

                ToggleDisplay();
            }

            // The source is cast with as, so a grid source of any other type also reads as null.
            get { 
                if (adminGrid!=null)
                    return this.adminGrid.DataSource as IExtBindingList;
                else
                    return null;
            }
        }

        /// <summary>
        /// Asks the parent to draw a dialog-style background behind this browser.
        /// </summary>
        public override ZenvitiaControlBackgroundStyle PreferredParentBackgroundStyle
        {
            get
            {
                return ZenvitiaControlBackgroundStyle.Dialog;
            }
        }


        public override Caldalix.Suite.Data.DataItem SelectedItem
        {
            get
            {

                // The currency manager is fetched only for a non-empty list, and its current
                // object is returned only when it is a DataItem.
                CurrencyManager cm = this.Data == null || this.Data.Count == 0 ? null : (CurrencyManager)this.BindingContext[this.Data, ""];

                if (this.Data != null && this.Data.Count > 0 && (cm.Current is Caldalix.Suite.Data.DataItem))
                {

                    DataItem template = (DataItem)cm.Current;

                    return template;
                }
                else
                {
                    return null;
                }



            }
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets or sets the admin grid.
        /// </summary>
        /// <value>The admin grid.</value>
        protected ZenvitiaDataGridView AdminGrid
        {
            get { return adminGrid; }
            set { 
                adminGrid = value;
                // Routes the grid's add, delete and edit requests to NewItem, DeleteSelectedItem
                // and EditSelectedItem.
                adminGrid.AddNewItem += AdminGrid_AddNewItem;
                adminGrid.DeleteItem += AdminGrid_DeleteItem;
                adminGrid.EditItem += AdminGrid_EditItem;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Empty hook; the Data setter calls it after binding and before the previous selection is
        /// restored.
        /// </summary>
        protected virtual void SetData(IExtBindingList dataList) { }

        protected override void RefreshDisplay()
        {
            base.RefreshDisplay();

            // -1 means there is nothing to restore; key values on this path are cast to int, and
            // the selection is restored only for a key above -1.
            int prevSelectedId = -1;
            if (SelectedItem != null && AdminTemplates.GetSelectedTemplate(SelectedItem) != null)
            {
                DataTemplate template = AdminTemplates.GetSelectedTemplate(SelectedItem);
                string keyProperty = template.KeyField;

                Reflection.ReflectionService reflService = new Reflection.ReflectionService(SelectedItem);
                if (reflService != null)
                {
                    prevSelectedId = (int)reflService.GetValue(keyProperty);
                }
            }

            //Bugfix - refresh grid
            if (adminGrid != null)
            {
                object bindingList = this.Data;
                // Clearing DataSource and setting it back makes the grid rebuild its rows from the
                // same list; the current position can move, so the loop below puts it back.
                this.adminGrid.DataSource = null;
                this.adminGrid.DataSource = bindingList;

                if (prevSelectedId > -1)
                {
                    for (int index = 0; index < Data.Count; index++)
                    {
                        DataItem dataItem = (DataItem)Data[index];
                        DataTemplate template = AdminTemplates.GetSelectedTemplate(dataItem);
                        string keyProperty = template.KeyField;

                        Reflection.ReflectionService reflService = new Reflection.ReflectionService(dataItem);
                        int keyField = (int)reflService.GetValue(keyProperty);
                        if (keyField == prevSelectedId)
                        {
                            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                            cm.Position = index;
                            break;
                        }
                    } 
                }
            }

            
        }

        /// <summary>
        /// When forceSaveBeforeEdit is set and any DataItem in Data is dirty, saves everything
        /// first, puts the row position back, and skips the edit if the save was cancelled or threw
        /// ServerLogicException; otherwise the base edit runs.
        /// </summary>
        protected override void EditSelectedItem()
        {
            // There's a problem where the grid doesn't know to update the parent objects when it switches
            // in editing mode. So, to make sure we send the data to the server before editing when we need
            // to, we force it.
            bool forceSave = false;
            if (forceSaveBeforeEdit)
            {
                // We have no other way of knowing if the we need to save then to test if something
                // has been saved already
                foreach (object data in Data)
                {
                    if (data is DataItem)
                    {
                        DataItem item = (DataItem)data;
                        if (item.IsDirty())
                        {
                            forceSave = true;
                            break;
                        }
                    }
                }
            }

            if (forceSave)
            {
                try
                {
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                    // The position is taken before the save and reapplied after it, and the
                    // manager is fetched again for whatever list Data returns once the handlers
                    // have run.
                    int position = cm.Position;
                    SaveData(true);
                    cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                    cm.Position = position;
                    if (lastSaveCancelled)
                    {
                        ZenvitiaMessageBox.Show("Problem saving data. Please fix the error before editing the selected item(s).");
                        return;
                    }
                }
                catch (ServerLogicException)
                {
                    ZenvitiaMessageBox.Show("Problem saving data. Please fix the error before editing the selected item(s).");
                    return;
                }
            }
            base.EditSelectedItem();
        }

        /// <summary>
        /// Passes through the count returned by the grid's Carry call.
        /// </summary>
        protected int CarryColumnValues()
        {
            return AdminGrid.Carry();
        }
        #endregion

        #region Private Methods

        private void GridSelectionChanged(object sender, System.EventArgs e)
        {
            OnSelectionChanged(e);
        }

        /// <summary>
        /// Returns false while any DataItem of an editable browser is dirty; the currency manager
        /// is refreshed before the items are scanned.
        /// </summary>
        public override bool CanClose
        {
            get
            {
                if (isEditable && this.Data != null)
                {
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
                    if (cm != null)
                    {
                        cm.Refresh();
                    }
                    foreach (object data in Data)
                    {
                        if (data is DataItem)
                        {
                            DataItem item = (DataItem)data;
                            if (item.IsDirty())
                                return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Calls CancelChanges on each dirty DataItem, so afterwards none of them keeps CanClose
        /// false; does nothing unless the browser is editable and has data.
        /// </summary>
        public override void PrepareForForcedClose()
        {  // Cancel unsaved changes

            if (isEditable && this.Data != null)
            {
 
                foreach (object data in Data)
                {
                    if (data is DataItem)
                    {
                        DataItem item = (DataItem)data;
                        if (item.IsDirty())
                        {
                            item.CancelChanges();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Runs the base step and then a non-forced save; a ServerLogicException from the save
        /// reaches the caller.
        /// </summary>
        public override void ForceSave()
        {
            base.ForceSave();
            SaveData();
        }

        /// <summary>
        /// SaveData has already traced the ServerLogicException and put it in the status text, so
        /// it is dropped here.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                SaveData();
            }
            catch (ServerLogicException)
            {
            }
        }

        protected virtual void SaveData()
        {
            SaveData(false);
        }

        /// <summary>
        /// Saves the data. Raises an event to allow its used to fix up and set stuff
        /// in the data, then calls the service method to save it to the backend
        /// </summary>
        protected virtual void SaveData(bool forceSave)
        {
            // Saved here and assigned back after the save completes.
            Cursor curCursor = this.Cursor;   // remember currect cursor
            // Clears any earlier status message before the new save.
            SetStatusText("", false);

            SaveAllEventArgs saveAllArgs = new SaveAllEventArgs();
            saveAllArgs.Data = this.Data;
            saveAllArgs.ForceSavingBeforeEdit = forceSave;

            try
            {
                RaiseOnSaveAll(saveAllArgs);
                // Any handler that sets Cancel marks the save as failed; with no subscribers
                // nothing touches Cancel.
                lastSaveCancelled = saveAllArgs.Cancel;
                if (!saveAllArgs.Cancel)
                    SetStatusText("Data saved", false);
                else
                    SetStatusText("Problem saving data", true);
            }
            catch (ServerLogicException ex)
            {
                // Traced, shown with its details in the status bar, then thrown again so callers
                // such as EditSelectedItem can stop.
                TraceUtil.TraceException(ex, true);
                string detailsTxt = "Problem saving data: " + ex.Message;
                SetStatusText(detailsTxt, ex.ExceptionDetails, true);
                throw ex;
            }

            // restore cursor
            this.Cursor = curCursor;
        }

        #endregion

        #region Private Methods

        private void AdminGridBrowser_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Acts only when hideEmptyGrid is set. Example: with Count 0 the grid is hidden and
        /// NoDataLabel shows noDataText; with Count 5 the grid shows and the label hides.
        /// </summary>
        private void ToggleDisplay()
        {
            if (hideEmptyGrid)
            {
                this.AdminGrid.Visible = !(this.Data.Count == 0);
                NoDataLabel.Visible = this.Data.Count == 0;
                NoDataLabel.Text = noDataText;
            }
        }

        #endregion

        #region Grid events

        private void AdminGrid_AddNewItem(object sender, EventArgs e)
        {
            this.NewItem();
        }

        private void AdminGrid_DeleteItem(object sender, EventArgs e)
        {
            this.DeleteSelectedItem();
        }

        private void AdminGrid_EditItem(object sender, EventArgs e)
        {
            this.EditSelectedItem();
        }

        /// <summary>
        /// Rebinds the grid and restores the selection through RefreshDisplay.
        /// </summary>
        private void AdminGrid_RefreshList(object sender, EventArgs e)
        {
            this.RefreshDisplay();
        }

        #endregion

        #region Protected events

        /// <summary>
        /// Raises the selection changed event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            // A null e throws; subscribers run synchronously with this browser as sender.
            Exceptions.ThrowIfNull(e, "e");
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        } 

        /// <summary>
        /// Raises the on save all.
        /// </summary>
        /// <param name="e">The <see cref="SaveAllEventArgs"/> instance containing the event data.</param>
        protected virtual void RaiseOnSaveAll(SaveAllEventArgs e)
        {
            // Subscribers run in the order they were added and share one args object, so a later
            // handler sees a Cancel set by an earlier one.
            if (OnSaveAll != null)
            {
                OnSaveAll(this, e);
            }
        }

        #endregion

    }
}
