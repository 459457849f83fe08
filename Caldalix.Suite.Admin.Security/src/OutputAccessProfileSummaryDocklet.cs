using System.ComponentModel;

using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary docklet showing the associations of an output access profile.
	/// </summary>
	public class OutputAccessProfileSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays 0 until set, and the page is then requested with id 0.
		/// </summary>
		private int outputAccessProfile_id = 0;

		public OutputAccessProfileSummaryDocklet()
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

		public int OutputAccessProfile_id
		{
			get
			{
				return this.outputAccessProfile_id;
			}
			set
			{
				this.outputAccessProfile_id = value;
				// Every set reloads the page, even when the id is unchanged.
				Navigate();
			}
		}
		private void Navigate()
		{
			// Always bypasses the cache so associations changed elsewhere show up.
			Navigate(true);
		}

		protected virtual void Navigate(bool noCache)
		{
			Caldalix.Suite.BrowserManager browserManager = new Caldalix.Suite.BrowserManager();
			string url = browserManager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=outputaccessprofilesummaryassociations&outputAccessProfile_id=" + outputAccessProfile_id.ToString());
			browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, url, noCache);
		}
	}
}
