/*
 * An admin page that lists sub-pages as root nodes in a sorted tree and shows the selected
 * sub-page's control in the panel beside it. AddSubPage maps each new node to its page, and the
 * first addition selects its node, so AfterSelect shows that page at once. When the user moves to
 * another node, BeforeSelect checks whether the current page can close. If it can't, the user
 * either discards the changes through PrepareForForcedClose or stays on the node. CanClose and
 * PrepareForForcedClose act on all registered pages, and collapsing nodes is blocked by the
 * treeAllowCollapse flag.
 */
namespace Caldalix.Suite.Admin 
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Caldalix.UI;

    public class AdminTreePage : AdminPage
    {
        const bool defaultTreeAllowCollapse = false;

        /// <summary>
        /// Keys are the node objects returned by Nodes.Add, so two pages with the same caption
        /// still get separate entries.
        /// </summary>
        IDictionary<TreeNode, IAdminPage> subPagesByTreeNode;
        bool treeAllowCollapse;

        // designer generated

        private IContainer components;

        /// <summary>
        /// Tree.Sorted is set to true in InitializeComponent, so nodes appear in caption order
        /// rather than in the order they were added.
        /// </summary>
        protected Caldalix.UI.ZenvitiaTreeView Tree;
        protected Caldalix.UI.ZenvitiaSplitter Splitter;
        private Caldalix.UI.ZenvitiaPanel subPagePanel;
        private Caldalix.UI.ZenvitiaLabel treeTitleLabel;
        private ImageList imageList;
        
        public AdminTreePage()
        {
            InitializeComponent();
            this.subPagesByTreeNode = new Dictionary<TreeNode, IAdminPage>();
            this.treeAllowCollapse = defaultTreeAllowCollapse;
        }

        public override bool CanClose
        {
            get
            {
                foreach (IAdminPage adminPage in this.subPagesByTreeNode.Values)
                {
                    // The page can close only if every sub-page can; with no sub-pages this
                    // returns true.
                    if (false == adminPage.CanClose)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// The getter returns null while the label is hidden, so assigning null and reading it back
        /// gives null. An empty string still shows an empty label.
        /// </summary>
        public string TreeTitle
        {
            get
            {
                if (!this.treeTitleLabel.Visible)
                {
                    return null;
                }

                return this.treeTitleLabel.Text;
            }
            set
            {
                if (value == null)
                {
                    this.treeTitleLabel.Visible = false;
                }
                else
                {
                    this.treeTitleLabel.Text = value;
                    this.treeTitleLabel.Visible = true;
                }
            }
        }

        /// <summary>
        /// Adding the same page twice creates two nodes that both map to it. Because the tree is
        /// sorted, the returned node's index follows its caption, not the order of the calls.
        /// </summary>
        public TreeNode AddSubPage(IAdminPage adminPage)
        {
            Exceptions.ThrowIfNull(adminPage, "adminPage");

            var treeNode = this.Tree.Nodes.Add(adminPage.Caption);
            this.subPagesByTreeNode.Add(treeNode, adminPage);

            // Only the first added page is selected automatically, which raises AfterSelect and
            // shows it.
            if (this.Tree.SelectedNode == null)
            {
                this.Tree.SelectedNode = treeNode;
            }

            return treeNode;
        }

        /// <summary>
        /// The components container owns the imageList, because the imageList was created with it.
        /// Sub-pages registered through AddSubPage are not added to components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminTreePage));
            this.Tree = new Caldalix.UI.ZenvitiaTreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.Splitter = new Caldalix.UI.ZenvitiaSplitter();
            this.subPagePanel = new Caldalix.UI.ZenvitiaPanel();
            this.treeTitleLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.subPagePanel);
            this.ContentPanel.Controls.Add(this.Splitter);
            this.ContentPanel.Controls.Add(this.Tree);
            this.ContentPanel.Controls.Add(this.treeTitleLabel);
            // 
            // Tree
            // 
            this.Tree.AddNewItemVisible = false;
            this.Tree.DeleteItemVisible = false;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Left;
            this.Tree.EditItemVisible = false;
            this.Tree.HotTracking = true;
            this.Tree.ImageIndex = 0;
            this.Tree.ImageList = this.imageList;
            this.Tree.Indent = 19;
            this.Tree.Location = new System.Drawing.Point(0, 17);
            this.Tree.Name = "Tree";
            this.Tree.SelectedImageIndex = 1;
            this.Tree.ShowPlusMinus = false;
            this.Tree.ShowRootLines = false;
            this.Tree.Size = new System.Drawing.Size(121, 263);
            this.Tree.Sorted = true;
            this.Tree.TabIndex = 1;
            this.Tree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeCollapse);
            this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
            this.Tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeSelect);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.White;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // Splitter
            // 
            this.Splitter.Location = new System.Drawing.Point(121, 17);
            this.Splitter.Name = "Splitter";
            this.Splitter.Size = new System.Drawing.Size(12, 263);
            this.Splitter.TabIndex = 2;
            this.Splitter.TabStop = false;
            // 
            // subPagePanel
            // 
            this.subPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subPagePanel.Location = new System.Drawing.Point(133, 17);
            this.subPagePanel.Name = "subPagePanel";
            this.subPagePanel.Size = new System.Drawing.Size(323, 263);
            this.subPagePanel.TabIndex = 3;
            this.subPagePanel.Visible = false;
            // 
            // treeTitleLabel
            // 
            this.treeTitleLabel.AutoSize = true;
            this.treeTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeTitleLabel.Location = new System.Drawing.Point(0, 4);
            this.treeTitleLabel.Name = "treeTitleLabel";
            this.treeTitleLabel.Size = new System.Drawing.Size(71, 13);
            this.treeTitleLabel.TabIndex = 0;
            this.treeTitleLabel.Text = "treeTitleLabel";
            this.treeTitleLabel.UseMnemonic = false;
            this.treeTitleLabel.Visible = false;
            // 
            // AdminTreePage
            // 
            this.Name = "AdminTreePage";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void OnFontChanged(EventArgs e)
        {
            // The title font is derived from the page's current font each time that font changes,
            // so the title stays bold.
            this.treeTitleLabel.Font = new Font(this.Font, FontStyle.Bold);
            base.OnFontChanged(e);
        }

        public override void PrepareForForcedClose()
        {
            // Forwards to every sub-page, not only the one on screen.
            foreach (var adminPage in this.subPagesByTreeNode.Values)
            {
                adminPage.PrepareForForcedClose();
            }
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clear only detaches the previous page's control; the page stays in the dictionary
            // and can be shown again.
            this.subPagePanel.Controls.Clear();

            IAdminPage adminPage = null;
            // A node with no registered page hides the panel instead of showing it empty.
            if (this.subPagesByTreeNode.TryGetValue(this.Tree.SelectedNode, out adminPage))
            {
                // Dock is set before the control is added so it fills the panel straight away.
                adminPage.Dock = DockStyle.Fill;
                // The page is added only when it is a Control. A page that is not a Control leaves
                // the panel shown but empty.
                if (adminPage is Control)
                {
                    this.subPagePanel.Controls.Add((Control)adminPage);
                }

                this.subPagePanel.Show();
            }
            else
            {
                this.subPagePanel.Hide();
            }
        }

        private void Tree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapsing is refused unless treeAllowCollapse is set, which defaults to false.
            e.Cancel = !this.treeAllowCollapse;
        }

        private void Tree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // On the first selection there is no current page to leave.
            if (this.Tree.SelectedNode == null)
            {
                return;
            }

            IAdminPage adminPage;
            // For an unregistered node, TryGetValue leaves adminPage null, so the prompt is
            // skipped and the selection moves freely.
            this.subPagesByTreeNode.TryGetValue(this.Tree.SelectedNode, out adminPage);
            if (adminPage != null && false == adminPage.CanClose)
            {
                var dialogResult = ZenvitiaMessageBox.ShowDialog(
                    "You have one or more unsaved changes. Do you want to save your changes?",
                    "Confirmation",
                    MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button2);

                // No discards the changes and lets the selection move; Yes cancels it so the user
                // stays to save. No is the default button.
                if (dialogResult == DialogResult.No)
                {
                    adminPage.PrepareForForcedClose();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
