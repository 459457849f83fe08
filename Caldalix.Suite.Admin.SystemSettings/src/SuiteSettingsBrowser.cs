using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// This is a tree page for browsing and editing Suite system settings.
	/// </summary>
	public class SuiteSettingsBrowser : AdminTreePage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public SuiteSettingsBrowser() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Set after InitializeComponent; mainCaption and TreeTitle are inherited from
			// AdminTreePage.
			mainCaption = "Galsator Suite";
			this.TreeTitle = "Galsator Suite System Settings";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so base cleanup is never skipped.
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Tree
			// 
			this.Tree.LineColor = System.Drawing.Color.Black;
			this.Tree.Size = new System.Drawing.Size(176, 316);
			this.Tree.Sorted = false;
			// 
			// Splitter
			// 
			this.Splitter.Location = new System.Drawing.Point(176, 4);
			// 
			// SuiteSettingsBrowser
			// 
			this.Name = "SuiteSettingsBrowser";
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
