// Written for this build from its caller (SecurityAttributeBrowser.Tree.cs BuildTree): the wait cursor and
// keeping a tree's expanded nodes across a rebuild.
using System.Collections;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	internal class AdminUtil
	{
		public static void SetCursor(Control control, Cursor cursor)
		{
			control.Cursor = cursor;
		}

		/// <summary>
		/// Adds the full path of each expanded node, at any depth, to expandedNodes.
		/// </summary>
		public static void TreeView_GetExpandedNodes(TreeNodeCollection nodes, ArrayList expandedNodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.IsExpanded)
					expandedNodes.Add(node.FullPath);
				TreeView_GetExpandedNodes(node.Nodes, expandedNodes);
			}
		}

		/// <summary>
		/// Expands each node whose full path is in expandedNodes.
		/// </summary>
		public static void TreeView_RestoreState(TreeNodeCollection nodes, ArrayList expandedNodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (expandedNodes.Contains(node.FullPath))
					node.Expand();
				TreeView_RestoreState(node.Nodes, expandedNodes);
			}
		}
	}
}
