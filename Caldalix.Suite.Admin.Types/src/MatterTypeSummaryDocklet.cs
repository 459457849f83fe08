using System.ComponentModel;
using System.Windows.Forms;
using AxSHDocVw;

namespace Caldalix.Suite.Admin.Types
{
	public class MatterTypeSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		private string matterType_cd;
		private System.ComponentModel.IContainer components = null;

		public MatterTypeSummaryDocklet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Setting the code reloads the summary page at once, even when the value is unchanged.
		/// </summary>
		public string MatterType_cd
		{
			set
			{
				matterType_cd = value;
				Navigate();
			}
			get
			{
				return matterType_cd;
			}
		}

		/// <summary>
		/// A null code is sent as an empty matterType_cd parameter.
		/// </summary>
		private void 
			Navigate()
		{
			Caldalix.Suite.BrowserManager norlaniaBrowser = new Caldalix.Suite.BrowserManager();
			string url = norlaniaBrowser.GetNORLANIAWebUrl("servlet/com.norlania.servlets.MatterServlet?cmd=mattertypesummaryassociations&matterType_cd=" + matterType_cd);
			norlaniaBrowser.NavigateToNORLANIAWebUrl(WebBrowser, url);
		}



		/// <summary>
		/// Reloads the page for the current code without changing it.
		/// </summary>
		public override void 
			RefreshSummary()
		{
			Navigate();
		}
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
