/*
 * Shows security attribute access levels for all groups in a grid built here and handed to the
 * inherited account access browser through its grid and column fields. InitializeComponent must
 * run before those fields are set, or the base class receives nulls. The carry button takes the
 * current row's level, asks that attribute's implementation whether it may be carried, then writes
 * it into each later row and refreshes the binding.
 */
using System;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;
using Caldalix.UI ;
using Caldalix.Suite.Data ;
using Caldalix.Suite.Admin ;

namespace Caldalix.Suite.Admin.Security{
	/// <summary>
	/// Group-level grid that supplies its own grid and columns to the base class.
	/// </summary>
	public class SecurityAttributeGroupAccessBrowser : SecurityAttributeAccountAccessBrowser {
		private ZenvitiaDataGridView ListView;
		private ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
		private ZenvitiaDataGridViewTextBoxColumn AccessLevelColumn;
		private DataGridViewImageColumn ToggleColumn;
		private IContainer components = null;
		
		public SecurityAttributeGroupAccessBrowser()  {
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			this.mainCaption = "Group Access" ;
			// Must be assigned here, before PrepareForDisplay builds the selection service from
			// these fields.
			this.AdminGrid = ListView ;
			this.accessColumn = AccessLevelColumn ;
			this.toggleColumn = ToggleColumn ;
		}
	
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.ListView = new ZenvitiaDataGridView();
			this.DescriptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.AccessLevelColumn = new ZenvitiaDataGridViewTextBoxColumn();
			this.ToggleColumn = new DataGridViewImageColumn();
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
			this.SuspendLayout();
			// 
			// CarryButton
			//
			this.CarryButton.Click += new System.EventHandler(this.CarryButton_Click);
			// 
			// SaveButton
			// 
			this.SaveButton.TabIndex = 2;
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.ListView);
			this.GridClientPanel.Size = new System.Drawing.Size(414, 311);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(414, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 311);
			// 
			// CopyButton
			// 
			this.CopyButton.TabIndex = 3;
			// 
			// HorizRule
			// 
			this.HorizRule.Visible = false;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(502, 315);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(502, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(502, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(502, 379);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(502, 24) ;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(494, 16) ;
			this.HeaderLabel.Text = "Security Attribute Access Levels For All Groups";
			// 
			// ListView
			// 
			this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionColumn,
            this.AccessLevelColumn,
			this.ToggleColumn});
			this.ListView.Dock = DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(414, 311);
			this.ListView.TabIndex = 23;
			// 
			// DescriptionColumn
			// 
			this.DescriptionColumn.DataPropertyName = "AccountDescription";
			this.DescriptionColumn.HeaderText = "Description";
			this.DescriptionColumn.Name = "DescriptionColumn";
			this.DescriptionColumn.ReadOnly = true;
			this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.DescriptionColumn.Width = 85;
			// 
			// AccessLevelColumn
			// 
			this.AccessLevelColumn.DataPropertyName = "AccessLevel";
			this.AccessLevelColumn.HeaderText = "Access Level";
			this.AccessLevelColumn.Name = "AccessLevelColumn";
			this.AccessLevelColumn.ReadOnly = true;
			this.AccessLevelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.AccessLevelColumn.Width = 96;
			//
			// ToggleColumn
			// 
			this.ToggleColumn.DataPropertyName = "ToggleImage";
			this.ToggleColumn.HeaderText = "";
			this.ToggleColumn.Name = "ToggleColumn";
			this.ToggleColumn.ReadOnly = true;
			this.ToggleColumn.Width = 5;
			// 
			// SecurityAttributeGroupAccessBrowser
			//
			this.Name = "SecurityAttributeGroupAccessBrowser";
			this.Size = new System.Drawing.Size(506, 391) ;
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the current row's level to every later row. With five rows and row 2 current,
		/// rows 3 and 4 change and rows 0 to 2 stay as they are.
		/// </summary>
		private void CarryButton_Click(object sender, System.EventArgs e)  {
			// The currency manager for Data, with an empty member, tracks which row is current in
			// the grid.
			CurrencyManager manager = (CurrencyManager)this.BindingContext[this.Data, ""];
			int position = manager.Position;
			// A negative position means there is no current row, so there is nothing to carry.
			if (position < 0)
				return;
			SecurityAttribute_Groups original = (SecurityAttribute_Groups)this.Data[position];
			// The row's own attribute picks the implementation that decides whether this level may
			// be carried.
			IAccountAttributeImplementation implementation = SecurityUtil.GetSecurityAttributeImplementation(original.SecurityAttribute) ;
			// A null level is carried as the literal "Unspecified". AllowCarry can refuse it.
			string value = (original.AccessLevel.IsNull)?"Unspecified":original.AccessLevel.Value;
			if (!implementation.AllowCarry(value))  {
				MessageBox.Show("Carry failed - this type of access level is not valid for this operation.");
				return ;
			}

			// Each later row is set through IAccountSecurityAttribute, so every bound row must
			// implement it.
			for (int i=position+1; i<this.Data.Count; i++)  {
				IAccountSecurityAttribute accountAttrib = (IAccountSecurityAttribute)this.Data[i] ;
 				accountAttrib.AccessLevel = (NullableTypes.NullableString)value;
			}
			// Refresh makes the bound grid show the levels just written.
			manager.Refresh() ;
		}

	}
}
