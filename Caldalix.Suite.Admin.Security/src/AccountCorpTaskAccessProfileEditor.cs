/*
 * Edits an account's access level and, when the level is exactly "Limited", lets the user pick a
 * saved profile whose summary is shown in an embedded web browser. The host passes the attribute
 * through SetData, fills AccessOptions and CorpTaskAccessProfiles, and then calls
 * PrepareForDisplay, which copies the attribute's level and profile into the combos and sets
 * formInited. After that, access and profile changes go out through events stored in the
 * component's Events list. The resetProfileDependencies flag stops profile reloads and
 * notifications while access-change subscribers run. Edit Profile raises OnEditProfile and reloads
 * the summary only if the "profile_properties_changed" subscription holds data for this editor
 * afterwards.
 */
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Caldalix.Suite.Admin.Security {
	public class AccountCorpTaskAccessProfileEditor : AdminEditor {
        /// <summary>
        /// Each of these four object instances is the key for one public event in the Events
        /// handler list, so the add, remove and raise code for an event must all use the same
        /// field.
        /// </summary>
        private object onProfileSelectionChanged = new object();
        private object onAccessSelectionChanged = new object();
        private object onRefreshProfiles = new object();
        private object onEditProfile = new object();
		private IContainer components;
		protected ZenvitiaPanel AccessLevelPanel;
		protected ZenvitiaLabel AccessLevelLabel;
		protected ZenvitiaComboBox AccessLevelCombo;
		private ZenvitiaPanel AccessDetailPanel;
		private ZenvitiaButton SaveAsButton;
		protected ZenvitiaPanel BottomPanel;
		private ZenvitiaComboBox ProfileCombo;
		private ZenvitiaLabel ProfilesLabel;
		protected AxSHDocVw.AxWebBrowser WebBrowser;
		private ZenvitiaButton EditButton;
		private ZenvitiaPanel LPTopPanel;
		private ZenvitiaLabel CorpTaskRecordsLabel;
		protected ZenvitiaPanel ClientPanel2;
        /// <summary>
        /// Stays null until SetData receives an IAccountSecurityAttribute; PrepareForDisplay and
        /// AccessSelectionChanged read its AccessLevel and Profile.
        /// </summary>
        protected IAccountSecurityAttribute attribute;
        private string[] accessOptions;
        private IBindingList corpTaskAccessProfiles;
        private string accountDescription;
        /// <summary>
        /// False until PrepareForDisplay finishes; until then AccessSelectionChanged and
        /// ResetProfileDependencies ignore every change.
        /// </summary>
        protected bool formInited;
        /// <summary>
        /// True by default; it is cleared only while AccessSelectionChanged calls its subscribers.
        /// </summary>
        private bool resetProfileDependencies = true;

        public AccountCorpTaskAccessProfileEditor() {
            InitializeComponent();
            AccessLevelCombo.SelectedIndexChanged += new EventHandler(AccessSelectionChanged);
            // The edit handler posts to this subscription; EditProfile reads it back.
            UIObject.GetInstance().EventService.Subscribe("profile_properties_changed", this, false);
        }

        /// <summary>
        /// Removes the constructor's subscription when the editor is finalized.
        /// </summary>
        ~AccountCorpTaskAccessProfileEditor() {
            UIObject.GetInstance().EventService.Unsubscribe("profile_properties_changed", this);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCorpTaskAccessProfileEditor));
			this.ClientPanel2 = new ZenvitiaPanel();
			this.AccessDetailPanel = new ZenvitiaPanel();
			this.LPTopPanel = new ZenvitiaPanel();
			this.EditButton = new ZenvitiaButton();
			this.ProfileCombo = new ZenvitiaComboBox();
			this.ProfilesLabel = new ZenvitiaLabel();
			this.BottomPanel = new ZenvitiaPanel();
			this.WebBrowser = new AxSHDocVw.AxWebBrowser();
			this.CorpTaskRecordsLabel = new ZenvitiaLabel();
			this.AccessLevelPanel = new ZenvitiaPanel();
			this.AccessLevelCombo = new ZenvitiaComboBox();
			this.AccessLevelLabel = new ZenvitiaLabel();
			this.SaveAsButton = new ZenvitiaButton();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ClientPanel2.SuspendLayout();
			this.AccessDetailPanel.SuspendLayout();
			this.LPTopPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).BeginInit();
			this.AccessLevelPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.SaveAsButton);
			this.ButtonPanel.Location = new System.Drawing.Point(440, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(96, 292);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveAsButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.ClientPanel2);
			this.ClientPanel.Padding = new System.Windows.Forms.Padding(2);
			this.ClientPanel.Size = new System.Drawing.Size(440, 260);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(440, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(440, 24);
			// 
			// SummaryButton
			// 
			this.SummaryButton.TabIndex = 1;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(536, 296);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(536, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(536, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(536, 360);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(536, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(528, 16);
			this.HeaderLabel.Text = "Wizard Access Profile";
			// 
			// ClientPanel2
			// 
			this.ClientPanel2.Controls.Add(this.AccessDetailPanel);
			this.ClientPanel2.Controls.Add(this.AccessLevelPanel);
			this.ClientPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ClientPanel2.Location = new System.Drawing.Point(2, 2);
			this.ClientPanel2.Name = "ClientPanel2";
			this.ClientPanel2.Size = new System.Drawing.Size(436, 256);
			this.ClientPanel2.TabIndex = 1;
			// 
			// AccessDetailPanel
			// 
			this.AccessDetailPanel.Controls.Add(this.LPTopPanel);
			this.AccessDetailPanel.Controls.Add(this.BottomPanel);
			this.AccessDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AccessDetailPanel.Location = new System.Drawing.Point(0, 32);
			this.AccessDetailPanel.Name = "AccessDetailPanel";
			this.AccessDetailPanel.Size = new System.Drawing.Size(436, 224);
			this.AccessDetailPanel.TabIndex = 1;
			// 
			// LPTopPanel
			// 
			this.LPTopPanel.Controls.Add(this.EditButton);
			this.LPTopPanel.Controls.Add(this.ProfileCombo);
			this.LPTopPanel.Controls.Add(this.ProfilesLabel);
			this.LPTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.LPTopPanel.Location = new System.Drawing.Point(0, 0);
			this.LPTopPanel.Name = "LPTopPanel";
			this.LPTopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.LPTopPanel.Size = new System.Drawing.Size(436, 32);
			this.LPTopPanel.TabIndex = 4;
			// 
			// EditButton
			// 
			this.EditButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.EditButton.Location = new System.Drawing.Point(356, 4);
			this.EditButton.Name = "EditButton";
			this.EditButton.Size = new System.Drawing.Size(72, 23);
			this.EditButton.TabIndex = 4;
			this.EditButton.Text = "Edit Profile";
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			// 
			// ProfileCombo
			// 
			this.ProfileCombo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.ProfileCombo.Location = new System.Drawing.Point(136, 5);
			this.ProfileCombo.Name = "ProfileCombo";
			this.ProfileCombo.Size = new System.Drawing.Size(216, 21);
			this.ProfileCombo.TabIndex = 2;
			// 
			// ProfilesLabel
			// 
			this.ProfilesLabel.Location = new System.Drawing.Point(8, 5);
			this.ProfilesLabel.Name = "ProfilesLabel";
			this.ProfilesLabel.Size = new System.Drawing.Size(120, 22);
			this.ProfilesLabel.TabIndex = 0;
			this.ProfilesLabel.Text = "Select a saved profile:";
			this.ProfilesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.WebBrowser);
			this.BottomPanel.Controls.Add(this.CorpTaskRecordsLabel);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BottomPanel.Location = new System.Drawing.Point(0, 0);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(436, 224);
			this.BottomPanel.TabIndex = 3;
			// 
			// WebBrowser
			// 
			this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WebBrowser.Enabled = true;
			this.WebBrowser.Location = new System.Drawing.Point(0, 32);
			this.WebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("WebBrowser.OcxState")));
			this.WebBrowser.Size = new System.Drawing.Size(436, 192);
			this.WebBrowser.TabIndex = 1;
			// 
			// CorpTaskRecordsLabel
			// 
			this.CorpTaskRecordsLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.CorpTaskRecordsLabel.Location = new System.Drawing.Point(0, 0);
			this.CorpTaskRecordsLabel.Name = "CorpTaskRecordsLabel";
			this.CorpTaskRecordsLabel.Size = new System.Drawing.Size(436, 32);
			this.CorpTaskRecordsLabel.TabIndex = 0;
			this.CorpTaskRecordsLabel.Text = "CorpTask records belonging to the selected profile";
			this.CorpTaskRecordsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AccessLevelPanel
			// 
			this.AccessLevelPanel.Controls.Add(this.AccessLevelCombo);
			this.AccessLevelPanel.Controls.Add(this.AccessLevelLabel);
			this.AccessLevelPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AccessLevelPanel.Location = new System.Drawing.Point(0, 0);
			this.AccessLevelPanel.Name = "AccessLevelPanel";
			this.AccessLevelPanel.Size = new System.Drawing.Size(436, 32);
			this.AccessLevelPanel.TabIndex = 0;
			// 
			// AccessLevelCombo
			// 
			this.AccessLevelCombo.Location = new System.Drawing.Point(135, 6);
			this.AccessLevelCombo.Name = "AccessLevelCombo";
			this.AccessLevelCombo.Size = new System.Drawing.Size(137, 21);
			this.AccessLevelCombo.TabIndex = 1;
			// 
			// AccessLevelLabel
			// 
			this.AccessLevelLabel.Location = new System.Drawing.Point(6, 8);
			this.AccessLevelLabel.Name = "AccessLevelLabel";
			this.AccessLevelLabel.Size = new System.Drawing.Size(130, 16);
			this.AccessLevelLabel.TabIndex = 0;
			this.AccessLevelLabel.Text = "Select an Access Level:";
			// 
			// SaveAsButton
			// 
			this.SaveAsButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.SaveAsButton.Location = new System.Drawing.Point(8, 216);
			this.SaveAsButton.Name = "SaveAsButton";
			this.SaveAsButton.Size = new System.Drawing.Size(80, 23);
			this.SaveAsButton.TabIndex = 2;
			this.SaveAsButton.Text = "Save As";
			this.SaveAsButton.Visible = false;
			// 
			// AccountCorpTaskAccessProfileEditor
			// 
			this.Name = "AccountCorpTaskAccessProfileEditor";
			this.Size = new System.Drawing.Size(536, 368);
			this.ParentChanged += new System.EventHandler(this.AccountCorpTaskAccessProfileEditor_ParentChanged);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ClientPanel2.ResumeLayout(false);
			this.AccessDetailPanel.ResumeLayout(false);
			this.LPTopPanel.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).EndInit();
			this.AccessLevelPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
        /// <summary>
        /// Only the profile combo and the Edit button are toggled; the access level combo stays
        /// enabled.
        /// </summary>
        private void EnableDisable(bool enable) {
            ProfileCombo.Enabled = enable;
            EditButton.Enabled = enable;
        }

        /// <summary>
        /// Only stores the attribute; the combos show it once PrepareForDisplay runs.
        /// </summary>
        protected override void SetData(object data)
        {
            // Data of any other type leaves the current attribute unchanged.
            if (data is IAccountSecurityAttribute)
            {
                attribute = (IAccountSecurityAttribute)data;
            }
        }

        /// <summary>
        /// Items are added in array order. Set this before PrepareForDisplay so the attribute's
        /// level can be found among the items.
        /// </summary>
        public string[] AccessOptions {
            set {
                accessOptions = value;
                AccessLevelCombo.Items.Clear();
                // A null list leaves the access combo empty.
                if (value == null) {
                    return;
                }

                for (int i = 0; i < value.Length; i++) {
                    AccessLevelCombo.Items.Add(value[i]);
                }
            }
        }
        
        /// <summary>
        /// Set this before PrepareForDisplay, which selects attribute.Profile among the bound
        /// items.
        /// </summary>
        public IBindingList CorpTaskAccessProfiles {
            set {
                ProfileCombo.SelectionChangeCommitted -= new EventHandler(ProfileSelectionChanged);
                // DataSource is cleared first because Items cannot be modified while the combo is
                // bound. The handler is detached first so it is attached exactly once, and it
                // stays detached when the list is null or empty.
                ProfileCombo.DataSource = null;

                corpTaskAccessProfiles = value;
                ProfileCombo.Items.Clear();
                if (value == null || value.Count == 0) {
                    return;
                }
                ProfileCombo.DataSource = value;
                // These names must match the CorpTaskAccessProfile property names, or binding
                // fails.
                ProfileCombo.DisplayMember = "Description";
                ProfileCombo.ValueMember = "CorpTaskAccessProfile_id";
                
                ProfileCombo.SelectionChangeCommitted += new EventHandler(ProfileSelectionChanged);
            }
        }
        
        /// <summary>
        /// Handlers are kept in the component's EventHandlerList under the matching key object, not
        /// in a delegate field.
        /// </summary>
        public event EventHandler OnProfileSelectionChanged {
            add {
                this.Events.AddHandler(onProfileSelectionChanged, value);
            }
            remove {
                this.Events.RemoveHandler(onProfileSelectionChanged, value);
            }
        }
        public event EventHandler OnAccessSelectionChanged {
            add {
                this.Events.AddHandler(onAccessSelectionChanged, value);
            }
            remove {
                this.Events.RemoveHandler(onAccessSelectionChanged, value);
            }
        }
        public event EventHandler<RefreshProfilesEventArgs> OnRefreshProfiles {
            add {
                this.Events.AddHandler(onRefreshProfiles, value);
            }
            remove {
                this.Events.RemoveHandler(onRefreshProfiles, value);
            }
        }
        public event EventHandler<EditEventArgs> OnEditProfile {
            add {
                this.Events.AddHandler(onEditProfile, value);
            }
            remove {
                this.Events.RemoveHandler(onEditProfile, value);
            }
        }
        public string AccountDescription {
            set {
                accountDescription = value;
            }
        }
        /// <summary>
        /// With a null attribute, only formInited is set and the combos keep their current state.
        /// For example, a level of "Limited" enables the profile combo and Edit button and loads
        /// the summary of attribute.Profile. A null profile loads nothing.
        /// </summary>
        public virtual void PrepareForDisplay() {
            if (attribute != null) {
                AccessLevelCombo.SelectedItem = attribute.AccessLevel.IsNull ? null : attribute.AccessLevel.Value;
                ProfileCombo.SelectedItem = attribute.Profile;
                
                // Called directly because AccessSelectionChanged returns early until formInited is
                // set below.
                ChangeAccessLevel(attribute.AccessLevel.IsNull ? null : attribute.AccessLevel.Value);
                DisplayProfileSummary((CorpTaskAccessProfile)attribute.Profile);
            }
            // Set last, so the selections made above raise no change events.
            formInited = true;
        }
        
        private void AccessSelectionChanged(object sender, EventArgs e)
        {
            // PrepareForDisplay sets the combo before formInited is true. This guard keeps that
            // setup from notifying subscribers or reading a null attribute.
            if (!formInited)
            {
                return;
            }

            // Null when no item is selected, which ChangeAccessLevel treats as a level other than
            // "Limited".
            string selection = (string)AccessLevelCombo.SelectedItem;

            try
            {
                // Subscribers may change the profile while they handle the access change. Turning
                // this off keeps those changes from reloading the summary or raising
                // OnProfileSelectionChanged midway. The finally block turns it back on even if a
                // handler throws.
                resetProfileDependencies = false;
                EventHandler accessSelectionChanged = (EventHandler)this.Events[onAccessSelectionChanged];
                if (accessSelectionChanged != null)
                {
                    // The sender is the selected access level string, not this editor.
                    accessSelectionChanged(selection, EventArgs.Empty);
                }
            }
            finally 
            {
                resetProfileDependencies = true;
            }

            // Runs after the subscribers so the enabled state always follows the level the user
            // chose.
            ChangeAccessLevel(selection);
            
            // Sync the combo with whatever profile the handlers left on the attribute. Setting
            // SelectedItem in code does not raise SelectionChangeCommitted, so the handler is
            // called directly.
            if (attribute != null && ProfileCombo.SelectedItem != attribute.Profile)
            {
                ProfileCombo.SelectedItem = attribute.Profile;
                ProfileSelectionChanged(this, EventArgs.Empty);
            }

            // DisplayProfileSummary does nothing for a null profile, so the browser has to be
            // blanked here instead.
            if (ProfileCombo.SelectedItem == null) 
            {
                ClearProfileSummary();
            }
        }
        
        private void ProfileSelectionChanged(object sender, EventArgs e) {
            // SelectedItem may be null. ResetProfileDependencies then loads no summary and raises
            // no event.
            CorpTaskAccessProfile selectedProf = ((CorpTaskAccessProfile)ProfileCombo.SelectedItem);
            ResetProfileDependencies(selectedProf);
        }

        private void ResetProfileDependencies(CorpTaskAccessProfile prof) {
            // While the access-change handlers run, profile changes neither reload the summary nor
            // notify subscribers.
            if (!resetProfileDependencies) {
                return;
            }

            // A commit before PrepareForDisplay is ignored, so no summary is loaded and no
            // subscriber is told.
            if (!formInited) {
                return;
            }
            
            // The summary reloads before subscribers are told, even when no one is subscribed.
            DisplayProfileSummary(prof);
            if (prof == null) {
                return;
            }
            
            EventHandler profileSelectionChanged = (EventHandler)this.Events[onProfileSelectionChanged];
            if (profileSelectionChanged != null) {
                // The sender is the selected profile.
                profileSelectionChanged(prof, EventArgs.Empty);
            } 
        }

        /// <summary>
        /// A new BrowserManager is created for each call. For a null profile the browser keeps
        /// whatever page it showed before. For example, id 42 is requested with
        /// corpTaskAccessProfile_id=42.
        /// </summary>
        protected virtual void DisplayProfileSummary(CorpTaskAccessProfile prof) {
            BrowserManager browserManager = new BrowserManager();
            if(prof != null)
            {
                // A profile with no id is requested as -1.
                int id = (prof.CorpTaskAccessProfile_id.IsNull ? -1 : prof.CorpTaskAccessProfile_id.Value);
                string url = browserManager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.WizardsServlet?cmd=corptaskaccessprofilesummary&corpTaskAccessProfile_id=" + id);
                browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, url);
            }
        }

        protected virtual void ChangeAccessLevel(string selection) {
            // Only the exact string "Limited" enables profile selection; null and any other level
            // disable it.
            if (selection == "Limited") {
                EnableDisable(true);
            } else {
                EnableDisable(false);
            }	
        }

        private void SaveCorpTaskAccessProfile(object data, SaveEventArgs e) {
            e.Cancel = false;
        }

        /// <summary>
        /// Applies the same "Limited" rule as ChangeAccessLevel whenever the editor is moved to
        /// another parent.
        /// </summary>
        private void AccountCorpTaskAccessProfileEditor_ParentChanged(object sender, EventArgs e) {
            // Reads the combo text, since the parent can change before any item is selected.
            string currentAccessLevel = AccessLevelCombo.Text;
            if (currentAccessLevel == "Limited") {
                EnableDisable(true);
            } else {
                EnableDisable(false);
            }
        }

        /// <summary>
        /// With nothing selected the click does nothing, so OnEditProfile is never raised with a
        /// null profile.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e) {
            if (ProfileCombo.SelectedItem == null) {
                return;	
            }
            EditProfile((CorpTaskAccessProfile)ProfileCombo.SelectedItem);
        }

        private void EditProfile(CorpTaskAccessProfile profile) {
            EventHandler<EditEventArgs> editProfile = (EventHandler<EditEventArgs>)this.Events[onEditProfile];
            EditEventArgs args = new EditEventArgs();
            // With no subscriber, no event is raised and any posted event data is neither read nor
            // cleared.
            if (editProfile != null) {
                editProfile(profile, args);
                // The summary reloads only if the edit handler posted "profile_properties_changed"
                // for this editor. Reading the data also clears it, so the next edit starts fresh.
                if (UIObject.GetInstance().EventService.GetAndClearEventData("profile_properties_changed", this) != null) {
                    DisplayProfileSummary(profile);
                }
            }
        }
        
        /// <summary>
        /// Unlike DisplayProfileSummary, this always navigates, replacing the current summary with
        /// a page built by the same URL helper.
        /// </summary>
        protected virtual void ClearProfileSummary(){
            BrowserManager browserManager = new BrowserManager();
            string url = browserManager.GetNORLANIAWebUrl("htm/null.htm");
            browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, url);
        }
	}
}
