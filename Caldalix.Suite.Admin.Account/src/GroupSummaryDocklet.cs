using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using NullableTypes;

using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Account
{
	public class GroupSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		private System.ComponentModel.IContainer components = null;


		public GroupSummaryDocklet() : base()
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
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		//=========================================================================
		int groups_id;
		/// <summary>
		/// Every assignment reloads the page, even when the value is unchanged.
		/// </summary>
		public int Groups_id
		{
			get { return groups_id; }
			set { groups_id = value;
				  Navigate();
				}
		}

		//===================================================================
		public override void RefreshSummary()
		{
			// Refreshing repeats the same navigation for the current group id.
			Navigate();
		}

		//===================================================================
		void Navigate()
		{
			// Example: groups_id 42 requests
			// "servlet/com.norlania.servlets.AdminServlet?cmd=groupsummary&groups_id=42". Until
			// Groups_id is set the field is 0, so a refresh requests groups_id=0.
			BrowserManager manager = new BrowserManager();
			string url = manager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=groupsummary&groups_id=" +
												groups_id.ToString());

			manager.NavigateToNORLANIAWebUrl(WebBrowser, url);
		}

	}
}
