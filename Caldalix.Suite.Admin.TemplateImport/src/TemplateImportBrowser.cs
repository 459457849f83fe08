/*
 * Shows a grid of exported templates bound to an IList, where the user ticks an Included check
 * column whose cells hold "T" or "F" strings, and keeps the count label and import button in step
 * after each change. The Select All, Unselect All and Import buttons change no data here; they
 * raise events for the owning code to handle, and the counts are refreshed afterwards. The owner
 * sets ImportInProgress to turn the import button into a Cancel button and show the progress bar,
 * then drives that bar through IProgressDisplay. SetValueAsync lets a worker thread post progress
 * through BeginInvoke. When built with error text, that text goes to the status area on each
 * parent change.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.TemplateImport
{
    /// <summary>
    /// Allows the user to view previously exported templates and select those to be imported into this database.
    /// </summary>
    public class TemplateImportBrowser : AdminPage, IProgressDisplay
    {
        /// <summary>
        /// Set only by the two-argument constructor, so both are null with the default constructor;
        /// OnParentChanged passes them to SetStatusText on every parent change.
        /// </summary>
        readonly string errorText;
        readonly string[] errorDetails;
        /// <summary>
        /// Holds the last list given to Templates so the getter can still return it while
        /// grid.DataSource is null.
        /// </summary>
        IList templates;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateImportBrowser"/> class.
        /// </summary>
        public TemplateImportBrowser()
        {
            InitializeComponent();
            // Without this, binding a list would add a column for every public property of its
            // items; only the five designer columns are wanted, each bound by DataPropertyName.
            grid.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateImportBrowser"/> class, showing an error message rather than the list of templates.
        /// </summary>
        /// <param name="errorText">The error text.</param>
        /// <param name="errorDetails">The error details.</param>
        public TemplateImportBrowser(string errorText, string[] errorDetails)
            : this()
        {
            this.errorText = errorText;
            this.errorDetails = errorDetails;
        }

        /// <summary>
        /// Gets a value indicating whether an import is currently in progress.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if an import is in progress; otherwise, <c>false</c>.
        /// </value>
        public bool ImportInProgress
        {
            // The button caption is the only record of this state, so the "Cancel" literal here
            // must match the one the setter writes.
            get { return importTemplatesButton.Text == "Cancel"; }
            set
            {
                // While importing, the grid and both select buttons are locked, but the import
                // button stays enabled because it now acts as Cancel.
                Cursor = value ? Cursors.AppStarting : Cursors.Default;
                grid.Enabled = !value;        
                selectAllButton.Enabled = !value;
                selectNoneButton.Enabled = !value;
                importTemplatesButton.Text = value ? "Cancel" : "&Import Selected Templates";
                progress.Visible = value;
            }
        }

        // Implement IProgressDisplay.Maximum
        int IProgressDisplay.Maximum
        {
            get { return progress.Maximum; }
            set { progress.Maximum = value; }
        }

        // Implement IProgressDisplay.Minimum
        int IProgressDisplay.Minimum
        {
            get { return progress.Minimum; }
            set { progress.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the templates, usually the result of an export.
        /// </summary>
        /// <value>
        /// The templates available for import.
        /// </value>
        public IList Templates
        {
            // While bound, this returns the grid's own source, so it reflects whatever the grid
            // currently holds.
            get { return grid.DataSource == null ? templates : (IList)grid.DataSource; }
            set
            {
                templates = value;
                grid.DataSource = value;
                // Recounts straight after binding so the label and import button match the new
                // rows.
                UpdateCountControls();
            }
        }

        // Implement IProgressDisplay.Value
        int IProgressDisplay.Value
        {
            get { return progress.Value;}
            set { progress.Value = value;}
        }

        /// <summary>
        /// Runs on the UI thread as the target that SetValueAsync posts through BeginInvoke.
        /// </summary>
        void RealSetProgress(int value)
        {
            progress.Value = value;
        }

        // Implement IProgressDisplay.SetValueAsync
        void IProgressDisplay.SetValueAsync(int value)
        {
            // BeginInvoke queues the call to the control's UI thread and returns without waiting,
            // so a worker thread is not blocked; the control's handle must already exist.
            SetProgressDelegate del = RealSetProgress;
            BeginInvoke(del, value);
        }

        /// <summary>
        /// Moves the value in the Included column to all other rows in the Included column, returning how many templates
        /// are selected for import.
        /// </summary>
        /// <returns></returns>
        public int CarryIncludedColumn()
        {
            // The first row's Included cell is the source value. An empty grid returns 0 without
            // calling Carry; otherwise the count comes from grid.Carry.
            return (grid.Rows.Count == 0) ? 0 : grid.Carry(grid.Rows[0].Cells[includedColumn.Index]);
        }

        /// <summary>
        /// For a check box cell, CellContentClick fires before the new value is committed, so the
        /// edit is committed first; otherwise the count would lag one click behind.
        /// </summary>
        void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clear any error text
            SetStatusText(null, false);

            // Change the count if the included column was clicked
            if (e.ColumnIndex == includedColumn.Index)
            {
                // Update count and import button
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                UpdateCountControls();
            }
        }

        void importTemplatesButton_Click(object sender, EventArgs e)
        {
            SetStatusText(null, false);
            // One event serves both Import and Cancel; handlers can read ImportInProgress to tell
            // which one the click means.
            OnImportTemplatesOrCancel(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the <see cref="ImportTemplatesOrCancel"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnImportTemplatesOrCancel(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (ImportTemplatesOrCancel != null)
                ImportTemplatesOrCancel(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.ParentChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            // Runs before the base raises ParentChanged, so the stored error is set before any
            // ParentChanged handler runs.
            SetStatusText(errorText, errorDetails, true);
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="SelectAll"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnSelectAll(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // The finally block refreshes the counts even if a handler throws, and also when no
            // handler is subscribed.
            try
            {
                if (SelectAll != null)
                    SelectAll(this, e);
            }
            finally
            {
                UpdateCountControls();
            }
        }

        /// <summary>
        /// Raises the <see cref="SelectNone"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnSelectNone(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // As in OnSelectAll, the counts are refreshed whether or not a handler runs or throws.
            try
            {
                if (SelectNone != null)
                    SelectNone(this, e);
            }
            finally
            {
                UpdateCountControls();
            }
        }

        void selectAllButton_Click(object sender, EventArgs e)
        {
            SetStatusText(null, false);
            OnSelectAll(EventArgs.Empty);
        }

        void selectNoneButton_Click(object sender, EventArgs e)
        {
            SetStatusText(null, false);
            OnSelectNone(EventArgs.Empty);
        }

        /// <summary>
        /// Counts only run when the grid has rows; the select buttons share one enabled state that
        /// follows the row count.
        /// </summary>
        void UpdateCountControls()
        {
            // Enable/disable select all, select none
            selectAllButton.Enabled = grid.RowCount > 0;
            selectNoneButton.Enabled = selectAllButton.Enabled;

            // Update Count control
            if (selectAllButton.Enabled)
            {
                // Count templates to import
                int count = 0;
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // A row counts as selected when its Included value, as a string, starts with
                    // "T" in any case; a null value becomes an empty string and does not count.
                    // With values T, F, null and t, the count is 2 and the label reads "2 selected
                    // of 4".
                    count += Convert.ToString(row.Cells[includedColumn.Name].Value).StartsWith("T", StringComparison.InvariantCultureIgnoreCase)
                                 ? 1
                                 : 0;
                }

                // Finally update controls!
                importTemplatesButton.Enabled = count > 0;
                countLabel.Text = string.Format("{0} selected of {1}", count, grid.RowCount);
            }
            else
            {
                importTemplatesButton.Enabled = false;
                // An empty grid shows a bare "0" rather than "0 selected of 0".
                countLabel.Text = "0";
            }
        }

        /// <summary>
        /// Raised when the import or cancel button is clicked.
        /// </summary>
        public event EventHandler ImportTemplatesOrCancel;

        /// <summary>
        /// Raised when the select all button is clicked.
        /// </summary>
        public event EventHandler SelectAll;

        /// <summary>
        /// Raised when the select none button is clicked.
        /// </summary>
        public event EventHandler SelectNone;

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are left to the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            Caldalix.UI.ZenvitiaTableLayoutPanel table;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progress = new Caldalix.UI.ZenvitiaProgressBar();
            this.selectAllButton = new Caldalix.UI.ZenvitiaButton();
            this.selectNoneButton = new Caldalix.UI.ZenvitiaButton();
            this.importTemplatesButton = new Caldalix.UI.ZenvitiaButton();
            this.grid = new Caldalix.UI.ZenvitiaDataGridView();
            this.includedColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.typeColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.categoryColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.nameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.descriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.countLabel = new Caldalix.UI.ZenvitiaLabel();
            table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(table);
            // 
            // table
            // 
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            table.Controls.Add(this.progress, 2, 2);
            table.Controls.Add(this.selectAllButton, 0, 2);
            table.Controls.Add(this.selectNoneButton, 1, 2);
            table.Controls.Add(this.importTemplatesButton, 3, 2);
            table.Controls.Add(this.grid, 0, 0);
            table.Controls.Add(this.countLabel, 0, 1);
            table.Dock = System.Windows.Forms.DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 4);
            table.Name = "table";
            table.RowCount = 3;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            table.Size = new System.Drawing.Size(456, 276);
            table.TabIndex = 0;
            // 
            // progress
            // 
            this.progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progress.Location = new System.Drawing.Point(176, 256);
            this.progress.Margin = new System.Windows.Forms.Padding(4, 8, 4, 4);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(120, 16);
            this.progress.TabIndex = 6;
            this.progress.Visible = false;
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new System.Drawing.Point(0, 252);
            this.selectAllButton.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(80, 24);
            this.selectAllButton.TabIndex = 0;
            this.selectAllButton.Text = "&Select All";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // selectNoneButton
            // 
            this.selectNoneButton.Location = new System.Drawing.Point(88, 252);
            this.selectNoneButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.selectNoneButton.Name = "selectNoneButton";
            this.selectNoneButton.Size = new System.Drawing.Size(80, 24);
            this.selectNoneButton.TabIndex = 1;
            this.selectNoneButton.Text = "&Unselect All";
            this.selectNoneButton.UseVisualStyleBackColor = true;
            this.selectNoneButton.Click += new System.EventHandler(this.selectNoneButton_Click);
            // 
            // importTemplatesButton
            // 
            this.importTemplatesButton.Enabled = false;
            this.importTemplatesButton.Location = new System.Drawing.Point(304, 252);
            this.importTemplatesButton.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.importTemplatesButton.Name = "importTemplatesButton";
            this.importTemplatesButton.Size = new System.Drawing.Size(152, 24);
            this.importTemplatesButton.TabIndex = 2;
            this.importTemplatesButton.Text = "&Import Selected Templates";
            this.importTemplatesButton.UseVisualStyleBackColor = true;
            this.importTemplatesButton.Click += new System.EventHandler(this.importTemplatesButton_Click);
            // 
            // grid
            // 
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.includedColumn,
            this.typeColumn,
            this.categoryColumn,
            this.nameColumn,
            this.descriptionColumn});
            table.SetColumnSpan(this.grid, 4);
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.ItemNamePlural = null;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(456, 223);
            this.grid.TabIndex = 3;
            this.grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(grid_CellContentClick);
            // 
            // includedColumn
            // 
            this.includedColumn.DataPropertyName = "Included";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = "F";
            this.includedColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.includedColumn.FalseValue = "F";
            this.includedColumn.HeaderText = "";
            this.includedColumn.IndeterminateValue = "F";
            this.includedColumn.Name = "includedColumn";
            this.includedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.includedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.includedColumn.TrueValue = "T";
            this.includedColumn.Width = 19;
            // 
            // typeColumn
            // 
            this.typeColumn.DataPropertyName = "OutputType_cd";
            this.typeColumn.HeaderText = "Type";
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.typeColumn.Width = 56;
            // 
            // categoryColumn
            // 
            this.categoryColumn.DataPropertyName = "OutputFileType";
            this.categoryColumn.HeaderText = "Category";
            this.categoryColumn.Name = "categoryColumn";
            this.categoryColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.categoryColumn.Width = 74;
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "OutputName";
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.nameColumn.Width = 60;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.DataPropertyName = "Description";
            this.descriptionColumn.HeaderText = "Description";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.descriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.descriptionColumn.Width = 85;
            // 
            // countLabel
            // 
            this.countLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.countLabel.AutoSize = true;
            table.SetColumnSpan(this.countLabel, 4);
            this.countLabel.Location = new System.Drawing.Point(443, 231);
            this.countLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.countLabel.Name = "countLabel";
            this.countLabel.Size = new System.Drawing.Size(13, 13);
            this.countLabel.TabIndex = 5;
            this.countLabel.Text = "0";
            this.countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.countLabel.UseMnemonic = false;
            // 
            // TemplateImportBrowser
            // 
            this.Name = "TemplateImportBrowser";
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        System.ComponentModel.IContainer components;
        Caldalix.UI.ZenvitiaButton selectAllButton;
        Caldalix.UI.ZenvitiaButton selectNoneButton;
        Caldalix.UI.ZenvitiaButton importTemplatesButton;
        Caldalix.UI.ZenvitiaDataGridView grid;
        Caldalix.UI.ZenvitiaLabel countLabel;
        /// <summary>
        /// TrueValue "T" and FalseValue "F", with null and indeterminate cells shown as "F", are
        /// what the "T" prefix test in UpdateCountControls relies on; the column binds to each
        /// item's Included property.
        /// </summary>
        Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn includedColumn;
        Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn typeColumn;
        Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn categoryColumn;
        Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn nameColumn;
        Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn descriptionColumn;
        Caldalix.UI.ZenvitiaProgressBar progress;

        /// <summary>
        /// A concrete delegate type is needed because BeginInvoke takes a Delegate and cannot
        /// accept a bare method group.
        /// </summary>
        delegate void SetProgressDelegate(int value);
    }
}
