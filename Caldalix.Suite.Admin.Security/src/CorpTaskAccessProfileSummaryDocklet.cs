/*
 * Shows a summary of one corporate task access profile by loading a server page into the inherited
 * WebBrowser control. The stored id is put into a servlet URL built by a BrowserManager, and both
 * setting the id and calling RefreshSummary load that page again.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
namespace Caldalix.Suite.Admin.Security{
    public class CorpTaskAccessProfileSummaryDocklet : AdminSummary {
        private System.ComponentModel.IContainer components;

        public CorpTaskAccessProfileSummaryDocklet() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Owned components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Refreshing requests the page again for the current id; nothing is cached.
        /// </summary>
        public override void RefreshSummary() {
            Navigate();
        }

        private int corpTaskAccessProfile_id;
        public int CorpTaskAccessProfile_id {
            get { return this.corpTaskAccessProfile_id; }
            // Each assignment reloads the page, even if the value is unchanged; before any
            // assignment the id is 0.
            set { 
                this.corpTaskAccessProfile_id = value; 
                Navigate();
            }
        }

        private void Navigate() {
            BrowserManager manager = new BrowserManager();
            // The id is appended as a decimal string, so an id of 42 ends the query with
            // corpTaskAccessProfile_id=42.
            string url = manager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.WizardsServlet?cmd=corptaskaccessprofilesummaryassociations&corpTaskAccessProfile_id=" + this.corpTaskAccessProfile_id.ToString());
            manager.NavigateToNORLANIAWebUrl(WebBrowser, url);
        }

    }
}
