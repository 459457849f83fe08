/*
 * Admin screen that lists view profiles in a grid with one column. The constructor builds the grid
 * and hands it to the base class as AdminGrid. SetData keeps its own reference to the bound list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NullableTypes;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.ViewProfile
{
    public class ViewProfileBrowser : AdminGridBrowser
    {
        private Caldalix.UI.ZenvitiaDataGridView ListView;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
        private IContainer components;
        private IExtBindingList profiles;

        public ViewProfileBrowser()
        {
            InitializeComponent();

            mainCaption = "View Profiles";

            // InitializeComponent has to run first, because it creates ListView before the grid is
            // handed to the base class here.
            this.AdminGrid = this.ListView;           
        }

        public override ZenvitiaControlBackgroundStyle PreferredParentBackgroundStyle
        {
            get { return ZenvitiaControlBackgroundStyle.BackgroundMessagePanel; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ListView = new ZenvitiaDataGridView();
            this.DescriptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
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
            // SummaryButton
            // 
            this.SummaryButton.Visible = true;
            // 
            // horizRule1
            // 
            this.horizRule1.Visible = true;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "View Profiles";
            // 
            // ListView
            // 
            this.ListView.Columns.AddRange(new DataGridViewColumn[] {
            this.DescriptionColumn});
            this.ListView.Dock = DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(368, 276);
            this.ListView.TabIndex = 21;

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
            // ViewProfileBrowser
            // 
            this.Name = "ViewProfileBrowser";
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Hands the list to the base class first, then caches the same list in profiles.
        /// </summary>
        protected override void SetData(Caldalix.IExtBindingList dataList)
        {
            base.SetData(dataList);
            profiles = dataList;
        }
    }
}
