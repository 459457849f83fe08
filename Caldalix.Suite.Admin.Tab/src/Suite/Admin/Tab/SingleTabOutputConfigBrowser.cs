using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Tab
{
	/// <summary>
	/// The reports (OutputTabs rows) shown on a tab: the host decides through AddItem which are
	/// attached and saves the moves through OnSave. Each row shows its own ToString.
	/// </summary>
	public class SingleTabOutputConfigBrowser : AdminIncludeListBrowser
	{
		public SingleTabOutputConfigBrowser()
		{
			InitializeComponent();
			this.mainCaption = "Reports";
		}

		private void InitializeComponent()
		{
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SingleTabOutputConfigBrowser
			// 
			this.ItemNamePlural = "reports";
			this.Name = "SingleTabOutputConfigBrowser";
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
