// Written for this build from its caller (WidgetAttributeImplementation): OutputAccessProfileSummaryDocklet beside it, showing
// the page of a widget access profile.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary docklet showing the associations of a widget access profile.
	/// </summary>
	public class WidgetAccessProfileSummaryDocklet : OutputAccessProfileSummaryDocklet
	{
		/// <summary>
		/// Stays 0 until set, and the page is then requested with id 0.
		/// </summary>
		private int widgetAccessProfile_id = 0;

		public int WidgetAccessProfile_id
		{
			get
			{
				return this.widgetAccessProfile_id;
			}
			set
			{
				this.widgetAccessProfile_id = value;
				// Every set reloads the page, even when the id is unchanged.
				Navigate(true);
			}
		}

		protected override void Navigate(bool noCache)
		{
			Caldalix.Suite.BrowserManager browserManager = new Caldalix.Suite.BrowserManager();
			string url = browserManager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=widgetaccessprofilesummaryassociations&widgetAccessProfile_id=" + widgetAccessProfile_id.ToString());
			browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, url, noCache);
		}
	}
}
