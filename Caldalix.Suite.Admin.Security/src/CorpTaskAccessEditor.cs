/*
 * Shows a corporate task's access entries in an editable grid, with the choice list for each
 * entry's access level supplied by the caller. SetData keeps the task when the data passed in is a
 * CorpTask. Bind then binds the task's Access list to the grid and loads the choices from the
 * array set through AvailableLGRights. When the list is empty, Bind shows an explanatory label
 * instead of the grid.
 */
namespace Caldalix.Suite.Admin.Security
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using NullableTypes;
	using Caldalix.UI;

	public class CorpTaskAccessEditor : AdminEditor
	{
		private ZenvitiaPanel DetailPanel;

		private ZenvitiaDataGridView AccessGrid;
		private ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
		private ZenvitiaDataGridViewComboBoxColumn AccessColumn;
		private ZenvitiaLabel AccessLabel;
		private IContainer components;

		/// <summary>
		/// The task whose Access list the grid displays; it stays null until SetData receives a
		/// CorpTask.
		/// </summary>
		private Suite.Data.CorpTask corpTask = null;
		private NullableString[] availableRights = null;

		public CorpTaskAccessEditor()
			: base()
		{
			InitializeComponent();

			mainCaption = "Access";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
				components.Dispose();

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.DetailPanel = new Caldalix.UI.ZenvitiaPanel();
			this.AccessGrid = new Caldalix.UI.ZenvitiaDataGridView();
			this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.AccessColumn = new Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn();
			this.AccessLabel = new Caldalix.UI.ZenvitiaLabel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.DetailPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(356, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(96, 264);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.DetailPanel);
			this.ClientPanel.Size = new System.Drawing.Size(356, 232);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(356, 32);
			this.messageLabel.Size = new System.Drawing.Size(356, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 72);
			this.ContentPanel.Size = new System.Drawing.Size(452, 268);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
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
			this.TopPanel.DockPadding.All = 6;
			this.TopPanel.Size = new System.Drawing.Size(452, 32);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(440, 20);
			// 
			// DetailPanel
			// 
			this.DetailPanel.Controls.Add(this.AccessGrid);
			this.DetailPanel.Controls.Add(this.AccessLabel);
			this.DetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DetailPanel.Location = new System.Drawing.Point(0, 0);
			this.DetailPanel.Name = "DetailPanel";
			this.DetailPanel.Padding = new System.Windows.Forms.Padding(2);
			this.DetailPanel.Size = new System.Drawing.Size(356, 232);
			this.DetailPanel.TabIndex = 1;
			// 
			// AccessGrid
			// 
			this.AccessGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionColumn,
            this.AccessColumn});
			this.AccessGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AccessGrid.Location = new System.Drawing.Point(2, 146);
			this.AccessGrid.Name = "AccessGrid";
			this.AccessGrid.RowTemplate.Height = 18;
			this.AccessGrid.Size = new System.Drawing.Size(352, 84);
			this.AccessGrid.TabIndex = 7;
			// 
			// DescriptionColumn
			// 
			this.DescriptionColumn.DataPropertyName = "Description";
			this.DescriptionColumn.HeaderText = "Description";
			this.DescriptionColumn.Name = "DescriptionColumn";
			this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.DescriptionColumn.Width = 85;
			// 
			// AccessColumn
			// 
			this.AccessColumn.DataPropertyName = "AccessLevel";
			this.AccessColumn.HeaderText = "Access";
			this.AccessColumn.Name = "AccessColumn";
			this.AccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.AccessColumn.Width = 67;
			// 
			// AccessLabel
			// 
			this.AccessLabel.BackColor = System.Drawing.SystemColors.Control;
			this.AccessLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AccessLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.AccessLabel.Location = new System.Drawing.Point(2, 2);
			this.AccessLabel.Name = "AccessLabel";
			this.AccessLabel.Size = new System.Drawing.Size(352, 144);
			this.AccessLabel.TabIndex = 6;
			this.AccessLabel.Text = "There are no Wizard Access Profile records available for the program that this out" +
    "put record is associated with.";
			this.AccessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CorpTaskAccessEditor
			// 
			this.Name = "CorpTaskAccessEditor";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(456, 352);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.DetailPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).EndInit();
			this.ResumeLayout(false);
		}


		protected override void SetData(object data)
		{
			base.SetData(data);

			// Data of any other type leaves corpTask unchanged, so a task stored earlier stays in
			// place.
			if (data is Suite.Data.CorpTask)
				corpTask = (Suite.Data.CorpTask)data;
		}

		protected override void Bind()
		{
			base.Bind();

			// Bind reads corpTask directly, and corpTask is set only when SetData was given a
			// CorpTask, so that call must come first.
			AccessGrid.DataSource = corpTask.Access;
			// AvailableLGRights must be assigned before Bind so the Access column has choices for
			// each AccessLevel.
			foreach (NullableString right in availableRights)
				AccessColumn.Items.Add(right);
			// The label shows only when the task has no access entries, and the grid shows only
			// when it has some.
			AccessLabel.Visible = corpTask.Access.Count == 0;
			if (!AccessLabel.Visible)
				AccessLabel.Height = 0;
			AccessGrid.Visible = corpTask.Access.Count > 0;
		}

		public NullableString[] AvailableLGRights
		{
			set { availableRights = value; }
		}

	}
}
