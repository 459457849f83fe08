// Written for this build: SecurityAttributeBrowser (its .Tree.cs piece) keeps one in a field and nothing
// calls on it, so the class holds nothing more.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// The screen-side manager of the security attribute tree held by SecurityAttributeBrowser.
	/// </summary>
	internal class SecurityAttributeGuiMgr
	{
	}
}
