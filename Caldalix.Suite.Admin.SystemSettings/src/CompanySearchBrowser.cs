/*
 * A page for picking one company that runs no query of its own. On load and after each accepted
 * search it raises RefreshCompanies, and the owner's handler reads FilterID or FilterText and
 * assigns Companies, which becomes the grid's data source. Select, or a double-click on the grid,
 * closes the hosting form with OK. The owner then reads SelectedCompany, the current row of the
 * page's currency manager for that list.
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
    /// Lets the user search the companies by name and pick one. The list itself is filled by the
    /// owner in its <see cref="RefreshCompanies"/> handler, from <see cref="FilterID"/> (a known
    /// company) or <see cref="FilterText"/> (the beginning of a name).
    /// </summary>
    public class CompanySearchBrowser : AdminPage
    {
        /// <summary>
        /// Stays null until a RefreshCompanies handler sets it; SelectedCompany returns null until
        /// then.
        /// </summary>
        IExtBindingList companies = null;
        /// <summary>
        /// Starts Null, so the first refresh carries an id only if the owner sets FilterID before
        /// the page loads.
        /// </summary>
        NullableInt32 filterID = NullableInt32.Null;

        private IContainer components = null;
        private ZenvitiaHintTextBox searchText;
        private ZenvitiaFieldLabel SearchLabel;
        private ZenvitiaButton CancelButton;
        private ZenvitiaButton SelectButton;
        private ZenvitiaDataGridView ListView;
        private ZenvitiaDataGridViewTextBoxColumn nameColumn;
        private ZenvitiaDataGridViewTextBoxColumn federalNumberColumn;

        public CompanySearchBrowser()
        {
            this.InitializeComponent();
            // Columns come from InitializeComponent; without this the grid would add one for each
            // property of the bound items.
            this.ListView.AutoGenerateColumns = false;
            this.mainCaption = "Companies";
        }

        #region [ Events ]

        /// <summary>
        /// Raised when the page opens and after the user has typed a search; the handler sets
        /// <see cref="Companies"/>.
        /// </summary>
        public event EventHandler RefreshCompanies;

        #endregion

        #region [ Properties ]

        /// <summary>
        /// The id of a company to show; a search typed by the user clears it.
        /// </summary>
        public NullableInt32 FilterID
        {
            get { return this.filterID; }
            set { this.filterID = value; }
        }

        public string FilterText
        {
            // Read from the text box at the time of the call.
            get { return this.searchText.Text; }
        }

        public IExtBindingList Companies
        {
            get { return this.companies; }
            set
            {
                this.companies = value;
                // Assigning null empties the grid.
                this.ListView.DataSource = this.companies;
            }
        }

        /// <summary>
        /// The company of the grid's current row, or null when the list is empty.
        /// </summary>
        public object SelectedCompany
        {
            get
            {
                if (this.companies == null)
                {
                    return null;
                }
                // The currency manager for this list under the page's BindingContext, keyed by the
                // list and an empty member; its Position is the current row.
                CurrencyManager rows = (CurrencyManager)this.BindingContext[this.companies, String.Empty];
                // An empty list or a position below zero yields null.
                if (rows.Count == 0 || rows.Position < 0)
                {
                    return null;
                }
                return rows.Current;
            }
        }

        #endregion

        #region [ Methods ]

        protected virtual void OnRefreshCompanies(EventArgs e)
        {
            // Throws when e is null.
            Exceptions.ThrowIfNull(e, "e");
            // With no handler, the list keeps whatever it held.
            if (this.RefreshCompanies != null)
            {
                this.RefreshCompanies(this, e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Raised after the base load, so a FilterID set before the page is shown reaches the
            // first refresh.
            this.OnRefreshCompanies(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.searchText = new ZenvitiaHintTextBox();
            this.ListView = new ZenvitiaDataGridView();
            this.nameColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.federalNumberColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.SearchLabel = new ZenvitiaFieldLabel();
            this.CancelButton = new ZenvitiaButton();
            this.SelectButton = new ZenvitiaButton();
            ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
            ZenvitiaFlowLayoutPanel flow = new ZenvitiaFlowLayoutPanel();
            this.ContentPanel.SuspendLayout();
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
            this.HeaderLabel.Text = "Company List";
            // 
            // table
            // 
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.Controls.Add(this.SearchLabel, 0, 0);
            table.Controls.Add(this.searchText, 1, 0);
            table.Controls.Add(this.ListView, 0, 1);
            table.Controls.Add(flow, 0, 2);
            table.Dock = DockStyle.Fill;
            table.Name = "table";
            table.RowCount = 3;
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle());
            table.Size = new Size(456, 276);
            // 
            // searchText
            // 
            this.searchText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.searchText.HintText = "Type the beginning of a name here";
            this.searchText.Name = "searchText";
            this.searchText.Size = new Size(224, 20);
            this.searchText.TabIndex = 1;
            this.searchText.Accepted += new EventHandler(this.searchText_Accepted);
            // 
            // ListView
            // 
            this.ListView.Columns.AddRange(new DataGridViewColumn[] {
                this.nameColumn,
                this.federalNumberColumn});
            table.SetColumnSpan(this.ListView, 2);
            this.ListView.Dock = DockStyle.Fill;
            this.ListView.Name = "ListView";
            this.ListView.TabIndex = 2;
            this.ListView.CellDoubleClick += new DataGridViewCellEventHandler(this.ListView_CellDoubleClick);
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "Name";
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            this.nameColumn.Width = 240;
            // 
            // federalNumberColumn
            // 
            this.federalNumberColumn.DataPropertyName = "FederalNumber";
            this.federalNumberColumn.HeaderText = "Federal ID";
            this.federalNumberColumn.Name = "federalNumberColumn";
            this.federalNumberColumn.ReadOnly = true;
            this.federalNumberColumn.Width = 120;
            // 
            // SearchLabel
            // 
            this.SearchLabel.AssociatedControl = this.searchText;
            this.SearchLabel.Dock = DockStyle.Fill;
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new Size(224, 32);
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
            flow.Name = "flow";
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = DialogResult.Cancel;
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new Size(75, 23);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = "Cancel";
            // 
            // SelectButton
            // 
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new Size(75, 23);
            this.SelectButton.TabIndex = 3;
            this.SelectButton.Text = "Select";
            this.SelectButton.Click += new EventHandler(this.SelectButton_Click);
            // 
            // CompanySearchBrowser
            // 
            this.Name = "CompanySearchBrowser";
            this.ContentPanel.ResumeLayout(false);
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
            // A typed search replaces the company the page was opened with.
            this.filterID = NullableInt32.Null;
            this.OnRefreshCompanies(EventArgs.Empty);
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            this.SelectCompany();
        }

        /// <summary>
        /// The cell arguments aren't used, so a double-click anywhere in the grid selects the
        /// current row, whatever cell was clicked.
        /// </summary>
        private void ListView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.SelectCompany();
        }

        /// <summary>
        /// Closes the form with OK; the owner reads <see cref="SelectedCompany"/>, where null
        /// clears the choice.
        /// </summary>
        private void SelectCompany()
        {
            Form parentForm = this.FindForm();
            // When the page isn't on a form, nothing happens. Cancel needs no handler, because its
            // DialogResult of Cancel closes a modal form.
            if (parentForm != null)
            {
                parentForm.DialogResult = DialogResult.OK;
                parentForm.Close();
            }
        }

        #endregion
    }
}
