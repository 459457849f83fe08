/*
 * Adds a view profile, the current Tab and a column-view dock Control to the tab-list refresh
 * data. It derives from RefreshTabListEventArgs, not from the sub-tab classes, so CurrentTab and
 * ColumnViewDockSite are declared again here.
 */
using System.Windows.Forms;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.ViewProfile
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// Summary description for RefreshTabViewListEventArgs.
	/// </summary>
	public class RefreshTabViewListEventArgs : RefreshTabListEventArgs
	{
		/// <summary>
		/// Fully qualified, since a bare ViewProfile here would name the enclosing namespace.
		/// </summary>
		private Caldalix.Suite.Data.ViewProfile viewProfile;		
		private Tab currentTab;		
		private Control columnViewDockSite;

		public Caldalix.Suite.Data.ViewProfile ViewProfile 
		{
			get {
				return viewProfile;
			}
			set {
				viewProfile = value;
			}
		}
		public Tab CurrentTab 
		{
			get {
				return currentTab;
			}
			set {
				currentTab = value;
			}
		}

		public Control ColumnViewDockSite 
		{
			get {
				return columnViewDockSite;
			}
			set {
				columnViewDockSite = value;
			}
		}		
	}
}
