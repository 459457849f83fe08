/*
 * Adds to the sub-tab refresh data a view profile and a second dock Control for column views.
 * RefreshColumnViewListEventArgs derives from it with nothing added.
 */
using System.Windows.Forms;
using Caldalix.Suite.Data;


namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Summary description for RefreshSubTabViewListEventArgs.
	/// </summary>
	public class RefreshSubTabViewListEventArgs : RefreshSubTabListEventArgs
	{
		/// <summary>
		/// The type is fully qualified because, inside this namespace, a bare ViewProfile would
		/// resolve to the enclosing namespace of that name.
		/// </summary>
		private Caldalix.Suite.Data.ViewProfile viewProfile;		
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
