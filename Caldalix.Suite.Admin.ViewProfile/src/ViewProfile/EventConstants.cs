/*
 * Holds the string names of three events, one each for changes to tab base info, tab view base
 * info and view profile group associations.
 */
namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Summary description for EventConstants.
	/// </summary>
	public class EventConstants
	{
		public EventConstants()
		{
		}

		public const string tab_baseinfo_changed = "tab_baseinfo_changed";
		public const string tabview_baseinfo_changed = "tabview_baseinfo_changed";
		public const string viewprofile_group_association_changed = "viewprofile_group_association_changed";
	
	}
}
