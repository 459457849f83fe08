using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// A tree of programs and their modules on the left, and a panel on the right (RightDockSite)
    /// that the host fills for the selected node.
    /// </summary>
    public class ProgramsModulesDocklet : AdminPage
    {
        protected Caldalix.UI.ZenvitiaTreeView Tree;
        protected Caldalix.UI.ZenvitiaSplitter Splitter;
        protected Caldalix.UI.ZenvitiaPanel RightPanel;
        private System.ComponentModel.IContainer components = null;

        private IList programsModules;
        private bool allowProgramNodeSelection = true;

        public event EventHandler<DataItemEventArgs> SelectedNodeObjectChanged;

        public ProgramsModulesDocklet()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.Tree = new Caldalix.UI.ZenvitiaTreeView();
            this.Splitter = new Caldalix.UI.ZenvitiaSplitter();
            this.RightPanel = new Caldalix.UI.ZenvitiaPanel();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.RightPanel);
            this.ContentPanel.Controls.Add(this.Splitter);
            this.ContentPanel.Controls.Add(this.Tree);
            // 
            // Tree
            // 
            this.Tree.AddNewItemVisible = false;
            this.Tree.DeleteItemVisible = false;
            this.Tree.EditItemVisible = false;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Left;
            this.Tree.HideSelection = false;
            this.Tree.Location = new System.Drawing.Point(0, 4);
            this.Tree.Name = "Tree";
            this.Tree.Size = new System.Drawing.Size(150, 252);
            this.Tree.Sorted = true;
            this.Tree.TabIndex = 0;
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            // 
            // Splitter
            // 
            this.Splitter.Location = new System.Drawing.Point(150, 4);
            this.Splitter.Name = "Splitter";
            this.Splitter.Size = new System.Drawing.Size(6, 252);
            this.Splitter.TabIndex = 1;
            // 
            // RightPanel
            // 
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightPanel.Location = new System.Drawing.Point(156, 4);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(300, 252);
            this.RightPanel.TabIndex = 2;
            // 
            // ProgramsModulesDocklet
            // 
            this.Name = "ProgramsModulesDocklet";
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The programs to show, each with its Modules; setting it rebuilds the tree.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList ProgramsModules
        {
            get { return programsModules; }
            set
            {
                programsModules = value;
                BuildNodes();
            }
        }

        /// <summary>
        /// When false, choosing a program selects its first module instead, so only modules are
        /// ever selected.
        /// </summary>
        public bool AllowProgramNodeSelection
        {
            get { return allowProgramNodeSelection; }
            set
            {
                allowProgramNodeSelection = value;
                this.Tree.TreeViewNodeSubstituter = value ? null : new ModuleForProgramTreeViewNodeSubstituter();
            }
        }

        /// <summary>
        /// The Program or Module of the selected node, or null.
        /// </summary>
        [Browsable(false)]
        public DataItem SelectedNodeObject
        {
            get
            {
                if (this.Tree.SelectedNode == null)
                    return null;
                return this.Tree.SelectedNode.Tag as DataItem;
            }
        }

        public Control RightDockSite
        {
            get { return this.RightPanel; }
        }

        protected virtual void OnSelectedNodeObjectChanged(DataItemEventArgs e)
        {
            if (SelectedNodeObjectChanged != null)
            {
                SelectedNodeObjectChanged(this, e);
            }
        }

        private void BuildNodes()
        {
            this.Tree.Nodes.Clear();
            if (programsModules == null)
                return;

            foreach (Program program in programsModules)
            {
                TreeNode programNode = this.Tree.Nodes.Add(program.ProgramName.IsNull ? "" : program.ProgramName.Value);
                programNode.Tag = program;
                foreach (Module module in program.Modules)
                {
                    // A module without a caption is shown by its name.
                    string text = module.Caption.IsNull ? module.Name.Value : module.Caption.Value;
                    TreeNode moduleNode = programNode.Nodes.Add(text);
                    moduleNode.Tag = module;
                }
            }
            this.Tree.ExpandAll();
        }

        /// <summary>
        /// Once shown, the first node is selected when none is (its first module where programs are
        /// not selected), so the page opens on it and the hosts' handlers always find a selection.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && this.Tree.SelectedNode == null && this.Tree.Nodes.Count > 0)
                this.Tree.SelectedNode = this.Tree.Nodes[0];
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnSelectedNodeObjectChanged(new DataItemEventArgs(SelectedNodeObject));
        }
    }
}
