/*
 * Shows a program's users in an admin grid with their inherited, override and cumulative access
 * levels. It lets the operator change a row's level from a menu or a toggle cell, or copy one
 * row's override to the rows below it. The constructor fills in the grid, the three access options
 * and the two access columns. PrepareForDisplay must run afterwards to build the
 * AccessLevelSelectionService, whose menu and toggle events lead to ChangeAccessSelection and the
 * toggle handler. Each change asks the OnAccessLevelChanged subscriber for a cumulative level and
 * stores it on a row. Filtering is not done here: several UI and list events raise Filter, and a
 * list assigned to FilteredUsers becomes the grid's Data.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Caldalix.Suite.Data;
using NullableTypes;
using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Security
{
    /// <summary>
    /// Works on the Data, AdminGrid, SelectedItem and BindingContext inherited from
    /// AdminGridBrowser. Every path that changes rows reads or refreshes them through the
    /// CurrencyManager for (Data, "").
    /// </summary>
    public class ProgramUserAccessBrowser : AdminGridBrowser
    {
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaButton CarryButton;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn UserNameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn LoginNameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn InheritedAccessColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn OverrideAccessColumn;
        private Caldalix.UI.ZenvitiaPanel filterPanel;
        private Caldalix.UI.ZenvitiaHintTextBox filterText;
        private Caldalix.UI.ZenvitiaLabel filterLabel;
        private Caldalix.UI.ZenvitiaCheckBox inactiveCheck;
        private Caldalix.UI.ZenvitiaLabel showInactiveLabel;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel2;
        /// <summary>
        /// The grid handed to the base as AdminGrid. It shows the user, inherited, override,
        /// toggle-image and cumulative columns in that order.
        /// </summary>
        private Caldalix.UI.ZenvitiaDataGridView ListView;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn1;
        /// <summary>
        /// Bound to OverrideAccessLevel. The constructor stores it in accessColumn for the
        /// selection service.
        /// </summary>
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn ToggleImageColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn CumulativeAccessColumn;
        private Caldalix.UI.ZenvitiaPanel countPanel;
        private Caldalix.UI.ZenvitiaLabel filterCountLabel;

        public ProgramUserAccessBrowser()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The order here is the toggle order, and PrepareForDisplay hands this array to the
            // selection service.
            accessOptions = new string[3];
            accessOptions[0] = "Allow";
            accessOptions[1] = "Deny";
            accessOptions[2] = "Unspecified";

            mainCaption = "Users";
            isEditable = true;
            // AdminGrid must be set before PrepareForDisplay, which passes it to the service.
            base.AdminGrid = ListView;

            // These protected fields are read only when PrepareForDisplay builds the service, so
            // any change to them must come before that call.
            accessColumn = zenvitiaDataGridViewTextBoxColumn2;
            toggleColumn = ToggleImageColumn;
        }

        #region Declaration

        /// <summary>
        /// The toggle handler compares each entry with == against the row's level, so matching is
        /// exact and case-sensitive. The array's length is the modulus of the toggle cycle.
        /// </summary>
        protected string[] accessOptions;
        /// <summary>
        /// Null until PrepareForDisplay runs.
        /// </summary>
        private AccessLevelSelectionService accessLevelSelectionService;
        protected Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn accessColumn;
        protected System.Windows.Forms.DataGridViewColumn toggleColumn;

        #endregion Declaration

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Events

        /// <summary>
        /// Per-instance key for this event in the Events list.
        /// </summary>
        protected object onAccessLevelChanged = new object();


        /// <summary>
        /// Designer layout: the filter panel is docked top, the count panel bottom, and the grid
        /// fills the space between them. Save is shown, New, Delete and HorizRule are hidden, and
        /// Carry is added to the button panel. Sort mode is Programmatic on the text columns, so
        /// clicking a header does not sort the grid by itself.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CarryButton = new Caldalix.UI.ZenvitiaButton();
            this.UserNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.LoginNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.InheritedAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.OverrideAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.filterPanel = new Caldalix.UI.ZenvitiaPanel();
            this.filterText = new Caldalix.UI.ZenvitiaHintTextBox();
            this.filterLabel = new Caldalix.UI.ZenvitiaLabel();
            this.inactiveCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.showInactiveLabel = new Caldalix.UI.ZenvitiaLabel();
            this.countPanel = new Caldalix.UI.ZenvitiaPanel();
            this.filterCountLabel = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaPanel2 = new Caldalix.UI.ZenvitiaPanel();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.zenvitiaDataGridViewTextBoxColumn1 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.zenvitiaDataGridViewTextBoxColumn2 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.CumulativeAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.countPanel.SuspendLayout();
            this.zenvitiaPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Visible = true;
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.zenvitiaPanel2);
            this.GridClientPanel.Controls.Add(this.countPanel);
            this.GridClientPanel.Controls.Add(this.filterPanel);
            this.GridClientPanel.Size = new System.Drawing.Size(364, 272);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CarryButton);
            this.ButtonPanel.Location = new System.Drawing.Point(364, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 272);
            this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CarryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Visible = false;
            // 
            // NewButton
            // 
            this.NewButton.Visible = false;
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(68, 2);
            this.HorizRule.Visible = false;
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(65, 2);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(452, 276);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(452, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
            this.HeaderPanel.Size = new System.Drawing.Size(452, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Location = new System.Drawing.Point(2, 10);
            this.MainPanel.Size = new System.Drawing.Size(452, 340);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(452, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(444, 16);
            this.HeaderLabel.Text = "User Access";
            // 
            // CarryButton
            // 
            this.CarryButton.Location = new System.Drawing.Point(8, 72);
            this.CarryButton.Name = "CarryButton";
            this.CarryButton.Size = new System.Drawing.Size(72, 23);
            this.CarryButton.TabIndex = 0;
            this.CarryButton.Text = "Carry";
            this.CarryButton.Click += new System.EventHandler(this.CarryButton_Click);
            // 
            // UserNameColumn
            // 
            this.UserNameColumn.DataPropertyName = "UserName";
            this.UserNameColumn.HeaderText = "User Name";
            this.UserNameColumn.Name = "UserNameColumn";
            this.UserNameColumn.ReadOnly = true;
            this.UserNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // LoginNameColumn
            // 
            this.LoginNameColumn.DataPropertyName = "LoginName";
            this.LoginNameColumn.HeaderText = "Login Name";
            this.LoginNameColumn.Name = "LoginNameColumn";
            this.LoginNameColumn.ReadOnly = true;
            this.LoginNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.LoginNameColumn.Visible = false;
            // 
            // InheritedAccessColumn
            // 
            this.InheritedAccessColumn.DataPropertyName = "InheritedAccessLevel";
            this.InheritedAccessColumn.HeaderText = "Inherited Access";
            this.InheritedAccessColumn.Name = "InheritedAccessColumn";
            this.InheritedAccessColumn.ReadOnly = true;
            this.InheritedAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // OverrideAccessColumn
            // 
            this.OverrideAccessColumn.DataPropertyName = "OverrideAccess";
            this.OverrideAccessColumn.HeaderText = "Override Access";
            this.OverrideAccessColumn.Name = "OverrideAccessColumn";
            this.OverrideAccessColumn.ReadOnly = true;
            this.OverrideAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.filterText);
            this.filterPanel.Controls.Add(this.filterLabel);
            this.filterPanel.Controls.Add(this.inactiveCheck);
            this.filterPanel.Controls.Add(this.showInactiveLabel);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(364, 28);
            this.filterPanel.TabIndex = 25;
            // 
            // filterText
            // 
            this.filterText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filterText.HintText = "Type the beginning of a user name here";
            this.filterText.Location = new System.Drawing.Point(37, 4);
            this.filterText.Margin = new System.Windows.Forms.Padding(4, 6, 0, 4);
            this.filterText.Name = "filterText";
            this.filterText.Size = new System.Drawing.Size(265, 20);
            this.filterText.TabIndex = 4;
            this.filterText.Accepted += new System.EventHandler(this.filterText_Accepted);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new System.Drawing.Point(4, 7);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(32, 13);
            this.filterLabel.TabIndex = 2;
            this.filterLabel.Text = "Filter:";
            // 
            // inactiveCheck
            // 
            this.inactiveCheck.AutoSize = true;
            this.inactiveCheck.Location = new System.Drawing.Point(342, 7);
            this.inactiveCheck.Name = "inactiveCheck";
            this.inactiveCheck.Size = new System.Drawing.Size(15, 14);
            this.inactiveCheck.TabIndex = 1;
            this.inactiveCheck.UseVisualStyleBackColor = true;
            this.inactiveCheck.Visible = false;
            this.inactiveCheck.CheckedChanged += new System.EventHandler(this.inactiveCheck_CheckedChanged);
            // 
            // showInactiveLabel
            // 
            this.showInactiveLabel.AutoSize = true;
            this.showInactiveLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.showInactiveLabel.Location = new System.Drawing.Point(268, 7);
            this.showInactiveLabel.Name = "showInactiveLabel";
            this.showInactiveLabel.Size = new System.Drawing.Size(77, 13);
            this.showInactiveLabel.TabIndex = 0;
            this.showInactiveLabel.Text = "Show inactive:";
            this.showInactiveLabel.Visible = false;
            // 
            // countPanel
            // 
            this.countPanel.Controls.Add(this.filterCountLabel);
            this.countPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.countPanel.Location = new System.Drawing.Point(0, 256);
            this.countPanel.Name = "countPanel";
            this.countPanel.Size = new System.Drawing.Size(364, 16);
            this.countPanel.TabIndex = 27;
            // 
            // filterCountLabel
            // 
            this.filterCountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterCountLabel.Location = new System.Drawing.Point(0, 0);
            this.filterCountLabel.Name = "filterCountLabel";
            this.filterCountLabel.Size = new System.Drawing.Size(364, 16);
            this.filterCountLabel.TabIndex = 0;
            this.filterCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zenvitiaPanel2
            // 
            this.zenvitiaPanel2.Controls.Add(this.ListView);
            this.zenvitiaPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenvitiaPanel2.Location = new System.Drawing.Point(0, 28);
            this.zenvitiaPanel2.Name = "zenvitiaPanel2";
            this.zenvitiaPanel2.Size = new System.Drawing.Size(364, 228);
            this.zenvitiaPanel2.TabIndex = 28;
            // 
            // ListView
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(222)))), ((int)(((byte)(217)))));
            this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionColumn,
            this.zenvitiaDataGridViewTextBoxColumn1,
            this.zenvitiaDataGridViewTextBoxColumn2,
            this.ToggleImageColumn,
            this.CumulativeAccessColumn});
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(364, 228);
            this.ListView.TabIndex = 25;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.DataPropertyName = "UserName";
            this.DescriptionColumn.HeaderText = "User";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DescriptionColumn.Width = 54;
            // 
            // zenvitiaDataGridViewTextBoxColumn1
            // 
            this.zenvitiaDataGridViewTextBoxColumn1.DataPropertyName = "InheritedAccessLevel";
            this.zenvitiaDataGridViewTextBoxColumn1.HeaderText = "Inherited Access";
            this.zenvitiaDataGridViewTextBoxColumn1.Name = "zenvitiaDataGridViewTextBoxColumn1";
            this.zenvitiaDataGridViewTextBoxColumn1.ReadOnly = true;
            this.zenvitiaDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.zenvitiaDataGridViewTextBoxColumn1.Width = 111;
            // 
            // zenvitiaDataGridViewTextBoxColumn2
            // 
            this.zenvitiaDataGridViewTextBoxColumn2.DataPropertyName = "OverrideAccessLevel";
            this.zenvitiaDataGridViewTextBoxColumn2.HeaderText = "Override Access";
            this.zenvitiaDataGridViewTextBoxColumn2.Name = "zenvitiaDataGridViewTextBoxColumn2";
            this.zenvitiaDataGridViewTextBoxColumn2.ReadOnly = true;
            this.zenvitiaDataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.zenvitiaDataGridViewTextBoxColumn2.Width = 110;
            // 
            // ToggleImageColumn
            // 
            this.ToggleImageColumn.DataPropertyName = "ToggleImage";
            this.ToggleImageColumn.HeaderText = "";
            this.ToggleImageColumn.Name = "ToggleImageColumn";
            this.ToggleImageColumn.ReadOnly = true;
            this.ToggleImageColumn.Width = 5;
            // 
            // CumulativeAccessColumn
            // 
            this.CumulativeAccessColumn.DataPropertyName = "CumulativeAccessLevel";
            this.CumulativeAccessColumn.HeaderText = "Cumulative Access";
            this.CumulativeAccessColumn.Name = "CumulativeAccessColumn";
            this.CumulativeAccessColumn.ReadOnly = true;
            this.CumulativeAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CumulativeAccessColumn.Width = 122;
            // 
            // ProgramUserAccessBrowser
            // 
            this.Name = "ProgramUserAccessBrowser";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.countPanel.ResumeLayout(false);
            this.zenvitiaPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Kept in the component's Events list under onAccessLevelChanged rather than in a delegate
        /// field. With no subscriber, both the reset path and the carry loop skip recalculation,
        /// and cumulative levels stay as they were.
        /// </summary>
        public event CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
        {
            add
            {
                Events.AddHandler(onAccessLevelChanged, value);
            }
            remove
            {
                Events.RemoveHandler(onAccessLevelChanged, value);
            }
        }

        /// <summary>
        /// Call after construction; the service is built from AdminGrid, accessOptions,
        /// accessColumn and toggleColumn as they stand at this point.
        /// </summary>
        public void PrepareForDisplay()
        {
            // The service receives the grid, the options and both columns as they stand now, so
            // later changes to those fields do not reach it.
            accessLevelSelectionService = new AccessLevelSelectionService(
                AdminGrid, accessOptions, accessColumn, toggleColumn);
            // Menu choices go to ChangeAccessSelection, and toggle clicks go to the cycling
            // handler below.
            accessLevelSelectionService.AccessLevelMenuItemSelected +=
                new EventHandler(ChangeAccessSelection);
            accessLevelSelectionService.ToggleAccessLevel +=
                new EventHandler<EditEventArgs>(accessLevelSelectionService_ToggleAccessLevel);
        }

        /// <summary>
        /// Cycles the override through accessOptions in array order: "Deny" sits at index 1, so (1
        /// + 1) % 3 = 2 gives "Unspecified", and "Unspecified" wraps to 0, "Allow". A null or
        /// unrecognised level leaves selIndex at 0 and becomes "Allow".
        /// </summary>
        private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e)
        {
            // Throws unless the row is a Program_Users, so the cast below cannot fail.
            Exceptions.ThrowIfDifferentType(e.Data, typeof(Program_Users));
            Program_Users item = (Program_Users)e.Data;
            String currentLevel = item.AccessLevel.IsNull ? 
                "" :item.AccessLevel.Value;
            int selIndex = 0;
            for (int i = 0; i < accessOptions.Length; i++)
            {
                if (accessOptions[i] == currentLevel)
                {
                    selIndex = (i + 1) % accessOptions.Length;
                    break;
                }
            }
            item.AccessLevel = accessOptions[selIndex];
            // The recalculation takes its ids from the binding's current row, with the level just
            // assigned here.
            ResetCumulativeAccessLevel(item);
        }

        /// <summary>
        /// Sets the selected row's AccessLevel to the level carried by the clicked menu, then
        /// recalculates its cumulative access.
        /// </summary>
        private void ChangeAccessSelection(object sender, EventArgs e)
        {
            // Only menu clicks are handled; the menu's Tag holds the access level string.
            if (sender is Menu)
            {
                string accessLevel = (string)((Menu)sender).Tag;
                // The explicit cast throws if the selection is some other type; a null selection
                // returns before anything changes.
                Program_Users item = (Program_Users)SelectedItem;
                if (item == null)
                {
                    return;
                }
                item.AccessLevel = accessLevel;
                ResetCumulativeAccessLevel(item);
                // Refresh makes the bound grid show the changed row.
                CurrencyManager manager = (CurrencyManager)BindingContext[Data, ""];
                // Refreshing here repaints the grid after ResetCumulativeAccessLevel has already
                // refreshed it.
                manager.Refresh();
            }
        }


        /// <summary>
        /// Recalculates cumulative access for the currency manager's current row, using the level
        /// just set on pu. Callers assign pu.AccessLevel first, so its Value is present. Without a
        /// handler or a current Program_Users row, nothing changes.
        /// </summary>
        private void ResetCumulativeAccessLevel(Caldalix.Suite.Data.Program_Users pu)
        {
            if (Events[onAccessLevelChanged] != null)
            {

                // Obtain a pointer to the event handler first.
                CumulativeAccessCalculatorEventHandler myEvent =
                    (CumulativeAccessCalculatorEventHandler)Events[onAccessLevelChanged];
                Caldalix.Suite.Data.Program_Users pu2 = null;

                CurrencyManager manager = (CurrencyManager)BindingContext[Data, ""];
                // When the current item is missing or not a Program_Users, pu2 stays null and the
                // method returns without raising the event.
                if (manager.Current is Caldalix.Suite.Data.Program_Users)
                {
                    pu2 = (Caldalix.Suite.Data.Program_Users)manager.Current;
                }
                if (pu2 == null)
                {
                    return;
                }

                // Then trigger the event handler if not null:                
                CumulativeAccessCalculatorEventArgs e = new CumulativeAccessCalculatorEventArgs();
                // The ids come from the current row and the level from pu; the handler writes its
                // answer into e.
                myEvent(pu2.User_id.Value, pu2.Attribute_id.Value, pu.AccessLevel.Value, e);
                // The result is written to the current row pu2, and pu's own cumulative level is
                // not set here.
                pu2.CumulativeAccessLevel = e.CumulativeAccessLevel;
                manager.Refresh();
            }
        }

        /// <summary>
        /// Copies the current row's override to every row after it, in Data order; rows above are
        /// untouched. On the last row the loop does not run.
        /// </summary>
        private void CarryButton_Click(object sender, EventArgs e)
        {
            CurrencyManager manager = (CurrencyManager)BindingContext[Data, ""];
            // Position is -1 when no row is current, for example on an empty list, and then
            // nothing is carried.
            Int32 position = manager.Position;
            if (position < 0)
            {
                return;
            }
            // A null override is carried down as the literal "Unspecified".
            String accessLevel = ((Program_Users)this.Data[position]).OverrideAccessLevel.IsNull ?
                "Unspecified" : ((Program_Users)this.Data[position]).OverrideAccessLevel.Value;
            // For example, with five rows and position 2, rows 3 and 4 receive the level, and rows
            // 0 to 2 keep theirs.
            for (int i = (position + 1); i < this.Data.Count; i++)
            {
                Program_Users pu = ((Program_Users)this.Data[i]);
                pu.OverrideAccessLevel = accessLevel;

                // Cumulative access is recalculated only while a handler is attached; otherwise
                // only the override changes.
                if (Events[onAccessLevelChanged] != null)
                {

                    // Obtain a pointer to the event handler first.
                    CumulativeAccessCalculatorEventHandler myEvent =
                        (CumulativeAccessCalculatorEventHandler)Events[onAccessLevelChanged];

                    // Then trigger the event handler if not null:                
                    CumulativeAccessCalculatorEventArgs myEventArgs = new CumulativeAccessCalculatorEventArgs();
                    // Unlike ResetCumulativeAccessLevel, each row is calculated with its own ids
                    // and the carried level.
                    myEvent(pu.User_id.Value, pu.Attribute_id.Value, accessLevel, myEventArgs);
                    pu.CumulativeAccessLevel = myEventArgs.CumulativeAccessLevel;
                }
            }
            // One refresh after the loop, so the grid repaints once for all changed rows.
            manager.Refresh();
        }
        #endregion Events



        private void filterText_Accepted(object sender, EventArgs e)
        {
            // Accepting the text does not filter anything here. It only raises Filter so that a
            // subscriber can rebuild FilteredUsers.
            OnFilter(EventArgs.Empty);
        }

        /// <summary>
        /// Raised when the filter text is accepted, when the inactive checkbox changes, when
        /// AllUsers is assigned, and on any change to that list.
        /// </summary>
        public event System.EventHandler Filter;
        /// <summary>
        /// EventArgs.Empty carries no criteria; the current settings are exposed through FilterText
        /// and ShowActiveUsersOnly.
        /// </summary>
        protected virtual void OnFilter(EventArgs e)
        {
            if (Filter != null)
                Filter(this, e);
        }

        /// <summary>
        /// Reading returns the grid's current Data, which may be either a filtered list or the full
        /// list.
        /// </summary>
        public Caldalix.IExtBindingList FilteredUsers
        {
            get
            {
                return Data;
            }
            // Setting the list also rewrites the count text.
            set
            {
                Data = value;
                UpdateFilterLabel();
            }
        }

        /// <summary>
        /// The raw text as typed. Any trimming or matching is up to the Filter subscriber.
        /// </summary>
        public String FilterText
        {
            get
            {
                return filterText.Text;
            }
        }

        /// <summary>
        /// The designer hides the checkbox, so this stays true unless inactiveCheck is checked from
        /// code.
        /// </summary>
        public bool ShowActiveUsersOnly
        {
            get
            {
                return !inactiveCheck.Checked;
            }
        }

        /// <summary>
        /// The text is rewritten only when the grid's DataSource is an IList. Otherwise the
        /// previous text stays, though visibility is still recalculated.
        /// </summary>
        private void UpdateFilterLabel()
        {
            if (ListView.DataSource is IList)
            {
                // For example, "Filtered to 1 active user" or "Filtered to 3 active users".
                filterCountLabel.Text = String.Format("Filtered to {0} {1}user{2}",
                    Data.Count, 
                    ShowActiveUsersOnly ? "active " : String.Empty,
                    Data.Count == 1 ? String.Empty : "s");
            }
            // Shown only when there is data and either active-only filtering or non-blank filter
            // text applies.
            countPanel.Visible = (Data != null && (ShowActiveUsersOnly ||
                ZenvitiaUtil.EmptyStringToNull(FilterText) != null));
        }


        /// <summary>
        /// The unfiltered source list. Only this list is watched for changes, not the filtered
        /// Data.
        /// </summary>
        private IExtBindingList allUsers;
        public Caldalix.IExtBindingList AllUsers
        {
            get
            {
                return allUsers;
            }
            set
            {
                // Unhook the old list first so its later changes no longer raise Filter.
                if (allUsers != null)
                {
                    allUsers.ListChanged -= new System.ComponentModel.ListChangedEventHandler(allUsers_ListChanged);
                }
                allUsers = value;
                if (allUsers != null)
                {
                    allUsers.ListChanged += new System.ComponentModel.ListChangedEventHandler(allUsers_ListChanged);
                }
                // Raised even when the new list is null.
                OnFilter(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Every ListChanged notification from the full list raises Filter, whatever its change
        /// type.
        /// </summary>
        private void allUsers_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            OnFilter(EventArgs.Empty);
        }

        /// <summary>
        /// Flipping the checkbox changes ShowActiveUsersOnly and asks subscribers to filter again.
        /// </summary>
        private void inactiveCheck_CheckedChanged(object sender, EventArgs e)
        {
            OnFilter(EventArgs.Empty);
        }
    }
}
