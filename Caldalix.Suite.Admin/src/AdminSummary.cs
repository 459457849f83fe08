using System;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Base page for the read-only summary of a record: the server renders the summary as a web
    /// page, and a subclass navigates WebBrowser to it in RefreshSummary.
    /// </summary>
    public class AdminSummary : AdminPage
    {
        protected AxSHDocVw.AxWebBrowser WebBrowser;
        private System.ComponentModel.IContainer components = null;

        public AdminSummary()
        {
            InitializeComponent();
            this.mainCaption = "Summary";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.WebBrowser = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).BeginInit();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.WebBrowser);
            // 
            // WebBrowser
            // 
            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.Location = new System.Drawing.Point(0, 4);
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.Size = new System.Drawing.Size(456, 252);
            this.WebBrowser.TabIndex = 0;
            // 
            // AdminSummary
            // 
            this.Name = "AdminSummary";
            ((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the summary page again; the base page has nothing to load.
        /// </summary>
        public virtual void RefreshSummary()
        {
        }
    }
}
