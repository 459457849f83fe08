/*
 * Turns the admin browser frame into a list host captioned Templates. The designer code fills the
 * content area with a panel, which ListDockSite hands out as the docking target. Delete clears the
 * status text and then raises the delete event.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.UI;
using Caldalix.Suite.Admin.SystemSettings;

namespace Caldalix.Suite.Admin.Scheduler
{
	public class TaskListDocklet : AdminBrowser
	{
        /// <summary>
        /// Docked to fill the content area beside the button panel, and returned by ListDockSite.
        /// </summary>
        private ZenvitiaPanel HostPanel;

		private System.ComponentModel.Container components = null;

		public TaskListDocklet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mainCaption = @"Templates";
		}

        public ZenvitiaLabel MainLabel { get { return HeaderLabel; } set { HeaderLabel = value; } }

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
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
            this.HostPanel = new Caldalix.UI.ZenvitiaPanel();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(368, 0);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 256);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(8, 112);
            this.EditButton.Text = "Logs";
            this.EditButton.Visible = false;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(8, 40);
            // 
            // NewButton
            // 
            this.NewButton.Text = "Import";
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(68, 2);
            this.HorizRule.Visible = false;
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(65, 2);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.HostPanel);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(0);
            this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HostPanel, 0);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "";
            // 
            // HostPanel
            // 
            this.HostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HostPanel.Location = new System.Drawing.Point(0, 0);
            this.HostPanel.Name = "HostPanel";
            this.HostPanel.Size = new System.Drawing.Size(368, 256);
            this.HostPanel.TabIndex = 0;
            // 
            // TaskListDocklet
            // 
            this.Name = "TaskListDocklet";
            this.NewButtonCaption = "Import";
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        
        public override Control ListDockSite {get {return HostPanel;}}

        protected override void DeleteSelectedItem()
        {
            base.SetStatusText("", false);
            // Null is passed, so no item object travels with the delete event.
            RaiseOnDelete(null);
        }

	}
}
