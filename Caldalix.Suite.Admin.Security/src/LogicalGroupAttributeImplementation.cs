/*
 * Implements the logical-group access attribute for user and group accounts in the admin security
 * UI. GetAccountAccessEditor loads the attribute's profiles and fetches or creates the account's
 * association record. It picks the selected profile, wires the editor's selection, validation and
 * save handlers, then saves the account attribute and, for Limited access, the association. User
 * accounts also get a synthetic inherited profile computed by the server, and the cumulative
 * access level is recalculated when the override changes. A profile browser offers new, edit, copy
 * and delete, each opening a modal form or calling the server and publishing
 * "profile_properties_changed", which this object subscribes to so the browser reloads.
 * AccountSecurityAttribute must be set before the editor, configuration or calculation methods are
 * used, because it fixes the account id and the templates they read.
 */
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.UI;	
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Drawing; 
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Serves both user and group accounts and branches throughout on whether the attribute is a
	/// SecurityAttribute_Users; any other attribute type is treated as a group.
	/// </summary>
	public class LogicalGroupAttributeImplementation : IAccountAttributeImplementation, IEventSink
	{
		#region local
		/// <summary>
		/// Set through AccountSecurityAttribute; almost every method dereferences it, so it must be
		/// assigned before use.
		/// </summary>
		private IAccountSecurityAttribute accountAttribute;
		/// <summary>
		/// Order matters: ToggleAccess cycles through this array, and "Limited" is the only level
		/// that needs a profile association.
		/// </summary>
		string[] accessLevelOptions = new String[]{"Unlimited", "Limited", "Unspecified"};
		/// <summary>
		/// Rights offered to LogicalGroupProfileEditor through InvokeDetailsForm and the
		/// AvailableLGRights property.
		/// </summary>
		NullableString[] availableLGRights = new NullableString[] {"Read/Write", "Read Only", "None"};
		/// <summary>
		/// Null until GetAccountAccessEditor runs, which is why initHierarchy checks it before
		/// pushing the profile list.
		/// </summary>
		private AccountLogicalGroupProfileEditor editor;

		/// <summary>
		/// Cached from the attribute's Account_id; sent as account_id for the association lookup
		/// and as user_id for the inherited-profile calculation.
		/// </summary>
		private int account_id;
		private String accountDescription;
		/// <summary>
		/// Association record, a SecurityAttribute_Users_LP or SecurityAttribute_Groups_LP, loaded
		/// or created by GetAccountAccessEditor and written back in
		/// SaveLogicalGroupProfileAssociation.
		/// </summary>
		private DataItem currentLGProfile;

		/// <summary>
		/// Chosen in the AccountSecurityAttribute setter from the account type; used to update the
		/// account attribute on save.
		/// </summary>
		private DataTemplate acctSecurityAttrTemplate;
		/// <summary>
		/// Users_LP or Groups_LP template, used both to fetch or create the association and to
		/// update it.
		/// </summary>
		private DataTemplate acctSecurityLogicalGroupAttrTemplate;

		/// <summary>
		/// Profile chosen when there is no stored positive profile id, and assigned to the account
		/// when Limited access is selected.
		/// </summary>
		private LogicalGroupProfile newProfile;
		/// <summary>
		/// Built only for user accounts in GetLogicalGroupProfiles; added to lgProfiles while
		/// access is Unspecified and removed again otherwise.
		/// </summary>
		private LogicalGroupProfile inheritedProfile;
		/// <summary>
		/// Profile list shown in the account editor; initHierarchy and AccessSelectionChanged add
		/// or remove the inherited entry.
		/// </summary>
		private IExtBindingList lgProfiles;

		/// <summary>
		/// Fetched once in the constructor; used to list, create and delete profiles for the
		/// browser.
		/// </summary>
		private DataTemplate lgProfileTemplate;
		/// <summary>
		/// Set by GetAttributeDetailsUI; Notify refreshes it only once it exists.
		/// </summary>
		private LogicalGroupProfileBrowser lgBrowser;
		#endregion local properties

		#region Constructors and Destructors
		/// <summary>
		/// The subscription makes Notify reload the browser after a save, copy or delete publishes
		/// a profile change.
		/// </summary>
		public LogicalGroupAttributeImplementation()
		{
			lgProfileTemplate = AdminTemplates.GetLogicalGroupProfileTemplate();
			UIObject.GetInstance().EventService.Subscribe("profile_properties_changed", this, true);
		}

		/// <summary>
		/// On finalization, undoes the constructor's subscription and removes the bookmark recorded
		/// by the editor and browser methods.
		/// </summary>
		~LogicalGroupAttributeImplementation()
		{
			UIObject.GetInstance().RemoveBookmark(this);
			UIObject.GetInstance().EventService.Unsubscribe("profile_properties_changed", this);
		}
		#endregion Constructors and Destructors

		public NullableTypes.NullableString[] AvailableLGRights
		{
			get {
				return availableLGRights;
			}
		}

		#region IEventSink Members
		/// <summary>
		/// Handles only "profile_properties_changed" with a LogicalGroupProfile payload and reloads
		/// every profile sharing that profile's security attribute; anything else is ignored.
		/// </summary>
		public void Notify(Object eventObj, Object eventData)
		{
			if (eventObj.Equals("profile_properties_changed")) {
				LogicalGroupProfile profile = eventData as LogicalGroupProfile;
				if(lgBrowser != null && profile != null) {
					lgBrowser.Data = SimpleGetAllLogicalGroupProfiles(profile.SecurityAttribute_id);
				}
			}
		}
		#endregion IEventSink Members

		#region Properties
		//Interface
		public IAccountSecurityAttribute AccountSecurityAttribute {
			get { return this.accountAttribute; }
			// On a non-null value, caches the id and description (a null description becomes "")
			// and picks the user or group templates; assigning null leaves the earlier cached
			// values in place.
			set {
				this.accountAttribute = value;
				if (this.accountAttribute != null) {
					this.account_id = accountAttribute.Account_id.Value;
					accountDescription = accountAttribute.AccountDescription.IsNull ? "" : accountAttribute.AccountDescription.Value;

					this.acctSecurityAttrTemplate = accountAttribute is SecurityAttribute_Users ?
						AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();
					this.acctSecurityLogicalGroupAttrTemplate = accountAttribute is SecurityAttribute_Users ?
						AdminTemplates.GetSecurityAttribute_Users_LPTemplate() : AdminTemplates.GetSecurityAttribute_Groups_LPTemplate();
				}
			}
		}

		public string[] AccessLevelOptions {
			get { return accessLevelOptions; }
		}

		/// <summary>
		/// Builds a new Bitmap from the embedded resource on every call, so each caller gets its
		/// own instance.
		/// </summary>
		public Image Image {
			get {
				return new Bitmap(Assembly.GetExecutingAssembly()
								  .GetManifestResourceStream("Caldalix.Suite.Admin.Security.lgaccess.jpg"));
			}
		}
		#endregion Properties
	
		#region IAccountAttributeImplementation Members
	
		/// <summary>
		/// Order matters: loading the profiles first creates inheritedProfile for users, and
		/// setupDataHierarchy then needs both the list and the association record before any editor
		/// is built.
		/// </summary>
		public AdminEditor GetAccountAccessEditor()
		{
			lgProfiles = GetLogicalGroupProfiles();
			currentLGProfile = GetAccountSecurityLogicalGroupProfile();
			setupDataHierarchy(lgProfiles, currentLGProfile);

			// Only user accounts get the editor that raises access-level changes, so cumulative
			// recalculation is wired for users alone.
			if (accountAttribute is SecurityAttribute_Users) {
				editor = new UserLogicalGroupProfileEditor();
				((UserLogicalGroupProfileEditor)editor).OnAccessLevelChanged +=
					new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
			} else {
				editor = new AccountLogicalGroupProfileEditor();
			}
			// Data is assigned and AcceptChanges follows, so the Profile set by setupDataHierarchy
			// counts as the unchanged starting state.
			editor.AccountDescription = this.accountDescription;
			editor.Data = accountAttribute;
			editor.LogicalGroupProfiles = lgProfiles;
			editor.AccessOptions = accessLevelOptions;
			((DataItem)accountAttribute).AcceptChanges();

			editor.OnSave += new EventHandler<Caldalix.SaveEventArgs>(SaveLogicalGroupProfileAssociation);
			editor.OnProfileSelectionChanged += new EventHandler(ProfileSelectionChanged);
			editor.OnAccessSelectionChanged += new EventHandler(AccessSelectionChanged);
			editor.OnEditProfile += new EventHandler<EditEventArgs>(EditProfile);
			editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateAccountAssociation);
			// PrepareForDisplay runs after all data and handlers are in place; the bookmark lets
			// InvokeDetailsForm build its breadcrumb later.
			editor.PrepareForDisplay();
			UIObject.GetInstance().BookmarkTrail(this);
			return editor;
		}

		/// <summary>
		/// The server side will determine this.
		/// The front end will always show editor to users, unless server people info indicates
		/// the override access level doesn't need calculation.
		/// </summary>
		public string CalculateCumulativeAccessLevel(string overrideAccessLevel)
		{
			// Sends user id, attribute id, override level and program id as extra parameters to a
			// users-template query and returns the first record's CumulativeAccessLevel.
			DataFactory factory = new DataFactory();
			IDictionary<string,string> extraParams = new Dictionary<string,string>();
			extraParams.Add("user_id", accountAttribute.Account_id.Value.ToString());
			extraParams.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.ToString());
			extraParams.Add("overrideAccessLevel", overrideAccessLevel);
			extraParams.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
			IList items = factory.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(),
				extraParams
			);
			// A null or empty result shows a message and returns "" rather than a level.
			if(items == null || items.Count == 0) {
				MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
				return "";
			}
			IEnumerator iter = items.GetEnumerator();
			iter.MoveNext();
			SecurityAttribute_Users result = (SecurityAttribute_Users)iter.Current;
			return result.CumulativeAccessLevel.Value;
		}

		/// <summary>
		/// Attached only to user editors; writes the server-calculated level into the event args
		/// for the editor to show.
		/// </summary>
		public void UserOverrideAccessLevelChanged(int user_id, int attribute_id, string overrideAccessLevel,
				CumulativeAccessCalculatorEventArgs e)
		{
			e.CumulativeAccessLevel = CalculateCumulativeAccessLevel(overrideAccessLevel);
		}

		/// <summary>
		/// Lists every profile for the given security attribute and wires new, edit, copy and
		/// delete; the browser is kept in lgBrowser so Notify can refresh it.
		/// </summary>
		public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute)
		{
			UIObject.GetInstance().BookmarkTrail(this);
			lgBrowser = new LogicalGroupProfileBrowser();
			lgBrowser.Data = SimpleGetAllLogicalGroupProfiles(securityAttribute);
			lgBrowser.SecurityAttribute = securityAttribute; 
			lgBrowser.OnEdit += new EventHandler<EditEventArgs>(EditLogicalGroupProfile);
			lgBrowser.OnNew += new EventHandler<NewEventArgs>(NewLogicalGroupProfile);
			lgBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyLogicalGroupProfile);
			lgBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteLogicalGroupProfile);
			return lgBrowser;
		}
	
		/// <summary>
		/// An exact string comparison, so only "Limited" blocks carrying; null or any other text
		/// allows it.
		/// </summary>
		public bool AllowCarry(string overrideAccess)
		{
			return overrideAccess != "Limited";
		}	

		public bool NeedInvokeEditor(string newAccessLevel)
		{
			return newAccessLevel == "Limited";
		}

		/// <summary>
		/// Returns the option after the current one, wrapping: "Limited" at index 1 gives
		/// "Unspecified", and "Unspecified" at 2 gives (2+1)%3 = 0, "Unlimited". Input that is not
		/// found returns "Unlimited".
		/// </summary>
		public string ToggleAccess(string currentAccessLevel)
		{
			int index = 0;
			for(int i=0; i<accessLevelOptions.Length; i++) {
				if (accessLevelOptions[i] == currentAccessLevel) {
					index = (i+1) % accessLevelOptions.Length;
					break;
				}
			}
			return accessLevelOptions[index];
		}

		/// <summary>
		/// Any level other than "Limited" is complete; a cached yes or no answers at once, and
		/// otherwise the association is fetched and its profile id checked.
		/// </summary>
		public bool IsConfigurationComplete()
		{
			if(accountAttribute.AccessLevel != "Limited")
				return true;
			if(accountAttribute.HasProfileAssociation == AssociatedWithProfile.yes)
				return true;
			else if(accountAttribute.HasProfileAssociation == AssociatedWithProfile.no)
				return false;
			// The computed answer is stored in HasProfileAssociation, so later calls skip the
			// server lookup.
			bool flag = false;
			DataItem item = GetAccountSecurityLogicalGroupProfile();
			if (item is SecurityAttribute_Users_LP)
			{
				NullableInt32 id = (item as SecurityAttribute_Users_LP).LogicalGroupProfile_id;
				flag = !id.IsNull;
			}
			else
			{
				NullableInt32 id = (item as SecurityAttribute_Groups_LP).LogicalGroupProfile_id;
				flag = !id.IsNull;
			}
			((IAccountSecurityAttribute)accountAttribute).HasProfileAssociation = flag ? AssociatedWithProfile.yes : AssociatedWithProfile.no;
			return flag;
		}
		#endregion IAccountAttributeImplementation Members

		/// <summary>
		/// Looks the association up by account id, account type ("user" or "groups") and program
		/// id; when none comes back, a new item is created from the same template so the caller has
		/// a record to fill in.
		/// </summary>
		private DataItem GetAccountSecurityLogicalGroupProfile()
		{
			DataFactory helper = new DataFactory();
			IDictionary<string,string> extraParams = new Dictionary<string,string>();
			extraParams.Add("account_id", account_id.ToString());
			extraParams.Add("accountType", (accountAttribute is SecurityAttribute_Users) ? "user" : "groups");
			extraParams.Add("program_id", accountAttribute.SecurityAttribute.Program_id.ToString());
			///fallback to create a new one if not found
			DataItem lgAttribute = (DataItem)
				helper.GetItem(this.acctSecurityLogicalGroupAttrTemplate,
				"logicalgroupprofileassociationforaccount",
				extraParams,
				null,
				true);
		
			if (lgAttribute == null) {
				lgAttribute = (DataItem)helper.CreateItem(this.acctSecurityLogicalGroupAttrTemplate);
			}
			return lgAttribute;
		}

		/// <summary>
		/// Fetches the profiles whose securityAttribute_id equals the account attribute's, with
		/// dummy-item creation turned off.
		/// </summary>
		private BindingList GetLogicalGroupProfiles()
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IList items = factory.GetItems(AdminTemplates.GetLogicalGroupProfileTemplate(),
				null,
				"securityAttribute_id$" + SearchCondition.equals + "$" + accountAttribute.SecurityAttribute_id.ToString(),
				true);

			// For users, a synthetic "Inherited Profile" is built whose details the server
			// calculates from the user and their groups; it is kept in inheritedProfile, not in
			// the returned list.
			if(accountAttribute is SecurityAttribute_Users) {
				LogicalGroupProfile item = (LogicalGroupProfile)factory.CreateItem(AdminTemplates.GetLogicalGroupProfileTemplate());
				item.SecurityAttribute_id = accountAttribute.SecurityAttribute_id;
				item.Description = "Inherited Profile";

				/// now set its details based on the current user and all groups
				DataFactory factory2 = new DataFactory();
				IDictionary<string, string> extraParams = new Dictionary<string, string>();
				extraParams.Add("user_id", this.account_id.ToString());
				extraParams.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
				item.Details = factory2.GetItems(AdminTemplates.GetLogicalGroupAccessTemplate(),
					"inheritedcumulativelogicalgroupaccesscalculator",
					extraParams,
					null,
					false);
				item.Details.AllowNew = false; //this should never change

				inheritedProfile = item;
			}
		
			return (BindingList) items;
		}

		/// <summary>
		/// Reads the stored profile id (-1 when null) and fills a missing account link with
		/// SecurityAttribute_Account_id. It then picks the profile to show and hands it to
		/// initHierarchy; a null record changes nothing.
		/// </summary>
		private void setupDataHierarchy(IList lgProfiles, Caldalix.Suite.Data.DataItem accountLGProfile)
		{
			if (accountLGProfile == null)
				return;

			int lgProfile_id = -1;//default

			if (accountAttribute is SecurityAttribute_Users) {
				SecurityAttribute_Users_LP saLgProfile = (SecurityAttribute_Users_LP)accountLGProfile;
				lgProfile_id = saLgProfile.LogicalGroupProfile_id.IsNull ? -1 : saLgProfile.LogicalGroupProfile_id.Value;
				if (saLgProfile.SecurityAttribute_Users_id.IsNull) {
					saLgProfile.SecurityAttribute_Users_id = accountAttribute.SecurityAttribute_Account_id;
				}
			} else {
				SecurityAttribute_Groups_LP saLgProfile = (SecurityAttribute_Groups_LP)accountLGProfile;
				lgProfile_id = saLgProfile.LogicalGroupProfile_id.IsNull ? -1 : saLgProfile.LogicalGroupProfile_id.Value;
				if (saLgProfile.SecurityAttribute_Groups_id.IsNull) {
					saLgProfile.SecurityAttribute_Groups_id = accountAttribute.SecurityAttribute_Account_id;
				}
			}
			IEnumerator iter = lgProfiles.GetEnumerator();
			LogicalGroupProfile lgProfileSelected = null;
			// Only positive ids count as stored, since AccessSelectionChanged writes 0 to clear
			// one. With stored id 7 and a list holding ids 3 and 7, the profile with id 7 is
			// chosen; if no id matches, the selection stays null.
			if (lgProfile_id > 0) {
				while (iter.MoveNext()) {
					LogicalGroupProfile candidate = (LogicalGroupProfile)iter.Current;
					if (!candidate.LogicalGroupProfile_id.IsNull && candidate.LogicalGroupProfile_id.Value == lgProfile_id) {
						lgProfileSelected = candidate;
						break;
					}
				}
			} else {
				// With no stored id, an Unspecified user starts on the inherited profile; every
				// other case starts on newProfile.
				if (accountAttribute is SecurityAttribute_Users) {
					if (!accountAttribute.AccessLevel.IsNull && accountAttribute.AccessLevel.Value == "Unspecified")
						lgProfileSelected = inheritedProfile;
					else
						lgProfileSelected = newProfile;
				} else {
					lgProfileSelected = newProfile;
				}
			}

			initHierarchy(accountAttribute, lgProfileSelected);
		}

		/// <summary>
		/// Profile keeps the selection only when the level is exactly "Limited". Unspecified users
		/// get the inherited profile appended to the lgProfiles field, and the method returns
		/// without loading details, since those came from the server already.
		/// </summary>
		private void initHierarchy(IAccountSecurityAttribute accountSecAttribute, LogicalGroupProfile lgAttribute)
		{
			accountSecAttribute.Profile = (lgAttribute == null || accountSecAttribute.AccessLevel.IsNull || accountSecAttribute.AccessLevel.Value != "Limited") ? null : lgAttribute;
			if (accountSecAttribute is SecurityAttribute_Users) {
				if (!accountSecAttribute.AccessLevel.IsNull && accountSecAttribute.AccessLevel.Value == "Unspecified") { //provide inherited rights as default for this profile
					accountSecAttribute.Profile = (DataItem)inheritedProfile;
					lgProfiles.Add(inheritedProfile);
					if (editor != null)
						editor.LogicalGroupProfiles = lgProfiles;
					return;
				}
			}

			// For every other case the inherited entry is taken out of the list so it cannot be
			// chosen as a stored profile.
			if (inheritedProfile != null && lgProfiles.Contains(inheritedProfile))
				lgProfiles.Remove(inheritedProfile);

			// Without a selection the editor, if built, gets an empty list and no details are
			// loaded.
			if (lgAttribute == null) {
				if (editor != null)
					editor.LogicalGroupProfiles = new BindingList();
				return;
			}
		
			// A null profile id becomes -1, which BuildProfileDetails sends without a profile
			// filter.
			int lgProfile_id = lgAttribute.LogicalGroupProfile_id.IsNull ? -1 : lgAttribute.LogicalGroupProfile_id.Value;
			lgAttribute.Details = BuildProfileDetails(lgProfile_id);
		}

		/// <summary>
		/// Fetches logical groups whose groupType is the application name for the attribute's
		/// program; AllowNew is turned off on the result.
		/// </summary>
		private BindingList GetLogicalGroups()
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IDictionary<string,string> extraParams = new Dictionary<string,string>();
		
			string groupType = SuiteUtil.GetApplicationName(accountAttribute.SecurityAttribute.Program_id.Value);
			extraParams.Add("groupType", groupType);
			IList items = factory.GetItems(AdminTemplates.GetLogicalGroupTemplate(),
				extraParams);
			BindingList list = (BindingList)items;
			list.AllowNew = false;//lgroups are created by admins
			return list;
		}

		/// <summary>
		/// Runs the "cumulativelogicalgroupaccess" command. The profile id is sent only when
		/// positive, so -1 or 0 asks for the attribute's groups with no profile filter; AllowNew is
		/// then turned off.
		/// </summary>
		private IExtBindingList BuildProfileDetails(int logicalGroupProfile_id)
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> extraParams = new Dictionary<string, string>();
			if (logicalGroupProfile_id > 0)
				extraParams.Add("logicalGroupProfile_id", logicalGroupProfile_id.ToString());
			extraParams.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.Value.ToString());
			IExtBindingList items = factory.GetItems(AdminTemplates.GetLogicalGroupAccessTemplate(),
			                                         "cumulativelogicalgroupaccess",
			                                         extraParams,
				null,
				true);
			items.AllowNew = false;
			return items;
		}

		/// <summary>
		/// The sender is the chosen profile; any other sender is ignored, as is a call with no
		/// account attribute set.
		/// </summary>
		private void ProfileSelectionChanged(Object sender, EventArgs e)
		{
			if (sender is LogicalGroupProfile) {
				LogicalGroupProfile item = (LogicalGroupProfile)sender;
				if(this.accountAttribute != null)
					this.accountAttribute.Profile = item;
			}
		}
	
		/// <summary>
		/// The sender carries the new level string, which is stored on the attribute before the
		/// screen is adjusted.
		/// </summary>
		private void AccessSelectionChanged(Object sender, EventArgs e)
		{
			///first, the changed access option will apply to the interface
			if (sender is string) {
				string newAccessLevel = (string)sender;
				accountAttribute.AccessLevel = newAccessLevel;
				///according to the new selection, display proper material on the screen
				if(newAccessLevel != "Limited") {//Unlimited or Unspecified
					// For non-Limited levels the association's profile id is reset to 0, which
					// setupDataHierarchy and validation treat as no profile.
					DataItem lgAttribute = currentLGProfile;
					if(lgAttribute is SecurityAttribute_Users_LP) {
						///all these need to be reset as the concrete type was decided previously in user's constructor
						if (newAccessLevel == "Unspecified")
							accountAttribute.Profile = inheritedProfile;/// provide inherited rights as default for this profile
						else
							accountAttribute.Profile = null;
						((SecurityAttribute_Users_LP)lgAttribute).LogicalGroupProfile_id = 0;
						// Re-syncs the user's list: Unspecified re-adds the inherited profile, and
						// Unlimited removes it and clears the profile.
						initHierarchy(accountAttribute, (LogicalGroupProfile)accountAttribute.Profile);
					} else {
						///all these need to be reset as the concrete type was decided previously in groups' constructor
						((SecurityAttribute_Groups_LP)lgAttribute).LogicalGroupProfile_id = 0;
						accountAttribute.Profile = null;
					}
				} else {
					// Limited starts from newProfile, which has no id yet, so validation fails
					// until a stored profile is picked.
					accountAttribute.Profile = newProfile;
					editor.LogicalGroupProfiles = lgProfiles;

					if (inheritedProfile != null && lgProfiles.Contains(inheritedProfile))
						lgProfiles.Remove(inheritedProfile);
					//no need to BuildProfileDetails, because this to-be-created one has not been in db, it don't has details so far
				}
			}
		}
		/// <summary>
		/// The sender is the profile itself, as the editor raises it.
		/// </summary>
		private void EditProfile(Object profile, EditEventArgs e)
		{
			EditLogicalGroupProfile((LogicalGroupProfile)profile);
		}

		/// <summary>
		/// Cancels with a message when no level is chosen, or when Limited lacks a profile with a
		/// positive id; for other levels the profile is cleared so none is saved with them.
		/// </summary>
		void ValidateAccountAssociation(object sender, ValidateEventArgs e)
		{
			object o = e.Data;
			if (o is IAccountSecurityAttribute) {
				IAccountSecurityAttribute attr = (IAccountSecurityAttribute)o;
				if (attr.AccessLevel.IsNull) {
					MessageBox.Show("Select an access level.");
					e.Cancel = true;
				} else if(attr.AccessLevel.Value == "Limited") {
					if(attr.Profile == null) {
						MessageBox.Show("Select a logical groups profile to associate with this groups/user account.");
						e.Cancel = true;
					} else {
						LogicalGroupProfile profile = (LogicalGroupProfile)attr.Profile;
						if(profile.LogicalGroupProfile_id.IsNull || profile.LogicalGroupProfile_id.Value <= 0) {
							MessageBox.Show("Select a valid logical groups profile to associate with this groups/user account.");
							e.Cancel = true;
						}
					}
				}
				else {
					attr.Profile = null;
				}
			}
		}

		//save acctType to LogicalGroupProfileAssociation
		void SaveLogicalGroupProfileAssociation(object sender, Caldalix.SaveEventArgs e)
		{
			object o = e.Data;
			if (o is IAccountSecurityAttribute) {
				IAccountSecurityAttribute attr = (IAccountSecurityAttribute)o;
				NullableInt32 lgAttribute_id = GetAccountSecurityLogicalGroupProfile_id();
				LogicalGroupProfile profile = (LogicalGroupProfile)attr.Profile;
				DataFactory acctFactory = new DataFactory();
				acctFactory.UpdateItem(this.acctSecurityAttrTemplate, (DataItem)attr, null);//send down the selected access and re-associated account can immediately take effect
				if (attr.SecurityAttribute_Account_id.IsNull ||
				    attr.SecurityAttribute_Account_id.Value <= 0) {
					attr.SecurityAttribute_Account_id = Convert.ToInt32(new XmlTraverser(acctFactory.Executor.ResponseAsXmlDocument()).GetSimpleStringValue("UPDATEDIDVALUE"));
				}
				((DataItem)accountAttribute).AcceptChanges();//the access to the account-security attribute needs to be updated
				// The association is written only for Limited access; validation has already
				// ensured that Profile is set in that case.
				if(!attr.AccessLevel.IsNull && attr.AccessLevel.Value == "Limited") {
					NullableInt32 logicalGroupProfile_id = profile.LogicalGroupProfile_id;
					NullableInt32 securityAttribute_account_id = accountAttribute.SecurityAttribute_Account_id;
					InitAccountSecurityLogicalGroupProfileForUpdate(logicalGroupProfile_id,
						securityAttribute_account_id);
					DataFactory factory = new DataFactory();
					factory.UpdateItem(this.acctSecurityLogicalGroupAttrTemplate, currentLGProfile, null);
				}
				// Publishes the association change and marks the session data as changed once the
				// updates are sent.
				UIObject.GetInstance().EventService.Publish("account_attribute_association_changed", true);
				SessionState.GetInstance().SessionDataChanged = true;
			}
		}

		/// <summary>
		/// Copies the profile id and the account link into whichever concrete association type was
		/// loaded; any type that is not Users_LP is cast to Groups_LP.
		/// </summary>
		void InitAccountSecurityLogicalGroupProfileForUpdate(NullableInt32 lgAttribute_id, NullableInt32 acct_secAttr_id)
		{
			if (currentLGProfile is SecurityAttribute_Users_LP) {
				SecurityAttribute_Users_LP profile = (SecurityAttribute_Users_LP)currentLGProfile;
				profile.LogicalGroupProfile_id = lgAttribute_id;
				profile.SecurityAttribute_Users_id = acct_secAttr_id;
			} else {
				SecurityAttribute_Groups_LP profile = (SecurityAttribute_Groups_LP)currentLGProfile;
				profile.LogicalGroupProfile_id = lgAttribute_id;
				profile.SecurityAttribute_Groups_id = acct_secAttr_id;
			}
		}

		/// <summary>
		/// Returns the association record's own key, not the profile id it points to.
		/// </summary>
		private NullableInt32 GetAccountSecurityLogicalGroupProfile_id()
		{
			if (currentLGProfile is SecurityAttribute_Users_LP) {
				SecurityAttribute_Users_LP profile = (SecurityAttribute_Users_LP)currentLGProfile;
				return profile.SecurityAttribute_Users_LP_id;
			} else{
				SecurityAttribute_Groups_LP profile = (SecurityAttribute_Groups_LP)currentLGProfile;
				return profile.SecurityAttribute_Groups_LP_id;
			}
		}

		private IExtBindingList SimpleGetAllLogicalGroupProfiles(SecurityAttribute securityAttribute)
		{
			return SimpleGetAllLogicalGroupProfiles(securityAttribute.SecurityAttribute_id);
		}
		/// <summary>
		/// Builds the filter "securityAttribute_id$" + SearchCondition.equals + "$" + id; id 12,
		/// for example, ends the string with "$12".
		/// </summary>
		private IExtBindingList SimpleGetAllLogicalGroupProfiles(NullableInt32 securityAttribute_id)
		{
			DataFactory df = new DataFactory();
			return df.GetItems(lgProfileTemplate,
				null,
				"securityAttribute_id$"+ SearchCondition.equals + "$"
				+ securityAttribute_id.Value,
				true);
		}

		// Save an edited profile
		private void SaveLogicalGroupProfile(object sender, Caldalix.SaveEventArgs e)
		{
			// the profile may not exist yet, this may be how the profile master is saved
			// for the first time
			object o = e.Data;
			// Sends the profile as a single Update change request and accepts its changes once
			// ChangeItems returns; anything that is not a profile cancels the save.
			if (o is LogicalGroupProfile) {
				DataFactory df = new DataFactory();
				ChangeRequest cr = new ChangeRequest();
				cr.AddRequest((LogicalGroupProfile)o, ChangeRequest_Type.Update);
				df.ChangeItems(cr, "com.norlania.servlets.AdminServlet", null);
				cr.AcceptChanges();

				// e.Id reports the profile id as it stands after the request, and the publish
				// makes Notify reload the browser.
				e.Id = ((LogicalGroupProfile)o).LogicalGroupProfile_id.Value;
				UIObject.GetInstance().EventService.Publish("profile_properties_changed", (LogicalGroupProfile)e.Data);
				SessionState.GetInstance().SessionDataChanged = true;
			} else {
				e.Cancel = true;
			}
		}
		
		// Create a new logical group profile
		public void NewLogicalGroupProfile(object sender, NewEventArgs e)
		{
			// The args must be NewSecurityAttributeEventArgs; the cast fails on any other
			// NewEventArgs.
			NewSecurityAttributeEventArgs args = (NewSecurityAttributeEventArgs)e;
			NewLogicalGroupProfile(args.SecurityAttribute.SecurityAttribute_id.Value,
				args.SecurityAttribute.Description.Value);
		}

		/// <summary>
		/// The blank profile stores the attribute's description, so InvokeDetailsForm can title the
		/// breadcrumb while SecurityAttribute is still null.
		/// </summary>
		public void NewLogicalGroupProfile(int securityAttribute_id,
			string securityAttribute_description)
		{
			DataFactory factory = new DataFactory();
			LogicalGroupProfile item = (LogicalGroupProfile)factory.CreateItem(lgProfileTemplate);
			item.SecurityAttribute_id = securityAttribute_id;
			item.SecurityAttribute_description = securityAttribute_description;
			BuildDetails(item);
			InvokeDetailsForm(item);
		}

		// Edit a logical group profile
		public void EditLogicalGroupProfile(object sender, EditEventArgs e)
		{
			LogicalGroupProfile item = (LogicalGroupProfile)e.Data;
			EditLogicalGroupProfile(item);
		}

		public void EditLogicalGroupProfile(LogicalGroupProfile profile)
		{
			if (profile.LogicalGroupProfile_id.IsNull && profile.SecurityAttribute_id.IsNull) {
				NewLogicalGroupProfile(profile.SecurityAttribute_id.Value,
					profile.SecurityAttribute_description.Value);
			}
			// Details are reloaded from the server on each edit, so the form starts from the
			// stored access rows.
			BuildDetails(profile);
			InvokeDetailsForm(profile);
		}

		// Delete a logical group profile
		public void DeleteLogicalGroupProfile(object sender, DeleteEventArgs e)
		{
			// Only profiles are handled; Cancel is set when deletion is refused or invalid, and
			// the profile change is published either way.
			DataItem item = (DataItem)e.Data;
			if (item is LogicalGroupProfile) {
				LogicalGroupProfile profile = (LogicalGroupProfile)e.Data;
				e.Cancel = !DeleteLogicalGroupProfile(profile);
				if (e.Cancel)
					e.Status = " ";
				UIObject.GetInstance().EventService.Publish("profile_properties_changed", (LogicalGroupProfile)e.Data);
				SessionState.GetInstance().SessionDataChanged = true;
			}
		}

		/// <summary>
		/// Rejects a null profile or one without a positive id, then asks for a Yes/No confirmation
		/// whose wording depends on the attribute description; on Yes, it deletes by id through the
		/// profile template.
		/// </summary>
		private bool DeleteLogicalGroupProfile(LogicalGroupProfile profile)
		{
			if (profile == null || profile.LogicalGroupProfile_id.IsNull || profile.LogicalGroupProfile_id.Value <= 0) {
				MessageBox.Show("Select a valid record for deletion.");
				return false;
			}

			string message = "This will delete the selected record and all the associated Access records from the database.  Continue?";
			if(profile.SecurityAttribute != null) {
				if (profile.SecurityAttribute.Description == "WorldView - Site Access")
					message = "This will delete the selected WorldView Site record and all the associated Access records from the database.  Continue?";
				else
					message = "This will delete the selected Logical Group record and all the associated Access records from the database.  Continue?";
			}
			DialogResult result = ZenvitiaMessageBox.ShowDialog(message, "Confirmation", MessageBoxButtons.YesNo);
			if (result == DialogResult.No)
				return false;

			DataFactory df = new DataFactory();
			df.DeleteItem(this.lgProfileTemplate, profile.LogicalGroupProfile_id.Value.ToString(), null);
			SessionState.GetInstance().SessionDataChanged = true;
			return true;
		}

		/// <summary>
		/// Runs the same query as BuildProfileDetails but with the profile's own security attribute
		/// id and dummy creation off, then stores the rows on the profile.
		/// </summary>
		private void BuildDetails(LogicalGroupProfile profile)
		{
			DataFactory helper = new DataFactory();
			helper.CreateDummyItem = false;
			IDictionary<string,string> extraParams = new Dictionary<string,string>();
			int lgProfile_id = profile.LogicalGroupProfile_id.IsNull ? -1 : profile.LogicalGroupProfile_id.Value;
			if (lgProfile_id > 0)
				extraParams.Add("logicalGroupProfile_id", lgProfile_id.ToString());
			extraParams.Add("securityAttribute_id", profile.SecurityAttribute_id.Value.ToString());
			IExtBindingList items = helper.GetItems(AdminTemplates.GetLogicalGroupAccessTemplate(),
				"cumulativelogicalgroupaccess",
				extraParams,
				null,
				true);
			items.AllowNew = false;
			profile.Details = items;
		}

		/// <summary>
		/// Titles the form with the description or "New Profile". The breadcrumb gets a fixed
		/// prefix for one specific attribute description, and otherwise extends the trail this
		/// object bookmarked.
		/// </summary>
		private void InvokeDetailsForm(LogicalGroupProfile profile)
		{
			// Title for the details form
			string info = (profile.Description.IsNull) ? "New Profile" : profile.Description.Value;

			// Set the title in the breadbar
			string programType = "";
			if (profile.SecurityAttribute != null) {
				programType = profile.SecurityAttribute.Description.Value;
			} else {
				programType = profile.SecurityAttribute_description.Value;
			}
			
			if (programType == "WorldView - Site Access") {
				UIObject.GetInstance().BreadCrumbTrail = "WorldView Site » " + info;
			} else {
				UIObject.GetInstance().BreadCrumbTrail  = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + info;
			}

			// Ad-hoc details form
			DetailsForm detailsForm = new DetailsForm();
			detailsForm.Text = info;

			// Summary
			if (!profile.LogicalGroupProfile_id.IsNull) {
				// The summary tab appears only for profiles that already have an id.
				LogicalGroupProfileSummaryDocklet summary = new LogicalGroupProfileSummaryDocklet();
				summary.LogicalGroupProfile_id = profile.LogicalGroupProfile_id.Value;
				detailsForm.AddTab(summary);
			}

			// Editor
			LogicalGroupProfileEditor editor = new LogicalGroupProfileEditor();
			editor.Data = profile;
			editor.AvailableLGRights = availableLGRights;
			editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateLogicalGroupProfile);
			editor.OnSave += new EventHandler<Caldalix.SaveEventArgs>(SaveLogicalGroupProfile);
			detailsForm.AddTab(editor);

			// The form is shown modally, and the editor's validate and save handlers run inside
			// it.
			detailsForm.ShowDialog();
		}

		/// <summary>
		/// Rejects a null or empty description and the "&lt;&lt;Create new profile&gt;&gt;"
		/// placeholder text.
		/// </summary>
		private void ValidateLogicalGroupProfile(object sender, ValidateEventArgs e)
		{
			object o = e.Data;
			if (o is LogicalGroupProfile) {
				LogicalGroupProfile profile = (LogicalGroupProfile)o;
				if (profile.Description.IsNull || profile.Description.IsEmpty||
					profile.Description.Value == "<<Create new profile>>") {
					MessageBox.Show( "Enter a description for the profile record." );
					e.Cancel = true;
				}
			}
		}

		///<summary>create a copy of the original profile we are interested in</summary>
		public void CopyLogicalGroupProfile(object sender, CopyEventArgs e)
		{
			object o = e.Data;
			if ( o is LogicalGroupProfile ) {
				LogicalGroupProfile profile = o as LogicalGroupProfile;
				if (profile == null) {
					MessageBox.Show( "Select a profile to copy." );
					return;
				}	
				// prompt for the name of the copy
				LogicalGroupProfileCopy copyDialog = new LogicalGroupProfileCopy();
				if (copyDialog.ShowDialog() != DialogResult.OK)
					return;
				
				// make the copy
				ServerLogicExecutor executor = new ServerLogicExecutor();
				executor.ServerCommand = "logicalgroupprofilecopy";
				executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
				executor.AddServerParam( "logicalGroupProfile_id", profile.LogicalGroupProfile_id.Value.ToString() );
				executor.AddServerParam( "newDescription", copyDialog.Description );
				executor.Execute();
				// After the server status is processed, the change is published so the browser
				// reloads and shows the copy.
				executor.ProcessServerStatus();
				UIObject.GetInstance().EventService.Publish("profile_properties_changed", (LogicalGroupProfile)e.Data);
				SessionState.GetInstance().SessionDataChanged = true;
			}
		}
	}
}
