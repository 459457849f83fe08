// Written for this build from its caller (DatabaseAttributeImplementation), after OutputAccessProfileSummaryDocklet beside it.
using System.ComponentModel;

using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary docklet showing the associations of a database access profile.
	/// </summary>
	public class DatabaseAccessProfileSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays 0 until set, and the page is then requested with id 0.
		/// </summary>
		private int databaseAccessProfile_id = 0;

		public DatabaseAccessProfileSummaryDocklet()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public override void RefreshSummary()
		{
			Navigate();
		}

		public override void BringToFocus()
		{
			// Reloads first so the page shown on focus is current.
			RefreshSummary();
			base.BringToFocus();
		}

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
				Navigate();
			}
		}
		private void Navigate()
		{
			// Always bypasses the cache so associations changed elsewhere show up.
			Navigate(true);
		}

		private void Navigate(bool noCache)
		{
			Caldalix.Suite.BrowserManager browserManager = new Caldalix.Suite.BrowserManager();
			string url = browserManager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=databaseaccessprofilesummaryassociations&databaseAccessProfile_id=" + databaseAccessProfile_id.ToString());
			browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, url, noCache);
		}
	}
}
