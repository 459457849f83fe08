/*
 * Edits the sign-in settings of one Authentication object on three tabs: directory (LDAP) login,
 * header-based single sign-on and SAML. SetData stores the object, and Bind then ties each control
 * to one of its properties. Check boxes enable or disable the groups that depend on them, and the
 * server type combo decides which server-specific panel is visible. The Test button raises the
 * Test event for the host to handle and shows any ServerLogicException in the status line. The
 * SAML buttons send requests through ServerLogicExecutor to check the data root, upload IDP
 * metadata and generate SP metadata, and the embedded browser previews the result. When the SAML
 * tab is selected with SAML enabled, saving is blocked until its four required text fields are
 * filled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Admin.TemplateImport;
using Caldalix.Suite.Admin.SystemSettings;
using Caldalix.Net;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Authentication
{
	/// <summary>
	/// Admin editor for sign-in settings on three tabs: LDAP, SiteMinder header sign-on and SAML,
	/// each bound to one Authentication object.
	/// </summary>
	public class AuthenticationDocklet : AdminEditor
	{
		/// <summary>
		/// Backing delegate list for CustomizeLdapDefaultUserProfile; it is null while no handler
		/// is attached, and the add and remove accessors replace it atomically.
		/// </summary>
		private EventHandler<ZenvitiaCustomizeItemEventArgs> customizeLdapDefaultUserProfile;
		/// <summary>
		/// Backing delegate list for the Test event; it is null until a handler is added and is
		/// swapped with the same compare-and-retry loop.
		/// </summary>
		private EventHandler test;

		/// <summary>
		/// The object being edited, assigned in SetData; Bind reads mData.BOUserAuthenticationType
		/// directly, so this must be set before Bind runs.
		/// </summary>
		private Authentication mData;
		private System.ComponentModel.IContainer components = null;
		private ZenvitiaTabControl tabControl;
		private ZenvitiaTabPage ldapTab;
		private ZenvitiaTabPage SiteMinderTab;
		private ZenvitiaTabPage samlTab;

		private ZenvitiaPanel zenvitiaPanel2;
		private ZenvitiaTableLayoutPanel ldapLayout;
		private ZenvitiaPanel zenvitiaPanel1;

		private ZenvitiaButton ldapTestLdapButton;
		private ZenvitiaCheckBox ldapIntegrationCheck;
		private ZenvitiaGroupBox ldapGroup;
		private ZenvitiaGroupBox serverSpecificGroup;
		private ZenvitiaFieldLabel ldapAccessGroupLabel;
		private ZenvitiaTextBox ldapAccessGroupText;
		private ZenvitiaFieldLabel ldapUserDomainLabel;
		private ZenvitiaTextBox ldapUserDomainText;
		private ZenvitiaFieldLabel ldapServerLabel;
		private ZenvitiaTextBox ldapServerText;
		private ZenvitiaFieldLabel ldapUserNameLabel;
		private ZenvitiaTextBox ldapUserNameText;
		private ZenvitiaFieldLabel ldapPasswordLabel;
		private ZenvitiaTextBox ldapPasswordText;
		private ZenvitiaFieldLabel ldapDomainLabel;
		private ZenvitiaTextBox ldapDomainText;
		private ZenvitiaFieldLabel serverTypeLabel;
		private ZenvitiaComboBox serverTypeCombo;
		private ZenvitiaPanel microsoftADPanel;
		private ZenvitiaFieldLabel microsoftADKerberosLabel;
		private ZenvitiaCheckBox microsoftADKerberosCheck;
		private ZenvitiaPanel microsoftADKerberosPanel;
		private ZenvitiaFieldLabel microsoftADKerberosDCLabel;
		private ZenvitiaTextBox microsoftADKerberosDCText;
		private ZenvitiaFieldLabel microsoftADKerberosDomainLabel;
		private ZenvitiaTextBox microsoftADKerberosDomainText;
		private ZenvitiaPanel openLdapPanel;
		private ZenvitiaFieldLabel openLdapDigestMd5EncryptionLabel;
		private ZenvitiaCheckBox openLdapDigestMd5EncryptionCheck;
		private ZenvitiaGroupBox defaultUserProfileGroup;
		private ZenvitiaFieldLabel defaultUserProfileLabel;
		private ZenvitiaComboBox defaultUserProfileCombo;
		private ZenvitiaGroupBox siteminderInfoGroup;
		private ZenvitiaCheckBox siteminderCheck;
		private ZenvitiaTextBox siteminderHeaderText;
		private ZenvitiaLabel siteminderHeaderLabel;
		private ZenvitiaTextBox siteminderURLText;
		private ZenvitiaLabel siteminderURLLabel;
		private ZenvitiaLabel BusinessObjectAuthLabel;
		private ZenvitiaLabel helpLabel;

		private ZenvitiaTableLayoutPanel samlLayout;
		private ZenvitiaGroupBox samlIDPGroup;
		private ZenvitiaGroupBox samlSPGroup;
		private ZenvitiaCheckBox samlCheck;
		private ZenvitiaTextBox samlSPEntityIDText;
		private ZenvitiaLabel samlSPEntityIDLabel;
		private ZenvitiaTextBox samlSPConsumerServiceBaseURLText;
		private ZenvitiaLabel samlSPConsumerServiceBaseURLLabel;
		private ZenvitiaCheckBox samlSPSignedAuthRequestCheck;
		private System.Windows.Forms.Button XMLImportButton;
		private ZenvitiaTextBox samlSPCNText;
		private ZenvitiaLabel samlSPCNLabel;
		private ZenvitiaGroupBox samlSPCertificateGroup;
		private ZenvitiaCheckBox samlSPSignedAssertionCheck;
		/// <summary>
		/// Result of the most recent IDP metadata import; each attempt resets it to false, and it
		/// is set to true only after the upload request completes without ServerLogicException.
		/// </summary>
		private Boolean importedOk = false;
		private Boolean spCreation = false;
		private System.Windows.Forms.Button SPGeneratorButton;
		private AxSHDocVw.AxWebBrowser SPFileWebBrowser;
		private ZenvitiaLabel samlSPUserAttributesLabel;
		private ZenvitiaTextBox samlSPUserAttributesText;
		private System.Windows.Forms.Label samlSPRequiredFieldIndicatorUA;
		private System.Windows.Forms.Label samlSPRequiredFieldIndicatorCSBURL;
		private System.Windows.Forms.Label samlSPRequiredFieldIndicatorEntityID;
		private System.Windows.Forms.Label samlSPRequiredFieldIndicatorSPCN;
		/// <summary>
		/// Marks empty required SAML fields during validate; its marks are cleared at the start of
		/// every validation and on every tab change.
		/// </summary>
		private ZenvitiaErrorProvider requiredFieldErrorProvider;
		/// <summary>
		/// Holds the executor of the latest server request; every request method replaces it with a
		/// new instance, so no request state carries over between calls.
		/// </summary>
		private ServerLogicExecutor serverLogicExecutor;

		/// <summary>
		/// Fixed set of directory server types; the private constructor keeps the two static
		/// instances the only values, and ToString gives the combo display text.
		/// </summary>
		public class ServerType
		{
			public static readonly ServerType MicrosoftAD = new ServerType("Microsoft Active Directory");
			public static readonly ServerType OpenLdap = new ServerType("OpenLDAP");

			/// <summary>
			/// Serves as display text and as the value compared against the bound LdapServerType
			/// text, so changing it breaks matching of stored values.
			/// </summary>
			public readonly string Name;

			private ServerType(string name)
			{
				Name = name;
			}

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// Builds the control tree first, because the combo and its SelectedIndexChanged handler
		/// exist only after InitializeComponent has run.
		/// </summary>
		public AuthenticationDocklet()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Both server panels start hidden; setting SelectedIndex raises SelectedIndexChanged,
			// which shows the Active Directory panel.
			this.serverTypeCombo.Items.AddRange(new[] {ServerType.MicrosoftAD, ServerType.OpenLdap});
			this.serverTypeCombo.SelectedIndex = 0;
		}

		// Public properties.

		/// <summary>
		/// Called when the LdapDefaultUserProfiles property should be customized.
		/// </summary>
		public event EventHandler<ZenvitiaCustomizeItemEventArgs> CustomizeLdapDefaultUserProfile
		{
			add
			{
				// Lock-free add: if another thread swaps the field between the read and
				// CompareExchange, the returned value differs and the loop retries on the fresh
				// list.
				EventHandler<ZenvitiaCustomizeItemEventArgs> handler = this.customizeLdapDefaultUserProfile;

				EventHandler<ZenvitiaCustomizeItemEventArgs> combinedHandler;
				do
				{
					combinedHandler = handler;
					EventHandler<ZenvitiaCustomizeItemEventArgs> newHandler =
						(EventHandler<ZenvitiaCustomizeItemEventArgs>)Delegate.Combine(combinedHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.customizeLdapDefaultUserProfile,
						newHandler, combinedHandler);
				} while (handler != combinedHandler);
			}
			remove
			{
				// Same retry loop as add, using Delegate.Remove; removing a handler that was never
				// added leaves the list unchanged.
				EventHandler<ZenvitiaCustomizeItemEventArgs> handler = this.customizeLdapDefaultUserProfile;

				EventHandler<ZenvitiaCustomizeItemEventArgs> combinedHandler;
				do
				{
					combinedHandler = handler;
					EventHandler<ZenvitiaCustomizeItemEventArgs> newHandler =
						(EventHandler<ZenvitiaCustomizeItemEventArgs>)Delegate.Remove(combinedHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.customizeLdapDefaultUserProfile,
						newHandler, combinedHandler);
				} while (handler != combinedHandler);
			}
		}

		/// <summary>
		/// Called when the Test button is clicked.
		/// </summary>
		public event EventHandler Test
		{
			// Same compare-and-retry pattern as CustomizeLdapDefaultUserProfile, so concurrent
			// subscribers are not lost.
			add
			{
				EventHandler handler = this.test;

				EventHandler combinedHandler;
				do
				{
					combinedHandler = handler;
					EventHandler newHandler = (EventHandler)Delegate.Combine(combinedHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.test, newHandler, combinedHandler);
				} while (handler != combinedHandler);
			}
			remove
			{
				EventHandler handler = this.test;

				EventHandler combinedHandler;
				do
				{
					combinedHandler = handler;
					EventHandler newHandler = (EventHandler)Delegate.Remove(combinedHandler, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.test, newHandler, combinedHandler);
				} while (handler != combinedHandler);
			}
		}

		public bool DigestMd5Encryption
		{
			// Control.Visible is false unless the panel and every parent are shown, so this reads
			// false while OpenLDAP is not the selected server type or the docklet is hidden, even
			// if the box stays checked.
			get { return openLdapDigestMd5EncryptionCheck.Parent.Visible && openLdapDigestMd5EncryptionCheck.Checked; }
		}

		/// <summary>
		/// Returns the typed text even while the Kerberos panel is hidden or disabled, unlike
		/// KerberosEncryption, which checks visibility.
		/// </summary>
		public String KerberosDC
		{
			get { return microsoftADKerberosDCText.Text; }
		}

		public String KerberosDomain
		{
			get { return microsoftADKerberosDomainText.Text; }
		}

		public bool KerberosEncryption
		{
			// The parent is microsoftADPanel, so this is false unless Active Directory is the
			// selected type and the docklet is on screen.
			get { return microsoftADKerberosCheck.Parent.Visible && microsoftADKerberosCheck.Checked; }
		}

		public String LdapAccessGroup
		{
			get { return ldapAccessGroupText.Text; }
		}

		/// <summary>
		/// The getter returns null until a list is assigned, and it casts DataSource back to IList;
		/// the display and value members should be set along with it so items show names and
		/// SelectedValue binding resolves.
		/// </summary>
		public IList LdapDefaultUserProfiles
		{
			get { return (IList)defaultUserProfileCombo.DataSource; }
			set { defaultUserProfileCombo.DataSource = value; }
		}

		public String LdapDefaultUserProfilesDisplayMember
		{
			get { return defaultUserProfileCombo.DisplayMember; }
			set { defaultUserProfileCombo.DisplayMember = value; }
		}

		public String LdapDefaultUserProfilesValueMember
		{
			get { return defaultUserProfileCombo.ValueMember; }
			set { defaultUserProfileCombo.ValueMember = value; }
		}

		public String LdapDomain
		{
			get { return ldapDomainText.Text; }
		}

		/// <summary>
		/// Returns the plain text; UseSystemPasswordChar only masks what is drawn on screen.
		/// </summary>
		public String LdapPassword
		{
			get { return ldapPasswordText.Text; }
		}

		public String LdapServer
		{
			get { return ldapServerText.Text; }
		}

		public String LdapUserDomain
		{
			get { return ldapUserDomainText.Text; }
		}

		public String LdapUserName
		{
			get { return ldapUserNameText.Text; }
		}

		/// <summary>
		/// Returns the typed text even while the information group is disabled because its enabling
		/// box is unchecked.
		/// </summary>
		public String SiteMinderHeaderVariable
		{
			get { return siteminderHeaderText.Text; }
		}

		public String SiteMinderURL
		{
			get { return siteminderURLText.Text; }
		}

		// Protected methods.

		protected override void Bind()
		{
			// Each Add creates a new binding, and WinForms throws when a second binding targets
			// the same control property, so this runs only once for each set of controls unless
			// the bindings are cleared first.
			ldapIntegrationCheck.DataBindings.Add("SafeBind", mData, "LdapIntegrationOnOff");
			ldapServerText.DataBindings.Add("SafeStringBind", mData, "LdapServer");
			ldapUserNameText.DataBindings.Add("SafeStringBind", mData, "LdapUserName");
			ldapPasswordText.DataBindings.Add("SafeStringBind", mData, "LdapPassword");
			ldapDomainText.DataBindings.Add("SafeStringBind", mData, "LdapDomain");
			ldapUserDomainText.DataBindings.Add("SafeStringBind", mData, "LdapUserDomain");
			ldapAccessGroupText.DataBindings.Add("SafeStringBind", mData, "LdapAccessGroup");

			// Bound through the combo text, so a stored LdapServerType must equal a ServerType
			// Name exactly to select an item.
			serverTypeCombo.DataBindings.Add("SafeTextBind", mData, "LdapServerType");
			microsoftADKerberosCheck.DataBindings.Add("SafeBind", mData, "LdapKerberosYesNo");
			microsoftADKerberosDomainText.DataBindings.Add("SafeStringBind", mData, "LdapKerberosDomain");
			microsoftADKerberosDCText.DataBindings.Add("SafeStringBind", mData, "LdapKerberosDC");
			openLdapDigestMd5EncryptionCheck.DataBindings.Add("SafeBind", mData, "LdapDigestMd5YesNo");

			// SelectedValue resolves through ValueMember, so LdapDefaultUserProfiles and
			// LdapDefaultUserProfilesValueMember must be set for this binding to match an item.
			defaultUserProfileCombo.DataBindings.Add("SelectedValue", mData, "LdapDefaultUserProfile");

			siteminderCheck.DataBindings.Add("SafeBind", mData, "SiteMinderIntegrationOnOff");
			siteminderHeaderText.DataBindings.Add("SafeStringBind", mData, "SiteMinderHeaderVariable");
			siteminderURLText.DataBindings.Add("SafeStringBind", mData, "SiteMinderURL");
			// Reset to hidden on every bind so the value set for a previously bound object is not
			// kept.
			BusinessObjectAuthLabel.Visible = false;

			// The label appears for every authentication type except "secEnterprise".
			if (!mData.BOUserAuthenticationType.Equals((NullableString)"secEnterprise"))
			{
				BusinessObjectAuthLabel.Visible = true;
			}

			samlCheck.DataBindings.Add("SafeBind", mData, "SAMLSSOIntegrationOnOff");
			samlSPConsumerServiceBaseURLText.DataBindings.Add("SafeStringBind", mData, "SAMLSSOSPConsumerServiceBaseURL");
			samlSPEntityIDText.DataBindings.Add("SafeStringBind", mData, "SAMLSSOSPEntityID");
			samlSPCNText.DataBindings.Add("SafeStringBind", mData, "SAMLSSOSPCN");
			samlSPSignedAuthRequestCheck.DataBindings.Add("SafeBind", mData, "SAMLSSOSPSignedAuthRequest");
			samlSPSignedAssertionCheck.DataBindings.Add("SafeBind", mData, "SAMLSSOSPSignedAssertion");
			samlSPUserAttributesText.DataBindings.Add("SafeStringBind", mData, "SAMLSSOSPUserAttributes");

			base.Bind();
		}

		private void defaultUserProfileCombo_CustomizeItem(object sender, ZenvitiaCustomizeItemEventArgs e)
		{
			OnCustomizeLdapDefaultUserProfile(e);
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, not on the finalizer path,
		/// then lets the base release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Suspends layout on every container before adding children and resumes it at the end, so
		/// layout is computed once. The ldap, server-specifics, details and default-user tables are
		/// locals owned by their parent controls. Both server panels, the Kerberos panel, the
		/// header sign-on group, both SAML groups and the Test button start hidden or disabled; the
		/// CheckedChanged and SelectedIndexChanged handlers wired here turn them on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuthenticationDocklet));
			ZenvitiaTableLayoutPanel ldapTable;
			ZenvitiaTableLayoutPanel serverSpecificsTable;
			ZenvitiaPanel detailsPanel;
			ZenvitiaTableLayoutPanel defaultUserTable;
			this.ldapAccessGroupLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ldapAccessGroupText = new Caldalix.UI.ZenvitiaTextBox();
			this.ldapUserDomainLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ldapUserDomainText = new Caldalix.UI.ZenvitiaTextBox();
			this.ldapServerLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ldapServerText = new Caldalix.UI.ZenvitiaTextBox();
			this.ldapUserNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ldapUserNameText = new Caldalix.UI.ZenvitiaTextBox();
			this.ldapPasswordLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ldapPasswordText = new Caldalix.UI.ZenvitiaTextBox();
			this.ldapDomainLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ldapDomainText = new Caldalix.UI.ZenvitiaTextBox();
			this.serverTypeLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.serverTypeCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.microsoftADPanel = new Caldalix.UI.ZenvitiaPanel();
			this.microsoftADKerberosLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.microsoftADKerberosCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.microsoftADKerberosPanel = new Caldalix.UI.ZenvitiaPanel();
			this.microsoftADKerberosDCLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.microsoftADKerberosDCText = new Caldalix.UI.ZenvitiaTextBox();
			this.microsoftADKerberosDomainLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.microsoftADKerberosDomainText = new Caldalix.UI.ZenvitiaTextBox();
			this.openLdapPanel = new Caldalix.UI.ZenvitiaPanel();
			this.openLdapDigestMd5EncryptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.openLdapDigestMd5EncryptionCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.defaultUserProfileLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.defaultUserProfileCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.tabControl = new Caldalix.UI.ZenvitiaTabControl();
			this.ldapTab = new Caldalix.UI.ZenvitiaTabPage();
			this.zenvitiaPanel2 = new Caldalix.UI.ZenvitiaPanel();
			this.ldapLayout = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.ldapGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.serverSpecificGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.defaultUserProfileGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.helpLabel = new Caldalix.UI.ZenvitiaLabel();
			this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
			this.ldapTestLdapButton = new Caldalix.UI.ZenvitiaButton();
			this.ldapIntegrationCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.SiteMinderTab = new Caldalix.UI.ZenvitiaTabPage();
			this.BusinessObjectAuthLabel = new Caldalix.UI.ZenvitiaLabel();
			this.siteminderInfoGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.siteminderHeaderText = new Caldalix.UI.ZenvitiaTextBox();
			this.siteminderHeaderLabel = new Caldalix.UI.ZenvitiaLabel();
			this.siteminderURLText = new Caldalix.UI.ZenvitiaTextBox();
			this.siteminderURLLabel = new Caldalix.UI.ZenvitiaLabel();
			this.siteminderCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.samlTab = new Caldalix.UI.ZenvitiaTabPage();
			this.samlLayout = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.samlCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.samlIDPGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.XMLImportButton = new System.Windows.Forms.Button();
			this.samlSPGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.samlSPRequiredFieldIndicatorUA = new System.Windows.Forms.Label();
			this.samlSPRequiredFieldIndicatorCSBURL = new System.Windows.Forms.Label();
			this.samlSPRequiredFieldIndicatorEntityID = new System.Windows.Forms.Label();
			this.SPFileWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.samlSPUserAttributesText = new Caldalix.UI.ZenvitiaTextBox();
			this.samlSPUserAttributesLabel = new Caldalix.UI.ZenvitiaLabel();
			this.SPGeneratorButton = new System.Windows.Forms.Button();
			this.samlSPCertificateGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.samlSPRequiredFieldIndicatorSPCN = new System.Windows.Forms.Label();
			this.samlSPCNLabel = new Caldalix.UI.ZenvitiaLabel();
			this.samlSPCNText = new Caldalix.UI.ZenvitiaTextBox();
			this.samlSPEntityIDLabel = new Caldalix.UI.ZenvitiaLabel();
			this.samlSPEntityIDText = new Caldalix.UI.ZenvitiaTextBox();
			this.samlSPConsumerServiceBaseURLLabel = new Caldalix.UI.ZenvitiaLabel();
			this.samlSPConsumerServiceBaseURLText = new Caldalix.UI.ZenvitiaTextBox();
			this.samlSPSignedAuthRequestCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.samlSPSignedAssertionCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.requiredFieldErrorProvider = new Caldalix.UI.ZenvitiaErrorProvider();
			ldapTable = new ZenvitiaTableLayoutPanel();
			serverSpecificsTable = new ZenvitiaTableLayoutPanel();
			detailsPanel = new ZenvitiaPanel();
			defaultUserTable = new ZenvitiaTableLayoutPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			ldapTable.SuspendLayout();
			serverSpecificsTable.SuspendLayout();
			detailsPanel.SuspendLayout();
			this.microsoftADPanel.SuspendLayout();
			this.microsoftADKerberosPanel.SuspendLayout();
			this.openLdapPanel.SuspendLayout();
			defaultUserTable.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.ldapTab.SuspendLayout();
			this.zenvitiaPanel2.SuspendLayout();
			this.ldapLayout.SuspendLayout();
			this.ldapGroup.SuspendLayout();
			this.serverSpecificGroup.SuspendLayout();
			this.defaultUserProfileGroup.SuspendLayout();
			this.zenvitiaPanel1.SuspendLayout();
			this.SiteMinderTab.SuspendLayout();
			this.siteminderInfoGroup.SuspendLayout();
			this.samlTab.SuspendLayout();
			this.samlLayout.SuspendLayout();
			this.samlIDPGroup.SuspendLayout();
			this.samlSPGroup.SuspendLayout();
			this.samlSPCertificateGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(446, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 503);
			// 
			// ClientPanel
			// 
			this.ClientPanel.AutoScroll = false;
			this.ClientPanel.Controls.Add(this.tabControl);
			this.ClientPanel.Size = new System.Drawing.Size(446, 471);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(446, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(446, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 64);
			this.ContentPanel.Size = new System.Drawing.Size(534, 507);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
			this.NoDataLabel.Size = new System.Drawing.Size(534, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(534, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(534, 571);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(534, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(526, 16);
			this.HeaderLabel.Text = "Authentication Settings";
			// 
			// ldapTable
			// 
			ldapTable.ColumnCount = 2;
			ldapTable.ColumnStyles.Add(new ColumnStyle());
			ldapTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			ldapTable.Controls.Add(this.ldapAccessGroupLabel, 0, 5);
			ldapTable.Controls.Add(this.ldapAccessGroupText, 1, 5);
			ldapTable.Controls.Add(this.ldapUserDomainLabel, 0, 4);
			ldapTable.Controls.Add(this.ldapUserDomainText, 1, 4);
			ldapTable.Controls.Add(this.ldapServerLabel, 0, 0);
			ldapTable.Controls.Add(this.ldapServerText, 1, 0);
			ldapTable.Controls.Add(this.ldapUserNameLabel, 0, 1);
			ldapTable.Controls.Add(this.ldapUserNameText, 1, 1);
			ldapTable.Controls.Add(this.ldapPasswordLabel, 0, 2);
			ldapTable.Controls.Add(this.ldapPasswordText, 1, 2);
			ldapTable.Controls.Add(this.ldapDomainLabel, 0, 3);
			ldapTable.Controls.Add(this.ldapDomainText, 1, 3);
			ldapTable.Dock = DockStyle.Fill;
			ldapTable.Location = new Point(2, 15);
			ldapTable.Name = "ldapTable";
			ldapTable.RowCount = 7;
			ldapTable.RowStyles.Add(new RowStyle());
			ldapTable.RowStyles.Add(new RowStyle());
			ldapTable.RowStyles.Add(new RowStyle());
			ldapTable.RowStyles.Add(new RowStyle());
			ldapTable.RowStyles.Add(new RowStyle());
			ldapTable.RowStyles.Add(new RowStyle());
			ldapTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			ldapTable.Size = new Size(410, 203);
			ldapTable.TabIndex = 54;
			// 
			// ldapAccessGroupLabel
			// 
			this.ldapAccessGroupLabel.AssociatedControl = this.ldapAccessGroupText;
			this.ldapAccessGroupLabel.Dock = DockStyle.Fill;
			this.ldapAccessGroupLabel.Location = new Point(0, 160);
			this.ldapAccessGroupLabel.Name = "ldapAccessGroupLabel";
			this.ldapAccessGroupLabel.Size = new Size(100, 32);
			this.ldapAccessGroupLabel.TabIndex = 11;
			this.ldapAccessGroupLabel.Text = "&Access group:";
			// 
			// ldapAccessGroupText
			// 
			this.ldapAccessGroupText.Dock = DockStyle.Fill;
			this.ldapAccessGroupText.Location = new Point(108, 166);
			this.ldapAccessGroupText.Name = "ldapAccessGroupText";
			this.ldapAccessGroupText.Size = new Size(302, 20);
			this.ldapAccessGroupText.TabIndex = 11;
			// 
			// ldapUserDomainLabel
			// 
			this.ldapUserDomainLabel.AssociatedControl = this.ldapUserDomainText;
			this.ldapUserDomainLabel.Dock = DockStyle.Fill;
			this.ldapUserDomainLabel.Location = new Point(0, 128);
			this.ldapUserDomainLabel.Name = "ldapUserDomainLabel";
			this.ldapUserDomainLabel.Size = new Size(100, 32);
			this.ldapUserDomainLabel.TabIndex = 9;
			this.ldapUserDomainLabel.Text = "Use&r domain (e.g., “CN=Users”):";
			// 
			// ldapUserDomainText
			// 
			this.ldapUserDomainText.Dock = DockStyle.Fill;
			this.ldapUserDomainText.Location = new Point(108, 134);
			this.ldapUserDomainText.Name = "ldapUserDomainText";
			this.ldapUserDomainText.Size = new Size(302, 20);
			this.ldapUserDomainText.TabIndex = 9;
			// 
			// ldapServerLabel
			// 
			this.ldapServerLabel.AssociatedControl = this.ldapServerText;
			this.ldapServerLabel.Dock = DockStyle.Fill;
			this.ldapServerLabel.Location = new Point(0, 0);
			this.ldapServerLabel.Name = "ldapServerLabel";
			this.ldapServerLabel.Size = new Size(100, 32);
			this.ldapServerLabel.TabIndex = 1;
			this.ldapServerLabel.Text = "&Server:";
			// 
			// ldapServerText
			// 
			this.ldapServerText.Dock = DockStyle.Fill;
			this.ldapServerText.Location = new Point(108, 6);
			this.ldapServerText.Name = "ldapServerText";
			this.ldapServerText.Size = new Size(302, 20);
			this.ldapServerText.TabIndex = 1;
			// 
			// ldapUserNameLabel
			// 
			this.ldapUserNameLabel.AssociatedControl = this.ldapUserNameText;
			this.ldapUserNameLabel.Dock = DockStyle.Fill;
			this.ldapUserNameLabel.Location = new Point(0, 32);
			this.ldapUserNameLabel.Name = "ldapUserNameLabel";
			this.ldapUserNameLabel.Size = new Size(100, 32);
			this.ldapUserNameLabel.TabIndex = 3;
			this.ldapUserNameLabel.Text = "&User name:";
			// 
			// ldapUserNameText
			// 
			this.ldapUserNameText.Dock = DockStyle.Fill;
			this.ldapUserNameText.Location = new Point(108, 38);
			this.ldapUserNameText.Name = "ldapUserNameText";
			this.ldapUserNameText.Size = new Size(302, 20);
			this.ldapUserNameText.TabIndex = 3;
			// 
			// ldapPasswordLabel
			// 
			this.ldapPasswordLabel.AssociatedControl = this.ldapPasswordText;
			this.ldapPasswordLabel.Dock = DockStyle.Fill;
			this.ldapPasswordLabel.Location = new Point(0, 64);
			this.ldapPasswordLabel.Name = "ldapPasswordLabel";
			this.ldapPasswordLabel.Size = new Size(100, 32);
			this.ldapPasswordLabel.TabIndex = 5;
			this.ldapPasswordLabel.Text = "&Password:";
			// 
			// ldapPasswordText
			// 
			this.ldapPasswordText.Dock = DockStyle.Fill;
			this.ldapPasswordText.Location = new Point(108, 70);
			this.ldapPasswordText.Name = "ldapPasswordText";
			this.ldapPasswordText.Size = new Size(302, 20);
			this.ldapPasswordText.TabIndex = 5;
			this.ldapPasswordText.UseSystemPasswordChar = true;
			// 
			// ldapDomainLabel
			// 
			this.ldapDomainLabel.AssociatedControl = this.ldapDomainText;
			this.ldapDomainLabel.Dock = DockStyle.Fill;
			this.ldapDomainLabel.Location = new Point(0, 96);
			this.ldapDomainLabel.Name = "ldapDomainLabel";
			this.ldapDomainLabel.Size = new Size(100, 32);
			this.ldapDomainLabel.TabIndex = 7;
			this.ldapDomainLabel.Text = "&Domain:";
			// 
			// ldapDomainText
			// 
			this.ldapDomainText.Dock = DockStyle.Fill;
			this.ldapDomainText.Location = new Point(108, 102);
			this.ldapDomainText.Name = "ldapDomainText";
			this.ldapDomainText.Size = new Size(302, 20);
			this.ldapDomainText.TabIndex = 7;
			// 
			// serverSpecificsTable
			// 
			serverSpecificsTable.ColumnCount = 2;
			serverSpecificsTable.ColumnStyles.Add(new ColumnStyle());
			serverSpecificsTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			serverSpecificsTable.Controls.Add(this.serverTypeLabel, 0, 0);
			serverSpecificsTable.Controls.Add(this.serverTypeCombo, 1, 0);
			serverSpecificsTable.Controls.Add(detailsPanel, 0, 1);
			serverSpecificsTable.Dock = DockStyle.Fill;
			serverSpecificsTable.Location = new Point(2, 21);
			serverSpecificsTable.Name = "serverSpecificsTable";
			serverSpecificsTable.RowCount = 2;
			serverSpecificsTable.RowStyles.Add(new RowStyle());
			serverSpecificsTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			serverSpecificsTable.Size = new Size(410, 137);
			serverSpecificsTable.TabIndex = 30;
			// 
			// serverTypeLabel
			// 
			this.serverTypeLabel.AssociatedControl = this.serverTypeCombo;
			this.serverTypeLabel.Dock = DockStyle.Fill;
			this.serverTypeLabel.Location = new Point(0, 0);
			this.serverTypeLabel.Name = "serverTypeLabel";
			this.serverTypeLabel.Size = new Size(95, 32);
			this.serverTypeLabel.TabIndex = 1;
			this.serverTypeLabel.Text = "LDAP &server type:";
			// 
			// serverTypeCombo
			// 
			this.serverTypeCombo.Dock = DockStyle.Fill;
			this.serverTypeCombo.Location = new Point(103, 6);
			this.serverTypeCombo.Name = "serverTypeCombo";
			this.serverTypeCombo.Size = new Size(307, 21);
			this.serverTypeCombo.TabIndex = 1;
			this.serverTypeCombo.SelectedIndexChanged += new System.EventHandler(this.serverTypeCombo_SelectedIndexChanged);
			// 
			// detailsPanel
			// 
			serverSpecificsTable.SetColumnSpan(detailsPanel, 2);
			detailsPanel.Controls.Add(this.microsoftADPanel);
			detailsPanel.Controls.Add(this.openLdapPanel);
			detailsPanel.Dock = DockStyle.Fill;
			detailsPanel.Location = new Point(0, 32);
			detailsPanel.Name = "detailsPanel";
			detailsPanel.Size = new Size(410, 105);
			detailsPanel.TabIndex = 27;
			// 
			// microsoftADPanel
			// 
			this.microsoftADPanel.Controls.Add(this.microsoftADKerberosLabel);
			this.microsoftADPanel.Controls.Add(this.microsoftADKerberosCheck);
			this.microsoftADPanel.Controls.Add(this.microsoftADKerberosPanel);
			this.microsoftADPanel.Dock = DockStyle.Fill;
			this.microsoftADPanel.Location = new Point(0, 0);
			this.microsoftADPanel.Name = "microsoftADPanel";
			this.microsoftADPanel.Size = new Size(410, 105);
			this.microsoftADPanel.TabIndex = 5;
			this.microsoftADPanel.Visible = false;
			// 
			// microsoftADKerberosLabel
			// 
			this.microsoftADKerberosLabel.AssociatedControl = this.microsoftADKerberosCheck;
			this.microsoftADKerberosLabel.Location = new Point(0, 0);
			this.microsoftADKerberosLabel.Name = "microsoftADKerberosLabel";
			this.microsoftADKerberosLabel.Size = new Size(95, 32);
			this.microsoftADKerberosLabel.TabIndex = 3;
			this.microsoftADKerberosLabel.Text = "Encrypted login (&Kerberos):";
			// 
			// microsoftADKerberosCheck
			// 
			this.microsoftADKerberosCheck.Location = new Point(112, 0);
			this.microsoftADKerberosCheck.Name = "microsoftADKerberosCheck";
			this.microsoftADKerberosCheck.Size = new Size(16, 32);
			this.microsoftADKerberosCheck.TabIndex = 3;
			this.microsoftADKerberosCheck.CheckedChanged += new System.EventHandler(this.microsoftADKerberosCheck_CheckedChanged);
			// 
			// microsoftADKerberosPanel
			// 
			this.microsoftADKerberosPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.microsoftADKerberosPanel.Controls.Add(this.microsoftADKerberosDCLabel);
			this.microsoftADKerberosPanel.Controls.Add(this.microsoftADKerberosDCText);
			this.microsoftADKerberosPanel.Controls.Add(this.microsoftADKerberosDomainLabel);
			this.microsoftADKerberosPanel.Controls.Add(this.microsoftADKerberosDomainText);
			this.microsoftADKerberosPanel.Enabled = false;
			this.microsoftADKerberosPanel.Location = new Point(0, 32);
			this.microsoftADKerberosPanel.Name = "microsoftADKerberosPanel";
			this.microsoftADKerberosPanel.Size = new Size(410, 64);
			this.microsoftADKerberosPanel.TabIndex = 3;
			// 
			// microsoftADKerberosDCLabel
			// 
			this.microsoftADKerberosDCLabel.AssociatedControl = this.microsoftADKerberosDCText;
			this.microsoftADKerberosDCLabel.Location = new Point(0, 32);
			this.microsoftADKerberosDCLabel.Name = "microsoftADKerberosDCLabel";
			this.microsoftADKerberosDCLabel.Size = new Size(95, 32);
			this.microsoftADKerberosDCLabel.TabIndex = 3;
			this.microsoftADKerberosDCLabel.Text = "Domain &controller:";
			// 
			// microsoftADKerberosDCText
			// 
			this.microsoftADKerberosDCText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.microsoftADKerberosDCText.Location = new Point(112, 38);
			this.microsoftADKerberosDCText.Name = "microsoftADKerberosDCText";
			this.microsoftADKerberosDCText.Size = new Size(298, 20);
			this.microsoftADKerberosDCText.TabIndex = 3;
			// 
			// microsoftADKerberosDomainLabel
			// 
			this.microsoftADKerberosDomainLabel.AssociatedControl = this.microsoftADKerberosDomainText;
			this.microsoftADKerberosDomainLabel.Location = new Point(0, 0);
			this.microsoftADKerberosDomainLabel.Name = "microsoftADKerberosDomainLabel";
			this.microsoftADKerberosDomainLabel.Size = new Size(95, 32);
			this.microsoftADKerberosDomainLabel.TabIndex = 1;
			this.microsoftADKerberosDomainLabel.Text = "D&omain:";
			// 
			// microsoftADKerberosDomainText
			// 
			this.microsoftADKerberosDomainText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.microsoftADKerberosDomainText.CharacterCasing = CharacterCasing.Upper;
			this.microsoftADKerberosDomainText.Location = new Point(112, 6);
			this.microsoftADKerberosDomainText.Name = "microsoftADKerberosDomainText";
			this.microsoftADKerberosDomainText.Size = new Size(298, 20);
			this.microsoftADKerberosDomainText.TabIndex = 1;
			// 
			// openLdapPanel
			// 
			this.openLdapPanel.Controls.Add(this.openLdapDigestMd5EncryptionLabel);
			this.openLdapPanel.Controls.Add(this.openLdapDigestMd5EncryptionCheck);
			this.openLdapPanel.Dock = DockStyle.Fill;
			this.openLdapPanel.Location = new Point(0, 0);
			this.openLdapPanel.Name = "openLdapPanel";
			this.openLdapPanel.Size = new Size(410, 105);
			this.openLdapPanel.TabIndex = 28;
			this.openLdapPanel.Visible = false;
			// 
			// openLdapDigestMd5EncryptionLabel
			// 
			this.openLdapDigestMd5EncryptionLabel.AssociatedControl = this.openLdapDigestMd5EncryptionCheck;
			this.openLdapDigestMd5EncryptionLabel.Location = new Point(0, 0);
			this.openLdapDigestMd5EncryptionLabel.Name = "openLdapDigestMd5EncryptionLabel";
			this.openLdapDigestMd5EncryptionLabel.Size = new Size(104, 32);
			this.openLdapDigestMd5EncryptionLabel.TabIndex = 5;
			this.openLdapDigestMd5EncryptionLabel.Text = "&Digest-MD5 encryption:";
			// 
			// openLdapDigestMd5EncryptionCheck
			// 
			this.openLdapDigestMd5EncryptionCheck.Location = new Point(112, 0);
			this.openLdapDigestMd5EncryptionCheck.Name = "openLdapDigestMd5EncryptionCheck";
			this.openLdapDigestMd5EncryptionCheck.Size = new Size(16, 32);
			this.openLdapDigestMd5EncryptionCheck.TabIndex = 5;
			// 
			// defaultUserTable
			// 
			defaultUserTable.ColumnCount = 2;
			defaultUserTable.ColumnStyles.Add(new ColumnStyle());
			defaultUserTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			defaultUserTable.Controls.Add(this.defaultUserProfileLabel, 0, 0);
			defaultUserTable.Controls.Add(this.defaultUserProfileCombo, 1, 0);
			defaultUserTable.Dock = DockStyle.Top;
			defaultUserTable.Location = new Point(12, 21);
			defaultUserTable.Name = "defaultUserTable";
			defaultUserTable.RowCount = 1;
			defaultUserTable.RowStyles.Add(new RowStyle());
			defaultUserTable.Size = new Size(400, 32);
			defaultUserTable.TabIndex = 6;
			// 
			// defaultUserProfileLabel
			// 
			this.defaultUserProfileLabel.AssociatedControl = this.defaultUserProfileCombo;
			this.defaultUserProfileLabel.Location = new Point(0, 0);
			this.defaultUserProfileLabel.Name = "defaultUserProfileLabel";
			this.defaultUserProfileLabel.Size = new Size(104, 32);
			this.defaultUserProfileLabel.TabIndex = 3;
			this.defaultUserProfileLabel.Text = "&Default user profile:";
			// 
			// defaultUserProfileCombo
			// 
			this.defaultUserProfileCombo.Dock = DockStyle.Fill;
			this.defaultUserProfileCombo.Location = new Point(112, 6);
			this.defaultUserProfileCombo.Name = "defaultUserProfileCombo";
			this.defaultUserProfileCombo.Size = new Size(288, 21);
			this.defaultUserProfileCombo.TabIndex = 3;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.ldapTab);
			this.tabControl.Controls.Add(this.SiteMinderTab);
			this.tabControl.Controls.Add(this.samlTab);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new Size(446, 471);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedTabPageChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
			// 
			// ldapTab
			// 
			this.ldapTab.Controls.Add(this.zenvitiaPanel2);
			this.ldapTab.Controls.Add(this.zenvitiaPanel1);
			this.ldapTab.Name = "ldapTab";
			this.ldapTab.Padding = new Padding(8, 0, 8, 8);
			this.ldapTab.TabIndex = 0;
			this.ldapTab.Text = "LDAP Integration";
			// 
			// zenvitiaPanel2
			// 
			this.zenvitiaPanel2.Controls.Add(this.ldapLayout);
			this.zenvitiaPanel2.Dock = DockStyle.Fill;
			this.zenvitiaPanel2.Location = new Point(8, 25);
			this.zenvitiaPanel2.Name = "zenvitiaPanel2";
			this.zenvitiaPanel2.Size = new Size(424, 411);
			this.zenvitiaPanel2.TabIndex = 55;
			// 
			// ldapLayout
			// 
			this.ldapLayout.AutoScroll = true;
			this.ldapLayout.ColumnCount = 1;
			this.ldapLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.ldapLayout.Controls.Add(this.ldapGroup, 0, 0);
			this.ldapLayout.Controls.Add(this.serverSpecificGroup, 0, 1);
			this.ldapLayout.Controls.Add(this.defaultUserProfileGroup, 0, 2);
			this.ldapLayout.Dock = DockStyle.Fill;
			this.ldapLayout.Location = new Point(0, 0);
			this.ldapLayout.Name = "ldapLayout";
			this.ldapLayout.RowCount = 3;
			this.ldapLayout.RowStyles.Add(new RowStyle());
			this.ldapLayout.RowStyles.Add(new RowStyle());
			this.ldapLayout.RowStyles.Add(new RowStyle());
			this.ldapLayout.Size = new Size(424, 411);
			this.ldapLayout.TabIndex = 0;
			// 
			// ldapGroup
			// 
			this.ldapGroup.Controls.Add(ldapTable);
			this.ldapGroup.Dock = DockStyle.Fill;
			this.ldapGroup.Location = new Point(0, 0);
			this.ldapGroup.Name = "ldapGroup";
			this.ldapGroup.Padding = new Padding(2, 2, 12, 12);
			this.ldapGroup.Size = new Size(424, 230);
			this.ldapGroup.TabIndex = 0;
			this.ldapGroup.TabStop = false;
			this.ldapGroup.Text = "LDAP Information";
			// 
			// serverSpecificGroup
			// 
			this.serverSpecificGroup.Controls.Add(serverSpecificsTable);
			this.serverSpecificGroup.Dock = DockStyle.Fill;
			this.serverSpecificGroup.Location = new Point(0, 230);
			this.serverSpecificGroup.Name = "serverSpecificGroup";
			this.serverSpecificGroup.Padding = new Padding(2, 8, 12, 12);
			this.serverSpecificGroup.Size = new Size(424, 170);
			this.serverSpecificGroup.TabIndex = 1;
			this.serverSpecificGroup.TabStop = false;
			this.serverSpecificGroup.Text = "Server Specifics";
			// 
			// defaultUserProfileGroup
			// 
			this.defaultUserProfileGroup.Controls.Add(this.helpLabel);
			this.defaultUserProfileGroup.Controls.Add(defaultUserTable);
			this.defaultUserProfileGroup.Dock = DockStyle.Fill;
			this.defaultUserProfileGroup.Location = new Point(0, 400);
			this.defaultUserProfileGroup.Name = "defaultUserProfileGroup";
			this.defaultUserProfileGroup.Size = new Size(424, 250);
			this.defaultUserProfileGroup.TabIndex = 2;
			this.defaultUserProfileGroup.TabStop = false;
			this.defaultUserProfileGroup.Text = "Default User Profile";
			// 
			// helpLabel
			// 
			this.helpLabel.Dock = DockStyle.Top;
			this.helpLabel.Location = new Point(12, 53);
			this.helpLabel.Margin = new Padding(0, 4, 0, 0);
			this.helpLabel.Name = "helpLabel";
			this.helpLabel.Size = new Size(400, 54);
			this.helpLabel.TabIndex = 56;
			this.helpLabel.Text = resources.GetString("helpLabel.Text");
			this.helpLabel.UseMnemonic = false;
			// 
			// zenvitiaPanel1
			// 
			this.zenvitiaPanel1.Controls.Add(this.ldapTestLdapButton);
			this.zenvitiaPanel1.Controls.Add(this.ldapIntegrationCheck);
			this.zenvitiaPanel1.Dock = DockStyle.Top;
			this.zenvitiaPanel1.Location = new Point(8, 0);
			this.zenvitiaPanel1.Name = "zenvitiaPanel1";
			this.zenvitiaPanel1.Size = new Size(424, 25);
			this.zenvitiaPanel1.TabIndex = 54;
			// 
			// ldapTestLdapButton
			// 
			this.ldapTestLdapButton.Enabled = false;
			this.ldapTestLdapButton.Location = new Point(170, 0);
			this.ldapTestLdapButton.Name = "ldapTestLdapButton";
			this.ldapTestLdapButton.Size = new Size(128, 24);
			this.ldapTestLdapButton.TabIndex = 47;
			this.ldapTestLdapButton.Text = "&Test LDAP Integration";
			this.ldapTestLdapButton.Click += new System.EventHandler(this.ldapTestLdapButton_Click);
			// 
			// ldapIntegrationCheck
			// 
			this.ldapIntegrationCheck.CheckAlign = ContentAlignment.MiddleRight;
			this.ldapIntegrationCheck.Location = new Point(4, 4);
			this.ldapIntegrationCheck.Name = "ldapIntegrationCheck";
			this.ldapIntegrationCheck.Size = new Size(152, 18);
			this.ldapIntegrationCheck.TabIndex = 46;
			this.ldapIntegrationCheck.Text = "LDAP integration enabled:";
			this.ldapIntegrationCheck.CheckedChanged += new System.EventHandler(this.ldapIntegrationCheck_CheckedChanged);
			// 
			// SiteMinderTab
			// 
			this.SiteMinderTab.Controls.Add(this.BusinessObjectAuthLabel);
			this.SiteMinderTab.Controls.Add(this.siteminderInfoGroup);
			this.SiteMinderTab.Controls.Add(this.siteminderCheck);
			this.SiteMinderTab.Name = "SiteMinderTab";
			this.SiteMinderTab.Padding = new Padding(8);
			this.SiteMinderTab.TabIndex = 1;
			this.SiteMinderTab.Text = "SiteMinder Integration";
			// 
			// BusinessObjectAuthLabel
			// 
			this.BusinessObjectAuthLabel.Location = new Point(216, 8);
			this.BusinessObjectAuthLabel.Name = "BusinessObjectAuthLabel";
			this.BusinessObjectAuthLabel.Size = new Size(199, 42);
			this.BusinessObjectAuthLabel.TabIndex = 3;
			this.BusinessObjectAuthLabel.Text = "SiteMinder Integration is required based on the selected Business Objects User Authentication Type.";
			// 
			// siteminderInfoGroup
			// 
			this.siteminderInfoGroup.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.siteminderInfoGroup.Controls.Add(this.siteminderHeaderText);
			this.siteminderInfoGroup.Controls.Add(this.siteminderHeaderLabel);
			this.siteminderInfoGroup.Controls.Add(this.siteminderURLText);
			this.siteminderInfoGroup.Controls.Add(this.siteminderURLLabel);
			this.siteminderInfoGroup.Enabled = false;
			this.siteminderInfoGroup.Location = new Point(12, 50);
			this.siteminderInfoGroup.Name = "siteminderInfoGroup";
			this.siteminderInfoGroup.Size = new Size(13363, 111);
			this.siteminderInfoGroup.TabIndex = 48;
			this.siteminderInfoGroup.TabStop = false;
			this.siteminderInfoGroup.Text = "SiteMinder Information:";
			// 
			// siteminderHeaderText
			// 
			this.siteminderHeaderText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.siteminderHeaderText.Location = new Point(145, 27);
			this.siteminderHeaderText.Name = "siteminderHeaderText";
			this.siteminderHeaderText.Size = new Size(13206, 20);
			this.siteminderHeaderText.TabIndex = 1;
			// 
			// siteminderHeaderLabel
			// 
			this.siteminderHeaderLabel.AutoSize = true;
			this.siteminderHeaderLabel.Location = new Point(12, 30);
			this.siteminderHeaderLabel.Name = "siteminderHeaderLabel";
			this.siteminderHeaderLabel.Size = new Size(117, 13);
			this.siteminderHeaderLabel.TabIndex = 0;
			this.siteminderHeaderLabel.Text = "Header Variable Name:";
			// 
			// siteminderURLText
			// 
			this.siteminderURLText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.siteminderURLText.Location = new Point(145, 63);
			this.siteminderURLText.Name = "siteminderURLText";
			this.siteminderURLText.Size = new Size(13206, 20);
			this.siteminderURLText.TabIndex = 2;
			// 
			// siteminderURLLabel
			// 
			this.siteminderURLLabel.AutoSize = true;
			this.siteminderURLLabel.Location = new Point(12, 66);
			this.siteminderURLLabel.Name = "siteminderURLLabel";
			this.siteminderURLLabel.Size = new Size(61, 13);
			this.siteminderURLLabel.TabIndex = 0;
			this.siteminderURLLabel.Text = "Login URL:";
			// 
			// siteminderCheck
			// 
			this.siteminderCheck.CheckAlign = ContentAlignment.MiddleRight;
			this.siteminderCheck.Location = new Point(12, 8);
			this.siteminderCheck.Name = "siteminderCheck";
			this.siteminderCheck.Size = new Size(177, 18);
			this.siteminderCheck.TabIndex = 47;
			this.siteminderCheck.Text = "SiteMinder integration enabled:";
			this.siteminderCheck.CheckedChanged += new System.EventHandler(this.siteminderCheck_CheckedChanged);
			// 
			// samlTab
			// 
			this.samlTab.Controls.Add(this.samlLayout);
			this.samlTab.Name = "samlTab";
			this.samlTab.Padding = new Padding(8);
			this.samlTab.TabIndex = 2;
			this.samlTab.Text = "SAML Integration";
			// 
			// samlLayout
			// 
			this.samlLayout.AutoScroll = true;
			this.samlLayout.ColumnCount = 1;
			this.samlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.samlLayout.Controls.Add(this.samlCheck, 0, 0);
			this.samlLayout.Controls.Add(this.samlIDPGroup, 0, 1);
			this.samlLayout.Controls.Add(this.samlSPGroup, 0, 2);
			this.samlLayout.Dock = DockStyle.Fill;
			this.samlLayout.Location = new Point(8, 8);
			this.samlLayout.Name = "samlLayout";
			this.samlLayout.RowCount = 3;
			this.samlLayout.RowStyles.Add(new RowStyle());
			this.samlLayout.RowStyles.Add(new RowStyle());
			this.samlLayout.RowStyles.Add(new RowStyle());
			this.samlLayout.Size = new Size(424, 428);
			this.samlLayout.TabIndex = 0;
			// 
			// samlCheck
			// 
			this.samlCheck.CheckAlign = ContentAlignment.MiddleRight;
			this.samlCheck.Location = new Point(4, 0);
			this.samlCheck.Name = "samlCheck";
			this.samlCheck.Size = new Size(177, 18);
			this.samlCheck.TabIndex = 1;
			this.samlCheck.Text = "SAML integration enabled";
			this.samlCheck.CheckedChanged += new System.EventHandler(this.samlCheck_CheckedChanged);
			// 
			// samlIDPGroup
			// 
			this.samlIDPGroup.AutoSize = true;
			this.samlIDPGroup.Controls.Add(this.XMLImportButton);
			this.samlIDPGroup.Dock = DockStyle.Fill;
			this.samlIDPGroup.Enabled = false;
			this.samlIDPGroup.Location = new Point(0, 18);
			this.samlIDPGroup.Name = "samlIDPGroup";
			this.samlIDPGroup.Size = new Size(424, 75);
			this.samlIDPGroup.TabIndex = 0;
			this.samlIDPGroup.TabStop = false;
			this.samlIDPGroup.Text = "IDP information";
			// 
			// XMLImportButton
			// 
			this.XMLImportButton.Location = new System.Drawing.Point(12, 24);
			this.XMLImportButton.Name = "XMLImportButton";
			this.XMLImportButton.Size = new System.Drawing.Size(117, 23);
			this.XMLImportButton.TabIndex = 3;
			this.XMLImportButton.Text = "Import XML File";
			this.XMLImportButton.UseVisualStyleBackColor = true;
			this.XMLImportButton.Click += new System.EventHandler(this.XMLImportButton_Click);
			// 
			// samlSPGroup
			// 
			this.samlSPGroup.AutoSize = true;
			this.samlSPGroup.Controls.Add(this.samlSPRequiredFieldIndicatorUA);
			this.samlSPGroup.Controls.Add(this.samlSPRequiredFieldIndicatorCSBURL);
			this.samlSPGroup.Controls.Add(this.samlSPRequiredFieldIndicatorEntityID);
			this.samlSPGroup.Controls.Add(this.SPFileWebBrowser);
			this.samlSPGroup.Controls.Add(this.samlSPUserAttributesText);
			this.samlSPGroup.Controls.Add(this.samlSPUserAttributesLabel);
			this.samlSPGroup.Controls.Add(this.SPGeneratorButton);
			this.samlSPGroup.Controls.Add(this.samlSPCertificateGroup);
			this.samlSPGroup.Controls.Add(this.samlSPEntityIDLabel);
			this.samlSPGroup.Controls.Add(this.samlSPEntityIDText);
			this.samlSPGroup.Controls.Add(this.samlSPConsumerServiceBaseURLLabel);
			this.samlSPGroup.Controls.Add(this.samlSPConsumerServiceBaseURLText);
			this.samlSPGroup.Controls.Add(this.samlSPSignedAuthRequestCheck);
			this.samlSPGroup.Controls.Add(this.samlSPSignedAssertionCheck);
			this.samlSPGroup.Dock = DockStyle.Fill;
			this.samlSPGroup.Enabled = false;
			this.samlSPGroup.Location = new Point(0, 93);
			this.samlSPGroup.Name = "samlSPGroup";
			this.samlSPGroup.Size = new Size(424, 364);
			this.samlSPGroup.TabIndex = 0;
			this.samlSPGroup.TabStop = false;
			this.samlSPGroup.Text = "SP information";
			// 
			// samlSPRequiredFieldIndicatorUA
			// 
			this.samlSPRequiredFieldIndicatorUA.AutoSize = true;
			this.samlSPRequiredFieldIndicatorUA.BackColor = System.Drawing.Color.Transparent;
			this.samlSPRequiredFieldIndicatorUA.ForeColor = System.Drawing.Color.Red;
			this.samlSPRequiredFieldIndicatorUA.Location = new System.Drawing.Point(7, 179);
			this.samlSPRequiredFieldIndicatorUA.Name = "samlSPRequiredFieldIndicatorUA";
			this.samlSPRequiredFieldIndicatorUA.Size = new System.Drawing.Size(11, 13);
			this.samlSPRequiredFieldIndicatorUA.TabIndex = 33;
			this.samlSPRequiredFieldIndicatorUA.Text = "*";
			// 
			// samlSPRequiredFieldIndicatorCSBURL
			// 
			this.samlSPRequiredFieldIndicatorCSBURL.AutoSize = true;
			this.samlSPRequiredFieldIndicatorCSBURL.BackColor = System.Drawing.Color.Transparent;
			this.samlSPRequiredFieldIndicatorCSBURL.ForeColor = System.Drawing.Color.Red;
			this.samlSPRequiredFieldIndicatorCSBURL.Location = new System.Drawing.Point(4, 66);
			this.samlSPRequiredFieldIndicatorCSBURL.Name = "samlSPRequiredFieldIndicatorCSBURL";
			this.samlSPRequiredFieldIndicatorCSBURL.Size = new System.Drawing.Size(11, 13);
			this.samlSPRequiredFieldIndicatorCSBURL.TabIndex = 32;
			this.samlSPRequiredFieldIndicatorCSBURL.Text = "*";
			// 
			// samlSPRequiredFieldIndicatorEntityID
			// 
			this.samlSPRequiredFieldIndicatorEntityID.AutoSize = true;
			this.samlSPRequiredFieldIndicatorEntityID.BackColor = System.Drawing.Color.Transparent;
			this.samlSPRequiredFieldIndicatorEntityID.ForeColor = System.Drawing.Color.Red;
			this.samlSPRequiredFieldIndicatorEntityID.Location = new System.Drawing.Point(5, 30);
			this.samlSPRequiredFieldIndicatorEntityID.Name = "samlSPRequiredFieldIndicatorEntityID";
			this.samlSPRequiredFieldIndicatorEntityID.Size = new System.Drawing.Size(11, 13);
			this.samlSPRequiredFieldIndicatorEntityID.TabIndex = 31;
			this.samlSPRequiredFieldIndicatorEntityID.Text = "*";
			// 
			// SPFileWebBrowser
			// 
			this.SPFileWebBrowser.Enabled = true;
			this.SPFileWebBrowser.Location = new System.Drawing.Point(165, 292);
			this.SPFileWebBrowser.MaximumSize = new System.Drawing.Size(482, 44);
			this.SPFileWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("SPFileWebBrowser.OcxState")));
			this.SPFileWebBrowser.Size = new System.Drawing.Size(300, 44);
			this.SPFileWebBrowser.TabIndex = 29;
			// 
			// samlSPUserAttributesText
			// 
			this.samlSPUserAttributesText.Location = new System.Drawing.Point(149, 176);
			this.samlSPUserAttributesText.Name = "samlSPUserAttributesText";
			this.samlSPUserAttributesText.Size = new System.Drawing.Size(263, 20);
			this.samlSPUserAttributesText.TabIndex = 30;
			// 
			// samlSPUserAttributesLabel
			// 
			this.samlSPUserAttributesLabel.AutoSize = true;
			this.samlSPUserAttributesLabel.Location = new System.Drawing.Point(15, 179);
			this.samlSPUserAttributesLabel.Name = "samlSPUserAttributesLabel";
			this.samlSPUserAttributesLabel.Size = new System.Drawing.Size(124, 13);
			this.samlSPUserAttributesLabel.TabIndex = 29;
			this.samlSPUserAttributesLabel.Text = "Authentication attributes:";
			// 
			// SPGeneratorButton
			// 
			this.SPGeneratorButton.Location = new System.Drawing.Point(17, 299);
			this.SPGeneratorButton.Name = "SPGeneratorButton";
			this.SPGeneratorButton.Size = new System.Drawing.Size(129, 23);
			this.SPGeneratorButton.TabIndex = 28;
			this.SPGeneratorButton.Text = "Generate metadata";
			this.SPGeneratorButton.UseVisualStyleBackColor = true;
			this.SPGeneratorButton.Click += new System.EventHandler(this.SPGeneratorButton_Click);
			// 
			// samlSPCertificateGroup
			// 
			this.samlSPCertificateGroup.Controls.Add(this.samlSPRequiredFieldIndicatorSPCN);
			this.samlSPCertificateGroup.Controls.Add(this.samlSPCNLabel);
			this.samlSPCertificateGroup.Controls.Add(this.samlSPCNText);
			this.samlSPCertificateGroup.Location = new System.Drawing.Point(18, 216);
			this.samlSPCertificateGroup.Name = "samlSPCertificateGroup";
			this.samlSPCertificateGroup.Size = new System.Drawing.Size(637, 68);
			this.samlSPCertificateGroup.TabIndex = 27;
			this.samlSPCertificateGroup.TabStop = false;
			this.samlSPCertificateGroup.Text = "Certificate Information";
			// 
			// samlSPRequiredFieldIndicatorSPCN
			// 
			this.samlSPRequiredFieldIndicatorSPCN.AutoSize = true;
			this.samlSPRequiredFieldIndicatorSPCN.BackColor = System.Drawing.Color.Transparent;
			this.samlSPRequiredFieldIndicatorSPCN.ForeColor = System.Drawing.Color.Red;
			this.samlSPRequiredFieldIndicatorSPCN.Location = new System.Drawing.Point(1, 34);
			this.samlSPRequiredFieldIndicatorSPCN.Name = "samlSPRequiredFieldIndicatorSPCN";
			this.samlSPRequiredFieldIndicatorSPCN.Size = new System.Drawing.Size(11, 13);
			this.samlSPRequiredFieldIndicatorSPCN.TabIndex = 34;
			this.samlSPRequiredFieldIndicatorSPCN.Text = "*";
			// 
			// samlSPCNLabel
			// 
			this.samlSPCNLabel.AutoSize = true;
			this.samlSPCNLabel.Location = new System.Drawing.Point(9, 34);
			this.samlSPCNLabel.Name = "samlSPCNLabel";
			this.samlSPCNLabel.Size = new System.Drawing.Size(25, 13);
			this.samlSPCNLabel.TabIndex = 15;
			this.samlSPCNLabel.Text = "CN:";
			// 
			// samlSPCNText
			// 
			this.samlSPCNText.Location = new System.Drawing.Point(130, 27);
			this.samlSPCNText.Name = "samlSPCNText";
			this.samlSPCNText.Size = new System.Drawing.Size(267, 20);
			this.samlSPCNText.TabIndex = 16;
			// 
			// samlSPEntityIDLabel
			// 
			this.samlSPEntityIDLabel.Location = new System.Drawing.Point(12, 30);
			this.samlSPEntityIDLabel.Name = "samlSPEntityIDLabel";
			this.samlSPEntityIDLabel.Size = new System.Drawing.Size(117, 32);
			this.samlSPEntityIDLabel.TabIndex = 0;
			this.samlSPEntityIDLabel.Text = "Entity ID:";
			// 
			// samlSPEntityIDText
			// 
			this.samlSPEntityIDText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.samlSPEntityIDText.Location = new Point(145, 27);
			this.samlSPEntityIDText.Name = "samlSPEntityIDText";
			this.samlSPEntityIDText.Size = new Size(267, 20);
			this.samlSPEntityIDText.TabIndex = 2;
			// 
			// samlSPConsumerServiceBaseURLLabel
			// 
			this.samlSPConsumerServiceBaseURLLabel.Location = new Point(12, 66);
			this.samlSPConsumerServiceBaseURLLabel.Name = "samlSPConsumerServiceBaseURLLabel";
			this.samlSPConsumerServiceBaseURLLabel.Size = new Size(117, 32);
			this.samlSPConsumerServiceBaseURLLabel.TabIndex = 0;
			this.samlSPConsumerServiceBaseURLLabel.Text = "Consumer Service Base URL:";
			// 
			// samlSPConsumerServiceBaseURLText
			// 
			this.samlSPConsumerServiceBaseURLText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.samlSPConsumerServiceBaseURLText.Location = new Point(145, 63);
			this.samlSPConsumerServiceBaseURLText.Name = "samlSPConsumerServiceBaseURLText";
			this.samlSPConsumerServiceBaseURLText.Size = new Size(267, 20);
			this.samlSPConsumerServiceBaseURLText.TabIndex = 2;
			// 
			// samlSPSignedAuthRequestCheck
			// 
			this.samlSPSignedAuthRequestCheck.CheckAlign = ContentAlignment.MiddleRight;
			this.samlSPSignedAuthRequestCheck.Location = new Point(13, 108);
			this.samlSPSignedAuthRequestCheck.Name = "samlSPSignedAuthRequestCheck";
			this.samlSPSignedAuthRequestCheck.Size = new Size(177, 18);
			this.samlSPSignedAuthRequestCheck.TabIndex = 1;
			this.samlSPSignedAuthRequestCheck.Text = "Signs Authentication Requests:";
			// 
			// samlSPSignedAssertionCheck
			// 
			this.samlSPSignedAssertionCheck.CheckAlign = ContentAlignment.MiddleRight;
			this.samlSPSignedAssertionCheck.Location = new Point(13, 144);
			this.samlSPSignedAssertionCheck.Name = "samlSPSignedAssertionCheck";
			this.samlSPSignedAssertionCheck.Size = new Size(177, 18);
			this.samlSPSignedAssertionCheck.TabIndex = 1;
			this.samlSPSignedAssertionCheck.Text = "Requires Signed Assertions:";
			// 
			// requiredFieldErrorProvider
			// 
			this.requiredFieldErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.requiredFieldErrorProvider.ContainerControl = this;
			// 
			// AuthenticationDocklet
			// 
			this.Name = "AuthenticationDocklet";
			this.Size = new Size(534, 579);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			ldapTable.ResumeLayout(false);
			ldapTable.PerformLayout();
			serverSpecificsTable.ResumeLayout(false);
			detailsPanel.ResumeLayout(false);
			this.microsoftADPanel.ResumeLayout(false);
			this.microsoftADKerberosPanel.ResumeLayout(false);
			this.microsoftADKerberosPanel.PerformLayout();
			this.openLdapPanel.ResumeLayout(false);
			defaultUserTable.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.ldapTab.ResumeLayout(false);
			this.zenvitiaPanel2.ResumeLayout(false);
			this.ldapLayout.ResumeLayout(false);
			this.ldapGroup.ResumeLayout(false);
			this.serverSpecificGroup.ResumeLayout(false);
			this.defaultUserProfileGroup.ResumeLayout(false);
			this.zenvitiaPanel1.ResumeLayout(false);
			this.SiteMinderTab.ResumeLayout(false);
			this.siteminderInfoGroup.ResumeLayout(false);
			this.siteminderInfoGroup.PerformLayout();
			this.samlTab.ResumeLayout(false);
			this.samlLayout.ResumeLayout(false);
			this.samlLayout.PerformLayout();
			this.samlIDPGroup.ResumeLayout(false);
			this.samlSPGroup.ResumeLayout(false);
			this.samlSPGroup.PerformLayout();
			this.samlSPCertificateGroup.ResumeLayout(false);
			this.samlSPCertificateGroup.PerformLayout();
			this.ResumeLayout(false);
		}

		private void ldapIntegrationCheck_CheckedChanged(object sender, EventArgs e)
		{
			// Testing is offered only while LDAP integration is checked.
			ldapTestLdapButton.Enabled = (ldapIntegrationCheck.Checked);
		}

		private void ldapTestLdapButton_Click(object sender, EventArgs e)
		{
			// Clears the previous result so an old error is not left showing; only
			// ServerLogicException is caught here.
			SetStatusText(null, false);

			try
			{
				// Runs every attached Test handler in order; with none attached nothing happens
				// and the status line stays cleared.
				OnTest(EventArgs.Empty);
			}
			catch (ServerLogicException ex)
			{
				SetStatusText(ex.Message, true);
			}
		}

		private void microsoftADKerberosCheck_CheckedChanged(object sender, EventArgs e)
		{
			// The Kerberos fields start disabled and follow this box.
			this.microsoftADKerberosPanel.Enabled = microsoftADKerberosCheck.Checked;
		}

		/// <summary>
		/// Raises the CustomizeLdapDefaultUserProfile event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnCustomizeLdapDefaultUserProfile(ZenvitiaCustomizeItemEventArgs e)
		{
			// Throws on a null argument; handlers are invoked only when at least one is attached.
			Exceptions.ThrowIfNull(e, "e");

			if (this.customizeLdapDefaultUserProfile != null)
			{
				this.customizeLdapDefaultUserProfile(this, e);
			}
		}

		/// <summary>
		/// Raises the Test event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnTest(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			if (this.test != null)
			{
				this.test(this, e);
			}
		}

		private void serverTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reference comparison works because ServerType instances exist only as the two static
			// fields.
			microsoftADPanel.Visible = serverTypeCombo.SelectedItem == ServerType.MicrosoftAD;
			// When SelectedItem is null, for example when bound text matches neither Name, both
			// comparisons are false and both panels are hidden.
			openLdapPanel.Visible = serverTypeCombo.SelectedItem == ServerType.OpenLdap;
		}

		/// <summary>
		/// Stored before base.SetData so mData is in place if the base goes on to bind.
		/// </summary>
		protected override void SetData(object data)
		{
			this.mData = (Authentication)data;
			base.SetData(data);
		}

		private void siteminderCheck_CheckedChanged(object sender, EventArgs e)
		{
			// The header variable and login URL fields start disabled and can be edited only while
			// integration is checked.
			this.siteminderInfoGroup.Enabled = siteminderCheck.Checked;
		}

		private void samlCheck_CheckedChanged(object sender, EventArgs e)
		{
			// Both SAML groups start disabled and follow the box; unchecking it leaves the preview
			// showing whatever it last loaded.
			this.samlIDPGroup.Enabled = samlCheck.Checked;
			this.samlSPGroup.Enabled = samlCheck.Checked;
			// Refreshes the SP metadata preview whenever SAML is switched on.
			if (samlCheck.Checked)
				Navigate();
		}

		/* Server logic execution routines */

		/// <summary>
		/// Checks if the dataroot folder exist
		/// </summary>
		private Boolean datarootExist()
		{
			// Returns true only if both Execute and ProcessServerStatus return without
			// ServerLogicException; on failure the message is shown and false returned.
			Boolean result = false;
			// Only ServerLogicException is caught, so any other exception thrown from this block
			// passes to the caller.
			try
			{
				serverLogicExecutor = new ServerLogicExecutor();

				/* add variables */
				SuiteGeneralSettings generalVar = new SuiteGeneralSettings();
				// Loads the general settings; CustomFolderRoot below is read from this object.
				generalVar.Get();


				/* Add the variables to the server request */
				serverLogicExecutor = new ServerLogicExecutor();
				serverLogicExecutor.ServerSideObject = "com.norlania.servlets.AdminServlet";
				serverLogicExecutor.ServerCommand = "verifydataroot";
				// The server checks the custom folder root read from the general settings.
				serverLogicExecutor.AddServerParam("dataRoot", generalVar.CustomFolderRoot.ToString());
				/* launch the request */
				serverLogicExecutor.Execute();
				serverLogicExecutor.ProcessServerStatus();
				result = true;
			}
			catch (ServerLogicException ex)
			{
				MessageBox.Show("Verify if the dataroot exist: " + ex.Message);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// The steps run in order: verify the data root, show the file dialog, then upload. The
		/// dialog appears only if the data root check succeeded, and the success message only if
		/// the upload returned true.
		/// </summary>
		private void XMLImportButton_Click(object sender, EventArgs e)
		{
			// Reset so a failed or cancelled import never leaves an earlier success set.
			importedOk = false;
			try
			{
				if (datarootExist())
				{
					if (xmlFileWasExported())
					{
						MessageBox.Show("XML Imported successfully");
					}
				}
			}
			catch (ServerLogicException f)
			{
				importedOk = false;
				MessageBox.Show("Error: " + f.Message);
			}
		}

		/// <summary>
		/// Shows an open-file dialog and uploads the chosen XML file; returns false when the dialog
		/// is cancelled or the upload throws ServerLogicException.
		/// </summary>
		public Boolean xmlFileWasExported()
		{
			try
			{
				importedOk = false;
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				dlg.DefaultExt = "xml";
				dlg.Filter = "XML Files (*.xml)|*.xml";
				dlg.FilterIndex = 2;
				dlg.RestoreDirectory = true;
				dlg.ReadOnlyChecked = true;
				dlg.ShowReadOnly = true;

				// On cancel no request is sent, importedOk stays false and the method returns
				// false.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string path = dlg.FileName;
					// A new executor is used for the upload; the chosen file path is attached, and
					// a JavaServerTemplateUploader is assigned as its StatusUpdater before
					// Execute.
					serverLogicExecutor = new ServerLogicExecutor();
					serverLogicExecutor.ServerSideObject = "com.norlania.servlets.FileUploadServlet";
					serverLogicExecutor.ServerCommand = "importanduploadoutputsamlxmltemplates";
					serverLogicExecutor.StatusUpdater = new JavaServerTemplateUploader();
					serverLogicExecutor.AddUploadFile(path);
					serverLogicExecutor.Execute();
					serverLogicExecutor.ProcessServerStatus();
					// Set only after Execute and ProcessServerStatus return without ServerLogicException.
					importedOk = true;
				}
			}
			catch (ServerLogicException ex)
			{
				importedOk = false;
				MessageBox.Show("Error while importing the IDP metadata file: " + ex.Message);
			}
			// True only when a file was chosen and both server calls returned without
			// ServerLogicException.
			return importedOk;
		}

		/// <summary>
		/// Asks the server to generate the SP metadata file; returns false and shows the message on
		/// ServerLogicException.
		/// </summary>
		private Boolean createSPMetadata()
		{
			// The request carries only the servlet and command with no parameters, so values typed
			// on the form but not yet saved are not sent with it.
			Boolean result = false;
			try
			{
				serverLogicExecutor = new ServerLogicExecutor();

				/* add variables */
				SuiteGeneralSettings generalVar = new SuiteGeneralSettings();
				generalVar.Get();


				/* Add the variables to the server request */
				serverLogicExecutor = new ServerLogicExecutor();
				serverLogicExecutor.ServerSideObject = "com.norlania.servlets.AdminServlet";
				serverLogicExecutor.ServerCommand = "generatespmetadata";
				/* launch the request */
				serverLogicExecutor.Execute();
				serverLogicExecutor.ProcessServerStatus();
				result = true;
			}
			catch (ServerLogicException ex)
			{
				MessageBox.Show("Error creating SP metadata XML file: " + ex.Message);
				result = false;
			}

			return result;
		}


		/// <summary>
		/// If createSPMetadata returns false, it has already shown its own error message, so
		/// nothing more is shown and the preview is not reloaded.
		/// </summary>
		private void SPGeneratorButton_Click(object sender, EventArgs e)
		{
			spCreation = false;
			try
			{
				if (createSPMetadata())
				{
					MessageBox.Show("SP metadata XML file created successfully");
					// The preview is reloaded only after the file was generated.
					Navigate();
				}
			}
			catch (ServerLogicException f)
			{
				spCreation = false;
				MessageBox.Show("Error: " + f.Message);
			}
		}

		private void SPFileWebBrowser_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Used both when SAML is switched on and after metadata generation, so the embedded
		/// browser always loads the same server page rather than a local file.
		/// </summary>
		private void Navigate()
		{
			/* navigate and show the SP parameters XML file */
			BrowserManager bm = new BrowserManager();
			// The preview page is served by the AdminServlet xmlbrowser command and shown in the
			// embedded browser.
			string fileUrl = bm.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=xmlbrowser");
			// Loads the URL into the embedded browser control declared in InitializeComponent.
			bm.NavigateToNORLANIAWebUrl(this.SPFileWebBrowser, fileUrl);
		}

		private bool validate()
		{
			// Cleared first so fields corrected since the last check lose their marks.
			requiredFieldErrorProvider.Clear();
			// Starts as true, so any tab other than SAML, or SAML with its box unchecked, passes
			// validation. Example: with SAML checked, an empty Entity ID and an empty CN give two
			// marks and a result of false.
			bool returnValue = true;

			// Matches on the tab caption, so renaming the SAML tab text silently disables SAML
			// validation.
			String selectedTabValue = tabControl.SelectedTabPage.Text.ToString();

			/* only perform validations for SAML tab - skip the rest */
			if (selectedTabValue != "SAML Integration")
				return returnValue;

			/* only require values if the check is checked */
			if (!samlCheck.Checked)
				return returnValue;

			// Only a zero-length value fails; whitespace passes. No early return, so every empty
			// field gets its own error mark.
			if (samlSPEntityIDText.Text.Length == 0)
			{
				requiredFieldErrorProvider.SetError(samlSPEntityIDText, "Empty value.");
				returnValue = false;
			}

			if (samlSPConsumerServiceBaseURLText.Text.Length == 0)
			{
				requiredFieldErrorProvider.SetError(samlSPConsumerServiceBaseURLText, "Empty value.");
				returnValue = false;
			}

			if (samlSPCNText.Text.Length == 0)
			{
				requiredFieldErrorProvider.SetError(samlSPCNText, "Empty value.");
				returnValue = false;
			}

			if (samlSPUserAttributesText.Text.Length == 0)
			{
				requiredFieldErrorProvider.SetError(samlSPUserAttributesText, "Empty value.");
				returnValue = false;
			}
			// False if at least one of the four required fields was empty; each empty field keeps
			// its mark until the next validation or tab change.
			return returnValue;
		}

		/// <summary>
		/// Blocks saving only while the SAML tab is selected and SAML is enabled.
		/// </summary>
		protected override bool InternalValidateData()
		{
			return validate();
		}

		/// <summary>
		/// Other tabs never set errors, so marks left from the SAML tab are dropped on any tab
		/// switch.
		/// </summary>
		private void TabControl_SelectedIndexChanged(Object sender, EventArgs e)
		{
			/* clear error provider messages */
			requiredFieldErrorProvider.Clear();
		}
	}
}
