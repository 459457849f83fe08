/*
 * A page for searching people and picking one. Accepting the search box raises Search; handlers
 * are expected to assign Data, and the match count is shown once they return. Choosing a row with
 * the Select button or a double-click reads the binding context's current item, stores its id and
 * name, and closes the parent form with OK.
 */
namespace Caldalix.Suite.Admin.SystemSettings
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Caldalix;
    using Caldalix.Suite.Data;
    using Caldalix.UI;
    using NullableTypes;

    /// <summary>
    /// Provides a way for the user to search the people database and select
    /// a person.
    /// </summary>
    public class PeopleSearchBrowser : AdminPage
    {
        /// <summary>
        /// The list bound to the grid; it is null until Data is set, and selection does nothing
        /// while it is null.
        /// </summary>
        IExtBindingList data = null;
        /// <summary>
        /// These stay null until a selection succeeds, so a caller that reads them after the form
        /// closes with Cancel sees null.
        /// </summary>
        NullableInt32 selectedPerson_id = null;
        NullableString selectedPersonName = null;

        private IContainer components = null;
        private ZenvitiaHintTextBox searchText;
        private ZenvitiaFieldLabel SearchLabel;
        private ZenvitiaButton CancelButton;
        private ZenvitiaButton SelectButton;
        private ZenvitiaDataGridView ListView;
        private ZenvitiaLabel statusLabel;
        private ZenvitiaDataGridViewTextBoxColumn firstNameColumn;
        private ZenvitiaDataGridViewTextBoxColumn middleNameColumn;
        private ZenvitiaDataGridViewTextBoxColumn lastNameColumn;
        private ZenvitiaDataGridViewTextBoxColumn nickNameColumn;

        /// <summary>
        /// Creates a new instance of the page.
        /// </summary>
        public PeopleSearchBrowser()
        {
            this.InitializeComponent();
            // Only the four name columns defined at setup are shown; without this, the grid would
            // add a column for every public property of the bound items.
            this.ListView.AutoGenerateColumns = false;
            this.searchText.Focus();
        }
        
        #region [ Events ]
        
        /// <summary>
        /// Raised after the user has performed a search.
        /// </summary>
        public event EventHandler Search;
        
        #endregion
        
        #region [ Properties ]
        
        /// <summary>
        /// Gets the search text.
        /// </summary>
        public string SearchText
        {
            get { return this.searchText.Text; }
        }
        
        /// <summary>
        /// Gets or sets the data stored with this object.
        /// </summary>
        public IExtBindingList Data
        {
            get { return this.data; }
            set
            {
                this.data = value;
                // Replacing the source rebinds the grid, but the status count is refreshed only
                // after a search, not here.
                this.ListView.DataSource = this.data;
            }
        }
        
        /// <summary>
        /// Gets the ID of the selected person.
        /// </summary>
        public NullableInt32 SelectedPerson_id
        {
            get { return this.selectedPerson_id; }
        }
        
        /// <summary>
        /// Gets the name of the selected person.
        /// </summary>
        public NullableString SelectedPersonName
        {
            get { return this.selectedPersonName; }
        }
        
        #endregion
        
        #region [ Methods ]
        
        /// <summary>
        /// Raises the Search event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSearch(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // With no subscriber, nothing happens, and the status label is left as it was.
            if (this.Search != null)
            {
                this.Search(this, e);
                // This runs after the handlers return, so a handler that sets Data during the
                // event gets its count shown, such as "Found 3 records" for three rows.
                this.RefreshMatchCounts();
            }
        }
        
        private void RefreshMatchCounts()
        {
            // A null list hides the label instead of showing a stale or zero count.
            this.statusLabel.Visible = this.data != null;
            if (this.data != null)
            {
                this.statusLabel.Text = "Found " + this.data.Count.ToString() + " records";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a four-row table: the label and search box, then the grid taking all spare
        /// height, then the status line, then the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.searchText = new ZenvitiaHintTextBox();
            this.ListView = new ZenvitiaDataGridView();
            this.firstNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.middleNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.lastNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.nickNameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.SearchLabel = new ZenvitiaFieldLabel();
            this.CancelButton = new ZenvitiaButton();
            this.SelectButton = new ZenvitiaButton();
            this.statusLabel = new ZenvitiaLabel();
            ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
            ZenvitiaFlowLayoutPanel flow = new ZenvitiaFlowLayoutPanel();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            ((ISupportInitialize)this.ListView).BeginInit();
            flow.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(table);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "People List";
            // 
            // table
            // 
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.Controls.Add(this.searchText, 1, 0);
            table.Controls.Add(this.ListView, 0, 1);
            table.Controls.Add(this.SearchLabel, 0, 0);
            table.Controls.Add(flow, 0, 3);
            table.Controls.Add(this.statusLabel, 0, 2);
            table.Dock = DockStyle.Fill;
            table.Location = new Point(0, 4);
            table.Name = "table";
            table.RowCount = 4;
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle());
            table.Size = new Size(456, 276);
            table.TabIndex = 0;
            // 
            // searchText
            // 
            this.searchText.AllowUnsafeSqlLiteral = false;
            this.searchText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.searchText.HintText = "Type the beginning of a name here";
            this.searchText.Location = new Point(232, 6);
            this.searchText.Name = "searchText";
            this.searchText.Size = new Size(224, 20);
            this.searchText.TabIndex = 1;
            this.searchText.Accepted += new EventHandler(this.searchText_Accepted);
            // 
            // ListView
            // 
            this.ListView.Columns.AddRange(new DataGridViewColumn[] {
                this.firstNameColumn,
                this.middleNameColumn,
                this.lastNameColumn,
                this.nickNameColumn});
            table.SetColumnSpan(this.ListView, 2);
            this.ListView.Dock = DockStyle.Fill;
            this.ListView.Location = new Point(0, 40);
            this.ListView.Margin = new Padding(0, 4, 0, 4);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new Size(456, 184);
            this.ListView.TabIndex = 2;
            this.ListView.CellDoubleClick += new DataGridViewCellEventHandler(this.ListView_CellDoubleClick);
            // 
            // firstNameColumn
            // 
            this.firstNameColumn.DataPropertyName = "FirstName";
            this.firstNameColumn.HeaderText = "First Name";
            this.firstNameColumn.Name = "firstNameColumn";
            this.firstNameColumn.ReadOnly = true;
            this.firstNameColumn.Width = 82;
            // 
            // middleNameColumn
            // 
            this.middleNameColumn.DataPropertyName = "MiddleName";
            this.middleNameColumn.HeaderText = "Middle Name";
            this.middleNameColumn.Name = "middleNameColumn";
            this.middleNameColumn.ReadOnly = true;
            this.middleNameColumn.Width = 94;
            // 
            // lastNameColumn
            // 
            this.lastNameColumn.DataPropertyName = "LastName";
            this.lastNameColumn.HeaderText = "Last Name";
            this.lastNameColumn.Name = "lastNameColumn";
            this.lastNameColumn.ReadOnly = true;
            this.lastNameColumn.Width = 83;
            // 
            // nickNameColumn
            // 
            this.nickNameColumn.DataPropertyName = "NickName";
            this.nickNameColumn.HeaderText = "Nickname";
            this.nickNameColumn.Name = "nickNameColumn";
            this.nickNameColumn.ReadOnly = true;
            this.nickNameColumn.Width = 80;
            // 
            // SearchLabel
            // 
            this.SearchLabel.AssociatedControl = this.searchText;
            this.SearchLabel.Dock = DockStyle.Fill;
            this.SearchLabel.Location = new Point(0, 0);
            this.SearchLabel.Margin = new Padding(0, 0, 4, 4);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new Size(224, 32);
            this.SearchLabel.TabIndex = 0;
            this.SearchLabel.Text = "Search:";
            // 
            // flow
            // 
            flow.AutoSize = true;
            flow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(flow, 2);
            flow.Controls.Add(this.CancelButton);
            flow.Controls.Add(this.SelectButton);
            flow.Dock = DockStyle.Fill;
            flow.FlowDirection = FlowDirection.RightToLeft;
            flow.Location = new Point(0, 253);
            flow.Margin = new Padding(0, 4, 0, 0);
            flow.Name = "flow";
            flow.Size = new Size(456, 23);
            flow.TabIndex = 4;
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton.Location = new Point(381, 0);
            this.CancelButton.Margin = new Padding(4, 0, 0, 0);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // SelectButton
            // 
            this.SelectButton.Location = new Point(298, 0);
            this.SelectButton.Margin = new Padding(4, 0, 4, 0);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new Size(75, 23);
            this.SelectButton.TabIndex = 0;
            this.SelectButton.Text = "Select";
            this.SelectButton.UseVisualStyleBackColor = true;
            this.SelectButton.Click += new EventHandler(this.SelectButton_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            table.SetColumnSpan(this.statusLabel, 2);
            this.statusLabel.Dock = DockStyle.Fill;
            this.statusLabel.Location = new Point(0, 232);
            this.statusLabel.Margin = new Padding(0, 4, 0, 4);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(456, 13);
            this.statusLabel.TabIndex = 3;
            this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.statusLabel.Visible = false;
            // 
            // PeopleSearchBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PeopleSearchBrowser";
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            ((ISupportInitialize)this.ListView).EndInit();
            flow.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        
        #region [ Event handlers ]
        
        private void searchText_Accepted(object sender, EventArgs e)
        {
            // Start the search.
            // Bubble the event up to the parent form.
            this.OnSearch(EventArgs.Empty);
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            this.SelectPerson();
        }

        /// <summary>
        /// The row index in the event is ignored; selection follows the current row of the binding.
        /// </summary>
        private void ListView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.SelectPerson();
        }

        private void SelectPerson()
        {
            if (this.data == null)
            {
                return;
            }

            // Pick up the currently selected person
            CurrencyManager rows = (CurrencyManager)this.BindingContext[this.data, String.Empty];
            // An empty list or no current row leaves any earlier selection in place and keeps the
            // form open.
            if (rows.Count == 0 || rows.Position < 0)
            {
                return;
            }
            // The list must hold Person items; any other type throws here before the cast.
            Exceptions.ThrowIfDifferentType(rows.Current, typeof(Person));
            Person selectedPerson = (Person)rows.Current;
            this.selectedPerson_id = selectedPerson.Entity_eid;
            this.selectedPersonName = selectedPerson.Name;

            // Close form
            Form parentForm = this.FindForm();
            // When the page is not hosted in a form, the selection is still stored but nothing
            // closes.
            if (parentForm != null)
            {
                parentForm.DialogResult = DialogResult.OK;
                parentForm.Close();
            }
        }
        
        #endregion
    }
}
