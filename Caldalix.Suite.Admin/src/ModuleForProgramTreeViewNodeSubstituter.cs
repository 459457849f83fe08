/*
 * Resolves a tree node to a Module-tagged node: the node itself, its first Module-tagged direct
 * child, or otherwise the tree's current selection.
 */
namespace Caldalix.Suite.Admin
{
	using System.Windows.Forms;

	using Caldalix.UI;
	using Caldalix.Suite.Data;

	public class ModuleForProgramTreeViewNodeSubstituter : ITreeViewNodeSubstituter
	{
		public ModuleForProgramTreeViewNodeSubstituter()
		{
		}

		#region ITreeViewNodeSubstituter Members

		public TreeNode Substitute(TreeNode node, TreeViewAction action)
		{
			if (node.Tag is Module)
				return node;

			if (node.Nodes.Count > 0)
			{
				// Only direct children are checked, not deeper descendants.
				foreach (TreeNode child in node.Nodes)
				{
					if (child.Tag is Module)
						return child;
				}

				return node.TreeView.SelectedNode;
			}
			else
			{
				return node.TreeView.SelectedNode;
			}
		}

		#endregion
	}
}
