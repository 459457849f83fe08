// Written for this build from its caller (WidgetAttributeImplementation.InvokeDetailsForm), after OutputAccessProfileEditor beside it.
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix.UI;

using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Editor for a widget access profile.
	/// </summary>
	public class WidgetAccessProfileEditor : AdminEditor
	{
		private ZenvitiaTextBox DescriptionText;
		private ZenvitiaDataGridView AccessGrid;
		private ZenvitiaButton carryButton;
		private ZenvitiaDataGridViewTextBoxColumn NameColumn;
		private ZenvitiaDataGridViewTextBoxColumn AccessColumn;
		private ZenvitiaDataGridViewImageColumn ToggleColumn;	

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set by SetData and dereferenced by Bind, so it must hold a profile before Bind runs.
		/// </summary>
		private Caldalix.Suite.Data.WidgetAccessProfile profile;
		/// <summary>
		/// Filled by AvailableRights; its order is the order in which a toggle cycles access
		/// levels.
		/// </summary>
		private System.String[] rights;
		public event EventHandler<Caldalix.Suite.Admin.EditEventArgs> ToggleAccessLevel;
		private Caldalix.Suite.Admin.Security.AccessLevelSelectionService accessLevelSelectionService;

		public WidgetAccessProfileEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mainCaption = "Properties";
			
			// We want to manage the columns ourselves.
			AccessGrid.AutoGenerateColumns = false;

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.AccessGrid = new Caldalix.UI.ZenvitiaDataGridView();
			this.NameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.AccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.ToggleColumn = new Caldalix.UI.ZenvitiaDataGridViewImageColumn();
			this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
			this.carryButton = new Caldalix.UI.ZenvitiaButton();
			Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			Caldalix.UI.ZenvitiaFieldLabel descriptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.carryButton);
			this.ButtonPanel.Location = new System.Drawing.Point(536, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(89, 268);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new System.Drawing.Size(536, 236);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(536, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(536, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 72);
			this.ContentPanel.Size = new System.Drawing.Size(625, 272);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
			this.NoDataLabel.Size = new System.Drawing.Size(625, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(625, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(625, 344);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(625, 32);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(613, 20);
			// 
			// table
			// 
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.Controls.Add(descriptionLabel, 0, 0);
			table.Controls.Add(this.AccessGrid, 0, 1);
			table.Controls.Add(this.DescriptionText, 1, 0);
			table.Dock = System.Windows.Forms.DockStyle.Fill;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = "table";
			table.RowCount = 2;
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.Size = new System.Drawing.Size(536, 236);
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
			// AccessGrid
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
			this.AccessGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.AccessGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.AccessGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.AccessColumn,
            this.ToggleColumn});
			table.SetColumnSpan(this.AccessGrid, 2);
			this.AccessGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AccessGrid.Location = new System.Drawing.Point(0, 32);
			this.AccessGrid.Name = "AccessGrid";
			this.AccessGrid.RowTemplate.Height = 18;
			this.AccessGrid.Size = new System.Drawing.Size(536, 204);
			this.AccessGrid.TabIndex = 2;
			// 
			// NameColumn
			// 
			this.NameColumn.DataPropertyName = "WidgetName";
			this.NameColumn.HeaderText = "Widget";
			this.NameColumn.Name = "NameColumn";
			this.NameColumn.ReadOnly = true;
			this.NameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.NameColumn.Width = 102;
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
			this.ToggleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.ToggleColumn.Width = 5;
			// 
			// DescriptionText
			// 
			this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DescriptionText.Location = new System.Drawing.Point(72, 6);
			this.DescriptionText.Name = "DescriptionText";
			this.DescriptionText.Size = new System.Drawing.Size(464, 20);
			this.DescriptionText.TabIndex = 1;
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
			// WidgetAccessProfileEditor
			// 
			this.Name = "WidgetAccessProfileEditor";
			this.Size = new System.Drawing.Size(625, 352);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AccessGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void SetData(object data)
		{
			base.SetData(data);

			if(data is Caldalix.Suite.Data.WidgetAccessProfile)
			{
				profile = (Caldalix.Suite.Data.WidgetAccessProfile)data;
			}
		}

		/// <summary>
		/// The rights array is handed to the selection service as it stands here, so
		/// AvailableRights should be set before Bind.
		/// </summary>
		protected override void Bind()
		{
			base.Bind();
			
			// Bind up the existing controls
			this.DescriptionText.DataBindings.Add("SafeStringBind", profile, "Description");
			// profile is dereferenced here, so SetData must have received an WidgetAccessProfile
			// first.
			this.AccessGrid.DataSource = profile.Details;

			// This is moved to a seperate object for reuse
			accessLevelSelectionService = new AccessLevelSelectionService(AccessGrid, rights, AccessColumn, ToggleColumn);
			// A menu pick goes to ChangeAccessSelection; a toggle goes to the handler that cycles
			// to the next right.
			accessLevelSelectionService.AccessLevelMenuItemSelected += new EventHandler(ChangeAccessSelection);
			accessLevelSelectionService.ToggleAccessLevel += new EventHandler<EditEventArgs>(accessLevelSelectionService_ToggleAccessLevel);
		}
		
		/// <summary>
		/// A null value is ignored and leaves rights unchanged; otherwise each entry's Value is
		/// copied into a new array.
		/// </summary>
		public NullableTypes.NullableString[] AvailableRights
		{
			set
			{
				if(value == null) return;
				rights = new string[value.Length];
				for(int i = 0; i < value.Length; i++)
					rights[i] = value[i].Value;
			}	
		}

		/// <summary>
		/// Only menu senders are handled; the menu's Tag holds the level string, and the row
		/// changed is the current one of the grid's data source.
		/// </summary>
		private void ChangeAccessSelection(object sender, EventArgs e)
		{
			if(sender is System.Windows.Forms.Menu)
			{
				System.Windows.Forms.CurrencyManager mgr = (System.Windows.Forms.CurrencyManager)this.BindingContext[this.AccessGrid.DataSource,""];
				string level = (string)((System.Windows.Forms.Menu)sender).Tag;
				
				Caldalix.Suite.Data.WidgetAccess data = (Caldalix.Suite.Data.WidgetAccess)mgr.Current;
				if(data == null) return;
				data.AccessLevel = (NullableTypes.NullableString)level;
				// Refresh makes the grid show the new level.
				mgr.Refresh();
			}
		} 

		// Make it possible to cycle the different access types
		private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e)
		{
			// Throws unless the event data is a WidgetAccess.
			Caldalix.Exceptions.ThrowIfDifferentType(e.Data, typeof(Caldalix.Suite.Data.WidgetAccess));

			Caldalix.Suite.Data.WidgetAccess item = (Caldalix.Suite.Data.WidgetAccess)e.Data;

			string access;
			NullableTypes.NullableString current = item.AccessLevel;
			// A null level is compared as "", so it matches no right unless rights holds "".
			access = (current.IsNull) ? "" : item.AccessLevel.Value;

			// With rights None, Read, Write: Read is found at 1, so index = 2 and the level
			// becomes Write; Write at 2 gives 3 % 3 = 0, None. A level not found leaves index 0,
			// the first right, so rights must hold at least one entry.
			System.Int32 rightsCount = rights.Length;
			int index = 0;
			for (int i = 0; i < rightsCount; i++)
			{
				if (rights[i] == access)
				{
					index = (i + 1) % rightsCount;
					break;
				}
			}

			item.AccessLevel = (NullableTypes.NullableString)rights[index];
		}

		private void carryButton_Click(object sender, System.EventArgs e)
		{
			// Y is -1 when the grid has no current cell.
			if(AccessGrid.CurrentCellAddress.Y < 0) return;
			// Only the Access cell of the current row is passed to Carry.
			AccessGrid.Carry(AccessGrid.Rows[AccessGrid.CurrentCellAddress.Y].Cells[AccessColumn.Index]);
		}
	}
}
