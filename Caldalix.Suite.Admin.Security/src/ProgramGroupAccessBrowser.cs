/*
 * Shows program groups in a grid with their access level, and lets the user change that level in
 * three ways: a menu choice, a toggle that steps through the options, or a Carry button that
 * copies one row's level to every row below it. The constructor builds the grid and passes it to
 * the base class. PrepareForDisplay must be called next, because it creates the
 * AccessLevelSelectionService and subscribes to its two events. Every change is written straight
 * onto the Program_Groups items in Data, and the menu and Carry paths then refresh the
 * CurrencyManager so the grid redraws.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.Suite.Data;
using Caldalix;

namespace Caldalix.Suite.Admin.Security
{
	public class ProgramGroupAccessBrowser : AdminGridBrowser
	{
		private Caldalix.UI.ZenvitiaButton CarryButton;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn1;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewImageColumn ToggleImageColumn;
		private IContainer components = null;
        /// <summary>
        /// Clicking cycles through these options in this order.
        /// </summary>
        protected string[] accessOptions;
        /// <summary>
        /// Null until PrepareForDisplay creates it.
        /// </summary>
        private AccessLevelSelectionService accessLevelSelectionService;
        protected Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn accessColumn;
        protected DataGridViewColumn toggleColumn;

		public ProgramGroupAccessBrowser()
		{
			// 
			// Required for Windows Form Designer support
            InitializeComponent();

            //
            // Enable editing
            //
            accessOptions = new string[] { "Allow", "Deny", "Unspecified" };
            mainCaption = "Groups";
            isEditable = true;
            // PrepareForDisplay later reads this grid back through AdminGrid and passes it to the
            // selection service.
            base.AdminGrid = this.ListView;
            // These columns exist only after InitializeComponent has run.
            this.accessColumn = zenvitiaDataGridViewTextBoxColumn3;
            this.toggleColumn = ToggleImageColumn;	
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
				components.Dispose();

			base.Dispose(disposing);
		}


		#region Component Designer generated code
		
		/// <summary>
		/// All three grid columns are read-only and bound to GroupDescription, AccessLevel and
		/// ToggleImage, so levels change only through the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			this.CarryButton = new Caldalix.UI.ZenvitiaButton();
			this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.zenvitiaDataGridViewTextBoxColumn1 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.zenvitiaDataGridViewTextBoxColumn3 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.ToggleImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
			((System.Windows.Forms.Control)(this.ButtonPanel)).SuspendLayout();
			((System.Windows.Forms.Control)(this.ContentPanel)).SuspendLayout();
			((System.Windows.Forms.Control)(this.MainPanel)).SuspendLayout();
			((System.Windows.Forms.Control)(this.TopPanel)).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();

			this.SuspendLayout();
			// 
			// SaveButton
			// 
			this.SaveButton.Visible = true;
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.ListView);
			this.GridClientPanel.Size = new System.Drawing.Size(364, 272);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.CarryButton);
			this.ButtonPanel.Location = new System.Drawing.Point(364, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 272);
			this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CarryButton, 0);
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
			this.HorizRule.Visible = false;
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
			this.HeaderLabel.Text = "Group Access";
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
			// DescriptionColumn
			// 
			this.DescriptionColumn.DataPropertyName = "GroupDescription";
			this.DescriptionColumn.HeaderText = "Description";
			this.DescriptionColumn.Name = "DescriptionColumn";
			this.DescriptionColumn.ReadOnly = true;
			this.DescriptionColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
			this.DescriptionColumn.Width = 200;
			// 
			// ListView
			// 
			this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.zenvitiaDataGridViewTextBoxColumn1,
            this.zenvitiaDataGridViewTextBoxColumn3,
            this.ToggleImageColumn});
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(364, 272);
			this.ListView.TabIndex = 25;
			// 
			// zenvitiaDataGridViewTextBoxColumn1
			// 
			this.zenvitiaDataGridViewTextBoxColumn1.DataPropertyName = "GroupDescription";
			this.zenvitiaDataGridViewTextBoxColumn1.HeaderText = "Group";
			this.zenvitiaDataGridViewTextBoxColumn1.Name = "zenvitiaDataGridViewTextBoxColumn1";
			this.zenvitiaDataGridViewTextBoxColumn1.ReadOnly = true;
			this.zenvitiaDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.zenvitiaDataGridViewTextBoxColumn1.Width = 61;
			// 
			// zenvitiaDataGridViewTextBoxColumn3
			// 
			this.zenvitiaDataGridViewTextBoxColumn3.DataPropertyName = "AccessLevel";
			this.zenvitiaDataGridViewTextBoxColumn3.HeaderText = "Access Level";
			this.zenvitiaDataGridViewTextBoxColumn3.Name = "zenvitiaDataGridViewTextBoxColumn3";
			this.zenvitiaDataGridViewTextBoxColumn3.ReadOnly = true;
			this.zenvitiaDataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.zenvitiaDataGridViewTextBoxColumn3.Width = 96;
			// 
			// ToggleImageColumn
			// 
			this.ToggleImageColumn.DataPropertyName = "ToggleImage";
			this.ToggleImageColumn.HeaderText = "";
			this.ToggleImageColumn.Name = "ToggleImageColumn";
			this.ToggleImageColumn.ReadOnly = true;
			this.ToggleImageColumn.Width = 5;
			// 
			// ProgramGroupAccessBrowser
			// 
			this.Name = "ProgramGroupAccessBrowser";
			this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
			((System.Windows.Forms.Control)(this.ButtonPanel)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.ContentPanel)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.MainPanel)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.TopPanel)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Prepare the browser for displaying the access level selection.
		/// </summary>
		public void PrepareForDisplay()
		{
            // The service gets the same accessOptions array, so the toggle cycles through the
            // options in the order set in the constructor.
            this.accessLevelSelectionService = new AccessLevelSelectionService(AdminGrid, accessOptions, this.accessColumn, this.toggleColumn);
            this.accessLevelSelectionService.AccessLevelMenuItemSelected += new EventHandler(this.ChangeAccessSelection);
            this.accessLevelSelectionService.ToggleAccessLevel += new EventHandler<EditEventArgs>(accessLevelSelectionService_ToggleAccessLevel);
	    }

        private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e)
        {
            // Rejects any item that is not a Program_Groups before the cast on the next line.
            Exceptions.ThrowIfDifferentType(e.Data, typeof(Data.Program_Groups));
            Program_Groups program_group = (Program_Groups)e.Data;

            string current_access_level = program_group.AccessLevel.IsNull ? "" : program_group.AccessLevel.Value;
            // A null level is compared as "", which matches no option, so null or any unrecognized
            // value moves to "Allow".
            int i = 0;
            for (int j = 0; j < accessOptions.Length; ++j)
            {
                if (accessOptions[j] == current_access_level)
                {
                    // Step to the next option and wrap at the end: with three options, "Deny" (1)
                    // becomes "Unspecified" (2), and "Unspecified" (2) becomes 3 % 3 = 0, "Allow".
                    i = (j + 1) % accessOptions.Length;
                    break;
                }
            }

            program_group.AccessLevel = accessOptions[i];
         }

		private void ChangeAccessSelection(Object sender, System.EventArgs e)
		{
			// Senders that are not menus are ignored, and the row is left unchanged.
			if ( sender is Menu )
			{
				// Each menu item's Tag holds the access level string it applies.
				string selection = (string)((Menu)sender).Tag;
				Data.Program_Groups program_group = (Data.Program_Groups)this.SelectedItem;
				// If no row is selected, the chosen level is dropped.
				if ( program_group == null ) return;

				program_group.AccessLevel = selection;
                // Alert binding manager changes to row
                CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data,""];
                cm.Refresh();

			}

		}

		/// <summary>
		/// Example: with rows A, B, C and D, where B is selected and holds "Deny", rows C and D
		/// become "Deny" and rows A and B are left as they were.
		/// </summary>
		private void CarryButton_Click(object sender, System.EventArgs e)
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[Data,""];
			int pos = cm.Position;
			// Position is negative when there is no current row, for example when the list is
			// empty, so nothing is carried.
			if ( pos < 0 ) return;
			// A null level is carried as the explicit text "Unspecified", so every row below gets
			// a non-null value.
			string carry_value = ((Program_Groups)((IList)Data)[pos]).AccessLevel.IsNull ? "Unspecified" : ((Program_Groups)((IList)Data)[pos]).AccessLevel.Value;
			// Only rows after the current position change. The selected row and rows above it keep
			// their levels.
			for ( int i = pos+1; i < ((IList)Data).Count; i++)
			{
				Program_Groups r = (Program_Groups)((IList)Data)[i];
				r.AccessLevel = carry_value;
			}
			// Refresh the binding so the grid shows the values set on the rows.
			cm.Refresh();
		}
	}
}
