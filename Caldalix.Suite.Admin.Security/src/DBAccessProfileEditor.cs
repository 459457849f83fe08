/*
 * Shows a database access profile's table-level permissions in TableGrid and, beside them,
 * column-level permissions in ColumnGrid, and keeps the two in step through the binding managers
 * of the profile's TableAccess and ColumnAccess lists. When the current table's CanSelect is "F",
 * the insert, update and delete boxes and both field columns become read-only, and every column's
 * CanSelect is forced to "F". Cell edits record which grid, row and column changed last so the
 * Carry button can copy that cell; carrying the table Select column is handed to SelectCarry
 * subscribers instead. Expected order is SetData, Bind, then PrepareForDisplay, which wires the
 * change handlers and raises OnTableSelectionChanged.
 */
using System;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	public partial class DBAccessProfileEditor : AdminEditor
	{
        /// <summary>
        /// Compare-exchange loop: builds the combined delegate from a snapshot and stores it only
        /// if the field still holds that snapshot, otherwise retries with the newer value, so
        /// concurrent add and remove calls do not drop handlers.
        /// </summary>
        public event System.EventHandler RefreshColumnAccessAttributes
        {
            add
            {
                System.EventHandler handler = this.refreshColumnAccessAttributes;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler handler3 = (System.EventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.refreshColumnAccessAttributes, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                System.EventHandler handler = this.refreshColumnAccessAttributes;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler handler3 = (System.EventHandler)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.refreshColumnAccessAttributes, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Same lock-free add/remove pattern as RefreshColumnAccessAttributes, over the table
        /// field; raised when TableGrid's RefreshList fires.
        /// </summary>
        public event System.EventHandler RefreshTableAccessAttributes
        {
            add
            {
                System.EventHandler handler = this.refreshTableAccessAttributes;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler handler3 = (System.EventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.refreshTableAccessAttributes, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                System.EventHandler handler = this.refreshTableAccessAttributes;
                System.EventHandler handler2;
                do
                {
                    handler2 = handler;
                    System.EventHandler handler3 = (System.EventHandler)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.refreshTableAccessAttributes, handler3, handler2);
                }
                while (handler != handler2);
            }
        }


        /// <summary>
        /// Same lock-free pattern; subscribers receive the batch carry of the table Select column
        /// from TableGridCarry.
        /// </summary>
        public event SelectCarryEventHandler SelectCarry
        {
            add
            {
                SelectCarryEventHandler handler = this.selectCarry;
                SelectCarryEventHandler handler2;
                do
                {
                    handler2 = handler;
                    SelectCarryEventHandler handler3 = (SelectCarryEventHandler)System.Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<SelectCarryEventHandler>(ref this.selectCarry, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                SelectCarryEventHandler handler = this.selectCarry;
                SelectCarryEventHandler handler2;
                do
                {
                    handler2 = handler;
                    SelectCarryEventHandler handler3 = (SelectCarryEventHandler)System.Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<SelectCarryEventHandler>(ref this.selectCarry, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Invokes subscribers with this editor as sender; with none subscribed nothing happens.
        /// </summary>
        protected virtual void OnSelectCarry(SelectCarryEventArgs e)
        {
            if (this.selectCarry != null)
            {
                this.selectCarry(this, e);
            }
        }
        public delegate void SelectCarryEventHandler(object sender, SelectCarryEventArgs e);
       
        /// <summary>
        /// Automatic column generation is off so each grid shows only the designer's columns,
        /// matched to properties by DataPropertyName.
        /// </summary>
        public DBAccessProfileEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			mainCaption = "Properties";

            TableGrid.AutoGenerateColumns = false;
            ColumnGrid.AutoGenerateColumns = false;

		}

		#region Data Access
        /// <summary>
        /// Set by SetData or RefreshDataSource; every binding and dependency method reads it, so it
        /// must be assigned before Bind or PrepareForDisplay run.
        /// </summary>
        private DatabaseAccessProfile profile;
		protected override void SetData(object data)
		{
			base.SetData(data);
			// Data of any other type leaves the previously held profile in place.
			if (data is DatabaseAccessProfile)
			{
                profile = (DatabaseAccessProfile)data;
			}
		}
        
		protected override void Bind()
		{
			base.Bind();

            DescriptionText.DataBindings.Add("SafeStringBind", profile, "Description");
            DoBinding();		
		}
        
        public void DoBinding()
        {
            //Check boxes are binded to the correct columns on the TableGrid and ColumnGrid forms
            //no need to add there.

            TableGrid.DataSource = profile.TableAccess;
            // This manager tracks the selected TableAccess row; its PositionChanged handler moves
            // the column grid and read-only rules along with the table selection.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[profile.TableAccess, ""];

            if (cm != null)
                cm.PositionChanged += new EventHandler(TableSelectionChanged);

            // A profile with a null or non-positive id shows an empty description box.
            if (profile.DatabaseAccessProfile_id.IsNull || profile.DatabaseAccessProfile_id.Value <= 0)
                this.DescriptionText.Text = "";
        }
 
        /// <summary>
        /// Clears the description binding before adding it again, because WinForms refuses two
        /// bindings to the same property; then rebinds the table grid and reapplies the
        /// dependencies for the new profile's current table.
        /// </summary>
        public void RefreshDataSource(DatabaseAccessProfile data)
        {
            this.profile = data;
            DescriptionText.DataBindings.Clear();
            DescriptionText.DataBindings.Add("SafeStringBind", profile, "Description");
            DoBinding();
            ResetTableDependencies();
            TableGrid.Refresh();

        }
		#endregion

        #region Types and Events

        /// <summary>
        /// Handlers are kept in the component's Events list under the onTableSelectionChanged key
        /// rather than in a delegate field.
        /// </summary>
        public event EventHandler<TableSelectionChangedEventArgs> OnTableSelectionChanged
        {
            add { Events.AddHandler(onTableSelectionChanged, value); }
            remove { Events.RemoveHandler(onTableSelectionChanged, value); }
        }

        #endregion
        /// <summary>
        /// Key object identifying the table-selection event in Events.
        /// </summary>
        object onTableSelectionChanged = new object();
       
        /// <summary>
        /// Which grid last had a cell changed; stored as an int in lastGridClicked, whose default 0
        /// equals none and makes Carry show a warning.
        /// </summary>
        private enum GRID_REF : int
        {
            none = 0,
            table = 1,
            column = 2
        }


        #region External Methods
        /// <summary>
        /// Call once after binding: a second call would register each handler again and run it
        /// twice per change. HandleColumnDependencies is added before TableGrid_CellValueChanged,
        /// so the rules are applied before the edit is recorded.
        /// </summary>
        public void PrepareForDisplay()
        {
            ResetTableDependencies();

            TableGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(HandleColumnDependencies);
            TableGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(TableGrid_CellValueChanged);
            ColumnGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(ColumnGrid_CellValueChanged);

            OnSaveComplete += new EventHandler<SaveEventArgs>(DBAccessProfileEditor_OnSaveComplete);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Table edits disable Carry; a completed save enables it again.
        /// </summary>
        private void DBAccessProfileEditor_OnSaveComplete(object sender, SaveEventArgs e)
        {
            carryButton.Enabled = true; ;
        }

        private void ColumnGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.lastGridClicked = (int)GRID_REF.column;
            this.lastRowClicked = e.RowIndex;
            this.lastColumnClicked = e.ColumnIndex;
        }
        /// <summary>
        /// Disabling Carry here means a table carry only starts from saved data.
        /// </summary>
        private void TableGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.lastGridClicked = (int)GRID_REF.table;
            this.lastRowClicked = e.RowIndex;
            this.lastColumnClicked = e.ColumnIndex;

            carryButton.Enabled = false;
        }

        /// <summary>
        /// CurrentCellAddress holds the column in X and the row in Y.
        /// </summary>
        private void ColumnGrid_Click(object sender, System.EventArgs e)
        {
            lastGridClicked = (int) GRID_REF.column;
            lastRowClicked = ColumnGrid.CurrentCellAddress.Y;
            lastColumnClicked = ColumnGrid.CurrentCellAddress.X;
        }

        private void TableGrid_Click(object sender, System.EventArgs e)
        {
            lastGridClicked = (int)GRID_REF.table;
            lastRowClicked = TableGrid.CurrentCellAddress.Y;
            lastColumnClicked = TableGrid.CurrentCellAddress.X;
        }

        private void TableSelectionChanged(object sender, EventArgs e)
        {
            ResetTableDependencies();
        }


        /// <summary>
        /// Takes the current TableAccess row from the table manager and applies its dependencies.
        /// </summary>
        private void ResetTableDependencies()
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[profile.TableAccess, ""];

            if (cm != null)
            {
                TableAccess ta = (TableAccess)cm.Current;
                ResetTableDependencies(ta);

            }




        }

        /// <summary>
        /// Raises OnTableSelectionChanged with the profile and table, then binds ColumnGrid to
        /// profile.ColumnAccess, hooks its position changes and applies the read-only rules for
        /// this table.
        /// </summary>
        private void ResetTableDependencies(TableAccess ta)
        {
            TableSelectionChangedEventArgs e = new TableSelectionChangedEventArgs();
            e.Profile = this.profile;
            e.CurrentTableAccess = ta;
            EventHandler<TableSelectionChangedEventArgs> handler = (EventHandler<TableSelectionChangedEventArgs>)Events[onTableSelectionChanged];
            handler(this, e);


            ColumnGrid.DataSource = profile.ColumnAccess;
            CurrencyManager cm = (CurrencyManager)this.BindingContext[profile.ColumnAccess, ""];
                    
            if (cm != null)
                cm.PositionChanged += new EventHandler(ColumnSelectionChanged);

            EnableDisableCells(ta);
        }

        /// <summary>
        /// Example: a column whose CanSelect is "F" gets a read-only Update box; "T" or null leaves
        /// it editable.
        /// </summary>
        private void ColumnSelectionChanged(object sender, EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[profile.ColumnAccess, ""];

            if (cm != null)
            {
                ColumnAccess ca = (ColumnAccess)cm.Current;
                fieldAccessCanUpdateCol.ReadOnly = (!ca.CanSelect.IsNull && ca.CanSelect.Value == "F");
            }

        }

        /// <summary>
        /// Wired to TableGrid.CellValueChanged; it uses the manager's current row rather than the
        /// edited cell's row index.
        /// </summary>
        private void HandleColumnDependencies(object sender, EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[profile.TableAccess, ""];
            TableAccess ta = (TableAccess)cm.Current;
            HandleColumnDependencies(ta);
        }

        /// <summary>
        /// Only a non-null CanSelect of "F" forces every column's CanSelect to "F"; refreshing the
        /// column manager makes the grid show the new values. Other values leave columns untouched,
        /// but the read-only rules are reapplied in every case.
        /// </summary>
        private void HandleColumnDependencies(TableAccess ta)
        {
            if (!ta.CanSelect.IsNull)
            {
                if (ta.CanSelect.Value == "F")
                {
                    if (profile != null && profile.ColumnAccess != null)
                    {
                        foreach (ColumnAccess c in profile.ColumnAccess)
                        {
                            c.CanSelect = "F";
                        }

                        CurrencyManager cm = (CurrencyManager)this.BindingContext[profile.ColumnAccess, ""];

                        if (cm != null)
                            cm.Refresh();
                    }

                }

            }

            EnableDisableCells(ta);

        }



        /// <summary>
        /// Example: CanSelect "F" makes the Insert, Update and Delete table boxes and both field
        /// boxes read-only; "T" or null makes them all editable, overriding the designer's
        /// read-only setting on the table columns.
        /// </summary>
        private void EnableDisableCells(TableAccess ta)
        {
            tableAccessCanInsertCol.ReadOnly = !ta.CanSelect.IsNull && ta.CanSelect.Value == "F";
            tableAccessCanUpdateCol.ReadOnly = !ta.CanSelect.IsNull && ta.CanSelect.Value == "F";
            tableAccessCanDeleteCol.ReadOnly = !ta.CanSelect.IsNull && ta.CanSelect.Value == "F";

            fieldAccessCanSelectCol.ReadOnly = !ta.CanSelect.IsNull && ta.CanSelect.Value == "F";
            fieldAccessCanUpdateCol.ReadOnly = !ta.CanSelect.IsNull && ta.CanSelect.Value == "F";

            // Refresh repaints the table grid at once; Invalidate only queues a repaint of the
            // column grid.
            TableGrid.Refresh();
            ColumnGrid.Invalidate();
        }

        /// <summary>
        /// Forwards a column grid refresh request to RefreshColumnAccessAttributes subscribers.
        /// </summary>
        private void ColumnGrid_RefreshList(object sender, System.EventArgs e)
        {
            this.OnRefreshColumnAccessAttributes(EventArgs.Empty);
        }

        private void TableGrid_RefreshList(object sender, System.EventArgs e)
        {
            this.OnRefreshTableAccessAttributes(EventArgs.Empty);
        }

        /// <summary>
        /// Copying the field into a local before the null check keeps the invocation on the same
        /// delegate that was checked.
        /// </summary>
        protected virtual void OnRefreshColumnAccessAttributes(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            EventHandler handler = this.refreshColumnAccessAttributes;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnRefreshTableAccessAttributes(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            EventHandler handler = this.refreshTableAccessAttributes;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Dispatches on the grid recorded by the last cell change; the column grid carries the
        /// recorded cell directly.
        /// </summary>
        private void carryButton_Click(object sender, EventArgs e)
        {
            switch (lastGridClicked)
            {
                case (int)GRID_REF.table:
                    TableGridCarry();
                    break;
                case (int)GRID_REF.column:
                    ColumnGrid.Carry(ColumnGrid.Rows[lastRowClicked].Cells[lastColumnClicked]);
                    break;
                default:
                    ZenvitiaMessageBox.Show("You must change a checkbox on either grid before carry will function.");
                    break;
            }

        }

        /// <summary>
        /// Refuses to run while the profile has unsaved changes, raising the check-dirty notice
        /// instead, then asks the user to confirm before carrying.
        /// </summary>
        private void TableGridCarry()
        {
            string msg;
            if (this.profile.IsDirty())
            {
               msg = "The carry operation on the table access grid's select column is a batch operation and will lose any unsaved changes already made.";
               this.OnCheckDirty(new CheckDirtyEventArgs(msg));
               return;
            }

            msg = "Carrying the select column for table access is a batch operation that may take longer than a standard carry operation.  Are you sure you would like to continue.";
            System.Windows.Forms.DialogResult result;
            result = ZenvitiaMessageBox.ShowDialog(msg, System.Windows.Forms.MessageBoxButtons.YesNo);

            if (result != System.Windows.Forms.DialogResult.Yes)
                return;

            // Column identity is compared by reference: only the table Select column is sent to
            // SelectCarry with the row's table name, the profile id, the cell value and the
            // profile; any other column uses the grid's own Carry.
            if (TableGrid.Columns[lastColumnClicked] == tableAccessCanSelectCol)
            {
                NullableTypes.NullableString tableName = ((TableAccess)TableGrid.Rows[lastRowClicked].DataBoundItem).TableName;
                object val = TableGrid.Rows[lastRowClicked].Cells[lastColumnClicked].Value;
                NullableTypes.NullableInt32 profileId = profile.DatabaseAccessProfile_id;
                this.OnSelectCarry(new SelectCarryEventArgs(tableName, profileId, val, profile )); 

            }
            else
                TableGrid.Carry(TableGrid.Rows[lastRowClicked].Cells[lastColumnClicked]);
 
           
        }

        #endregion


    }
}
