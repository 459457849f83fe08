/*
 * Shows a logical group profile's associations as a web page in the inherited WebBrowser control.
 * Both RefreshSummary and setting LogicalGroupProfile_id call Navigate. Navigate builds the
 * address from a fixed servlet path plus the current id and loads it, so changing the id reloads
 * the page at once.
 */
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Shows the associations of a logical group profile
	/// in the summary's web browser.
	/// </summary>
	public class LogicalGroupProfileSummaryDocklet : AdminSummary
	{
		private System.ComponentModel.IContainer components;
        private int logicalGroupProfile_id;

		public LogicalGroupProfileSummaryDocklet() 
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion

        public override void RefreshSummary()
        {
            Navigate();
        }

        public int LogicalGroupProfile_id
        {
            get { return logicalGroupProfile_id; }

            set
            {
                // The field is stored before Navigate runs, because Navigate reads it to build the
                // address.
                logicalGroupProfile_id = value;
                // Navigates on every assignment, even when the value is unchanged; until one
                // happens the id is 0, and a refresh would request profile 0.
                Navigate();
            }
        }
        private void Navigate()
        {
            BrowserManager browserMgr = new BrowserManager();
            string url = browserMgr.GetNORLANIAWebUrl(
                                "servlet/com.norlania.servlets.AdminServlet?cmd=logicalgroupprofilesummaryassociations&logicalGroupProfile_id=" + logicalGroupProfile_id.ToString());
            browserMgr.NavigateToNORLANIAWebUrl(WebBrowser, url);
        }
    }
}
