/*
 * Edits a LogicalGroupProfile: a text box is bound to its Description, and a grid is bound to its
 * Details, with one LogicalGroupAccess row per logical group. The host passes the rights list
 * through AvailableLGRights and the profile through SetData, and only then calls Bind. Bind builds
 * an AccessLevelSelectionService over the grid and listens for two of its events. A menu pick sets
 * the current row's level to the menu item's Tag, and a toggle moves that row to the next right in
 * the list. The Carry button passes the current row's Access cell to the grid's Carry method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Edits one profile: its description plus a grid holding one access level per logical group.
	/// </summary>
	public class LogicalGroupProfileEditor : AdminEditor
	{	
		ZenvitiaTextBox DescriptionText;
        ZenvitiaDataGridView AccessGrid;
        ZenvitiaDataGridViewTextBoxColumn NameColumn;
        ZenvitiaDataGridViewTextBoxColumn AbbreviationColumn;
        ZenvitiaDataGridViewTextBoxColumn AccessColumn;
        ZenvitiaDataGridViewImageColumn ToggleColumn;
        ZenvitiaButton carryButton;

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set only by SetData. Bind dereferences it, so it must not be null by then.
        /// </summary>
        private LogicalGroupProfile profile;
        /// <summary>
        /// Holds the plain string values copied from AvailableLGRights. Their order is the order
        /// the toggle cycles through.
        /// </summary>
        private string[] rights;
        /// <summary>
        /// Replaced with a new service, and new event subscriptions, on each Bind.
        /// </summary>
        private AccessLevelSelectionService accessLevelSelectionService;
		
		public LogicalGroupProfileEditor()
		{
            InitializeComponent();
			mainCaption = "Properties";
            // Only the four designer columns appear once DataSource is set.
            this.AccessGrid.AutoGenerateColumns = false;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
 
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.AccessGrid = new Caldalix.UI.ZenvitiaDataGridView();
            this.NameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.AbbreviationColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.AccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleColumn = new Caldalix.UI.ZenvitiaDataGridViewImageColumn();
            this.carryButton = new Caldalix.UI.ZenvitiaButton();
            Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            Caldalix.UI.ZenvitiaFieldLabel descriptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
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
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(412, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 72);
            this.ContentPanel.Size = new System.Drawing.Size(501, 272);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
            this.NoDataLabel.Size = new System.Drawing.Size(501, 40);
            // 
            // HeaderPanel
            // 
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
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
            this.HeaderLabel.Size = new System.Drawing.Size(489, 20);
            // 
            // DescriptionText
            // 
            this.DescriptionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionText.Location = new System.Drawing.Point(72, 6);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(340, 20);
            this.DescriptionText.TabIndex = 1;
            // 
            // AccessGrid
            // 
            this.AccessGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.AbbreviationColumn,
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
            this.NameColumn.DataPropertyName = "LogicalGroupDescription";
            this.NameColumn.HeaderText = "Description";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.NameColumn.Width = 85;
            // 
            // AbbreviationColumn
            // 
            this.AbbreviationColumn.DataPropertyName = "LogicalGroupAbbreviation";
            this.AbbreviationColumn.HeaderText = "Abbreviation";
            this.AbbreviationColumn.Name = "AbbreviationColumn";
            this.AbbreviationColumn.ReadOnly = true;
            this.AbbreviationColumn.Width = 91;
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
            // carryButton
            // 
            this.carryButton.Location = new System.Drawing.Point(8, 40);
            this.carryButton.Name = "carryButton";
            this.carryButton.Size = new System.Drawing.Size(75, 23);
            this.carryButton.TabIndex = 2;
            this.carryButton.Text = "Carry";
            this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
            // 
            // table
            // 
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.Controls.Add(this.AccessGrid, 0, 1);
            table.Controls.Add(this.DescriptionText, 1, 0);
            table.Controls.Add(descriptionLabel, 0, 0);
            table.Dock = System.Windows.Forms.DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 2;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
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
            // LogicalGroupProfileEditor
            // 
            this.Name = "LogicalGroupProfileEditor";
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

        protected override void SetData(object data)
        {
            base.SetData(data);
            // Other data still reaches base.SetData, but the earlier profile is kept.
            if (data is LogicalGroupProfile)
            {
                profile = (LogicalGroupProfile)data;
            }
        }
		/// <summary>
		/// SetData with a LogicalGroupProfile and AvailableLGRights must both come first, or
		/// profile and rights are null here.
		/// </summary>
		protected override void Bind()
		{
            base.Bind();

            DescriptionText.DataBindings.Add("SafeStringBind", profile, "Description");

            // ChangeAccessSelection looks up its CurrencyManager with this same Details object as
            // the key, so both must refer to one object.
            AccessGrid.DataSource = profile.Details;
            // The service is built with the rights array held at this moment.
            accessLevelSelectionService = new AccessLevelSelectionService(AccessGrid, rights, AccessColumn, ToggleColumn);
            accessLevelSelectionService.AccessLevelMenuItemSelected += new System.EventHandler(ChangeAccessSelection);
            accessLevelSelectionService.ToggleAccessLevel += new EventHandler<Caldalix.Suite.Admin.EditEventArgs>(accessLevelSelectionService_ToggleAccessLevel);
        }

        public NullableString[] AvailableLGRights
        {
            set
            {
                // A null list leaves any earlier rights in place.
                if (value == null)
                    return;

                // A new array replaces the field. The toggle handler reads the field, so it sees
                // the new list at once.
                rights = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                    rights[i] = value[i].Value;
            }
        }

        private void ChangeAccessSelection(object sender, System.EventArgs e)
        {
            // Only menu picks are handled; the Tag of the menu item carries the chosen level
            // string.
            if (! (sender is System.Windows.Forms.Menu) )
                return;

            // Which row is selected?
            CurrencyManager mgr = (CurrencyManager) BindingContext [AccessGrid.DataSource];

            // Which menu item was selected?
            string menuItem = (string)((System.Windows.Forms.Menu)sender).Tag;

            // The current row of the grid's binding is the one that changes.
            LogicalGroupAccess row = (LogicalGroupAccess) mgr.Current;

            // A null current row is ignored, and nothing changes.
            if (row == null)
                return;
         
            // Set the new value and refresh the selected row.
            row.AccessLevel = menuItem;
            // Redraws the bound row so the new level shows.
            mgr.Refresh();
        }
         private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e)
        {
            // Guards the cast on the next line.
            Exceptions.ThrowIfDifferentType(e.Data, typeof(LogicalGroupAccess));
            LogicalGroupAccess logicalGroupAccess = (LogicalGroupAccess) e.Data;

            string szAccessLevel;
            // A null level is matched as an empty string.
            szAccessLevel = logicalGroupAccess.AccessLevel.IsNull ? "" : logicalGroupAccess.AccessLevel.Value;
            // Cycles to the next right. With rights {"A","B","C"}, "B" becomes "C", "C" wraps to
            // "A", and an unknown or null level becomes "A". Needs at least one right, or
            // rights[0] throws.
            int index = 0;
            // The first matching entry wins. With duplicates {"A","A","B"}, "A" always moves to
            // the second "A", never to "B".
            for (int i = 0; i < rights.Length; i++)
            {
                if (rights[i] == szAccessLevel)
                {
                    index = (i + 1) % rights.Length;
                    break;
                }
            }
            // Set the new value and refresh the selected row.
            logicalGroupAccess.AccessLevel = rights[index];
        }
        /// <summary>
        /// Forwards the current row's Access cell to the grid's own Carry; this editor does no
        /// other work for it.
        /// </summary>
        private void carryButton_Click(object sender, System.EventArgs e)
        {
            // Y is -1 when there is no current cell.
            int curRow = AccessGrid.CurrentCellAddress.Y;
            if (curRow < 0)
                return;
            // Always carries the Access cell, whichever column is current.
            AccessGrid.Carry(AccessGrid.Rows[curRow].Cells[this.AccessColumn.Index]);
        }
    }
}
