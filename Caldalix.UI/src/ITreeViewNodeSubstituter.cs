using System.Windows.Forms;
using Caldalix;
using NullableTypes;

namespace Caldalix.UI {
	/// <summary>
	/// Provides and implements a more advanced version of the ITreeViewNodeChooser
	/// interface which replaces the nodes themselves instead of only informational.
	/// </summary>
	public interface ITreeViewNodeSubstituter {
		/// <summary>
		/// Returns the node to use in place of the given one for this tree action; the result may
		/// be the same node.
		/// </summary>
		TreeNode Substitute(TreeNode node, TreeViewAction action);
	}
}
