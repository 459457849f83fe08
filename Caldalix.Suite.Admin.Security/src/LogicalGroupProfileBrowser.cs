/*
 * Lists logical group profiles in a grid with a single read-only Description column. Loading,
 * sorting and the button handling come from AdminGridBrowser. The assigned SecurityAttribute goes
 * out with every new-item request, so listeners of that event receive it.
 */
#region Using directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.UI;

#endregion

namespace Caldalix.Suite.Admin.Security
{
	public class LogicalGroupProfileBrowser : AdminGridBrowser
	{
		private ZenvitiaDataGridView ListView;
		ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;

		private System.ComponentModel.IContainer components;
        private SecurityAttribute securityAttribute;
        private IExtBindingList profiles;

		public LogicalGroupProfileBrowser() 
		{
			InitializeComponent();
			mainCaption = "Access Profiles";
            // This must follow InitializeComponent, because ListView is created there; assigning
            // it earlier would hand the base class a null grid.
            this.AdminGrid = ListView;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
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
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "Logical Group Profiles";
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
            // LogicalGroupProfileBrowser
            // 
            this.Name = "LogicalGroupProfileBrowser";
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
            // The base class takes the list first, and the same reference is then kept in
            // profiles.
            base.SetData(dataList);
            profiles = dataList;
        }
        public SecurityAttribute SecurityAttribute
        {
            get { return securityAttribute; }
            set { securityAttribute = value; }
        }
        protected override void NewItem()
        {
            // Clears any earlier status message before raising the new-item event.
            SetStatusText("", false);
            RaiseOnNew(new NewSecurityAttributeEventArgs(this.securityAttribute));
        }
	}
}
