// Written for this build from its caller (SecurityAttributeBrowser.Tree.cs BuildTree): the image indexes
// of the security attribute tree's nodes, in AdminImages' list.
namespace Caldalix.Suite.Admin.Security
{
	internal enum AdminTreeIcons
	{
		Program = 0,
		Security = 1,
		SecurityGroup = 2,
		Empty = 3
	}
}
