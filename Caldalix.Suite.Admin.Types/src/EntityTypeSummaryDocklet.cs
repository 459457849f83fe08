using Caldalix.Suite;

namespace Caldalix.Suite.Admin.Types
{
	/// <summary>
	/// Summary description for EntityTypeSummaryDocklet.
	/// </summary>
	public class EntityTypeSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public EntityTypeSummaryDocklet()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private string entityType_cd;
		public string EntityType_cd
		{
			// Each assignment reloads the embedded page at once, even when the code is unchanged.
			set
			{
				entityType_cd = value;
				this.Navigate();
			}
			get { return entityType_cd; }
		}

		/// <summary>
		/// Loads the association summary for the current code; a null code is appended as an empty
		/// value.
		/// </summary>
		private void Navigate()
		{
			Caldalix.Suite.BrowserManager norlania = new Caldalix.Suite.BrowserManager();
			string url = norlania.GetNORLANIAWebUrl("servlet/com.norlania.servlets.secretariat.EntityServlet?cmd=entitytypesummaryassociations&entityType_cd=" + entityType_cd);
			norlania.NavigateToNORLANIAWebUrl(this.WebBrowser, url);
		}

		/// <summary>
		/// Reloads the page for the current code; nothing is cached here.
		/// </summary>
		public override void RefreshSummary()
		{
			this.Navigate();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
