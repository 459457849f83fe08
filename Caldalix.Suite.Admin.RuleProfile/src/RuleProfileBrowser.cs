/*
 * Lists type profiles in a read-only grid with a Description column and a Program column, on top
 * of the shared AdminGridBrowser layout. The constructor builds the grid and then hands it to the
 * base class as AdminGrid. Data arrives through SetData, which passes the list on to the base and
 * keeps its own reference to it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Data;

using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile
{
    /// <summary>
    /// Grid browser listing type profiles by description and program name, bound through the base
    /// AdminGridBrowser.
    /// </summary>
    public class RuleProfileBrowser : AdminGridBrowser
    {

        public RuleProfileBrowser()
            : base()
        {
            InitializeComponent();
            mainCaption = "Type Profiles";
            // Runs after InitializeComponent because ListView is only created there; the base grid
            // logic works through AdminGrid.
            this.AdminGrid = this.ListView;
        }


        /// <summary>
        /// Tells a hosting parent to paint the Deeper background behind this browser.
        /// </summary>
        public override ZenvitiaControlBackgroundStyle PreferredParentBackgroundStyle
        {
            get { return ZenvitiaControlBackgroundStyle.Deeper; }
        }

        #region " Windows Forms Designer generated code "
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;

        //' NOTE: The following procedure is required by the Windows Forms Designer
        //' It can be modified using the Windows Forms Designer.  
        //' Do not modify it using the code editor.
        private ZenvitiaDataGridView ListView;
        /// <summary>
        /// Reads each row's Description property and takes up whatever width the Program column
        /// leaves.
        /// </summary>
        private ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
        /// <summary>
        /// Reads each row's ProgramName property and keeps a fixed width of 71.
        /// </summary>
        private ZenvitiaDataGridViewTextBoxColumn ProgramColumn;

        private void InitializeComponent()
        {
            this.ListView = new ZenvitiaDataGridView();
            this.DescriptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
            this.ProgramColumn = new ZenvitiaDataGridViewTextBoxColumn();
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
            this.ListView.Columns.AddRange(new DataGridViewColumn[2] {
				this.DescriptionColumn,
				this.ProgramColumn
			});
            this.ListView.Dock = DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(368, 276);
            this.ListView.TabIndex = 22;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.DescriptionColumn.DataPropertyName = "Description";
            this.DescriptionColumn.HeaderText = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.ReadOnly = true;
            this.DescriptionColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // ProgramColumn
            // 
            this.ProgramColumn.DataPropertyName = "ProgramName";
            this.ProgramColumn.HeaderText = "Program";
            this.ProgramColumn.Name = "ProgramColumn";
            this.ProgramColumn.ReadOnly = true;
            this.ProgramColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.ProgramColumn.Width = 71;
            // 
            // RuleProfileBrowser
            // 
            this.Name = "RuleProfileBrowser";
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        IList modules;
        /// <summary>
        /// Holds whatever list is assigned, including null, with no copying or checks.
        /// </summary>
        public IList Modules
        {
            get { return modules; }
            set { modules = value; }
        }

        IExtBindingList profiles;
        /// <summary>
        /// Keeps the list handed to the base so this class can reach the same bound profiles after
        /// SetData.
        /// </summary>
        protected override void SetData(IExtBindingList dataList)
        {
            // The profiles field stays null until the first SetData call, and each later call
            // replaces it.
            base.SetData(dataList);
            profiles = dataList;
        }


    }
}
