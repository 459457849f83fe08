/*
 * Shows the DefaultValue rows of one field in a grid whose two combo columns take their choices
 * from CalendarFields and TabFields, and leaves every change to the host. The buttons and a
 * double-click on a row raise the New, Edit, Delete and Save events; the docklet adds nothing to
 * storage itself. The host should set CalendarFields, TabFields and DefaultValues before calling
 * Bind, because Bind reads all three at that moment. After the first Bind, assigning DefaultValues
 * again rebinds the grid. Save outcomes reach the user through SetStatusText.
 */
using System;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin {
    /// <summary>
    /// The Calendar Push editor of one date field (a RuleProfileColumn or a ViewProfileColumn):
    /// lists its DefaultValue rows, each pushing the field into a calendar field (FieldName, chosen
    /// from CalendarFields) by an expression over the tab's fields (chosen from TabFields). New,
    /// Edit, Delete and Save hand the row to the host, which stores it and reloads DefaultValues.
    /// </summary>
    public class DefaultValueDocklet : AdminPage {
        protected Caldalix.UI.ZenvitiaPanel ButtonPanel;
        protected Caldalix.UI.ZenvitiaButton NewButton;
        protected Caldalix.UI.ZenvitiaButton DeleteButton;
        protected Caldalix.UI.ZenvitiaButton SaveButton;
        protected Caldalix.UI.ZenvitiaDataGridView ListView;
        private Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn FieldNameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn ExpressionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultTypeColumn;

        /// <summary>
        /// Keys into the control's Events list. Each event's add, remove and raising code use the
        /// same key, so one distinct object per event keeps each event's handlers apart.
        /// </summary>
        private object onNew = new object();
        private object onEdit = new object();
        private object onDelete = new object();
        private object onSave = new object();

        private RuleProfileColumn ruleProfileColumn;
        private ViewProfileColumn viewProfileColumn;
        /// <summary>
        /// While this is null, a click on New still raises New, but the returned row is not added
        /// to the grid.
        /// </summary>
        private IExtBindingList defaultValues;
        private IExtBindingList tabFields;
        private IExtBindingList calendarFields;

        public DefaultValueDocklet() {
            InitializeComponent();
            mainCaption = "Calendar Push";
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.ButtonPanel = new Caldalix.UI.ZenvitiaPanel();
            this.NewButton = new Caldalix.UI.ZenvitiaButton();
            this.DeleteButton = new Caldalix.UI.ZenvitiaButton();
            this.SaveButton = new Caldalix.UI.ZenvitiaButton();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.FieldNameColumn = new Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn();
            this.ExpressionColumn = new Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn();
            this.DefaultTypeColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ListView);
            this.ContentPanel.Controls.Add(this.ButtonPanel);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.SaveButton);
            this.ButtonPanel.Controls.Add(this.DeleteButton);
            this.ButtonPanel.Controls.Add(this.NewButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(89, 252);
            this.ButtonPanel.TabIndex = 1;
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(8, 0);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(75, 23);
            this.NewButton.TabIndex = 0;
            this.NewButton.Text = "New";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(8, 28);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 1;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(8, 56);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // ListView
            // 
            this.ListView.AutoGenerateColumns = false;
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FieldNameColumn,
            this.ExpressionColumn,
            this.DefaultTypeColumn});
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.Name = "ListView";
            this.ListView.ReadOnly = false;
            this.ListView.TabIndex = 0;
            this.ListView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListView_CellDoubleClick);
            // 
            // FieldNameColumn
            // 
            this.FieldNameColumn.DataPropertyName = "FieldName";
            this.FieldNameColumn.HeaderText = "Calendar Field";
            this.FieldNameColumn.Name = "FieldNameColumn";
            this.FieldNameColumn.Width = 140;
            // 
            // ExpressionColumn
            // 
            this.ExpressionColumn.DataPropertyName = "Expression";
            this.ExpressionColumn.HeaderText = "Tab Field";
            this.ExpressionColumn.Name = "ExpressionColumn";
            this.ExpressionColumn.Width = 140;
            // 
            // DefaultTypeColumn
            // 
            this.DefaultTypeColumn.DataPropertyName = "DefaultType";
            this.DefaultTypeColumn.HeaderText = "Type";
            this.DefaultTypeColumn.Name = "DefaultTypeColumn";
            this.DefaultTypeColumn.Width = 80;
            // 
            // DefaultValueDocklet
            // 
            this.Name = "DefaultValueDocklet";
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        public RuleProfileColumn RuleProfileColumn {
            get { return ruleProfileColumn; }
            set { ruleProfileColumn = value; }
        }

        public ViewProfileColumn ViewProfileColumn {
            get { return viewProfileColumn; }
            set { viewProfileColumn = value; }
        }

        /// <summary>
        /// The DefaultValue rows of the field. Setting it again (after a save or delete) rebinds
        /// the grid.
        /// </summary>
        public IExtBindingList DefaultValues {
            get { return defaultValues; }
            set {
                defaultValues = value;
                // A non-null DataSource means Bind has already run. Before that the value is only
                // stored, and the first Bind binds it.
                if (ListView.DataSource != null)
                    Bind();
            }
        }

        public IExtBindingList TabFields {
            get { return tabFields; }
            set { tabFields = value; }
        }

        public IExtBindingList CalendarFields {
            get { return calendarFields; }
            set { calendarFields = value; }
        }

        public event System.EventHandler<NewEventArgs> New {
            add { Events.AddHandler(onNew, value); }
            remove { Events.RemoveHandler(onNew, value); }
        }

        public event System.EventHandler<EditEventArgs> Edit {
            add { Events.AddHandler(onEdit, value); }
            remove { Events.RemoveHandler(onEdit, value); }
        }

        public event System.EventHandler<DeleteEventArgs> Delete {
            add { Events.AddHandler(onDelete, value); }
            remove { Events.RemoveHandler(onDelete, value); }
        }

        public event System.EventHandler<SaveEventArgs> Save {
            add { Events.AddHandler(onSave, value); }
            remove { Events.RemoveHandler(onSave, value); }
        }

        /// <summary>
        /// Fills the field lists and binds the grid to DefaultValues.
        /// </summary>
        public void Bind() {
            // Each combo shows DisplayName and writes ColumnName into the row, so FieldName and
            // Expression hold column names. The choice lists are read only here, so setting
            // TabFields or CalendarFields later changes nothing until Bind runs again.
            FieldNameColumn.DisplayMember = "DisplayName";
            FieldNameColumn.ValueMember = "ColumnName";
            FieldNameColumn.DataSource = calendarFields;
            ExpressionColumn.DisplayMember = "DisplayName";
            ExpressionColumn.ValueMember = "ColumnName";
            ExpressionColumn.DataSource = tabFields;
            ListView.DataSource = defaultValues;
        }

        /// <summary>
        /// The row the user is on, or null.
        /// </summary>
        public DefaultValue SelectedItem {
            get {
                // CurrentRow is null when the grid is empty or no cell is current.
                if (ListView.CurrentRow == null)
                    return null;
                // A row whose bound item is not a DefaultValue also yields null.
                return ListView.CurrentRow.DataBoundItem as DefaultValue;
            }
        }

        private void NewButton_Click(object sender, EventArgs e) {
            // Events holds the combined delegate of all New handlers, or null if there are none,
            // in which case the click does nothing.
            System.EventHandler<NewEventArgs> handler = (System.EventHandler<NewEventArgs>)Events[onNew];
            if (handler == null)
                return;
            NewEventArgs args = new NewEventArgs();
            // Handlers run in the order they subscribed and share one args object, so a later
            // handler sees the Cancel and Data set by an earlier one.
            handler(this, args);
            // The host hands the new row back in Data; it joins the list and becomes current.
            if (args.Cancel || args.Data == null || defaultValues == null)
                return;
            defaultValues.Add(args.Data);
            // Mono links the grid's columns to the rows' properties only as DataSource is set, and an
            // empty list has none to link; the grid is bound again with the new row in it.
            ListView.DataSource = null;
            ListView.DataSource = defaultValues;
            // IndexOf finds the new row wherever Add placed it. For example, if two rows held
            // indexes 0 and 1 and the new row lands at index 2, cell 0 of grid row 2 becomes
            // current, and SelectedItem then returns the new row.
            ListView.CurrentCell = ListView.Rows[defaultValues.IndexOf(args.Data)].Cells[0];
        }

        private void ListView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            System.EventHandler<EditEventArgs> handler = (System.EventHandler<EditEventArgs>)Events[onEdit];
            // A double-click with no DefaultValue under the cursor, such as on an empty grid,
            // raises nothing.
            if (handler == null || SelectedItem == null)
                return;
            EditEventArgs args = new EditEventArgs();
            args.Data = SelectedItem;
            handler(this, args);
        }

        private void DeleteButton_Click(object sender, EventArgs e) {
            System.EventHandler<DeleteEventArgs> handler = (System.EventHandler<DeleteEventArgs>)Events[onDelete];
            if (handler == null)
                return;
            DeleteEventArgs args = new DeleteEventArgs();
            // Unlike Edit, Delete is raised even when SelectedItem is null, and handlers then
            // receive null Data.
            args.Data = SelectedItem;
            handler(this, args);
        }

        /// <summary>
        /// Ends the grid edit and hands the current row to the Save handlers; a server error is
        /// shown in the status line.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e) {
            // Clearing the status first keeps an earlier result from standing next to this save.
            SetStatusText("", false);
            // Commits the cell being edited into its bound row, so the handlers read the value the
            // user has just chosen.
            ListView.EndEdit();
            System.EventHandler<SaveEventArgs> handler = (System.EventHandler<SaveEventArgs>)Events[onSave];
            if (handler == null)
                return;
            SaveEventArgs args = new SaveEventArgs();
            args.Data = SelectedItem;
            try {
                handler(this, args);
                // A handler that sets Cancel suppresses the success text and leaves the status
                // empty.
                if (!args.Cancel)
                    SetStatusText("Data saved", false);
            } catch (Caldalix.Suite.ServerLogicException exception) {
                TraceUtil.TraceException(exception, true);
                SetStatusText("Problem saving data: " + exception.Message, true);
            }
        }
    }
}
