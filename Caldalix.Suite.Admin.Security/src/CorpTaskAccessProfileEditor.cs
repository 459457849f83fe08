/*
 * Edits one access profile through its description text box and a grid of task rows. The host
 * supplies the profile through SetData and the level list through AvailableRights, and both must
 * be in place before Bind. Bind ties the text box and grid to the profile and hands the grid, the
 * level list and two columns to an AccessLevelSelectionService. A row's level changes in two ways:
 * picking a menu item sets the current row to the item's Tag, and a toggle event steps the row to
 * the next entry in rights. The Carry button passes the current row's Access cell to the grid's
 * Carry method.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite;
namespace Caldalix.Suite.Admin.Security{
    /// <summary>
    /// Edits one CorpTaskAccessProfile: its Description in the text box and its Details list in the
    /// grid, one row per task with its access level.
    /// </summary>
    public class CorpTaskAccessProfileEditor : Caldalix.Suite.Admin.AdminEditor {
        private Caldalix.UI.ZenvitiaTextBox DescriptionText;
        private Caldalix.UI.ZenvitiaDataGridView AccessGrid;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn NameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn AccessColumn;
        /// <summary>
        /// Read-only image column bound to each row's ToggleImage; it is handed to the selection
        /// service together with AccessColumn.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn ToggleColumn;
        private Caldalix.UI.ZenvitiaButton carryButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public event EventHandler<EditEventArgs> ToggleAccessLevel;

        private CorpTaskAccessProfile profile;
        /// <summary>
        /// Plain-string copy of AvailableRights, whose order is the order that toggling steps
        /// through.
        /// </summary>
        private string[] rights;
        /// <summary>
        /// Built anew in Bind and subscribed to for both of its events.
        /// </summary>
        private AccessLevelSelectionService accessLevelSelectionService;

        public CorpTaskAccessProfileEditor()
            : base() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            mainCaption = "Properties";

            // Only the three designer columns are shown, and each binds to a row property through
            // its DataPropertyName.
            this.AccessGrid.AutoGenerateColumns = false;            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.AccessGrid = new Caldalix.UI.ZenvitiaDataGridView();
            this.NameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.AccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.carryButton = new Caldalix.UI.ZenvitiaButton();
            Caldalix.UI.ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
            Caldalix.UI.ZenvitiaFieldLabel descriptionLabel = new ZenvitiaFieldLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).BeginInit();
            table.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.carryButton);
            this.ButtonPanel.Location = new System.Drawing.Point(412, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(89, 268);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            this.ClientPanel.Size = new System.Drawing.Size(412, 236);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(412, 32);
            this.messageLabel.Size = new System.Drawing.Size(412, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 72);
            this.ContentPanel.Size = new System.Drawing.Size(501, 272);
            this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
            this.NoDataLabel.Size = new System.Drawing.Size(501, 40);
            this.HeaderPanel.Size = new System.Drawing.Size(501, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(501, 344);
            // 
            // TopPanel
            // 
            this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
            this.TopPanel.Size = new System.Drawing.Size(501, 32);
            this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
            this.HeaderLabel.Size = new System.Drawing.Size(489, 20);
            // 
            // DescriptionText
            // 
            this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionText.Location = new System.Drawing.Point(72, 6);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(340, 20);
            this.DescriptionText.TabIndex = 1;
            // 
            // AccessGrid
            // 
            this.AccessGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.AccessColumn,
            this.ToggleColumn});
            table.SetColumnSpan(this.AccessGrid, 2);
            this.AccessGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccessGrid.Location = new System.Drawing.Point(0, 32);
            this.AccessGrid.Name = "AccessGrid";
            this.AccessGrid.RowTemplate.Height = 18;
            this.AccessGrid.Size = new System.Drawing.Size(412, 204);
            this.AccessGrid.TabIndex = 2;
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = "CorpTaskName";
            this.NameColumn.HeaderText = "Wizard";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NameColumn.Width = 65;
            // 
            // AccessColumn
            // 
            this.AccessColumn.DataPropertyName = "AccessLevel";
            this.AccessColumn.HeaderText = "Access";
            this.AccessColumn.Name = "AccessColumn";
            this.AccessColumn.ReadOnly = true;
            this.AccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.AccessColumn.Width = 67;
            // 
            // ToggleColumn
            // 
            this.ToggleColumn.DataPropertyName = "ToggleImage";
            this.ToggleColumn.HeaderText = "";
            this.ToggleColumn.Name = "ToggleColumn";
            this.ToggleColumn.ReadOnly = true;
            this.ToggleColumn.Width = 5;
            // 
            // table
            // 
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            table.Controls.Add(this.AccessGrid, 0, 1);
            table.Controls.Add(this.DescriptionText, 1, 0);
            table.Controls.Add(descriptionLabel, 0, 0);
            table.Dock = DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 2;
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            table.Size = new System.Drawing.Size(412, 236);
            table.TabIndex = 0;
            // 
            // descriptionLabel
            // 
            descriptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            descriptionLabel.Location = new System.Drawing.Point(0, 0);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(64, 32);
            descriptionLabel.TabIndex = 0;
            descriptionLabel.Text = "Description:";
            // 
            // carryButton
            // 
            this.carryButton.Location = new System.Drawing.Point(8, 40);
            this.carryButton.Name = "carryButton";
            this.carryButton.Size = new System.Drawing.Size(75, 23);
            this.carryButton.TabIndex = 2;
            this.carryButton.Text = "Carry";
            this.carryButton.UseVisualStyleBackColor = true;
            this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
            // 
            // CorpTaskAccessProfileEditor
            // 
            this.Name = "CorpTaskAccessProfileEditor";
            this.Size = new System.Drawing.Size(501, 352);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).EndInit();
            table.ResumeLayout(false);
            table.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void SetData(object data) {
            base.SetData(data);            
            // Any other data leaves the previous profile in place, and Bind uses profile without a
            // check.
            if (data is CorpTaskAccessProfile) {
                this.profile = (CorpTaskAccessProfile)data;
            }
        }

        protected override void Bind() {
            base.Bind();
            // AvailableRights must be set before this runs, because the selection service and the
            // toggle handler both use rights.
            this.DescriptionText.DataBindings.Add("SafeStringBind", this.profile, "Description");
            // Each row of Details fills the three columns by DataPropertyName: CorpTaskName,
            // AccessLevel and ToggleImage.
            this.AccessGrid.DataSource = this.profile.Details;

            accessLevelSelectionService = new AccessLevelSelectionService(
                    this.AccessGrid,
                    this.rights,
                    this.AccessColumn,
                    this.ToggleColumn);

            accessLevelSelectionService.AccessLevelMenuItemSelected += new EventHandler(ChangeAccessSelection);
            accessLevelSelectionService.ToggleAccessLevel += new EventHandler<EditEventArgs>(accessLevelSelectionService_ToggleAccessLevel);
        }

        public NullableString[] AvailableRights {
            set {
                // A null list keeps the rights already set.
                if (value == null) {
                    return;
                }
                // Each assignment replaces the whole list rather than adding to it.
                rights = new string[value.Length];
                for (int i=0; i < value.Length; i++) {
                    rights[i] = value[i].Value;
                }
            }
        }

        private void ChangeAccessSelection(object sender, EventArgs e) {
            // Senders that are not a Menu are ignored.
            if (sender is Menu) {
                Menu menu = (Menu)sender;
                // The binding context's current position for the grid's data source is taken as
                // the row being edited.
                CurrencyManager currencyManager =
                    (CurrencyManager)this.BindingContext[this.AccessGrid.DataSource, ""];                

                // The chosen menu's Tag holds the level string, which is applied to the grid's
                // current row.
                string toggleValue = (string)menu.Tag;

                CorpTaskAccess detail = (CorpTaskAccess)currencyManager.Current;
                // With no current row, nothing changes.
                if (detail == null) {
                    return;
                }

                detail.AccessLevel = (NullableString)toggleValue;

                // The level is set on the row object directly, so the grid is refreshed to show
                // it.
                currencyManager.Refresh();
            }
        }

        /// <summary>
        /// Steps to the next level in rights and wraps at the end, so with rights {"A","B","C"} a
        /// level of "C" becomes "A".
        /// </summary>
        private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e) {
            Exceptions.ThrowIfDifferentType(e.Data, typeof(CorpTaskAccess));
            CorpTaskAccess access = (CorpTaskAccess)e.Data;

            //  Get the index of the current access level:
            string currentLevel = access.AccessLevel.IsNull ? "" : access.AccessLevel.Value;
            // A null level or one not in the list becomes the first entry, so rights must not be
            // empty.
            int currentIndex = 0;

            for (int i = 0; i < this.rights.Length; i++) {
                if (this.rights[i] == currentLevel) {
                    // With duplicates, the first match decides, so with rights {"A","B","A"} a
                    // level of "A" always becomes "B" and the third entry is never reached by
                    // toggling.
                    currentIndex = (i + 1) % this.rights.Length;
                    break;
                }
            }

            // Unlike ChangeAccessSelection, this path sets the level on the row object without
            // calling Refresh on a currency manager.
            access.AccessLevel = (NullableString)this.rights[currentIndex];
        }

        private void carryButton_Click(object sender, EventArgs e) {
            // Passes the current row's Access cell to Carry, whatever column is selected.
            if (this.AccessGrid.CurrentCellAddress.Y < 0) {
                // CurrentCellAddress.Y is -1 when no cell is current, and in that case nothing is
                // carried.
                return;
            }
            this.AccessGrid.Carry(this.AccessGrid.Rows[this.AccessGrid.CurrentCellAddress.Y].Cells[this.AccessColumn.Index]);
        }        
    }
}
