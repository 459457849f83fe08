/*
 * Tree page for the secretariat system settings. The constructor first builds the layout and then
 * sets the caption and the tree title. InitializeComponent only adjusts the inherited Tree and
 * Splitter.
 */
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SecrSettingsBrowser : AdminTreePage
    {
        private System.ComponentModel.IContainer components = null;

        public SecrSettingsBrowser() : base()
        {
            InitializeComponent();

            base.mainCaption = "Secretariat";
            this.TreeTitle = "Secretariat System Settings";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // SecrSettingsBrowser
            // 
            this.Name = "SecrSettingsBrowser";
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
