/*
 * Lists profiles in a grid that has a single read-only Description column, and takes its browse
 * behaviour from AdminGridBrowser. The constructor builds the grid and then gives it to the base
 * class as AdminGrid. SetData also keeps its own reference to the list. NewItem raises the
 * new-item event with whatever SecurityAttribute holds at that moment, which is null until it is
 * assigned.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	public class CorpTaskAccessProfileBrowser : AdminGridBrowser
	{
		private ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
		private System.ComponentModel.IContainer components;

		private SecurityAttribute securityAttribute = null;
		private IExtBindingList profiles;

		public CorpTaskAccessProfileBrowser()
		{
			InitializeComponent();

			mainCaption = "Wizard Access Profiles";
			// This has to come after InitializeComponent, because ListView is only created there.
			AdminGrid = ListView;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null) 
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
			this.SuspendLayout();
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.ListView);
			// 
			// CopyButton
			// 
			this.CopyButton.Visible = true;
			// 
			// DeleteButton
			// 
			this.DeleteButton.Location = new System.Drawing.Point(8, 163);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Text = "Wizard Access Profiles";
			// 
			// ListView
			// 
			this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DescriptionColumn});
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(368, 276);
			this.ListView.TabIndex = 22;
			// 
			// DescriptionColumn
			// 
			this.DescriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DescriptionColumn.DataPropertyName = "Description";
			this.DescriptionColumn.HeaderText = "Description";
			this.DescriptionColumn.Name = "DescriptionColumn";
			this.DescriptionColumn.ReadOnly = true;
			this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// CorpTaskAccessProfileBrowser
			// 
			this.Name = "CorpTaskAccessProfileBrowser";
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void SetData(Caldalix.IExtBindingList dataList)
		{
			base.SetData (dataList);
			// profiles points to the same list that the base class received.
			profiles = dataList;
		}

		public SecurityAttribute SecurityAttribute
		{
			get { return securityAttribute; }
			set { securityAttribute = value; }
		}

		protected override void NewItem()
		{
			// Clears any earlier status message before the new-item event is raised.
			SetStatusText("", false);
			RaiseOnNew(new NewSecurityAttributeEventArgs(securityAttribute));
		}

	}
}
