// Written for this build from its caller (SecurityAttributeBrowser.Tree.cs BuildTree), which only takes
// it as the key of the tree's second level.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// A group of security attributes within a program.
	/// </summary>
	internal class AttributeGroup
	{
	}
}
