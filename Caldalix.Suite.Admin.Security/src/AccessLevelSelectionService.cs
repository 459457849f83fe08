/*
 * Adds access-level behaviour to a DataGridView whose data source must be an IExtBindingList. It
 * highlights rows whose configuration is incomplete, makes one column a clickable toggle, and adds
 * "change access level" items to the grid's context menu. The constructor hooks the grid's mouse,
 * paint and menu Popup events. Each handler passes row data to the host through this class's
 * events, so the host decides what complete means, what a toggle does and what a menu choice does.
 * Popup and ClearCustomOptions share customMenuOptionsStartIndex. The grid must already have a
 * ContextMenu when the constructor runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security {
    public class AccessLevelSelectionService {

        public event EventHandler<EditEventArgs> ToggleAccessLevel;
        public event EventHandler<QueryConfigCompleteEventArgs> QueryConfigComplete;  // Data that user DOES NOT see. For informational/control purposes only.
        public event EventHandler AccessLevelMenuItemSelected;

        private DataGridView accessGrid;
        private Cursor defaultCursor;
        private string[] accessOptions;
        private DataGridViewColumn accessColumn;
        private DataGridViewColumn toggleColumn;
        /// <summary>
        /// Holds -1 until the first popup adds items. Otherwise it is the menu index of the
        /// separator that starts this class's items.
        /// </summary>
        private int customMenuOptionsStartIndex = -1;

        public AccessLevelSelectionService(DataGridView accessGrid, string[] accessOptions, DataGridViewColumn accessColumn, DataGridViewColumn toggleColumn) {
            this.accessGrid = accessGrid;
            Exceptions.ThrowIfIncompatibleType(accessGrid.DataSource, typeof(IExtBindingList));
            // The cursor is saved here so the mouse-leave and mouse-enter handlers can restore it
            // after showing the hand cursor.
            this.defaultCursor = accessGrid.Cursor;
            this.accessGrid.CellMouseEnter += accessGrid_CellMouseEnter;
            this.accessGrid.CellMouseLeave += accessGrid_CellMouseLeave;
            this.accessGrid.CellMouseClick += accessGrid_CellMouseClick;
            this.accessGrid.RowPrePaint += accessGrid_RowPrePaint;
            this.accessGrid.CellPainting += accessGrid_CellPainting;
            this.accessGrid.ContextMenu.Popup += ContextMenu_Popup;
            this.accessOptions = accessOptions;
            this.accessColumn = accessColumn;
            this.toggleColumn = toggleColumn;
        }

        #region Event Handling
        /// <summary>
        /// The host is asked about the row only when an access column is set and
        /// QueryConfigComplete has a subscriber. Otherwise any earlier styling stays as it is.
        /// </summary>
        void accessGrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            int rowIndex = e.RowIndex;
            if (rowIndex < 0) {
                return;
            }
            IExtBindingList values = (IExtBindingList)accessGrid.DataSource;
            // Skips grid rows that have no matching item in the bound list.
            if (values == null || values.Count <= rowIndex) {
                return;
            }
            object data = values[rowIndex];

            // QUERY_CONFIG_COMPLETE:
            if (accessColumn != null && QueryConfigComplete != null) {
                QueryConfigCompleteEventArgs queryEventArgs = new QueryConfigCompleteEventArgs();
                queryEventArgs.Data = data;
                QueryConfigComplete(this, queryEventArgs);
                bool configComplete = queryEventArgs.ConfigComplete;
                // An incomplete row gets a yellow background and red text, with the tooltip only
                // on the access-column cell. A complete row resets every cell to Color.Empty and
                // an empty tooltip, so a row that becomes complete loses its earlier highlighting.
                for (int i = 0; i < accessGrid.Rows[rowIndex].Cells.Count; i++) {
                    DataGridViewCell cell = accessGrid.Rows[rowIndex].Cells[i];
                    if (!configComplete) {
                        accessGrid.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                        cell.Style.ForeColor = Color.Red;
                        if (i == accessGrid.Columns.IndexOf(accessColumn)) {
                            cell.ToolTipText = "The configuration is incomplete. Please click the Edit button to assign a Profile to this security attribute.";
                        }
                    }
                    else {
                        accessGrid.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Empty;
                        cell.Style.ForeColor = Color.Empty;
                        cell.ToolTipText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Only a left click on a data row in the toggle column raises ToggleAccessLevel. The event
        /// data is the CurrencyManager's Current item, not the item at e.RowIndex. Refresh then
        /// redraws the bound rows so the host's change shows.
        /// </summary>
        void accessGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Left && e.RowIndex > -1) {
                if (accessGrid.Columns.IndexOf(toggleColumn) == e.ColumnIndex) {
                    if (ToggleAccessLevel != null) {
                        CurrencyManager cm = (CurrencyManager)accessGrid.BindingContext[accessGrid.DataSource, ""];
                        EditEventArgs eventArgs = new EditEventArgs();
                        eventArgs.Data = cm.Current;
                        ToggleAccessLevel(this, eventArgs);
                        // This may be needed to get the change to the
                        // underlying datasource to display in grid
                        cm.Refresh();
                    }
                }
            }
        }
    
        void accessGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
            accessGrid.Cursor = this.defaultCursor;
        }
    
        void accessGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
            // Shows a hand cursor over the toggle column and the saved cursor over other columns.
            if (accessGrid.Columns.IndexOf(toggleColumn) == e.ColumnIndex) {
                accessGrid.Cursor = Cursors.Hand;
            }
            else {
                accessGrid.Cursor = this.defaultCursor;
            }
        }

        /// <summary>
        /// Negative indexes mean header cells, which have no row cell to look up.
        /// </summary>
        void accessGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }
            if (e.ColumnIndex < 0) {
                return;
            }
            DataGridViewCell cell = accessGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (toggleColumn != null) {
                if (e.ColumnIndex == accessGrid.Columns.IndexOf(toggleColumn)) {
                    cell.ToolTipText = "Click to toggle between the access levels available for this security attriubte.";
                }
            }
        }

        /// <summary>
        /// Items from the previous popup are removed first so entries don't pile up. A separator is
        /// then added and its index recorded, followed by one item per option except the current
        /// row's value. For example, options {"Read","Write","None"} with the row holding "Write"
        /// add the separator plus two items.
        /// </summary>
        void ContextMenu_Popup(object sender, EventArgs e) {
            ClearCustomOptions();
            if (accessGrid.CurrentRow == null) {
                return;
            }
            accessGrid.ContextMenu.MenuItems.Add("-");
            this.customMenuOptionsStartIndex = accessGrid.ContextMenu.MenuItems.Count - 1;

            string rowValue = "";
            int accessColumnIndex = accessGrid.Columns.IndexOf(accessColumn);
            object rowData = accessGrid.CurrentRow.Cells[accessColumnIndex].Value;
            // A null reference or a null NullableString both become "", so every option is listed
            // unless one of them equals "".
            Exceptions.ThrowIfIncompatibleType(rowData, typeof(NullableString));
            NullableString rowValueNullableString = (NullableString)rowData;
            if (rowValueNullableString != null) {
                rowValue = rowValueNullableString.IsNull ? "" : rowValueNullableString.Value;
            }
            // With no options, only the separator is left in the menu.
            if (this.accessOptions == null) {
                return;
            }
            for (int i = 0; i < this.accessOptions.Length; i++) {
                if (this.accessOptions[i] == rowValue) {
                    continue;
                }
                MenuItem menuItem = new MenuItem("Change access level to \"" + this.accessOptions[i] + "\"");
                menuItem.Tag = this.accessOptions[i];
                // Adding the event to Click copies the subscribers present right now. Handlers
                // added later aren't called for this item. Handlers receive the MenuItem as
                // sender, and its Tag holds the option string.
                menuItem.Click += AccessLevelMenuItemSelected;
                accessGrid.ContextMenu.MenuItems.Add(menuItem);
            }
        }

        /// <summary>
        /// Removes every item from the recorded index to the end of the menu, including the
        /// separator. This also removes any items others appended after it.
        /// </summary>
        void ClearCustomOptions() {
            if (this.customMenuOptionsStartIndex < 0) {
                return;
            }
            while (accessGrid.ContextMenu.MenuItems.Count > this.customMenuOptionsStartIndex) {
                accessGrid.ContextMenu.MenuItems.Remove(accessGrid.ContextMenu.MenuItems[this.customMenuOptionsStartIndex]);
            }
        }
        #endregion

    }

}
