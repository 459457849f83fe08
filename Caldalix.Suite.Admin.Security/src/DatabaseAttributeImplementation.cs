/*
 * Manages the data access profile side of a user or group security attribute in the admin UI.
 * Setting AccountSecurityAttribute loads the account id, description and the users or groups
 * templates. GetAccountAccessEditor then loads the attribute's profiles and the account's
 * association row, links them, and wires an editor. That editor's save writes the attribute and,
 * for "Limited" access, the association. GetAttributeDetailsUI builds a profile browser whose new,
 * edit, copy and delete handlers open a modal details form or call the server. Profile changes are
 * published as "profile_properties_changed", which Notify receives to reload the browser.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	/*--------------------------------------------------------------------------*/
	/// <summary>
	/// Attribute Implementation Class for Data Access Profiles
	/// </summary>
	public partial class DatabaseAttributeImplementation : IAccountAttributeImplementation, IEventSink
	{
        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Constructor
        /// </summary>
		public DatabaseAttributeImplementation()
		{
            // Column access lists are cached by upper-cased table name. BuildColumnAccessList
            // fills the cache, and New and Edit of a profile clear it, since the key holds no
            // profile or attribute id.
            htColumnAccess = new Hashtable();   // Init column access hash table
            // Row access lists follow the same caching rule and are filled by BuildRowAccessList.
            htRowAccess     = new Hashtable();      // Init record/row access hash table

            // The profile template is kept for the browser lookup, for creating blank profiles and
            // for deleting profiles.
            dbaProfileTemplate           = AdminTemplates.GetDatabaseAccessProfileTemplate();
            EventService eventService = UIObject.GetInstance().EventService;
            // Profile saves, copies and deletes are published under this name, so subscribing lets
            // Notify reload the browser after each of them.
            eventService.Subscribe("profile_properties_changed", this, true);
		}
        /*--------------------------------------------------------------------------*/
        ~DatabaseAttributeImplementation()
        {
            // The finalizer removes the breadcrumb bookmark made by the UI entry points and the
            // subscription made in the constructor.
            UIObject.GetInstance().RemoveBookmark(this);
            UIObject.GetInstance().EventService.Unsubscribe("profile_properties_changed", this);
        }

		/*--------------------------------------------------------------------------*/
		/// <summary>
		/// Notification of events
		/// </summary>
		public void Notify(object eventObj, object eventData)
		{
            // Only the profile change event is handled; the event object is compared by equality
            // against that name.
            if (eventObj.Equals("profile_properties_changed"))
            {
                // There is nothing to refresh until GetAttributeDetailsUI has built a browser, and
                // only the latest browser is refreshed.
                if (dbaProfileBrowser != null)
                {
                    // Publishers pass the changed profile, and its SecurityAttribute_id picks
                    // which attribute's profiles to reload. Payloads that are not profiles are
                    // ignored.
                    DatabaseAccessProfile data = eventData as DatabaseAccessProfile;
                    if (data != null)
    				    dbaProfileBrowser.Data = SimpleGetAllDatabaseAccessProfiles(data.SecurityAttribute_id);
                }
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Returns string list of all access level options
        /// </summary>
        /// <returns>String list of all access level options</returns>
        public string[] AccessLevelOptions
        {
            // The field array itself is returned, and its order also drives ToggleAccess.
            get { return accessLevelOptions; }
        }
        
        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Set/Get attribute as account attribute
        /// </summary>
        /// <returns>Security attribute as account</returns>
        public IAccountSecurityAttribute AccountSecurityAttribute
        {
            set 
            {
                // This must be set before GetAccountAccessEditor or any association lookup, since
                // those read account_id and the templates chosen here.
                accountAttribute = value;

                if (accountAttribute != null)   // Set account id, description and templates
                {
                    account_id        = accountAttribute.Account_id.Value;
                    // A null description becomes an empty string for the editor.
                    accountDescription = accountAttribute.AccountDescription.IsNull ? "" : accountAttribute.AccountDescription.Value;

                    // Any attribute that is not SecurityAttribute_Users is treated as a group
                    // attribute, here and in the association template below.
                    acctSecurityAttrTemplate         = (accountAttribute is SecurityAttribute_Users)
                        ? AdminTemplates.GetSecurityAttribute_UsersTemplate()
                        : AdminTemplates.GetSecurityAttribute_GroupsTemplate();

                    // The association (_DP) template decides which row type
                    // GetAccountSecurityDatabaseAccessProfile loads and SaveAccountAssociation
                    // updates.
                    acctSecurityDbAccessProfileTemplate = (accountAttribute is SecurityAttribute_Users) 
                        ? AdminTemplates.GetSecurityAttribute_Users_DPTemplate()
                        : AdminTemplates.GetSecurityAttribute_Groups_DPTemplate();
                }
            }
            get { return accountAttribute; }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Returns image associated with the attribute type, for use in drawing
        /// </summary>
        public Image Image
        {
            get
            {
                // Each get decodes a new bitmap from the embedded resource stream.
                return new System.Drawing.Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Security.dbaccess.jpg"));
            }
        }

		#region IAccountAttributeImplementation

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Returns the UI control for the Database Access Security editor
        /// </summary>
        public AdminEditor GetAccountAccessEditor()
        {
            // Order matters here. GetDatabaseAccessProfiles also builds inheritedProfile for
            // users, and both profiles and currentProfile must be set before setupDataHierarchy,
            // which reads them through initHierarchy.
            profiles = GetDatabaseAccessProfiles();         // Get Database Access Profiles
            currentProfile = GetAccountSecurityDatabaseAccessProfile();     // Get ACCOUNT-DatabaseAccessProfile association
            // The editor field is assigned only below, so editor updates made inside this call
            // reach only an editor kept from an earlier call.
            setupDataHierarchy(profiles, currentProfile);   // Setup hierarchy of data structure

            if (accountAttribute is SecurityAttribute_Users)
            {
                // Only the user editor raises OnAccessLevelChanged, whose handler asks the server
                // for the cumulative level. Group accounts get the base editor without it.
                editor = new UserDatabaseAccessProfileEditor();
                ((UserDatabaseAccessProfileEditor)editor).OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
            }
            else
            {
                editor = new AccountDatabaseAccessProfileEditor();
            }

            // Init editor
            editor.AccountDescription   = accountDescription;           // Pass account description
            // The same object later arrives as e.Data in ValidateAccountAssociation and
            // SaveAccountAssociation. AcceptChanges below discards the Profile and association
            // edits made during setup, so dirty flags reflect only user edits.
            editor.Data                 = accountAttribute; // Pass in account-specific settings
            editor.Profiles             = (IExtBindingList)profiles;    // Profiles which are compatible with the type of account
            editor.AccessOptions        = accessLevelOptions;           // Pass access options
            ((DataItem)accountAttribute).AcceptChanges();                     // Accept changes so that the data remains unchanged (for dirty flags)            

            // Register event handlers
            editor.OnSave                += SaveAccountAssociation;
            // Profile and access selections write straight into accountAttribute, which keeps the
            // editor's data and this class in step.
            editor.OnProfileSelectionChanged += ProfileSelectionChanged;
            editor.OnAccessSelectionChanged  += AccessSelectionChanged;
            editor.OnEditProfile             += EditProfile;
            // Validation runs on the same data before a save and can cancel it.
            editor.OnValidate            += ValidateAccountAssociation;

            // Prepare editor for display
            editor.PrepareForDisplay();

            // Create bookmark to remind us of progress
            UIObject.GetInstance().BookmarkTrail(this);

            // The caller hosts the returned editor. The bookmark made above is what
            // InvokeDetailsForm later extends into a breadcrumb.
            return editor;
        }
        
        /// <summary>
        /// Asks the server for a user's cumulative access under a given override level. It queries
        /// through the users attribute template with the user_id, securityAttribute_id and
        /// overrideAccessLevel parameters.
        /// </summary>
        public string CalculateCumulativeAccessLevel(string overrideAccessLevel)
        {
            DataFactory dataFactory = new DataFactory();
            IDictionary<string, string> param = new Dictionary<string, string>();
            // user_id is filled from the attribute's account id, so the query fits user
            // attributes.
            param.Add("user_id", accountAttribute.Account_id.Value.ToString());
            param.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.ToString());
            param.Add("overrideAccessLevel", overrideAccessLevel);
            IList result = dataFactory.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(), param);
            // A null or empty result shows a message and yields an empty string instead of a
            // level.
            if (result == null || result.Count==0)
            {
                MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
                return "";
            }
            IEnumerator enumerator = result.GetEnumerator();
            // Only the first returned row is read; any further rows are ignored.
            enumerator.MoveNext();
            SecurityAttribute_Users message = (SecurityAttribute_Users)enumerator.Current;

            return message.CumulativeAccessLevel.Value;
        }

        
        /// <summary>
        /// The user_id and attribute_id arguments are not read here; the account comes from
        /// accountAttribute.
        /// </summary>
        public void UserOverrideAccessLevelChanged(int user_id, int attribute_id,  string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
        {
             string cumulativeAccessLevel = CalculateCumulativeAccessLevel(overrideAccessLevel);
             
             // The result goes back through the event args for the editor to show, and an empty
             // string signals a failed calculation.
             e.CumulativeAccessLevel = cumulativeAccessLevel;
        }

        
        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Gets the browser for Database Access Profiles
        /// </summary>
        /// <returns>Browser for Database Access Profiles</returns>
        public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute)
        {
            // Create bookmark to remind us of progress
            UIObject.GetInstance().BookmarkTrail(this);

            // This replaces any previous browser, and Notify refreshes only this latest one.
            dbaProfileBrowser = new DatabaseAccessProfileBrowser();
            // Profiles are loaded through the attribute's id. The browser's four actions are then
            // mapped to the CRUD handlers further down.
            dbaProfileBrowser.Data = SimpleGetAllDatabaseAccessProfiles(securityAttribute);
            dbaProfileBrowser.SecurityAttribute = securityAttribute;
            dbaProfileBrowser.OnEdit += EditDatabaseAccessProfile;
            dbaProfileBrowser.OnNew += NewDatabaseAccessProfile;
            dbaProfileBrowser.OnCopy += CopyDatabaseAccessProfile;
            dbaProfileBrowser.OnDelete += DeleteDatabaseAccessProfile;

            // Browser for Database Access Profiles
            return dbaProfileBrowser;
        }
        
        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Determines whether to carry attribute changes to members or not
        /// </summary>
        /// <param name="overrideAccess">string, containing selected override access</param>
        /// <returns>True, yes carry to members; otherwise, false and cancel action</returns>
        public bool AllowCarry(string overrideAccess)
        {
            // This is an exact, case-sensitive match, so only "Limited" blocks carrying. Null or
            // any other text allows it.
            if (overrideAccess == "Limited")
                return false;
            else
                return true;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Determines whether the Database Access Profile editor should be shown, based on the passed access type
        /// </summary>
        /// <param name="newAccessLevel">string, containing selected access level</param>
        /// <returns>True, yes should show Editor; otherwise, false</returns>
        public bool NeedInvokeEditor(string newAccessLevel)
        {
            // Only "Limited" needs a profile chosen in the editor; every other string, null
            // included, returns false.
            if (newAccessLevel == "Limited")
                return true;
            else
                return false;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Toggles to the next access level option
        /// </summary>
        /// <param name="currentAccessLevel">string, containing current access level</param>
        /// <returns>The next access level, or the first one if the current level is unknown</returns>
        public string ToggleAccess(string currentAccessLevel)
        {
            // Toggle to next access level according to the settings
            int i = 0;
            // Take the options {"Unlimited","Limited","Unspecified"} as an example. "Limited" is
            // found at index 1 and gives index 2, "Unspecified"; "Unspecified" at index 2 wraps to
            // 0, "Unlimited".
            for (int j = 0; j < accessLevelOptions.Length; j++)
            {
                if (accessLevelOptions[j] == currentAccessLevel)
                {
                    i = (j + 1) % accessLevelOptions.Length;
                    break;
                }
            }
            // An unknown or null level leaves i at 0, so the first option is returned.
            return accessLevelOptions[i];
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Checks the currently selected profile to determine whether all requirements are fulfilled
        /// </summary>
        /// <returns>True, the profile is complete; otherwise, false</returns>
        public bool IsConfigurationComplete()
        {
            // Only a Limited Access Level needs a Database Access Profile
            if ("Limited" != accountAttribute.AccessLevel)
                return true;

            // Association state already known
            if (AssociatedWithProfile.no == accountAttribute.HasProfileAssociation)
                return false;

            // Association state already known
            if (AssociatedWithProfile.yes == accountAttribute.HasProfileAssociation)
                return true;

            // Check if account has associated profile
            bool isConfigured = false;

            // Get AttributeGroupMembership_DP_id or AttributeUserMembership_DP_id
            DataItem dataMembership = GetAccountSecurityDatabaseAccessProfile();
            // This point is reached only when HasProfileAssociation is neither yes nor no. The
            // association counts as configured when its DatabaseAccessProfile_id is not null, and
            // any row that is not a user row is cast as a group row.
            if (dataMembership is SecurityAttribute_Users_DP)
            {
                // determine if AttributeUserMembership_DP_id is Null or not, return False or True
                isConfigured = (((SecurityAttribute_Users_DP)dataMembership).DatabaseAccessProfile_id.IsNull == false);
            }
            else
            {
                // determine if AttributeGroupMembership_DP_id is Null or not, return False or True
                isConfigured = (((SecurityAttribute_Groups_DP)dataMembership).DatabaseAccessProfile_id.IsNull == false);
            }

            // Update attribute
            accountAttribute.HasProfileAssociation = (isConfigured == false ? AssociatedWithProfile.no : AssociatedWithProfile.yes);

            // The outcome is stored in HasProfileAssociation, so later calls return from the early
            // checks without a server lookup while that flag stays set.
            return isConfigured;
        }

        #endregion

        #region Private methods 

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Get account-specific Database Access Security attributes
        /// </summary>
        /// <returns></returns>
        private DataItem GetAccountSecurityDatabaseAccessProfile()
        {
            // Looks up the account's association row by account id and account type ("user" or
            // "groups"). It uses the _DP template chosen by the AccountSecurityAttribute setter.
            DataFactory dataFactory = new DataFactory();
            IDictionary<string, string> param = new Dictionary<string, string>();
            param.Add("account_id", account_id.ToString());
            param.Add("accountType", (accountAttribute is SecurityAttribute_Users ? "user" : "groups") );
            DataItem dItem = dataFactory.GetItem(acctSecurityDbAccessProfileTemplate, "databaseaccessprofileassociationforaccount", param, null, true);
            // When the account has no association yet, a blank row from the same template is
            // returned instead. InitAccountSecurityDatabaseAccessProfileForUpdate later fills that
            // row and SaveAccountAssociation updates it.
            if (dItem == null)          // Loose-coded to accommodate multiple passes on building profile
                dItem = dataFactory.CreateItem( acctSecurityDbAccessProfileTemplate );

            return dItem;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Gets Database Access Profiles associated with the current attribute
        /// </summary>
        /// <returns>Database Access Profile objects</returns>
        private BindingList GetDatabaseAccessProfiles()
        {
            DataFactory dataFactory = new DataFactory();
            dataFactory.CreateDummyItem = false;

            // The lookup key has the shape field$condition$value. For attribute 42 it is
            // "securityAttribute_id$" + SearchCondition.equals + "$42".
            string lookupKey = "securityAttribute_id"+"$"+SearchCondition.equals+"$"+accountAttribute.SecurityAttribute_id.ToString();
            IList result = dataFactory.GetItems(AdminTemplates.GetDatabaseAccessProfileTemplate(), null, lookupKey, true);
            // For user attributes an unsaved "Inherited Profile" item is built for the same
            // attribute. It is only stored in the field here; initHierarchy adds it to the list
            // when the user's level is "Unspecified".
            if (accountAttribute is SecurityAttribute_Users)
            {
                DatabaseAccessProfile inherited = dataFactory.CreateItem(AdminTemplates.GetDatabaseAccessProfileTemplate()) as DatabaseAccessProfile;
                inherited.SecurityAttribute_id = accountAttribute.SecurityAttribute_id;
                inherited.Description = "Inherited Profile";
                inheritedProfile = inherited;
            }
            // The result is cast to BindingList, the mutable list that initHierarchy and
            // AccessSelectionChanged add to and remove from.
            return (BindingList)result;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Setup hierarchy of data structure
        /// </summary>
        /// <param name="profiles">List of Database Access Profiles</param>
        /// <param name="accountProfile">Data item containing User/Group's Database Access Profile</param>
        private void setupDataHierarchy(IList profiles, DataItem accountProfile)
        {
            // Without an association row there is nothing to link, and the profile fields stay as
            // they are.
            if (accountProfile == null) return;

            // -1 marks "no association yet"; only positive ids are searched for below.
            int dbaProfileId = -1;
            // Look for a current profile from the username/group association object
            if (accountAttribute is SecurityAttribute_Users)            
            {
                SecurityAttribute_Users_DP accountSecurity = (SecurityAttribute_Users_DP)accountProfile;
                // The id is read before the null fill below, so a fresh association still takes
                // the no-association path.
                dbaProfileId = accountSecurity.DatabaseAccessProfile_id.IsNull ? -1 : accountSecurity.DatabaseAccessProfile_id.Value;

                // Add account security attribute ID
                if (accountSecurity.DatabaseAccessProfile_id.IsNull)
                    accountSecurity.DatabaseAccessProfile_id = accountAttribute.SecurityAttribute_Account_id;
            }
            else
            {
                // Group rows get their owning account attribute id filled in when it is missing,
                // so the row carries it into the later update.
                SecurityAttribute_Groups_DP accountSecurity = (SecurityAttribute_Groups_DP)accountProfile;
                dbaProfileId = accountSecurity.DatabaseAccessProfile_id.IsNull ? -1 : accountSecurity.DatabaseAccessProfile_id.Value;

                // Add account security attribute ID
                if (accountSecurity.SecurityAttribute_Groups_id.IsNull)
                    accountSecurity.SecurityAttribute_Groups_id = accountAttribute.SecurityAttribute_Account_id;
            }

            // Use the current profile as the Profile
            IEnumerator e = profiles.GetEnumerator();
            // This local currentProfile is the matched DatabaseAccessProfile and shadows the
            // field, which holds the association row.
            DatabaseAccessProfile currentProfile = null;
            // For example, an association id of 7 selects the listed profile with id 7. An id of
            // -1 instead picks the inherited item for a user at "Unspecified" and newProfile
            // otherwise.
            if (dbaProfileId > 0)
            {
                while (e.MoveNext())
                {
                    DatabaseAccessProfile prof = (DatabaseAccessProfile)e.Current;
                    // Profiles without an id cannot match and are skipped. The first matching id
                    // wins, and with no match the profile stays null.
                    if (prof.DatabaseAccessProfile_id.IsNull)
                        continue;
                    if (prof.DatabaseAccessProfile_id.Value == dbaProfileId)
                    {
                        currentProfile = prof;
                        break;
                    }
                }
            }
            else    // No security database access profile association yet
            {
                // Null Profile
                if ((accountAttribute is SecurityAttribute_Users) &&
                    !accountAttribute.AccessLevel.IsNull && accountAttribute.AccessLevel.Value == "Unspecified")
                    currentProfile = inheritedProfile;
                else    // For specific profile
                    currentProfile = newProfile;
            }

            // Init editor, account security attribute, etc
            initHierarchy(accountAttribute, currentProfile);
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Init editor, account security attribute, etc
        /// </summary>
        /// <param name="accountSecAttribute">User/groups' data object containing settings</param>
        /// <param name="dbaProfile">Associated Database Access Profile</param>
        private void initHierarchy( IAccountSecurityAttribute accountSecAttribute, DatabaseAccessProfile dbaProfile )
        {
            // Init account security attribute
            accountSecAttribute.Profile = ( dbaProfile != null && !accountSecAttribute.AccessLevel.IsNull && accountSecAttribute.AccessLevel.Value == "Limited" ) 
                ? dbaProfile as DataItem
                : null;

            // Init editor
            if (accountSecAttribute is SecurityAttribute_Users)
            {
                // For a user at "Unspecified", the inherited item replaces whatever Profile was
                // set just above. The editor also gets the profile list, the item is appended to
                // that list, and no table access is loaded for it.
                if (!accountSecAttribute.AccessLevel.IsNull && accountSecAttribute.AccessLevel.Value == "Unspecified")
                {
                    accountSecAttribute.Profile = inheritedProfile;
                    if (editor != null)
                        editor.Profiles = this.profiles;
                    profiles.Add(this.inheritedProfile);
                    return;
                }
            }

            // Any other level removes the inherited item again, so it is offered only with
            // "Unspecified".
            if (inheritedProfile!=null && profiles.Contains(inheritedProfile))
            {
                profiles.Remove(this.inheritedProfile);
            }

            // With no profile, the editor is shown an empty list and no table access is loaded.
            if (dbaProfile == null)
            {
                if (editor != null)
                    editor.Profiles = new BindingList();
                return;
            }

            // Build Table access rights
            int databaseAccessProfile_id = (dbaProfile.DatabaseAccessProfile_id.IsNull == true ? -1 : dbaProfile.DatabaseAccessProfile_id.Value);
            // A null id becomes -1, which BuildTableAccessList turns into a query without a
            // profile filter.
            dbaProfile.TableAccess = BuildTableAccessList(databaseAccessProfile_id);
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Builds table access list for the passed Profile ID and Attribute ID
        /// </summary>
        /// <param name="databaseAccessProfile_id">Profile ID</param>
        private IExtBindingList BuildTableAccessList(int databaseAccessProfile_id)
        {
            // Search parameters
            DataFactory factory = new DataFactory();
            // -1 or 0 leaves out the profile filter, and the attribute filter is added only when
            // accountAttribute is set with a positive id. For example, profile 5 on attribute 3
            // sends both filters, while an unsaved profile on attribute 3 sends only
            // securityAttribute_id.
            IDictionary<string, string> param = new Dictionary<string, string>();
            if (databaseAccessProfile_id > 0)
                param.Add("databaseAccessProfile_id", databaseAccessProfile_id.ToString());
            if (accountAttribute != null && accountAttribute.SecurityAttribute_id.Value>0)
                param.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.Value.ToString());

            // Get TableAccess list
            IExtBindingList tableAccess = (IExtBindingList)factory.GetItems(AdminTemplates.GetTableAccessTemplate(), "cumulativetableaccess", param, null, true);
            // Rows come from the "cumulativetableaccess" query, and the grid may not add new ones.
            tableAccess.AllowNew = false;

            return tableAccess;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Builds column access list for the passed Profile ID, Attribute ID and table name
        /// </summary>
        /// <param name="databaseAccessProfile_id">Profile ID</param>
        /// <param name="securityAttribute_id">Security attribute ID</param>
        /// <param name="tableName">Table name, or empty for all tables (default)</param>
        private IExtBindingList BuildColumnAccessList(int databaseAccessProfile_id, int securityAttribute_id, string tableName)
        {
            // A cache hit skips the server. The key is the upper-cased table name alone, so
            // "orders" and "ORDERS" share one entry whatever the profile or attribute ids, which
            // is why New and Edit clear the cache.
            if (tableName != null)      // Cache by table name
            {
                tableName = tableName.ToUpper();
                if (htColumnAccess.ContainsKey(tableName))
                    return (IExtBindingList)htColumnAccess[tableName];
            }

            // Search parameters
            DataFactory factory = new DataFactory();
            IDictionary<string, string> param = new Dictionary<string, string>();
            if (databaseAccessProfile_id > 0) param.Add("databaseAccessProfile_id", databaseAccessProfile_id.ToString());
            param.Add("securityAttribute_id", securityAttribute_id.ToString());
            // An empty name is cached under "" but sends no table filter, and a null name neither
            // filters nor caches.
            if (tableName != null && tableName != "") param.Add("tableName", tableName);

            // Get ColumnAccess list
            IExtBindingList columnAccess = (IExtBindingList)factory.GetItems(AdminTemplates.GetColumnAccessTemplate(), "cumulativecolumnaccess", param, null, true);
            // As with table access, the returned grid list may not add rows.
            columnAccess.AllowNew = false;

            if (tableName != null)      // Cache by table name
                htColumnAccess.Add(tableName, columnAccess);

            return columnAccess;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Builds record access list for the passed Profile ID, Attribute ID and table name
        /// </summary>
        /// <param name="databaseAccessProfile_id">Profile ID</param>
        /// <param name="securityAttribute_id">Security attribute ID</param>
        /// <param name="tableName">Table name</param>
        private IExtBindingList BuildRowAccessList(int databaseAccessProfile_id, int securityAttribute_id, string tableName)
        {
            // Uses the same caching scheme as BuildColumnAccessList, with htRowAccess and the
            // "cumulativerowaccess" query.
            if (tableName != null)      // Cache by table name
            {
                tableName = tableName.ToUpper();
                if (htRowAccess.ContainsKey(tableName))
                    return (IExtBindingList)htRowAccess[tableName];
            }

            // Search parameters
            DataFactory factory = new DataFactory();
            IDictionary<string, string> param = new Dictionary<string, string>();
            if (databaseAccessProfile_id > 0) param.Add("databaseAccessProfile_id", databaseAccessProfile_id.ToString());
            param.Add("securityAttribute_id", securityAttribute_id.ToString());
            if (tableName != null && tableName != "") param.Add("tableName", tableName);

            // Get RowAccess list
            IExtBindingList rowAccess = (IExtBindingList)factory.GetItems(AdminTemplates.GetRowAccessTemplate(), "cumulativerowaccess", param, null, true);
            rowAccess.AllowNew = false;

            if (tableName != null)      // Cache by table name
                htRowAccess.Add(tableName, rowAccess);

            return rowAccess;
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Update database access profile association, based on currently selected Database Access Profile
        /// </summary>
        private void ProfileSelectionChanged(object sender, EventArgs e)
        {
            // The editor passes the chosen profile as the sender, and other senders are ignored.
            if ( sender is DatabaseAccessProfile )
            {
                DatabaseAccessProfile selectedProfile = (DatabaseAccessProfile)sender;
                if ( accountAttribute!=null )
                    accountAttribute.Profile = selectedProfile;
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Update database access profile association, based on currently selected access level
        /// </summary>
        private void AccessSelectionChanged(object sender, EventArgs e)
        {
            // The sender carries the chosen level as a string. It is written to accountAttribute
            // first so that initHierarchy below sees the new level.
            if (sender is string)
            {
                string acLevel = (string)sender;
                accountAttribute.AccessLevel = acLevel;
                if (acLevel != "Limited")
                {
                    // The currentProfile field is the account's association row, not a profile.
                    // Its profile id is set to 0 whenever the level leaves "Limited".
                    DataItem currAsso = currentProfile;
                    if (currAsso is SecurityAttribute_Users_DP)
                    {
                        // Users at "Unspecified" point at the inherited item and users at other
                        // levels at none. initHierarchy then adds or removes the inherited item in
                        // the list.
                        accountAttribute.Profile = (acLevel == "Unspecified") ? inheritedProfile : null;
                        ((SecurityAttribute_Users_DP)currAsso).DatabaseAccessProfile_id = 0;
                        initHierarchy(accountAttribute, (DatabaseAccessProfile)accountAttribute.Profile);
                    }
                    else
                    {
                        ((SecurityAttribute_Groups_DP)currAsso).DatabaseAccessProfile_id = 0;
                        // Group accounts have no inherited item, so only the profile link is
                        // cleared.
                        accountAttribute.Profile = null;
                    }
                }
                else
                {
                    // Choosing "Limited" points at newProfile, hands the editor the profile list
                    // and drops the inherited item from it.
                    accountAttribute.Profile = this.newProfile;
                    if (editor != null)
                        editor.Profiles = this.profiles;
                    if (inheritedProfile != null && profiles.Contains(inheritedProfile))
                    {
                        profiles.Remove(this.inheritedProfile);
                    }                    
                }
            }
        }
        
        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Handles the click event of the Edit Profile button
        /// Loads the selected profile for editing
        /// </summary>
        private void EditProfile(object profile, EditEventArgs e)
        {
            // The cast throws InvalidCastException if the editor passes anything other than a
            // DatabaseAccessProfile.
            EditDatabaseAccessProfile((DatabaseAccessProfile)profile);
        }


        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Validates the account-profile association
        /// </summary>
        private void ValidateAccountAssociation(object sender, Caldalix.ValidateEventArgs e)
        {
            // Checks run in order: first a missing level, then, for "Limited", a chosen profile
            // with a positive id. Setting e.Cancel stops the save.
            object data = e.Data;
            if (data is IAccountSecurityAttribute)
            {
                IAccountSecurityAttribute profile = (IAccountSecurityAttribute)data;
                if (profile.AccessLevel.IsNull)
                {
                    MessageBox.Show("Select an access level.");
                    e.Cancel = true;
                }
                else if (profile.AccessLevel.Value == "Limited")
                {
                    if (profile.Profile == null)
                    {
                        MessageBox.Show("Select a database access profile to associate with this groups/user account.");
                        e.Cancel = true;
                    }
                    else
                    {
                        DatabaseAccessProfile acctProfAssociation = (DatabaseAccessProfile)profile.Profile;
                        // A chosen profile whose id is null or not positive fails here, which
                        // covers profiles that have not been stored yet.
                        if (acctProfAssociation.DatabaseAccessProfile_id.IsNull || acctProfAssociation.DatabaseAccessProfile_id.Value <= 0)
                        {
                            MessageBox.Show("Select a valid database access profile to associate with this groups/user account.");
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    // Levels other than "Limited" drop the profile link before the save.
                    profile.Profile = null;
                }
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Saves the complete object containing the account->profile association
        /// to the database
        /// </summary>
        private void SaveAccountAssociation(object sender, Caldalix.SaveEventArgs e)
        {
            // Saves in two steps: first the account attribute row, then, for "Limited", the
            // association row.
            object data = e.Data;
            if (data is IAccountSecurityAttribute)
            {
                IAccountSecurityAttribute acctSecAttr = (IAccountSecurityAttribute)data;
                GetAccountSecurityDatabaseAccessProfile_id();    // Get current Attr_DP id

                // The profile is read before the attribute update; for "Limited" the validator has
                // already required it to be set.
                DatabaseAccessProfile currPro = (DatabaseAccessProfile)acctSecAttr.Profile;

                DataFactory factory = new DataFactory();
                factory.UpdateItem(acctSecurityAttrTemplate, (DataItem)acctSecAttr, null);
                // A missing or non-positive key marks a new attribute row. Its key is then read
                // from the UPDATEDIDVALUE element of the server response and converted to int.
                if ( acctSecAttr.SecurityAttribute_Account_id.IsNull || acctSecAttr.SecurityAttribute_Account_id.Value <= 0 )
                    acctSecAttr.SecurityAttribute_Account_id = Convert.ToInt32(new XmlTraverser(factory.Executor.ResponseAsXmlDocument()).GetSimpleStringValue("UPDATEDIDVALUE"));
                ((DataItem)acctSecAttr).AcceptChanges();

                // Only "Limited" writes the association row; other levels leave it untouched here.
                if ( !acctSecAttr.AccessLevel.IsNull && acctSecAttr.AccessLevel.Value == "Limited" )
                {
                    // The account attribute key comes from the accountAttribute field. When the
                    // editor was built by GetAccountAccessEditor that field is the same object as
                    // e.Data, so the key just assigned above is used.
                    InitAccountSecurityDatabaseAccessProfileForUpdate( currPro.DatabaseAccessProfile_id, accountAttribute.SecurityAttribute_Account_id );
                    DataFactory dataFactory = new DataFactory();
                    dataFactory.UpdateItem(acctSecurityDbAccessProfileTemplate, currentProfile, null);
                }

                // Publish changes
                EventService eventService = UIObject.GetInstance().EventService;
                // This is published after every save, whatever the level.
                eventService.Publish("account_attribute_association_changed", true);
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Gets AttributeUserMembership_DP_id or AttributeGroupMembership_DP_id, based on current attribute type
        /// </summary>
        /// <returns>AttributeUserMembership_DP_id or AttributeGroupMembership_DP_id</returns>
        private NullableInt32 GetAccountSecurityDatabaseAccessProfile_id()
        {
            // Returns the association row's own key, and any row that is not a user row is read as
            // a group row.
            if (currentProfile is SecurityAttribute_Users_DP)
            {
                SecurityAttribute_Users_DP usr = (SecurityAttribute_Users_DP)currentProfile;
                return usr.SecurityAttribute_Users_DP_id;
            }
            else
            {
                SecurityAttribute_Groups_DP grp = (SecurityAttribute_Groups_DP)currentProfile;
                return grp.SecurityAttribute_Groups_DP_id;
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Init curreht Security-Profile association, for updating
        /// </summary>
        /// <param name="prof_id">DatabaseAccessProfile_id</param>
        /// <param name="acct_secAttr_id">AttributeUserMembership_id or AttributeGroupMembership_id</param>
        private void InitAccountSecurityDatabaseAccessProfileForUpdate(NullableInt32 prof_id, NullableInt32 acct_secAttr_id)
        {
            // Stamps the chosen profile id and the owning attribute key onto the association row
            // before SaveAccountAssociation updates it.
            if (currentProfile is SecurityAttribute_Users_DP)
            {
                SecurityAttribute_Users_DP usr = (SecurityAttribute_Users_DP)currentProfile;
                usr.DatabaseAccessProfile_id = prof_id;
                usr.SecurityAttribute_Users_id = acct_secAttr_id;
            }
            else
            {
                SecurityAttribute_Groups_DP grp = (SecurityAttribute_Groups_DP)currentProfile;
                grp.DatabaseAccessProfile_id = prof_id;
                grp.SecurityAttribute_Groups_id = acct_secAttr_id;
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Simple method to retrieve a list of all database policies for a security attribute
        /// </summary>
        /// <param name="securityAttribute">Security Attribute</param>
        /// <returns>Database Access Profiles</returns>
        private IExtBindingList SimpleGetAllDatabaseAccessProfiles( SecurityAttribute securityAttribute )
        {
            // Delegates to the overload that takes the attribute's id.
            return SimpleGetAllDatabaseAccessProfiles(securityAttribute.SecurityAttribute_id);
        }

        private IExtBindingList SimpleGetAllDatabaseAccessProfiles( NullableInt32 securityAttribute_id )
        {
            DataFactory dataFactory = new DataFactory();
            // Uses the same field$condition$value lookup as GetDatabaseAccessProfiles, but with
            // the stored profile template and typed for the browser.
            IExtBindingList dbaProfilesList = (IExtBindingList)dataFactory.GetItems(
                dbaProfileTemplate,
                null,
                "securityAttribute_id" + "$" + SearchCondition.equals + "$" + securityAttribute_id.Value,
                true );
            return dbaProfilesList;
        }

        #endregion

        #region CRUD operations

        public void NewDatabaseAccessProfile( object sender, NewEventArgs e )
        {
            // The browser must send NewSecurityAttributeEventArgs, or the cast throws.
            NewSecurityAttributeEventArgs args   = (NewSecurityAttributeEventArgs)e;
            NewDatabaseAccessProfile(args.SecurityAttribute.SecurityAttribute_id.Value);
        }
        /*--------------------------------------------------------------------------*/
		/// <summary>
		/// Handles the click event of the New button
		/// Used to create new profile
		/// </summary>
        public void NewDatabaseAccessProfile(int securityAttribute_id)
        {
            DataFactory df = new DataFactory();

            // create new blank profile 
            DatabaseAccessProfile profile = (DatabaseAccessProfile)df.CreateItem(this.dbaProfileTemplate);
            // The blank profile belongs to the given attribute and has no id until it is saved.
            profile.SecurityAttribute_id = securityAttribute_id;          // Set securityAttribute_id  

            // clear cached columnAccess hashtable
            htColumnAccess.Clear();
            // Cached column and row lists may belong to an earlier profile, since their keys are
            // table names alone.
            htRowAccess.Clear();

            // Table access is loaded before the form opens so the editor has rows to show.
            BuildDetails(profile);

            // Returns only after the modal details form has closed.
            InvokeDetailsForm(profile);
        }

        public void EditDatabaseAccessProfile( object sender, EditEventArgs e )
        {
            // e.Data must be a DatabaseAccessProfile, or the cast throws.
            DatabaseAccessProfile profile = (DatabaseAccessProfile)e.Data;
            EditDatabaseAccessProfile(profile);
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Handles the click event of the Edit Profile/Rules button for database Users
        /// Loads and allows updates to the selected profile
        /// </summary>
        public void EditDatabaseAccessProfile(DatabaseAccessProfile profile)
        {
            NullableInt32 profID = profile.DatabaseAccessProfile_id;
            if (profID.IsNull && profile.SecurityAttribute_id.IsNull)
                NewDatabaseAccessProfile(profile.SecurityAttribute_id.Value);           // Create a new profile if not yet exist

            // clear cached columnAccess hashtable
            htColumnAccess.Clear();
            // Follows the same cache reset and load sequence as NewDatabaseAccessProfile.
            htRowAccess.Clear();

            BuildDetails(profile);

            InvokeDetailsForm(profile);
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Handles the click event of the Delete button
        /// Used to delete the selected profile
        /// </summary>
        private void DeleteDatabaseAccessProfile(object sender, DeleteEventArgs e)
        {
            // Items that are not profiles are ignored.
            DataItem data = (DataItem)e.Data;
            if (data is DatabaseAccessProfile)
            {
                DatabaseAccessProfile profile = (DatabaseAccessProfile)e.Data;
                DeleteDatabaseAccessProfile(profile);

                // Publish changes
                EventService eventService = UIObject.GetInstance().EventService;
                // The publish runs whether or not the helper deleted anything, so the browser
                // reloads either way.
                eventService.Publish("profile_properties_changed", e.Data);
            }
        }

        private void DeleteDatabaseAccessProfile(DatabaseAccessProfile profile)
        {
            // Profiles that are null, unsaved or have a non-positive id are refused with a
            // message.
            if (profile == null || profile.DatabaseAccessProfile_id.IsNull || profile.DatabaseAccessProfile_id.Value <= 0)
            {
                MessageBox.Show("Select a valid database access profile for deletion.");
                return;
            }

            // Deletion needs explicit confirmation; answering No returns without contacting the
            // server.
            DialogResult result = ZenvitiaMessageBox.ShowDialog(
                "This will delete the selected Database Access Profile record and all the associated Table Access, Field Access and Record Access records from the database.  Continue?",
                "Confirmation", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
                return;

            // delete record on server
            DataFactory df = new DataFactory();
            // The profile is deleted by its id. The confirmation text tells the user that its
            // table, field and record access rows are removed as well.
            df.DeleteItem(dbaProfileTemplate, profile.DatabaseAccessProfile_id.Value.ToString(), null);
        }
        #endregion

        #region DBA Details Form

        private void BuildDetails(DatabaseAccessProfile profile)
        {
            DataFactory dfactory = new DataFactory();

            // search parameters
            IDictionary<string, string> htParam = new Dictionary<string, string>();
            // -1 for an unsaved profile leaves out the profile filter, so the server returns rows
            // for the attribute alone.
            int dbaProfileId = (profile.DatabaseAccessProfile_id.IsNull == true ? -1 : profile.DatabaseAccessProfile_id.Value);
            if (dbaProfileId > 0)
                htParam.Add("databaseAccessProfile_id", dbaProfileId.ToString());
            // Unlike BuildTableAccessList, the attribute id here comes from the profile and is
            // always sent.
            htParam.Add("securityAttribute_id", profile.SecurityAttribute_id.Value.ToString());

            // get tableaccess list
            IExtBindingList tableAccess = (IExtBindingList)dfactory.GetItems(AdminTemplates.GetTableAccessTemplate(), "cumulativetableaccess", htParam, null, true);
            // The grid may not add rows, matching BuildTableAccessList.
            tableAccess.AllowNew = false;
            profile.TableAccess = tableAccess;
        }

        private void InvokeDetailsForm(DatabaseAccessProfile profile)
        {
            // A profile without a description is titled "New Profile".
            string title = profile.Description.IsNull == true ? "New Profile" : profile.Description.Value;
            // The breadcrumb extends the trail bookmarked by GetAttributeDetailsUI or
            // GetAccountAccessEditor, for example "<trail> » Sales readers".
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + title;

            // Each call builds a new form and editor, and DoCheckDirty and DoSelectCarry act on
            // these latest ones.
            detailsForm = new DetailsForm();
            detailsForm.Text = title;

            // Profile summary tab (used for existing profiles only)
            if (!profile.DatabaseAccessProfile_id.IsNull)
            {
                // The summary tab is added only for profiles that already have an id.
                DatabaseAccessProfileSummaryDocklet profileSummaryDocklet = new DatabaseAccessProfileSummaryDocklet();
                profileSummaryDocklet.DatabaseAccessProfile_id = profile.DatabaseAccessProfile_id.Value;
                detailsForm.AddTab(profileSummaryDocklet);
            }

            // Profile editor tab
            dbaEditor = new DBAccessProfileEditor( );
            dbaEditor.Data = profile;
            // Validate runs before Save. SelectCarry and OnTableSelectionChanged reload table and
            // column access, and CheckDirty lets the form save pending changes.
            dbaEditor.OnValidate += ValidateDatabaseAccessProfile;
            dbaEditor.OnSave += SaveDatabaseAccessProfile;
            dbaEditor.SelectCarry += dbaEditor_SelectCarry;
            dbaEditor.OnTableSelectionChanged += RefreshTableDependencies;
            dbaEditor.CheckDirty += dbaEditor_CheckDirty;

            detailsForm.AddTab(dbaEditor);

            dbaEditor.PrepareForDisplay();

            // Display the form
            detailsForm.ShowDialog();
        }

        void dbaEditor_CheckDirty(object sender, CheckDirtyEventArgs e)
        {
            DoCheckDirty(e.PrependMessage);
        }

        public void DoCheckDirty(string prependMessage)
        {
            // detailsForm must already have been set by InvokeDetailsForm.
            detailsForm.CheckDetailsAndSaveIfNecessary( prependMessage );
        }

        void dbaEditor_SelectCarry(object sender, SelectCarryEventArgs e)
        {
            DoSelectCarry(e.TableName, e.DatabaseAccessProfile_id, e.Value, e.Data);
        }

        /// <summary>
        /// Runs the server-side carry for one table, then reloads the profile's table access and
        /// rebinds the editor.
        /// </summary>
        public void DoSelectCarry(NullableString tableName, NullableInt32 dba_id, object value, DataItem data)
        {
            // Call cascade update on server
            ServerLogicExecutor exec = new ServerLogicExecutor();
            // The server command receives the profile id, the starting table and the chosen value
            // as strings.
            exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
            exec.ServerCommand = "tableaccessselectcarry";
            exec.AddServerParam("databaseAccessProfile_id", dba_id.ToString());
            exec.AddServerParam("startTableName", tableName.ToString());
            exec.AddServerParam("value", value.ToString());
            exec.Execute();
            // The table access list is reloaded only after the server call and its status handling
            // have finished.
            exec.ProcessServerStatus();

            // Refresh the table dependencies list
            IExtBindingList tableAccess = BuildTableAccessList(dba_id.Value);

            // data must be the profile being edited. Its table access is replaced, and dbaEditor,
            // which InvokeDetailsForm must have set, is refreshed with it.
            DatabaseAccessProfile profile = (DatabaseAccessProfile)data;
            profile.TableAccess = tableAccess;

            dbaEditor.RefreshDataSource( profile );
        }

        private void RefreshTableDependencies(object sender, TableSelectionChangedEventArgs e)
        {
            TableAccess currentRow = e.CurrentTableAccess;
            // A null profile id becomes 0, which leaves the profile filter out of the column
            // query.
            int dbaProfileId = (currentRow.DatabaseAccessProfile_id.IsNull == true ? 0 : currentRow.DatabaseAccessProfile_id.Value);

            IExtBindingList columnAccess = null;

            // This is served from the column cache when the same table was loaded since the last
            // New or Edit.
            columnAccess = BuildColumnAccessList(dbaProfileId, e.Profile.SecurityAttribute_id.Value, currentRow.TableName.Value);

            // The column list is attached to the profile so that SaveDatabaseAccessProfile
            // includes its changed rows.
            e.Profile.ColumnAccess = columnAccess;
        }

        #endregion

        #region DBA Particulars

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Validates that the profile has a description
        /// </summary>
        /// <param name="sender">DatabaseAccessProfile profile</param>
        private void ValidateDatabaseAccessProfile( object sender, Caldalix.ValidateEventArgs e )
        {
            object data = e.Data;
            if (data is DatabaseAccessProfile)
            {
                DatabaseAccessProfile profile = (DatabaseAccessProfile)data;
                // The placeholder text "<<Create new profile>>" counts as no description, just
                // like null or empty.
                if (profile.Description.IsNull || profile.Description.IsEmpty || profile.Description.Value == "<<Create new profile>>")
                {
                    ZenvitiaMessageBox.Show("Enter a description for the database access profile record.");
                    e.Cancel = true;
                }
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Saves the profile, then its changed table and column access rows under the profile's id.
        /// </summary>
        private void SaveDatabaseAccessProfile(object sender, Caldalix.SaveEventArgs e)
        {
            object data = e.Data;
            if (data is DatabaseAccessProfile)
            {
                // The profile is saved first so that its DatabaseAccessProfile_id can be read and
                // stamped onto the rights rows.
                DatabaseAccessProfile profile = (DatabaseAccessProfile)data;
                DataFactory df = new DataFactory();
                ChangeRequest pkg = new ChangeRequest();
                pkg.AddRequest(profile, ChangeRequest_Type.Update);
                df.ChangeItems(pkg, "com.norlania.servlets.AdminServlet", null);
                pkg.AcceptChanges();
                // e.Id reports the profile's id back to the caller, read from the profile after
                // the change request.
                e.Id = profile.DatabaseAccessProfile_id.Value;

                ChangeRequest rights = new ChangeRequest();
                bool changed = false;
                // Only table and column rights are sent. Null lists are skipped, and row access
                // lists are not part of this save.
                foreach (IList list in new IList[] { profile.TableAccess, profile.ColumnAccess })
                {
                    if (list == null)
                        continue;
                    foreach (DataItem item in list)
                    {
                        // Unchanged rows are left out, and each changed row is given the profile's
                        // id so that rows built for a new profile attach to it.
                        if (!item.IsChanged)
                            continue;
                        if (item is TableAccess)
                            ((TableAccess)item).DatabaseAccessProfile_id = profile.DatabaseAccessProfile_id;
                        else if (item is ColumnAccess)
                            ((ColumnAccess)item).DatabaseAccessProfile_id = profile.DatabaseAccessProfile_id;
                        rights.AddRequest(item, ChangeRequest_Type.Update);
                        changed = true;
                    }
                }
                // The second request is sent only when at least one row changed, and AcceptChanges
                // then resets those rows' dirty state.
                if (changed)
                {
                    df.ChangeItems(rights, "com.norlania.servlets.AdminServlet", null);
                    rights.AcceptChanges();
                }

                // Notify reloads the browser, and the session flag marks session data as changed.
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                SessionState.GetInstance().SessionDataChanged = true;
            }
            else
            {
                // Data that is not a profile cancels the save.
                e.Cancel = true;
            }
        }

        /*--------------------------------------------------------------------------*/
        /// <summary>
        /// Copies a database access profile by specified description.
        /// Copies the database access profile, table dependencies, columnAccess records and recordAccess records.
        /// </summary>
        private void CopyDatabaseAccessProfile(object sender, CopyEventArgs e)
        {
            object data = e.Data;
            if (data is DatabaseAccessProfile)
            {
                DatabaseAccessProfile acLevel = (DatabaseAccessProfile)data;
                if (acLevel == null)
                {
                    ZenvitiaMessageBox.Show("Select a profile to copy.");
                    return;
                }

                DatabaseAccessProfileCopy dlgDesc = new DatabaseAccessProfileCopy();
                // Cancelling the dialog copies nothing.
                if (dlgDesc.ShowDialog() != DialogResult.OK) return;

                ServerLogicExecutor exec = new ServerLogicExecutor();
                exec.ServerCommand = "databaseaccessprofilecopy";
                exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
                exec.AddServerParam("databaseAccessProfile_id", acLevel.DatabaseAccessProfile_id.Value.ToString());
                exec.AddServerParam("newDescription", dlgDesc.Description);
                // The copy flags are sent as lower-case text, for example true becomes "true".
                exec.AddServerParam("copyTableAccess", dlgDesc.CopyTableAccessRights.ToString().ToLower());
                exec.AddServerParam("copyColumnAccess", dlgDesc.CopyColumnAccessRights.ToString().ToLower());
                exec.AddServerParam("copyRowAccess", dlgDesc.CopyRowAccessRights.ToString().ToLower());
                exec.Execute();
                // The copy is done on the server, and the publish below makes Notify reload the
                // browser.
                exec.ProcessServerStatus();

                // Publish changes
                EventService eventService = UIObject.GetInstance().EventService;
                eventService.Publish("profile_properties_changed", e.Data);
            }
        }
        #endregion

        
        #region Private Members
		/// <summary>
		/// Holds the account attribute being edited. It is set through AccountSecurityAttribute and
		/// read by the editor, validation, save and lookup methods.
		/// </summary>
		private IAccountSecurityAttribute accountAttribute;
		private int account_id;
		private string accountDescription;
        /// <summary>
        /// Holds the account's association row (a user or group _DP item) from
        /// GetAccountSecurityDatabaseAccessProfile, not a profile.
        /// </summary>
        private DataItem currentProfile;
		/// <summary>
		/// inheritedProfile is the user-only item built by GetDatabaseAccessProfiles. newProfile is
		/// what "Limited" selects, and what setupDataHierarchy uses when no stored association
		/// applies.
		/// </summary>
		private DatabaseAccessProfile newProfile, inheritedProfile;
        /// <summary>
        /// The account templates are chosen by the AccountSecurityAttribute setter for users or
        /// groups; the profile template is loaded in the constructor.
        /// </summary>
        private DataTemplate acctSecurityAttrTemplate, acctSecurityDbAccessProfileTemplate, dbaProfileTemplate;
		/// <summary>
		/// Holds the current attribute's profiles. initHierarchy and AccessSelectionChanged add or
		/// drop the inherited item in this list.
		/// </summary>
		private IExtBindingList profiles;
        private DatabaseAccessProfileBrowser dbaProfileBrowser;

        /// <summary>
        /// Holds either editor type so that initHierarchy and AccessSelectionChanged can push
        /// updated profile lists to it.
        /// </summary>
        private AccountDatabaseAccessProfileEditor editor;

        // String values for the possible access levels, also used to populate the access combo box
        private string[] accessLevelOptions = new string[] { "Unlimited", "Limited", "Unspecified" };

        // class-level hashtables/caches
        private Hashtable htColumnAccess, htRowAccess;

        /// <summary>
        /// The latest modal form and editor from InvokeDetailsForm, used by DoCheckDirty and
        /// DoSelectCarry.
        /// </summary>
        private DetailsForm detailsForm;
        private DBAccessProfileEditor dbaEditor;
        #endregion
	} // DatabaseAttributeImplementation
}
