/*
 * A user-specific access profile editor that adds inherited-access, cumulative-access and
 * explanation labels to the panels of the base account editor. PrepareForDisplay fills these
 * labels by casting base.attribute to IUserAccessLevel. When the access level changes,
 * ChangeAccessLevel raises OnAccessLevelChanged so that a subscriber can compute the cumulative
 * level, which is then shown in the cumulative label. DisplayProfileSummary chooses the page the
 * WebBrowser shows from the override access level.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.UI;
namespace Caldalix.Suite.Admin.Security
{
	public class UserDatabaseAccessProfileEditor : AccountDatabaseAccessProfileEditor
	{   
        /// <summary>
        /// Key for this event's handler list in the component's Events collection; it is matched by
        /// object identity, not by value.
        /// </summary>
        private object onAccessLevelChanged = new object();
        
        private ZenvitiaPanel ExplanationPanel;
		private ZenvitiaLabel InheritedAccessExplanationValueLabel;
		private ZenvitiaLabel InheritedAccessExplanationLabel;
		private ZenvitiaLabel CumulativeAccessValueLabel;
		private ZenvitiaLabel CumulativeAccessLabel;
		private ZenvitiaLabel InheritedAccessValueLabel;
		private ZenvitiaLabel InheritedAccessLabel;
	
        /// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeComponent adds the new labels into panels the base class declares, which
        /// already exist because the base constructor runs before this body.
        /// </summary>
        public UserDatabaseAccessProfileEditor()
        {
            InitializeComponent();

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
    	protected override void Dispose( bool disposing )
        {
            // Components are released only on an explicit dispose; base.Dispose runs in both
            // cases.
            if( disposing )
            {
                if (components != null) {
                    components.Dispose();
                }

            }
            base.Dispose( disposing );
        }
    	#region Web Form Designer generated code

    	/// <summary>
    	/// Required method for Designer support - do not modify
    	/// the contents of this method with the code editor.
    	/// </summary>
        private void InitializeComponent()
        {
			this.ExplanationPanel = new Caldalix.UI.ZenvitiaPanel();
			this.InheritedAccessExplanationValueLabel = new Caldalix.UI.ZenvitiaLabel();
			this.InheritedAccessExplanationLabel = new Caldalix.UI.ZenvitiaLabel();
			this.CumulativeAccessValueLabel = new Caldalix.UI.ZenvitiaLabel();
			this.CumulativeAccessLabel = new Caldalix.UI.ZenvitiaLabel();
			this.InheritedAccessValueLabel = new Caldalix.UI.ZenvitiaLabel();
			this.InheritedAccessLabel = new Caldalix.UI.ZenvitiaLabel();
			this.AccessLevelPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).BeginInit();
			this.ClientPanel2.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ExplanationPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// AccessLevelPanel
			// 
			this.AccessLevelPanel.Controls.Add(this.ExplanationPanel);
			this.AccessLevelPanel.Controls.Add(this.CumulativeAccessValueLabel);
			this.AccessLevelPanel.Controls.Add(this.CumulativeAccessLabel);
			this.AccessLevelPanel.Controls.Add(this.InheritedAccessValueLabel);
			this.AccessLevelPanel.Controls.Add(this.InheritedAccessLabel);
			this.AccessLevelPanel.Size = new System.Drawing.Size(452, 96);
			this.AccessLevelPanel.Controls.SetChildIndex(this.AccessLevelLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.AccessLevelCombo, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.InheritedAccessLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.InheritedAccessValueLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.CumulativeAccessLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.CumulativeAccessValueLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.ExplanationPanel, 0);
			// 
			// AccessLevelLabel
			// 
			this.AccessLevelLabel.Location = new System.Drawing.Point(6, 36);
			this.AccessLevelLabel.TabIndex = 2;
			// 
			// AccessLevelCombo
			// 
			this.AccessLevelCombo.Location = new System.Drawing.Point(135, 34);
			this.AccessLevelCombo.Size = new System.Drawing.Size(121, 21);
			this.AccessLevelCombo.TabIndex = 3;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Size = new System.Drawing.Size(452, 136);
			// 
			// WebBrowser
			// 
			this.WebBrowser.Size = new System.Drawing.Size(452, 136);
			// 
			// ClientPanel2
			// 
			this.ClientPanel2.Size = new System.Drawing.Size(452, 264);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(456, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 300);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Size = new System.Drawing.Size(456, 268);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(456, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(456, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 72);
			this.ContentPanel.Size = new System.Drawing.Size(544, 304);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
			this.NoDataLabel.Size = new System.Drawing.Size(544, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(544, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(544, 376);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(544, 32);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(532, 20);
			// 
			// ExplanationPanel
			// 
			this.ExplanationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.ExplanationPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.BorderDotted;
			this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationValueLabel);
			this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationLabel);
			this.ExplanationPanel.Location = new System.Drawing.Point(269, 7);
			this.ExplanationPanel.Name = "ExplanationPanel";
			this.ExplanationPanel.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.ExplanationPanel.Size = new System.Drawing.Size(179, 81);
			this.ExplanationPanel.TabIndex = 6;
			// 
			// InheritedAccessExplanationValueLabel
			// 
			this.InheritedAccessExplanationValueLabel.BackColor = System.Drawing.Color.Transparent;
			this.InheritedAccessExplanationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InheritedAccessExplanationValueLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.InheritedAccessExplanationValueLabel.Location = new System.Drawing.Point(4, 28);
			this.InheritedAccessExplanationValueLabel.Name = "InheritedAccessExplanationValueLabel";
			this.InheritedAccessExplanationValueLabel.Size = new System.Drawing.Size(171, 49);
			this.InheritedAccessExplanationValueLabel.TabIndex = 1;
			// 
			// InheritedAccessExplanationLabel
			// 
			this.InheritedAccessExplanationLabel.BackColor = System.Drawing.Color.Transparent;
			this.InheritedAccessExplanationLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.InheritedAccessExplanationLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.InheritedAccessExplanationLabel.Location = new System.Drawing.Point(4, 4);
			this.InheritedAccessExplanationLabel.Name = "InheritedAccessExplanationLabel";
			this.InheritedAccessExplanationLabel.Size = new System.Drawing.Size(171, 24);
			this.InheritedAccessExplanationLabel.TabIndex = 0;
			this.InheritedAccessExplanationLabel.Text = "Inherited membership information:";
			// 
			// CumulativeAccessValueLabel
			// 
			this.CumulativeAccessValueLabel.Location = new System.Drawing.Point(132, 64);
			this.CumulativeAccessValueLabel.Name = "CumulativeAccessValueLabel";
			this.CumulativeAccessValueLabel.Size = new System.Drawing.Size(120, 17);
			this.CumulativeAccessValueLabel.TabIndex = 5;
			// 
			// CumulativeAccessLabel
			// 
			this.CumulativeAccessLabel.Location = new System.Drawing.Point(4, 64);
			this.CumulativeAccessLabel.Name = "CumulativeAccessLabel";
			this.CumulativeAccessLabel.Size = new System.Drawing.Size(136, 17);
			this.CumulativeAccessLabel.TabIndex = 4;
			this.CumulativeAccessLabel.Text = "Cumulative Access Level:";
			// 
			// InheritedAccessValueLabel
			// 
			this.InheritedAccessValueLabel.Location = new System.Drawing.Point(132, 7);
			this.InheritedAccessValueLabel.Name = "InheritedAccessValueLabel";
			this.InheritedAccessValueLabel.Size = new System.Drawing.Size(120, 17);
			this.InheritedAccessValueLabel.TabIndex = 1;
			// 
			// InheritedAccessLabel
			// 
			this.InheritedAccessLabel.Location = new System.Drawing.Point(4, 7);
			this.InheritedAccessLabel.Name = "InheritedAccessLabel";
			this.InheritedAccessLabel.Size = new System.Drawing.Size(128, 17);
			this.InheritedAccessLabel.TabIndex = 0;
			this.InheritedAccessLabel.Text = "Inherited Access Level:";
			// 
			// UserDatabaseAccessProfileEditor
			// 
			this.Name = "UserDatabaseAccessProfileEditor";
			this.Size = new System.Drawing.Size(544, 384);
			this.AccessLevelPanel.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).EndInit();
			this.ClientPanel2.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ExplanationPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        #region Callbacks
        /// <summary>
        /// Handlers live in the shared Events list under onAccessLevelChanged rather than in a
        /// delegate field, and ChangeAccessLevel reads them back from there.
        /// </summary>
        public event Caldalix.Suite.Admin.Security.CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
        {
            add { Events.AddHandler(onAccessLevelChanged, value); }
            remove { Events.RemoveHandler(onAccessLevelChanged, value); }
        }


        #endregion
        #region Public Methods
        public override void PrepareForDisplay()
        {
            
            base.PrepareForDisplay();

            // The cast throws InvalidCastException if the attribute does not implement
            // IUserAccessLevel; null levels are shown as "Unspecified".
            IUserAccessLevel userAccessLevel = (IUserAccessLevel) base.attribute;
            InheritedAccessValueLabel.Text = userAccessLevel.InheritedAccessLevel.IsNull ? "Unspecified"       : userAccessLevel.InheritedAccessLevel.Value;
            CumulativeAccessValueLabel.Text = userAccessLevel.CumulativeAccessLevel.IsNull ? "Unspecified"     : userAccessLevel.CumulativeAccessLevel.Value;

            InheritedAccessExplanationValueLabel.Text = userAccessLevel.InheritedAccessLevelExplanation.IsNull 
                ? "This user does not inherit any access rights from its group memberships."
                : userAccessLevel.InheritedAccessLevelExplanation.Value;
        }


        #endregion
        #region Event Handlers
        /// <summary>
        /// The base class applies the selection first; subscribers are notified only when
        /// formInited is set and at least one handler is attached.
        /// </summary>
        protected override void ChangeAccessLevel(string selection)
		{
			base.ChangeAccessLevel(selection);

            //if anything is listening to our output event give it the event

            if (formInited && Events[onAccessLevelChanged] != null) 
            {
                CumulativeAccessCalculatorEventHandler handlers = (CumulativeAccessCalculatorEventHandler)Events[onAccessLevelChanged];
                // Subscribers write their result into e; with several subscribers each receives
                // the same e, so the last assignment is the one displayed.
                CumulativeAccessCalculatorEventArgs e = new CumulativeAccessCalculatorEventArgs();
                IUserAccessLevel userAccessLevel = (IUserAccessLevel) base.attribute;
                
                handlers(userAccessLevel.User_id.Value, 
                         userAccessLevel.Attribute_id.Value, 
                         selection, 
                         e);
                
                // The label shows whatever value the handlers left in e.CumulativeAccessLevel.
                CumulativeAccessValueLabel.Text = e.CumulativeAccessLevel;
            }
        }
        protected override void DisplayProfileSummary(DatabaseAccessProfile prof)
        {
            // if the override is set, only the override summary page is displayed;
            //     otherwise the WebBrowser shows the cumulative access summary.

            IUserAccessLevel userAccessLevel = (IUserAccessLevel) base.attribute;
            string strURL;

            // A null override and the text "Unspecified" both lead to the cumulative page; a value
            // other than the three tested ones leaves the browser unchanged.
            if( userAccessLevel.OverrideAccessLevel.IsNull || userAccessLevel.OverrideAccessLevel.Value == "Unspecified" )
            {
                // if the access level is not overridden (ie. unspecified), display the cumulative calculation

                strURL = "servlet/com.norlania.servlets.AdminServlet?cmd=inheritedcumulativedatabaseaccesscalculator&user_id=" + attribute.Account_id.Value;
                // The query uses attribute.Account_id, whereas the change event passes User_id.
                this.NavigateTo(strURL);
            }
            else if( userAccessLevel.OverrideAccessLevel.Value == "Limited" )
            {
                // if the access level is limited, display the limited access level description

                base.DisplayProfileSummary( prof );
            }
            else if( userAccessLevel.OverrideAccessLevel.Value == "Unlimited" )
            {
                // if the access level is full access, display the full access level description

                string       strResource;
                BrowserManager theBrowserManager = new BrowserManager();
                
                // Static pages are resolved with GetNORLANIAWebStaticUrl, not GetNORLANIAWebUrl as
                // NavigateTo does.
                strResource = "htm/unlimiteddatabaseaccess.htm";
                // The static page address is built by a different lookup from the one NavigateTo
                // uses, then loaded into the same WebBrowser.
                theBrowserManager.NavigateToNORLANIAWebUrl( this.WebBrowser, theBrowserManager.GetNORLANIAWebStaticUrl( strResource ) );
            }
        }
        #endregion

        /// <summary>
        /// Turns a relative servlet path into a full address with GetNORLANIAWebUrl, then loads it
        /// into WebBrowser.
        /// </summary>
        private void NavigateTo(string url)
        {
            // A new BrowserManager is created on every call.
            BrowserManager bm = new BrowserManager();
            string bsiweburl = bm.GetNORLANIAWebUrl(url);						
            bm.NavigateToNORLANIAWebUrl(this.WebBrowser, bsiweburl);
        }
    }
}
