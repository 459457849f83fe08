/*
 * Drives an admin docklet for lookup codes: a search box above a categories list, a codes list,
 * and a collapsible hierarchy area with a category browser tree and child-code and parent-code
 * lists. The control holds no lookup data logic of its own. Outside code pushes list contents,
 * display members, match counts and selections in through properties. User actions inside the
 * child controls reach the outside as the docklet's own events: private handlers call protected
 * virtual On... raisers. Most raisers pass null to SetStatusText before invoking their handlers,
 * and the delete raisers then set status text from what the handlers left in their
 * DeleteEventArgs.
 */
namespace Caldalix.Suite.Admin.Lookup
{
    using Caldalix.Suite.Data;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// This control acts as the main docklet for looking up codes and
    /// categories.
    /// </summary>
    public class LookupMainDocklet : AdminPage, IEditor
    {
        /// <summary>
        /// Each event below is raised only by its matching protected virtual On... method, and that
        /// method does nothing beyond its status call when the event has no subscribers.
        /// </summary>
        public event EventHandler AddCategory;

        public event EventHandler AddCode;

        /// <summary>
        /// The four Customize events receive the same args object the list control raised, so
        /// changes a subscriber makes to it are seen by that list.
        /// </summary>
        public event EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> CustomizeCategory;

        public event EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> CustomizeChildCode;

        public event EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> CustomizeCode;

        public event EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> CustomizeParentCode;

        public event EventHandler<DeleteEventArgs> DeleteCategory;

        public event EventHandler<DeleteEventArgs> DeleteCode;

        public event EventHandler EditCategory;

        public event EventHandler EditChildCodes;

        public event EventHandler EditCode;

        public event EventHandler HotAddCategory;

        public event EventHandler HotAddCode;

        public event EventHandler RefreshCategories;

        public event EventHandler RefreshChildCodes;

        public event EventHandler RefreshCodes;

        public event EventHandler RefreshParentCodes;

        public event EventHandler Search;

        public event EventHandler SelectedBrowserTreeNodeChanged;

        public event EventHandler SelectedCategoryChanged;

        public event EventHandler SelectedCodeChanged;

        /// <summary>
        /// Initializes a new instance of LookupMainDocklet.
        /// </summary>
        public LookupMainDocklet()
        {
            // Extends the child-codes context menu only after InitializeComponent has run, so it
            // relies on childCodesList already having a ContextMenu at that point; the leading "-"
            // adds a separator, and DefaultItem marks the new entry as the menu's default.
            this.InitializeComponent();
            this.mainCaption = "Lookup Codes";
            this.childCodesList.ContextMenu.MenuItems.Add("-");
            MenuItem editChildCodesMenuItem = new MenuItem("&Edit Child Codes ...");
            editChildCodesMenuItem.DefaultItem = true;
            editChildCodesMenuItem.Click +=
                new EventHandler(this.MenuItem_Click);
            this.childCodesList.ContextMenu.MenuItems.Add(editChildCodesMenuItem);
        }

        /// <summary>
        /// Returns the tree's live node collection, so callers fill the browser by adding nodes
        /// here and mark clickable nodes by giving them a Blue ForeColor (see IsHyperlink).
        /// </summary>
        public TreeNodeCollection BrowserTreeNodes
        {
            get
            {
                return this.browserTree.Nodes;
            }
        }

        /// <summary>
        /// The getter returns the list's live Items collection; the setter replaces its contents
        /// with a copy of the given items. Passing null makes ArrayList.Adapter throw after Clear
        /// has already emptied the list. Items must be LookupCodeCategory instances, because
        /// OnSelectedCategoryChanged casts the selected item to that type.
        /// </summary>
        public System.Collections.IList Categories
        {
            get
            {
                return this.categoriesList.Items;
            }
            set
            {
                this.categoriesList.Items.Clear();
                this.categoriesList.Items.AddRange(System.Collections.ArrayList.Adapter(value).ToArray());
            }
        }

        public string CategoriesDisplayMember
        {
            get
            {
                return this.categoriesList.DisplayMember;
            }
            set
            {
                this.categoriesList.DisplayMember = value;
            }
        }

        /// <summary>
        /// Backing field for CategoriesMatchCount; it is read by RefreshMatchCounts and shown in
        /// the categories label only while search text is present.
        /// </summary>
        int categoriesMatchCount;
        public int CategoriesMatchCount
        {
            get
            {
                return categoriesMatchCount;
            }
            set
            {
                // Setting either match count redraws both labels, because RefreshMatchCounts reads
                // both properties.
                Caldalix.Exceptions.ThrowIfOutOfRange(value, 0, int.MaxValue);
                categoriesMatchCount = value;
                this.RefreshMatchCounts();
            }
        }

        /// <summary>
        /// Same copy-in and live-getter behaviour as Categories, applied to the child codes list.
        /// </summary>
        public System.Collections.IList ChildCodes
        {
            get
            {
                return this.childCodesList.Items;
            }
            set
            {
                this.childCodesList.Items.Clear();
                this.childCodesList.Items.AddRange(System.Collections.ArrayList.Adapter(value).ToArray());
            }
        }

        public string ChildCodesDisplayMember
        {
            get
            {
                return this.childCodesList.DisplayMember;
            }
            set
            {
                this.childCodesList.DisplayMember = value;
            }
        }

        public bool ChildCodesEnabled
        {
            get
            {
                return this.childCodesPanel.Enabled;
            }
            set
            {
                this.childCodesPanel.Enabled = value;
            }
        }

        public string ChildCodesLabelText
        {
            get
            {
                return this.childCodesLabel.Text;
            }
            set
            {
                this.childCodesLabel.Text = value;
            }
        }

        /// <summary>
        /// Same copy-in and live-getter behaviour as Categories, but with no cast requirement on
        /// the items.
        /// </summary>
        public System.Collections.IList Codes
        {
            get
            {
                return this.codesList.Items;
            }
            set
            {
                this.codesList.Items.Clear();
                this.codesList.Items.AddRange(System.Collections.ArrayList.Adapter(value).ToArray());
            }
        }

        public string CodesDisplayMember
        {
            get
            {
                return this.codesList.DisplayMember;
            }
            set
            {
                this.codesList.DisplayMember = value;
            }
        }

        int codesMatchCount;
        public int CodesMatchCount
        {
            get
            {
                return codesMatchCount;
            }
            set
            {
                Caldalix.Exceptions.ThrowIfOutOfRange(value, 0, int.MaxValue);
                codesMatchCount = value;
                this.RefreshMatchCounts();
            }
        }

        public string HotAddCategoryText
        {
            get
            {
                return this.categoriesNewText.Text;
            }
        }

        public string HotAddCodeText
        {
            get
            {
                return this.codesNewText.Text;
            }
        }

        /// <summary>
        /// Same copy-in and live-getter behaviour as Categories; the parent codes list has its add,
        /// edit and delete commands hidden.
        /// </summary>
        public System.Collections.IList ParentCodes
        {
            get
            {
                return this.parentCodesList.Items;
            }
            set
            {
                this.parentCodesList.Items.Clear();
                this.parentCodesList.Items.AddRange(System.Collections.ArrayList.Adapter(value).ToArray());
            }
        }

        /// <summary>
        /// Gets or sets ParentCodesDisplayMember.
        /// </summary>
        public string ParentCodesDisplayMember
        {
            get
            {
                return this.parentCodesList.DisplayMember;
            }
            set
            {
                this.parentCodesList.DisplayMember = value;
            }
        }

        public string SearchText
        {
            get
            {
                return this.searchText.Text;
            }
        }

        public TreeNode SelectedBrowserTreeNode
        {
            get
            {
                return this.browserTree.SelectedNode;
            }
            set
            {
                this.browserTree.SelectedNode = value;
            }
        }

        /// <summary>
        /// Last category item for which SelectedCategoryChanged was raised from the list, compared
        /// by reference, so a SelectedIndexChanged that leaves the same object selected raises
        /// nothing.
        /// </summary>
        object selectedCategoryCached = null;
        public object SelectedCategory
        {
            get
            {
                return this.categoriesList.SelectedItem;
            }
            set
            {
                this.categoriesList.SelectedItem = value;
                // When the list is empty the assignment cannot change the selection, so the setter
                // raises SelectedCategoryChanged itself; otherwise the event comes from
                // categoriesList_SelectedIndexChanged. This path does not update
                // selectedCategoryCached.
                if (this.categoriesList.Items.Count == 0)
                {
                    OnSelectedCategoryChanged(EventArgs.Empty);
                }
            }
        }

        public object SelectedCode
        {
            get
            {
                return this.codesList.SelectedItem;
            }
            set
            {
                this.codesList.SelectedItem = value;
                // When the list is empty the setter raises SelectedCodeChanged itself; otherwise
                // codesList_SelectedIndexChanged raises it.
                if (this.codesList.Items.Count == 0)
                {
                    OnSelectedCodeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Builds a label caption with a match-count suffix, but only when
        /// EmptyStringToNull(SearchText) is non-null; otherwise it returns text unchanged. Example:
        /// "C&amp;odes" with 3 gives "C&amp;odes (3 matches)", with 1 gives "C&amp;odes (1 match)",
        /// and with 0 gives "C&amp;odes (no matches)". A null or empty text gets no separating
        /// space, so 0 then yields just "(no matches)".
        /// </summary>
        string AppendMatchCount(string text,
            int matchCount)
        {
            if (ZenvitiaUtil.EmptyStringToNull(this.SearchText) != null)
            {
                text = ZenvitiaUtil.NullToEmptyString(text);
                if (text.Length > 0)
                {
                    text += " ";
                }
                switch (matchCount)
                {
                    case 0:
                        text += "(no matches)";
                        break;
                    case 1:
                        text += "(1 match)";
                        break;
                    default:
                        text = text + "(" + matchCount.ToString() + " matches)";
                        break;
                }
            }
            return text;
        }

        private void browserTree_NodeClick(object sender,
            TreeNodeMouseClickEventArgs e)
        {
            // Clicks on nodes that are not hyperlinks are ignored here. For a hyperlink node,
            // focus moves to the categories list before the node is selected and
            // SelectedBrowserTreeNodeChanged is raised.
            if (IsHyperlink(e.Node))
            {
                this.categoriesList.Focus();
                this.browserTree.SelectedNode = e.Node;
                OnSelectedBrowserTreeNodeChanged(EventArgs.Empty);
            }
        }

        private void browserTree_BeforeCollapse(object sender,
            TreeViewCancelEventArgs e)
        {
            // Cancelling every collapse keeps the whole browser tree expanded; the plus/minus
            // glyphs are also turned off in InitializeComponent.
            e.Cancel = true;
        }

        private void browserTree_MouseLeave(object sender,
            EventArgs e)
        {
            // Clears the hover underline from every node once the pointer leaves the tree.
            ResetAllTreeNodeFonts(this.browserTree.Nodes, null);
        }

        private void browserTree_MouseMove(object sender,
            MouseEventArgs e)
        {
            // Show which categories are hyperlinks, and in which the user would get a value by clicking.
            TreeNode node = this.browserTree.GetNodeAt(e.X, e.Y);
            // Every node except the one under the pointer loses its font, so at most one node
            // stays underlined; the hovered node keeps its font only when it is a hyperlink, since
            // the branch below sets it again.
            ResetAllTreeNodeFonts(this.browserTree.Nodes, node);
            if (node == null || !IsHyperlink(node))
            {
                // Covers empty space (node is null) as well as plain nodes; the null check must
                // come first because IsHyperlink reads the node's ForeColor.
                this.browserTree.ResetCursor();
            }
            else
            {
                node.NodeFont = new System.Drawing.Font(this.browserTree.Font, System.Drawing.FontStyle.Underline);
                this.browserTree.Cursor = Cursors.Hand;
            }
        }

        private void browserTree_MouseUp(object sender,
            MouseEventArgs e)
        {
            // Select the node under the mouse when one of the active buttons is released.
            this.browserTree.SelectedNode = this.browserTree.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// The categories list handlers below each forward a command from the list control to the
        /// matching docklet raiser, which passes null to SetStatusText before raising its event.
        /// </summary>
        private void categoriesList_AddNewItem(object sender,
            EventArgs e)
        {
            OnAddCategory(EventArgs.Empty);
        }

        private void categoriesList_CustomizeItem(object sender,
            Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            this.OnCustomizeCategory(e);
        }

        private void categoriesList_DeleteItem(object sender,
            EventArgs e)
        {
            // The delete args are created here, so any Cancel or Status a subscriber sets is what
            // OnDeleteCategory reads back afterwards.
            OnDeleteCategory(DeleteEventArgs.Empty);
        }

        private void categoriesList_EditItem(object sender,
            EventArgs e)
        {
            OnEditCategory(EventArgs.Empty);
        }

        private void categoriesList_RefreshList(object sender,
            EventArgs e)
        {
            OnRefreshCategories(EventArgs.Empty);
        }

        private void categoriesList_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            // Raises SelectedCategoryChanged only when the selected object really differs from the
            // cached one.
            if (this.categoriesList.SelectedItem != this.selectedCategoryCached)
            {
                this.selectedCategoryCached = this.categoriesList.SelectedItem;
                OnSelectedCategoryChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Accepting text in the new-category box raises HotAddCategory; subscribers read the typed
        /// text through HotAddCategoryText.
        /// </summary>
        private void categoriesNewText_Accepted(object sender,
            EventArgs e)
        {
            this.OnHotAddCategory(EventArgs.Empty);
        }

        private void childCodesList_CustomizeItem(object sender,
            Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            this.OnCustomizeChildCode(e);
        }

        private void childCodesList_RefreshList(object sender,
            EventArgs e)
        {
            OnRefreshChildCodes(EventArgs.Empty);
        }

        private void codesList_AddNewItem(object sender,
            EventArgs e)
        {
            OnAddCode(EventArgs.Empty);
        }

        private void codesList_CustomizeItem(object sender,
            Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            this.OnCustomizeCode(e);
        }

        private void codesList_DeleteItem(object sender,
            EventArgs e)
        {
            OnDeleteCode(DeleteEventArgs.Empty);
        }

        private void codesList_EditItem(object sender,
            EventArgs e)
        {
            OnEditCode(EventArgs.Empty);
        }

        private void codesList_RefreshList(object sender,
            EventArgs e)
        {
            OnRefreshCodes(EventArgs.Empty);
        }

        /// <summary>
        /// Unlike the categories list, no cache is kept here, so every SelectedIndexChanged from
        /// the codes list raises SelectedCodeChanged.
        /// </summary>
        private void codesList_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            OnSelectedCodeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Subscribers read the typed code through HotAddCodeText.
        /// </summary>
        private void codesNewText_Accepted(object sender,
            EventArgs e)
        {
            OnHotAddCode(EventArgs.Empty);
        }

        /// <summary>
        /// Container owning components such as the tooltip created in InitializeComponent; Dispose
        /// releases it.
        /// </summary>
        System.ComponentModel.IContainer components;
        Caldalix.UI.ZenvitiaHintTextBox searchText;
        Caldalix.UI.ZenvitiaPanel lowerPanel;
        Caldalix.UI.ZenvitiaPanel categoriesAndCodesPanel;
        Caldalix.UI.ZenvitiaTableLayoutPanel categoriesAndCodesTable;
        Caldalix.UI.ZenvitiaListBox categoriesList;
        Caldalix.UI.ZenvitiaNewItemTextBox categoriesNewText;
        Caldalix.UI.ZenvitiaLabel categoriesLabel;
        Caldalix.UI.ZenvitiaSplitContainer rightSplit;
        Caldalix.UI.ZenvitiaListBox codesList;
        Caldalix.UI.ZenvitiaNewItemTextBox codesNewText;
        Caldalix.UI.ZenvitiaLabel codesLabel;
        Caldalix.UI.ZenvitiaTableLayoutPanel hierarchyTable;
        Caldalix.UI.ZenvitiaPanel childCodesPanel;
        Caldalix.UI.ZenvitiaListBox childCodesList;
        Caldalix.UI.ZenvitiaLabel childCodesLabel;
        Caldalix.UI.ZenvitiaPanel browserPanel;
        Caldalix.UI.ZenvitiaTreeView browserTree;
        Caldalix.UI.ZenvitiaLabel browserLabel;
        Caldalix.UI.ZenvitiaPanel parentCodesPanel;
        Caldalix.UI.ZenvitiaListBox parentCodesList;
        Caldalix.UI.ZenvitiaLabel parentCodesLabel;
        Caldalix.UI.ZenvitiaButton toggleHierarchyButton;
        Caldalix.UI.ZenvitiaSplitContainer leftSplit;
        Caldalix.UI.ZenvitiaFieldLabel searchLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The outer table holds the search label and box in row 0 and
        /// lowerPanel across both columns in row 1. leftSplit puts the categories list on the left
        /// and rightSplit on the right. rightSplit.Panel1 holds the codes list, and Panel2 holds
        /// hierarchyTable: the browser tree on top spanning both columns, child codes bottom-left,
        /// parent codes bottom-right. Panel2 starts collapsed, so the hierarchy stays hidden until
        /// toggleHierarchyButton is clicked. Accepting the search box raises Search through
        /// searchText_Accepted.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupMainDocklet));
            this.searchLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.searchText = new Caldalix.UI.ZenvitiaHintTextBox();
            Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.lowerPanel = new Caldalix.UI.ZenvitiaPanel();
            this.categoriesAndCodesTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.leftSplit = new Caldalix.UI.ZenvitiaSplitContainer();
            this.categoriesList = new Caldalix.UI.ZenvitiaListBox();
            this.categoriesNewText = new Caldalix.UI.ZenvitiaNewItemTextBox();
            this.categoriesLabel = new Caldalix.UI.ZenvitiaLabel();
            this.rightSplit = new Caldalix.UI.ZenvitiaSplitContainer();
            this.codesList = new Caldalix.UI.ZenvitiaListBox();
            this.codesNewText = new Caldalix.UI.ZenvitiaNewItemTextBox();
            this.codesLabel = new Caldalix.UI.ZenvitiaLabel();
            this.hierarchyTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.childCodesPanel = new Caldalix.UI.ZenvitiaPanel();
            this.childCodesList = new Caldalix.UI.ZenvitiaListBox();
            this.childCodesLabel = new Caldalix.UI.ZenvitiaLabel();
            this.browserPanel = new Caldalix.UI.ZenvitiaPanel();
            this.browserTree = new Caldalix.UI.ZenvitiaTreeView();
            this.browserLabel = new Caldalix.UI.ZenvitiaLabel();
            this.parentCodesPanel = new Caldalix.UI.ZenvitiaPanel();
            this.parentCodesList = new Caldalix.UI.ZenvitiaListBox();
            this.parentCodesLabel = new Caldalix.UI.ZenvitiaLabel();
            this.categoriesAndCodesPanel = new Caldalix.UI.ZenvitiaPanel();
            Caldalix.UI.ZenvitiaPanel innerRightPanel = new Caldalix.UI.ZenvitiaPanel();
            Caldalix.UI.ZenvitiaPanel innerLeftPanel = new Caldalix.UI.ZenvitiaPanel();
            Caldalix.UI.ZenvitiaPanel leftPanel = new Caldalix.UI.ZenvitiaPanel();
            Caldalix.UI.ZenvitiaPanel rightPanel = new Caldalix.UI.ZenvitiaPanel();
            Caldalix.UI.ZenvitiaToolTip toolTip1 = new Caldalix.UI.ZenvitiaToolTip(this.components);
            this.toggleHierarchyButton = new Caldalix.UI.ZenvitiaButton();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            this.lowerPanel.SuspendLayout();
            this.categoriesAndCodesTable.SuspendLayout();
            this.leftSplit.Panel1.SuspendLayout();
            this.leftSplit.Panel2.SuspendLayout();
            this.leftSplit.SuspendLayout();
            leftPanel.SuspendLayout();
            rightPanel.SuspendLayout();
            this.rightSplit.Panel1.SuspendLayout();
            this.rightSplit.Panel2.SuspendLayout();
            this.rightSplit.SuspendLayout();
            innerLeftPanel.SuspendLayout();
            innerRightPanel.SuspendLayout();
            this.hierarchyTable.SuspendLayout();
            this.childCodesPanel.SuspendLayout();
            this.browserPanel.SuspendLayout();
            this.parentCodesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.toggleHierarchyButton);
            this.ContentPanel.Controls.Add(table);
            this.ContentPanel.Size = new System.Drawing.Size(624, 344);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(624, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(624, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(624, 408);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(624, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(616, 16);
            // 
            // table
            // 
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.Controls.Add(this.searchLabel, 0, 0);
            table.Controls.Add(this.searchText, 1, 0);
            table.Controls.Add(this.lowerPanel, 0, 1);
            table.Dock = System.Windows.Forms.DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 4);
            table.Name = "table";
            table.RowCount = 2;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.Size = new System.Drawing.Size(624, 340);
            table.TabIndex = 0;
            // 
            // searchLabel
            // 
            this.searchLabel.AssociatedControl = this.searchText;
            this.searchLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchLabel.Location = new System.Drawing.Point(0, 0);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(308, 32);
            this.searchLabel.TabIndex = 3;
            this.searchLabel.Text = "&Search:";
            // 
            // searchText
            // 
            this.searchText.AllowUnsafeSqlLiteral = false;
            this.searchText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchText.HintText = "Type part of a code or category name here";
            this.searchText.Location = new System.Drawing.Point(316, 6);
            this.searchText.Name = "searchText";
            this.searchText.Size = new System.Drawing.Size(308, 20);
            this.searchText.TabIndex = 4;
            this.searchText.Accepted += new System.EventHandler(this.searchText_Accepted);
            // 
            // lowerPanel
            // 
            table.SetColumnSpan(this.lowerPanel, 2);
            this.lowerPanel.Controls.Add(this.categoriesAndCodesTable);
            this.lowerPanel.Controls.Add(this.categoriesAndCodesPanel);
            this.lowerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lowerPanel.Location = new System.Drawing.Point(0, 32);
            this.lowerPanel.Name = "lowerPanel";
            this.lowerPanel.Size = new System.Drawing.Size(624, 308);
            this.lowerPanel.TabIndex = 0;
            // 
            // categoriesAndCodesTable
            // 
            this.categoriesAndCodesTable.ColumnCount = 3;
            this.categoriesAndCodesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.categoriesAndCodesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.categoriesAndCodesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.categoriesAndCodesTable.Controls.Add(this.leftSplit, 0, 0);
            this.categoriesAndCodesTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesAndCodesTable.Location = new System.Drawing.Point(0, 0);
            this.categoriesAndCodesTable.Name = "categoriesAndCodesTable";
            this.categoriesAndCodesTable.RowCount = 1;
            this.categoriesAndCodesTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.categoriesAndCodesTable.Size = new System.Drawing.Size(624, 308);
            this.categoriesAndCodesTable.TabIndex = 9;
            // 
            // leftSplit
            // 
            this.categoriesAndCodesTable.SetColumnSpan(this.leftSplit, 2);
            this.leftSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftSplit.Location = new System.Drawing.Point(0, 0);
            this.leftSplit.Name = "leftSplit";
            this.leftSplit.Panel1.Controls.Add(leftPanel);
            this.leftSplit.Panel2.Controls.Add(rightPanel);
            this.leftSplit.Size = new System.Drawing.Size(624, 308);
            this.leftSplit.SplitterDistance = 312;
            this.leftSplit.TabIndex = 8;
            // 
            // leftPanel
            // 
            leftPanel.Controls.Add(this.categoriesList);
            leftPanel.Controls.Add(this.categoriesNewText);
            leftPanel.Controls.Add(this.categoriesLabel);
            leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            leftPanel.Location = new System.Drawing.Point(0, 0);
            leftPanel.Name = "leftPanel";
            leftPanel.Size = new System.Drawing.Size(312, 308);
            leftPanel.TabIndex = 6;
            // 
            // categoriesList
            // 
            this.categoriesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesList.ItemNamePlural = "Categories";
            this.categoriesList.ItemNameSingular = "Category";
            this.categoriesList.Location = new System.Drawing.Point(0, 13);
            this.categoriesList.Name = "categoriesList";
            this.categoriesList.Size = new System.Drawing.Size(312, 275);
            this.categoriesList.TabIndex = 7;
            this.categoriesList.AddNewItem += new System.EventHandler(this.categoriesList_AddNewItem);
            this.categoriesList.RefreshList += new System.EventHandler(this.categoriesList_RefreshList);
            this.categoriesList.SelectedIndexChanged += new System.EventHandler(this.categoriesList_SelectedIndexChanged);
            this.categoriesList.DeleteItem += new System.EventHandler(this.categoriesList_DeleteItem);
            this.categoriesList.CustomizeItem += new EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.categoriesList_CustomizeItem);
            this.categoriesList.EditItem += new System.EventHandler(this.categoriesList_EditItem);
            // 
            // categoriesNewText
            // 
            this.categoriesNewText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.categoriesNewText.Location = new System.Drawing.Point(0, 288);
            this.categoriesNewText.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.categoriesNewText.Name = "categoriesNewText";
            this.categoriesNewText.NewItemName = "category";
            this.categoriesNewText.Size = new System.Drawing.Size(312, 20);
            this.categoriesNewText.TabIndex = 8;
            this.categoriesNewText.Accepted += new System.EventHandler(this.categoriesNewText_Accepted);
            // 
            // categoriesLabel
            // 
            this.categoriesLabel.AutoSize = true;
            this.categoriesLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.categoriesLabel.Location = new System.Drawing.Point(0, 0);
            this.categoriesLabel.Name = "categoriesLabel";
            this.categoriesLabel.Size = new System.Drawing.Size(60, 13);
            this.categoriesLabel.TabIndex = 6;
            this.categoriesLabel.Text = "C&ategories:";
            // 
            // rightPanel
            // 
            rightPanel.Controls.Add(this.rightSplit);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            rightPanel.Location = new System.Drawing.Point(0, 0);
            rightPanel.Name = "rightPanel";
            rightPanel.Size = new System.Drawing.Size(300, 308);
            rightPanel.TabIndex = 3;
            // 
            // rightSplit
            // 
            this.rightSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightSplit.Location = new System.Drawing.Point(0, 0);
            this.rightSplit.Name = "rightSplit";
            // 
            // rightSplit.Panel1
            // 
            this.rightSplit.Panel1.Controls.Add(innerLeftPanel);
            // 
            // rightSplit.Panel2
            // 
            this.rightSplit.Panel2.Controls.Add(innerRightPanel);
            this.rightSplit.Panel2Collapsed = true;
            this.rightSplit.Size = new System.Drawing.Size(300, 308);
            this.rightSplit.SplitterDistance = 151;
            this.rightSplit.TabIndex = 2;
            // 
            // innerLeftPanel
            // 
            innerLeftPanel.Controls.Add(this.codesList);
            innerLeftPanel.Controls.Add(this.codesNewText);
            innerLeftPanel.Controls.Add(this.codesLabel);
            innerLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            innerLeftPanel.Location = new System.Drawing.Point(0, 0);
            innerLeftPanel.Name = "innerLeftPanel";
            innerLeftPanel.Size = new System.Drawing.Size(300, 308);
            innerLeftPanel.TabIndex = 6;
            // 
            // codesList
            // 
            this.codesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codesList.ItemNamePlural = "Codes";
            this.codesList.ItemNameSingular = "Code";
            this.codesList.Location = new System.Drawing.Point(0, 13);
            this.codesList.Name = "codesList";
            this.codesList.Size = new System.Drawing.Size(300, 275);
            this.codesList.TabIndex = 7;
            this.codesList.AddNewItem += new System.EventHandler(this.codesList_AddNewItem);
            this.codesList.RefreshList += new System.EventHandler(this.codesList_RefreshList);
            this.codesList.SelectedIndexChanged += new System.EventHandler(this.codesList_SelectedIndexChanged);
            this.codesList.DeleteItem += new System.EventHandler(this.codesList_DeleteItem);
            this.codesList.CustomizeItem += new EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.codesList_CustomizeItem);
            this.codesList.EditItem += new System.EventHandler(this.codesList_EditItem);
            // 
            // codesNewText
            // 
            this.codesNewText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.codesNewText.Location = new System.Drawing.Point(0, 288);
            this.codesNewText.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.codesNewText.Name = "codesNewText";
            this.codesNewText.NewItemName = "code";
            this.codesNewText.Size = new System.Drawing.Size(300, 20);
            this.codesNewText.TabIndex = 8;
            this.codesNewText.Accepted += new System.EventHandler(this.codesNewText_Accepted);
            // 
            // codesLabel
            // 
            this.codesLabel.AutoSize = true;
            this.codesLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.codesLabel.Location = new System.Drawing.Point(0, 0);
            this.codesLabel.Name = "codesLabel";
            this.codesLabel.Size = new System.Drawing.Size(40, 13);
            this.codesLabel.TabIndex = 6;
            this.codesLabel.Text = "C&odes:";
            // 
            // innerRightPanel
            // 
            innerRightPanel.Controls.Add(this.hierarchyTable);
            innerRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            innerRightPanel.Location = new System.Drawing.Point(0, 0);
            innerRightPanel.Name = "innerRightPanel";
            innerRightPanel.Size = new System.Drawing.Size(88, 100);
            innerRightPanel.TabIndex = 19;
            // 
            // hierarchyTable
            // 
            this.hierarchyTable.ColumnCount = 2;
            this.hierarchyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.hierarchyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.hierarchyTable.Controls.Add(this.childCodesPanel, 0, 1);
            this.hierarchyTable.Controls.Add(this.browserPanel, 0, 0);
            this.hierarchyTable.Controls.Add(this.parentCodesPanel, 1, 1);
            this.hierarchyTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierarchyTable.Location = new System.Drawing.Point(0, 0);
            this.hierarchyTable.Name = "hierarchyTable";
            this.hierarchyTable.RowCount = 2;
            this.hierarchyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.hierarchyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.hierarchyTable.Size = new System.Drawing.Size(88, 100);
            this.hierarchyTable.TabIndex = 19;
            // 
            // childCodesPanel
            // 
            this.childCodesPanel.Controls.Add(this.childCodesList);
            this.childCodesPanel.Controls.Add(this.childCodesLabel);
            this.childCodesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childCodesPanel.Location = new System.Drawing.Point(0, 54);
            this.childCodesPanel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.childCodesPanel.Name = "childCodesPanel";
            this.childCodesPanel.Size = new System.Drawing.Size(40, 46);
            this.childCodesPanel.TabIndex = 10;
            // 
            // childCodesList
            // 
            this.childCodesList.AddNewItemVisible = false;
            this.childCodesList.DeleteItemVisible = false;
            this.childCodesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childCodesList.EditItemVisible = false;
            this.childCodesList.ItemNamePlural = "Child Codes";
            this.childCodesList.ItemNameSingular = "Child Code";
            this.childCodesList.Location = new System.Drawing.Point(0, 13);
            this.childCodesList.Name = "childCodesList";
            this.childCodesList.Size = new System.Drawing.Size(40, 33);
            this.childCodesList.TabIndex = 1;
            this.childCodesList.RefreshList += new System.EventHandler(this.childCodesList_RefreshList);
            this.childCodesList.CustomizeItem += new EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.childCodesList_CustomizeItem);
            // 
            // childCodesLabel
            // 
            this.childCodesLabel.AutoSize = true;
            this.childCodesLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.childCodesLabel.Location = new System.Drawing.Point(0, 0);
            this.childCodesLabel.Name = "childCodesLabel";
            this.childCodesLabel.Size = new System.Drawing.Size(65, 13);
            this.childCodesLabel.TabIndex = 2;
            this.childCodesLabel.Text = "&Child codes:";
            // 
            // browserPanel
            // 
            this.hierarchyTable.SetColumnSpan(this.browserPanel, 2);
            this.browserPanel.Controls.Add(this.browserTree);
            this.browserPanel.Controls.Add(this.browserLabel);
            this.browserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserPanel.Location = new System.Drawing.Point(0, 0);
            this.browserPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.browserPanel.Name = "browserPanel";
            this.browserPanel.Size = new System.Drawing.Size(88, 46);
            this.browserPanel.TabIndex = 13;
            // 
            // browserTree
            // 
            this.browserTree.AddNewItemVisible = false;
            this.browserTree.DeleteItemVisible = false;
            this.browserTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserTree.EditItemVisible = false;
            this.browserTree.ItemNamePlural = null;
            this.browserTree.Location = new System.Drawing.Point(0, 13);
            this.browserTree.Name = "browserTree";
            this.browserTree.RefreshListVisible = false;
            this.browserTree.ShowPlusMinus = false;
            this.browserTree.ShowRootLines = false;
            this.browserTree.Size = new System.Drawing.Size(88, 33);
            this.browserTree.TabIndex = 6;
            this.browserTree.TabStop = false;
            this.browserTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.browserTree_NodeClick);
            this.browserTree.MouseUp += new MouseEventHandler(this.browserTree_MouseUp);
            this.browserTree.MouseMove += new MouseEventHandler(this.browserTree_MouseMove);
            this.browserTree.MouseLeave += new System.EventHandler(this.browserTree_MouseLeave);
            // 
            // browserLabel
            // 
            this.browserLabel.AutoSize = true;
            this.browserLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.browserLabel.Location = new System.Drawing.Point(0, 0);
            this.browserLabel.Name = "browserLabel";
            this.browserLabel.Size = new System.Drawing.Size(93, 13);
            this.browserLabel.TabIndex = 5;
            this.browserLabel.Text = "Category &Browser:";
            // 
            // parentCodesPanel
            // 
            this.parentCodesPanel.Controls.Add(this.parentCodesList);
            this.parentCodesPanel.Controls.Add(this.parentCodesLabel);
            this.parentCodesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parentCodesPanel.Location = new System.Drawing.Point(48, 54);
            this.parentCodesPanel.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.parentCodesPanel.Name = "parentCodesPanel";
            this.parentCodesPanel.Size = new System.Drawing.Size(40, 46);
            this.parentCodesPanel.TabIndex = 11;
            // 
            // parentCodesList
            // 
            this.parentCodesList.AddNewItemVisible = false;
            this.parentCodesList.DeleteItemVisible = false;
            this.parentCodesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parentCodesList.EditItemVisible = false;
            this.parentCodesList.ItemNamePlural = "Parent Codes";
            this.parentCodesList.ItemNameSingular = "Parent Code";
            this.parentCodesList.Location = new System.Drawing.Point(0, 13);
            this.parentCodesList.Name = "parentCodesList";
            this.parentCodesList.Size = new System.Drawing.Size(40, 33);
            this.parentCodesList.TabIndex = 3;
            this.parentCodesList.RefreshList += new System.EventHandler(this.parentCodesList_RefreshList);
            this.parentCodesList.CustomizeItem += new EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.parentCodesList_CustomizeItem);
            // 
            // parentCodesLabel
            // 
            this.parentCodesLabel.AutoSize = true;
            this.parentCodesLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.parentCodesLabel.Location = new System.Drawing.Point(0, 0);
            this.parentCodesLabel.Name = "parentCodesLabel";
            this.parentCodesLabel.Size = new System.Drawing.Size(125, 13);
            this.parentCodesLabel.TabIndex = 2;
            this.parentCodesLabel.Text = "&Parent codes (read-only):";
            // 
            // categoriesAndCodesPanel
            // 
            this.categoriesAndCodesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesAndCodesPanel.Location = new System.Drawing.Point(0, 0);
            this.categoriesAndCodesPanel.Name = "categoriesAndCodesPanel";
            this.categoriesAndCodesPanel.Size = new System.Drawing.Size(624, 308);
            this.categoriesAndCodesPanel.TabIndex = 5;
            // 
            // toggleHierarchyButton
            // 
            this.toggleHierarchyButton.AutoSize = true;
            this.toggleHierarchyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.toggleHierarchyButton.BackColor = System.Drawing.Color.Transparent;
            this.toggleHierarchyButton.FlatAppearance.BorderSize = 0;
            this.toggleHierarchyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toggleHierarchyButton.Image = (System.Drawing.Image)resources.GetObject("toggleHierarchyButton.Image");
            this.toggleHierarchyButton.Location = new System.Drawing.Point(0, 8);
            this.toggleHierarchyButton.Name = "toggleHierarchyButton";
            this.toggleHierarchyButton.Size = new System.Drawing.Size(22, 22);
            this.toggleHierarchyButton.TabIndex = 1;
            toolTip1.SetToolTip(this.toggleHierarchyButton, "Show/Hide Category Browser");
            this.toggleHierarchyButton.UseVisualStyleBackColor = false;
            this.toggleHierarchyButton.Click += new System.EventHandler(this.toggleHierarchyButton_Click);
            // 
            // LookupMainDocklet
            // 
            this.Name = "LookupMainDocklet";
            this.Size = new System.Drawing.Size(624, 416);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            this.lowerPanel.ResumeLayout(false);
            this.categoriesAndCodesTable.ResumeLayout(false);
            this.leftSplit.Panel1.ResumeLayout(false);
            this.leftSplit.Panel2.ResumeLayout(false);
            this.leftSplit.ResumeLayout(false);
            leftPanel.ResumeLayout(false);
            leftPanel.PerformLayout();
            rightPanel.ResumeLayout(false);
            this.rightSplit.Panel1.ResumeLayout(false);
            this.rightSplit.Panel2.ResumeLayout(false);
            this.rightSplit.ResumeLayout(false);
            innerLeftPanel.ResumeLayout(false);
            innerLeftPanel.PerformLayout();
            innerRightPanel.ResumeLayout(false);
            this.hierarchyTable.ResumeLayout(false);
            this.childCodesPanel.ResumeLayout(false);
            this.childCodesPanel.PerformLayout();
            this.browserPanel.ResumeLayout(false);
            this.browserPanel.PerformLayout();
            this.parentCodesPanel.ResumeLayout(false);
            this.parentCodesPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        bool IsHyperlink(TreeNode treeNode)
        {
            // Hyperlink status is carried only by colour. Color equality in System.Drawing also
            // compares the known-colour identity, so a node coloured Color.FromArgb(0, 0, 255)
            // does not count; it must be set to Color.Blue itself.
            return treeNode.ForeColor == System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Handler for the "Edit Child Codes" context-menu item added in the constructor.
        /// </summary>
        private void MenuItem_Click(object sender, System.EventArgs e)
        {
            this.OnEditChildCodes(EventArgs.Empty);
        }

        protected virtual void OnAddCategory(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.AddCategory != null)
            {
                this.AddCategory(this, e);
            }
        }

        protected virtual void OnAddCode(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.AddCode != null)
            {
                this.AddCode(this, e);
            }
        }

        protected virtual void OnDeleteCode(DeleteEventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.DeleteCode != null)
            {
                // The delete handlers run inside the try block, so a ServerLogicException thrown
                // by a subscriber is traced and shown as status text instead of propagating; other
                // exception types still propagate.
                try
                {
                    this.DeleteCode(this, e);
                    // Status selection after the handlers return: when cancelled, e.Status is
                    // shown as given; otherwise a status that EmptyStringToNull maps to null is
                    // replaced by the default message, and any other status is shown as given.
                    if (e.Cancel)
                    {
                        this.SetStatusText(e.Status);
                    }
                    else if (ZenvitiaUtil.EmptyStringToNull(e.Status) == null)
                    {
                        this.SetStatusText("The code was deleted.");
                    }
                    else
                    {
                        this.SetStatusText(e.Status);
                    }
                }
                catch (Suite.ServerLogicException x)
                {
                    // The true passed to TraceException and SetStatusText is a flag of those
                    // unshown helpers, used together with the message text.
                    Caldalix.TraceUtil.TraceException(x, true);
                    this.SetStatusText("Problem deleting code: " + x.Message, true);
                }
            }
        }

        protected virtual void OnDeleteCategory(DeleteEventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.DeleteCategory != null)
            {
                try
                {
                    // Follows the same status and exception rules as OnDeleteCode, with category
                    // wording.
                    this.DeleteCategory(this, e);
                    if (e.Cancel)
                    {
                        this.SetStatusText(e.Status);
                    }
                    else if (ZenvitiaUtil.EmptyStringToNull(e.Status) == null)
                    {
                        this.SetStatusText("The category was deleted.");
                    }
                    else
                    {
                        this.SetStatusText(e.Status);
                    }
                }
                catch (Caldalix.Suite.ServerLogicException x)
                {
                    Caldalix.TraceUtil.TraceException(x, true);
                    this.SetStatusText("Problem deleting category: " + x.Message, true);
                }
            }
        }

        /// <summary>
        /// Causes the CustomizeCategory event to be raised.
        /// </summary>
        protected virtual void OnCustomizeCategory(Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            // Customize raisers skip SetStatusText, unlike the other raisers in this class.
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            if (this.CustomizeCategory != null)
            {
                this.CustomizeCategory(this, e);
            }
        }

        /// <summary>
        /// Causes the CustomizeChildCode event to be raised.
        /// </summary>
        protected virtual void OnCustomizeChildCode(Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            if (this.CustomizeChildCode != null)
            {
                this.CustomizeChildCode(this, e);
            }
        }

        /// <summary>
        /// Causes the CustomizeCode event to be raised.
        /// </summary>
        protected virtual void OnCustomizeCode(Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            if (this.CustomizeCode != null)
            {
                this.CustomizeCode(this, e);
            }
        }

        /// <summary>
        /// Causes the CustomizeParentCode event to be raised.
        /// </summary>
        protected virtual void OnCustomizeParentCode(Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            if (this.CustomizeParentCode != null)
            {
                this.CustomizeParentCode(this, e);
            }
        }

        protected virtual void OnEditCategory(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.EditCategory != null)
            {
                this.EditCategory(this, e);
            }
        }

        protected virtual void OnEditChildCodes(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.EditChildCodes != null)
            {
                this.EditChildCodes(this, e);
            }
        }

        protected virtual void OnEditCode(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.EditCode != null)
            {
                this.EditCode(this, e);
            }
        }

        protected virtual void OnHotAddCategory(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.HotAddCategory != null)
            {
                this.HotAddCategory(this, e);
            }
        }

        protected virtual void OnHotAddCode(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.HotAddCode != null)
            {
                this.HotAddCode(this, e);
            }
        }

        protected virtual void OnRefreshCategories(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.RefreshCategories != null)
            {
                this.RefreshCategories(this, e);
            }
        }

        protected virtual void OnRefreshChildCodes(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.RefreshChildCodes != null)
            {
                this.RefreshChildCodes(this, e);
            }
        }

        protected virtual void OnRefreshCodes(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.RefreshCodes != null)
            {
                this.RefreshCodes(this, e);
            }
        }

        protected virtual void OnRefreshParentCodes(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.RefreshParentCodes != null)
            {
                this.RefreshParentCodes(this, e);
            }
        }

        protected virtual void OnSearch(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            // While search text is present, adding a category is disabled in both the new-category
            // box and the list's add command, which mirrors the box's Enabled state.
            this.categoriesNewText.Enabled = ZenvitiaUtil.EmptyStringToNull(this.searchText.Text) == null;
            this.categoriesList.AddNewItemEnabled = this.categoriesNewText.Enabled;
            // Labels are redrawn before the Search handlers run, using the current counts; if
            // handlers then set CategoriesMatchCount or CodesMatchCount, those setters redraw the
            // labels again.
            this.RefreshMatchCounts();
            if (this.Search != null)
            {
                this.Search(this, e);
            }
            // Checked after the handlers return, so "Filter applied" is set as the last status
            // whenever search text remains.
            if (ZenvitiaUtil.EmptyStringToNull(this.searchText.Text) != null)
            {
                this.SetStatusText("Filter applied");
            }
        }

        protected virtual void OnSelectedBrowserTreeNodeChanged(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.SelectedBrowserTreeNodeChanged != null)
            {
                this.SelectedBrowserTreeNodeChanged(this, e);
            }
        }

        protected virtual void OnSelectedCategoryChanged(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);

            // Direct cast: a non-null selected item that is not a LookupCodeCategory throws
            // InvalidCastException here.
            LookupCodeCategory selectedCategory = (LookupCodeCategory)categoriesList.SelectedItem;

            // The codes pane is enabled only when a category is selected and its name is not
            // "Event Types". With nothing selected, SelectedIndex is -1 and the && stops before
            // selectedCategory (then null) is dereferenced.
            this.rightSplit.Panel1.Enabled = this.categoriesList.SelectedIndex !=
                -1 && selectedCategory.CategoryName.Value != "Event Types";
            if (this.SelectedCategoryChanged != null)
            {
                this.SelectedCategoryChanged(this, e);
            }
        }

        protected virtual void OnSelectedCodeChanged(EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            this.SetStatusText(null);
            if (this.SelectedCodeChanged != null)
            {
                this.SelectedCodeChanged(this, e);
            }
        }

        /// <summary>
        /// The parent codes handlers forward list commands the same way as the other lists'
        /// handlers.
        /// </summary>
        void parentCodesList_CustomizeItem(object sender, Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            this.OnCustomizeParentCode(e);
        }

        void parentCodesList_RefreshList(object sender, EventArgs e)
        {
            this.OnRefreshParentCodes(EventArgs.Empty);
        }

        void RefreshMatchCounts()
        {
            // Both labels keep their access-key ampersands and always end in ":", e.g.
            // "C&ategories (2 matches):" while filtering and "C&ategories:" otherwise.
            this.categoriesLabel.Text = this.AppendMatchCount("C&ategories", this.CategoriesMatchCount) + ":";
            this.codesLabel.Text = this.AppendMatchCount("C&odes", this.CodesMatchCount) + ":";
        }

        /// <summary>
        /// Walks the node collection depth first and recurses into each node's children, including
        /// those of the excepted node, so nested nodes are reset too; passing null as except resets
        /// every node.
        /// </summary>
        void ResetAllTreeNodeFonts(TreeNodeCollection treeNodes, TreeNode except)
        {
            foreach (TreeNode node in treeNodes)
            {
                if (node != except)
                {
                    node.NodeFont = null;
                }
                ResetAllTreeNodeFonts(node.Nodes, except);
            }
        }

        private void searchText_Accepted(object sender, EventArgs e)
        {
            this.OnSearch(EventArgs.Empty);
        }

        /// <summary>
        /// Temporarily shows the mouse cursor as busy.
        /// </summary>
        public IDisposable SetUIBusy()
        {
            // The returned object comes from PropertyRollback, given this control, the "Cursor"
            // property name and the wait cursor.
            return new Caldalix.PropertyRollback(this, "Cursor", Cursors.WaitCursor);
        }

        void toggleHierarchyButton_Click(object sender, EventArgs e)
        {
            // Collapsing or showing rightSplit.Panel2 also changes the categories/codes split, so
            // the left pane keeps a similar share of the width.
            this.rightSplit.Panel2Collapsed = !this.rightSplit.Panel2Collapsed;
            // Showing the hierarchy multiplies the splitter distance by 2/3, and hiding it
            // multiplies by 3/2 (exponent -1), rounded to whole pixels. Example: 312 becomes 208
            // when shown and returns to 312 when hidden.
            this.leftSplit.SplitterDistance = (int)Math.Round(this.leftSplit.SplitterDistance *
                Math.Pow(2d / 3d, this.rightSplit.Panel2Collapsed ? -1d : 1d));
        }
    }
}
