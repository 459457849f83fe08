using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
    {
	/// <summary>
	/// Summary description for Browser.
	/// </summary>
	public class ECSettingsBrowser : AdminTreePage
		{
		private System.ComponentModel.IContainer components;

        public ECSettingsBrowser()
            {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            mainCaption = "eCounsel"; // set main window label
            TreeTitle = "eCounsel System Settings";

            }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // Components may be null because InitializeComponent never creates it. Managed parts
            // are released only when disposing is true, never from the finalizer path.
            if (disposing && components != null)
                {
                components.Dispose();
                }
            // Always reached, even with components null, so the base page still releases its
            // inherited controls.
            base.Dispose(disposing);
            }

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            MainPanel.SuspendLayout();
            TopPanel.SuspendLayout();
            ContentPanel.SuspendLayout();
            SuspendLayout();

            Tree.LineColor = System.Drawing.Color.Black;
            Tree.Size = new System.Drawing.Size(176, 316);
            Tree.Sorted = false;

            Splitter.Location = new System.Drawing.Point(176, 4);

            Name = "ECSettingsBrowser";

            MainPanel.ResumeLayout(false);
            TopPanel.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            ResumeLayout(false);
		}
		#endregion
        }
    }
