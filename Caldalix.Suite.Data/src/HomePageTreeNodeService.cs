/*
 * Labels a tree node for a HomePage with the owner's user name, or with "Unknown user" when that
 * name is null or empty; other object types keep the base label.
 */
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class HomePageTreeNodeService : TreeNodeService
    {
        HomePage homePage;

        public HomePageTreeNodeService(TreeNode node, object _object) : base(node, _object)
        {
            homePage = _object as HomePage;
            if (homePage != null)
            {
                node.Text = (homePage.UserName != null && homePage.UserName != "" ? homePage.UserName : "Unknown user");
            }
        }
    }
}
