using System.ComponentModel;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// The summary page of a user, shown from the server's user summary.
	/// </summary>
	public class UserSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		int user_id;

		public UserSummaryDocklet() : base()
		{
		}

		/// <summary>
		/// Every assignment reloads the page.
		/// </summary>
		public int User_id
		{
			get { return user_id; }
			set { user_id = value;
				  Navigate();
				}
		}

		public override void RefreshSummary()
		{
			Navigate();
		}

		void Navigate()
		{
			BrowserManager manager = new BrowserManager();
			string url = manager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=usersummary&user_id=" +
												user_id.ToString());

			manager.NavigateToNORLANIAWebUrl(WebBrowser, url);
		}
	}
}
