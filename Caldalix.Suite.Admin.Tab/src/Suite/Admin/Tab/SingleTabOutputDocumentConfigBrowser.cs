using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Tab
{
	/// <summary>
	/// The output documents (OutputDocumentTabs rows) shown on a tab: the host decides through AddItem which are
	/// attached and saves the moves through OnSave. Each row shows its own ToString.
	/// </summary>
	public class SingleTabOutputDocumentConfigBrowser : AdminIncludeListBrowser
	{
		public SingleTabOutputDocumentConfigBrowser()
		{
			InitializeComponent();
			this.mainCaption = "Documents";
		}

		private void InitializeComponent()
		{
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SingleTabOutputDocumentConfigBrowser
			// 
			this.ItemNamePlural = "documents";
			this.Name = "SingleTabOutputDocumentConfigBrowser";
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
