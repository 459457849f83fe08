/*
 * Shows a rule profile's summary as a page rendered by the server in the inherited WebBrowser.
 * Both the id setter and RefreshSummary call Navigate, which builds the admin servlet address for
 * the profile's associations summary from the current id and loads it through BrowserManager.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.RuleProfile
{
    /// <summary>
    /// Read-only summary of a type profile, rendered by the server as a web page.
    /// </summary>
    public class RuleProfileSummaryDocklet : Caldalix.Suite.Admin.AdminSummary
    {
        private int ruleProfile_id;
        private System.ComponentModel.IContainer components = null;

        public RuleProfileSummaryDocklet()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the id loads the summary page of that profile.
        /// </summary>
        public int RuleProfile_id
        {
            get { return ruleProfile_id; }
            set
            {
                // The id is stored before Navigate runs because Navigate reads the field to build
                // the address; assigning the same id again still reloads the page.
                ruleProfile_id = value;
                Navigate();
            }
        }

        /// <summary>
        /// Before any id is assigned the field is 0, so a refresh then asks for profile 0.
        /// </summary>
        public override void RefreshSummary()
        {
            Navigate();
        }

        void Navigate()
        {
            Caldalix.Suite.BrowserManager manager = new Caldalix.Suite.BrowserManager();
            // For id 42 the relative path ends in ruleProfile_id=42, and GetNORLANIAWebUrl turns
            // it into the full address that is then loaded.
            string url = manager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=ruleprofilesummaryassociations&ruleProfile_id=" +
                                                   ruleProfile_id.ToString());
            manager.NavigateToNORLANIAWebUrl(WebBrowser, url);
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
