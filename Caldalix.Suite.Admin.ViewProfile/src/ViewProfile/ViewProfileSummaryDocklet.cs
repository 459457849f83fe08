using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Read-only summary of a view profile, rendered by the server as a web page.
	/// </summary>
	public class ViewProfileSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		private System.ComponentModel.IContainer components = null;
		int viewProfile_id;

		public ViewProfileSummaryDocklet() : base()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Setting the id loads the summary page of that profile.
		/// </summary>
		public int ViewProfile_id
		{
			get { return viewProfile_id; }
			set
			{
				viewProfile_id = value;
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
			string url = manager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=viewprofilesummary&viewProfile_id=" +
												viewProfile_id.ToString());

			manager.NavigateToNORLANIAWebUrl(WebBrowser, url);
		}
	}
}
