/*
 * Presents security attribute groups as a tree and shows the selected group's attributes in a
 * panel beside it. Assigning SecurityGroups rebuilds the tree from nested Hashtables, expands it
 * and selects the first root, which raises BeforeSelect and AfterSelect. Leaving a group with
 * unsaved changes prompts to save, and CanClose refuses to close in that state. The tree's refresh
 * request is passed on as RefreshSecurityGroups for a host to handle.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data ;
using Caldalix.Suite.Admin ;

namespace Caldalix.Suite.Admin.Security
{
	public partial class SecurityAttributeBrowser : AdminTreePage
	{
		/// <summary>
		/// The selected group draws its attributes into this panel through ShowAttributes.
		/// </summary>
		ZenvitiaPanel AttributePanel;
		public event EventHandler RefreshSecurityGroups ;
	
		public SecurityAttributeBrowser()
		{			
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			mainCaption = "Security Attributes";
			// overridden to clear the default tree title !!!
			this.TreeTitle = null ;
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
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
		private void InitializeComponent()
		{
			this.AttributePanel = new Caldalix.UI.ZenvitiaPanel();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Tree
			// 
			this.Tree.ItemNameSingular = "Security Group";
			this.Tree.LineColor = System.Drawing.Color.Black;
			this.Tree.Location = new System.Drawing.Point(0, 17);
			this.Tree.Size = new System.Drawing.Size(136, 259);
			this.Tree.RefreshList += new System.EventHandler(this.Tree_RefreshList);
			this.Tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tree_AfterSelect);
			this.Tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeSelect);
			// 
			// Splitter
			// 
			this.Splitter.Location = new System.Drawing.Point(136, 17);
			this.Splitter.Size = new System.Drawing.Size(12, 259);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(this.AttributePanel);
			this.ContentPanel.Size = new System.Drawing.Size(803, 276);
			this.ContentPanel.Controls.SetChildIndex(this.Tree, 0);
			this.ContentPanel.Controls.SetChildIndex(this.Splitter, 0);
			this.ContentPanel.Controls.SetChildIndex(this.AttributePanel, 0);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(803, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
			this.HeaderPanel.Size = new System.Drawing.Size(803, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Location = new System.Drawing.Point(2, 10);
			this.MainPanel.Size = new System.Drawing.Size(803, 340);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(803, 24) ;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(791, 12);
			this.HeaderLabel.Text = "Security Attributes";
			// 
			// AttributePanel
			// 
			this.AttributePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AttributePanel.Location = new System.Drawing.Point(148, 17);
			this.AttributePanel.Name = "AttributePanel";
			this.AttributePanel.Size = new System.Drawing.Size(655, 259);
			this.AttributePanel.TabIndex = 3;
			// 
			// SecurityAttributeBrowser
			// 
			this.Name = "SecurityAttributeBrowser";
			this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(807, 352);
			this.TreeTitle = "treeTitleLabel";
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion

		public Hashtable SecurityGroups
		{
			get { return this.securityGroups ; }
			set {
				this.securityGroups = value ;
				this.Tree.Nodes.Clear();
				BuildNodes(securityGroups, null);
				this.Tree.ExpandAll();
				// Setting SelectedNode raises the select events, so the first root group is
				// displayed at once.
				if (this.Tree.Nodes.Count > 0)
					Tree.SelectedNode = this.Tree.Nodes[0];
			}
		}

		private void BuildNodes(Hashtable groups, TreeNode parent)  {
			if (groups == null)	{
				return ;
			}		
			// Each key is a group and each value is either a Hashtable of child groups or null. A
			// null value ends the recursion, and sibling order follows Hashtable enumeration,
			// which is not sorted.
			foreach(IAttributeGroup group in groups.Keys) {
				TreeNode node = new TreeNode(group.GroupName);
				node.Tag= group;
				if (parent == null)
					Tree.Nodes.Add(node);
				else
				    parent.Nodes.Add(node);
				Hashtable children = (Hashtable)groups[group];
				BuildNodes(children, node);
			}
		}

		/// <summary>Offers to save pending changes before another group is selected.</summary>
		private void Tree_BeforeSelect(object sender, TreeViewCancelEventArgs e){
			if (Tree.SelectedNode == null) {
				return ;
			}
			// SelectedNode here is still the node being left, not the one about to be selected.
			IAttributeGroup group = (IAttributeGroup) Tree.SelectedNode.Tag;
			if (group!=null)
				if (!group.CanUnload) {
					DialogResult result = ZenvitiaMessageBox.ShowDialog("Save changes?" ,"Confirmation",MessageBoxButtons.YesNoCancel);
					if(result==DialogResult.Yes) {
						// Yes cancels the move only when saving fails. No lets the move go ahead
						// without saving, and Cancel stays on the current group.
						if(!group.SaveAttributes())
							e.Cancel=true;
					} else {
						if (result==DialogResult.Cancel) 
							e.Cancel=true;
					}
				}
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			IAttributeGroup group = (IAttributeGroup)node.Tag ;
			string existingTrail = UIObject.GetInstance().GetBookmarkedTrail(this);
			if (existingTrail == null || existingTrail == "")
				existingTrail = "Security Attribute";

			// With no bookmarked trail and a group named Users, this gives "Security Attribute »
			// Users".
			UIObject.GetInstance().BreadCrumbTrail = existingTrail + " » " + group.GroupName;

			if (group == null)  {
				this.ContentPanel.Controls.Clear();
				return ;
			}		
			// The group's attributes are initialised before it draws them into AttributePanel.
			group.InitAttributes();
			group.ShowAttributes(this.AttributePanel);
		}

		private void Tree_RefreshList(object sender, EventArgs e)
		{
			this.OnRefreshSecurityGroups(EventArgs.Empty);
		}

		public override bool CanClose {
			get  {
				TreeNode node = Tree.SelectedNode ;
				if (node != null)  {
					IAttributeGroup group = (IAttributeGroup)node.Tag;
					// Unlike BeforeSelect, no save prompt is offered here; unsaved changes simply
					// block closing.
					if (group != null && !group.CanUnload)  {
						return false ;
					}
				}
				return true ;	
			}
		}

		#region Event Methods

		protected virtual void OnRefreshSecurityGroups(EventArgs e)  {
			Exceptions.ThrowIfNull(e, "e") ;

			if (this.RefreshSecurityGroups != null)  {
				this.RefreshSecurityGroups(this, e);
			}
		}
		#endregion

		public void RefreshDisplay(EventArgs e)   {
			// The argument is ignored and EventArgs.Empty is passed, so the null check in
			// OnRefreshSecurityGroups cannot throw on this path.
			this.OnRefreshSecurityGroups(EventArgs.Empty) ;
		}
	}
}
