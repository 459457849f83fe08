// Written for this build from its caller (DatabaseAttributeImplementation): OutputAccessProfileSummaryDocklet beside it, showing
// the page of a database access profile.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary docklet showing the associations of a database access profile.
	/// </summary>
	public class DatabaseAccessProfileSummaryDocklet : OutputAccessProfileSummaryDocklet
	{
		/// <summary>
		/// Stays 0 until set, and the page is then requested with id 0.
		/// </summary>
		private int databaseAccessProfile_id = 0;

		public int DatabaseAccessProfile_id
		{
			get
			{
				return this.databaseAccessProfile_id;
			}
			set
			{
				this.databaseAccessProfile_id = value;
				// Every set reloads the page, even when the id is unchanged.
				Navigate(true);
			}
		}

		protected override void Navigate(bool noCache)
		{
			Caldalix.Suite.BrowserManager browserManager = new Caldalix.Suite.BrowserManager();
			string url = browserManager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=databaseaccessprofilesummaryassociations&databaseAccessProfile_id=" + databaseAccessProfile_id.ToString());
			browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, url, noCache);
		}
	}
}
