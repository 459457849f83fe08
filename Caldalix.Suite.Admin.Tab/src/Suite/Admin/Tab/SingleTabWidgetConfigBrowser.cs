using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Tab
{
	/// <summary>
	/// The widgets (WidgetTabs rows) shown on a tab: the host decides through AddItem which are
	/// attached and saves the moves through OnSave. Each row shows its own ToString.
	/// </summary>
	public class SingleTabWidgetConfigBrowser : AdminIncludeListBrowser
	{
		public SingleTabWidgetConfigBrowser()
		{
			InitializeComponent();
			this.mainCaption = "Widgets";
		}

		private void InitializeComponent()
		{
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SingleTabWidgetConfigBrowser
			// 
			this.ItemNamePlural = "widgets";
			this.Name = "SingleTabWidgetConfigBrowser";
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
