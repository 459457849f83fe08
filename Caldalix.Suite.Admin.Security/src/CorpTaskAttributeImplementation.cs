/*
 * Lets an administrator set how one user or group account may reach corp tasks, and manage the
 * access profiles of a security attribute. GetAccountAccessEditor loads the attribute's profiles
 * and the account's association record, and selects the linked profile. It then returns an editor
 * whose handlers change the access level or profile, validate, and save the account and its
 * association. GetAttributeDetailsUI returns a browser whose new, edit, copy and delete handlers
 * open a details form or call the server. The AccountSecurityAttribute setter must run before the
 * account-side calls, since it caches the id and templates they use. Profile changes publish
 * "profile_properties_changed", which this object also receives in Notify to reload the browser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite.Net;
using System.Windows.Forms;
using NullableTypes;
using System.Drawing;
using System.Reflection;

namespace Caldalix.Suite.Admin.Security {
    public class CorpTaskAttributeImplementation : IAccountAttributeImplementation, IEventSink {
        /// <summary>
        /// The account being configured. Its runtime type decides user or group handling
        /// everywhere: SecurityAttribute_Users means a user, and any other type is treated as a
        /// group.
        /// </summary>
        IAccountSecurityAttribute accountAttribute;
        /// <summary>
        /// Set by GetAccountAccessEditor. initHierarchy tests it for null because on the first call
        /// it runs from setupDataHierarchy before the editor is created.
        /// </summary>
        AccountCorpTaskAccessProfileEditor editor;
        int account_id;
        string accountDescription;
        /// <summary>
        /// Rights offered to the profile editor for each task access row of a profile.
        /// </summary>
        NullableString[] availableAccessRights = { "Allow", "Deny", "Unknown" };
        /// <summary>
        /// The order defines the ToggleAccess cycle: Unlimited, then Limited, then Unspecified,
        /// then back to Unlimited.
        /// </summary>
        string[] accessLevelOptions = { "Unlimited", "Limited", "Unspecified" };
        /// <summary>
        /// The association record linking the account to a profile, either a users or a groups CTP
        /// item. It is loaded by GetAccountAccessEditor, changed by the access and save handlers,
        /// and written by SaveCorpTaskAccessProfileAssociation.
        /// </summary>
        DataItem currentProfile;
        DataTemplate acctSecurityAttrTemplate;
        DataTemplate acctSecurityCorpTaskAccessAttrTemplate;
        /// <summary>
        /// inheritedProfile is built only for user accounts, in GetCorpTaskAccessProfiles. It is
        /// put into ctProfiles while the level is "Unspecified" and taken out otherwise.
        /// </summary>
        CorpTaskAccessProfile newProfile, inheritedProfile;
        /// <summary>
        /// Profiles of the account's security attribute, as shown in the account editor. The same
        /// list object is handed to the editor, so adding or removing inheritedProfile here changes
        /// what the editor holds.
        /// </summary>
        IExtBindingList ctProfiles;
        DataTemplate ctProfileTemplate;
        /// <summary>
        /// Set only by GetAttributeDetailsUI. Notify reloads it, and only does so once it exists.
        /// </summary>
        CorpTaskAccessProfileBrowser ctProfileBrowser;

        public CorpTaskAttributeImplementation() {
            ctProfileTemplate = AdminTemplates.GetCorpTaskAccessProfileTemplate();
            // Receives profile saves, copies and deletes, including those published by this same
            // object, so the browser can refresh.
            UIObject.GetInstance().EventService.Subscribe( "profile_properties_changed", this, true );
        }

        /// <summary>
        /// Runs on the finalizer thread. It drops the bookmark set by the two UI methods and the
        /// subscription made in the constructor.
        /// </summary>
        ~CorpTaskAttributeImplementation() {
            UIObject.GetInstance().RemoveBookmark(this);
            UIObject.GetInstance().EventService.Unsubscribe( "profile_properties_changed", this );
        }
        
        public NullableString[] AvailableAccessRights {
            get { return availableAccessRights; }
        }

        /// <summary>
        /// Component subscribes to the system event Service and receives notifications it has subscribed to.
        /// </summary>
        /// <param name="eventObj">The event that triggered the notification.</param>
        /// <param name="eventData">Associated data with a certain event.</param>
        public void Notify( object eventObj, Object eventData ) {
            // eventObj's own Equals is used, so the match works when the event name arrives as a
            // string.
            if( eventObj.Equals( "profile_properties_changed" ) ) {
                CorpTaskAccessProfile p = eventData as CorpTaskAccessProfile;
                if( ctProfileBrowser != null && p != null ) {
                    // Reloads the whole list for the attribute id carried by the changed profile.
                    // A deleted or copied source profile still carries that id, so the list is
                    // reloaded in those cases as well.
                    ctProfileBrowser.Data = SimpleGetAllCorpTaskAccessProfiles( p.SecurityAttribute_id );
                }
            }
        }

        public IAccountSecurityAttribute AccountSecurityAttribute {
            get {
                return accountAttribute;
            }
            // Caches the numeric account id and a non-null description, and picks the user or
            // group templates. Account-side queries and saves later read these cached values.
            set {
                accountAttribute = value;
                if( accountAttribute != null ) {
                    account_id = (int)accountAttribute.Account_id;
                    // A null description becomes an empty string, so the editor never receives
                    // null.
                    accountDescription = accountAttribute.AccountDescription.IsNull ? "" : accountAttribute.AccountDescription.Value;
                    acctSecurityAttrTemplate = (accountAttribute is SecurityAttribute_Users) ? AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();
                    acctSecurityCorpTaskAccessAttrTemplate = (accountAttribute is SecurityAttribute_Users) ? AdminTemplates.GetSecurityAttribute_Users_CTPTemplate() : AdminTemplates.GetSecurityAttribute_Groups_CTPTemplate();
                }
            }
        }

        public string[] AccessLevelOptions {
            get { return accessLevelOptions; }
        }

        /// <summary>
        /// Usually this accesses an image that is embedded in the assembly.
        /// </summary>
        public Image Image {
            // Each read creates a new Bitmap from the embedded resource stream; the caller owns
            // the result.
            get { return new Bitmap( Assembly.GetExecutingAssembly().GetManifestResourceStream( "Caldalix.Suite.Admin.Security.wizard.jpg" ) ); }
        }

        /// <summary>
        /// Retrieves a page (ui) for configuring wizard access given a user/group account.
        /// If the account isn't created yet and doesn't have a user_id, an editor containing an unsaved item is returned.
        /// </summary>
        /// <returns>A page (ui) for configuring wizard access given a user/group account.</returns>
        public AdminEditor GetAccountAccessEditor() {
            // Must come before setupDataHierarchy: for users it also builds inheritedProfile,
            // which the hierarchy setup may select.
            ctProfiles = GetCorpTaskAccessProfiles();
            // Returns the stored association, or a new unsaved item when the account has none yet.
            currentProfile = GetAccountSecurityCorpTaskAccessProfile();
            setupDataHierarchy( ctProfiles, currentProfile );
            // Only user editors get the cumulative-level hook, because the calculation sends a
            // user_id.
            if( accountAttribute is SecurityAttribute_Users ) {
                editor = new UserCorpTaskAccessProfileEditor();
                ((UserCorpTaskAccessProfileEditor)editor).OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
            } else {
                editor = new AccountCorpTaskAccessProfileEditor();
            }
            editor.AccountDescription = accountDescription;
            editor.Data = accountAttribute;
            editor.CorpTaskAccessProfiles = ctProfiles;
            editor.AccessOptions = accessLevelOptions;
            ((DataItem)accountAttribute).AcceptChanges();
            editor.OnSave += new EventHandler<SaveEventArgs>(SaveCorpTaskAccessProfileAssociation);
            editor.OnProfileSelectionChanged += new EventHandler(ProfileSelectionChanged);
            editor.OnAccessSelectionChanged += new EventHandler(AccessSelectionChanged);
            editor.OnEditProfile += new EventHandler<EditEventArgs>(EditProfile);
            editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateAccountAssociation);
            editor.PrepareForDisplay();
            // InvokeDetailsForm later builds its breadcrumb from the trail bookmarked here.
            UIObject.GetInstance().BookmarkTrail(this);
            return editor;
        }

        /// <summary>
        /// Asks the server, through the users template, which access level results from applying
        /// overrideAccessLevel to this user. It sends the user id, the attribute id, the override
        /// and the program id when there is one. It returns the CumulativeAccessLevel of the first
        /// returned item. When nothing comes back, it shows a message and returns "".
        /// </summary>
        public string CalculateCumulativeAccessLevel(string overrideAccessLevel) {
            DataFactory f = new DataFactory();
            IDictionary<string, string> args = new Dictionary<string, string>();
            args.Add("user_id", accountAttribute.Account_id.Value.ToString());
            args.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.ToString());
            args.Add("overrideAccessLevel", overrideAccessLevel);
            if (!(accountAttribute.SecurityAttribute.Program_id).IsNull) {
                args.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
            }
            IList data = f.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(), args);
            if (data == null || data.Count == 0) {
                MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
                return "";
            }
            // Only the first result is used; any further items are ignored.
            IEnumerator enumer = data.GetEnumerator();
            enumer.MoveNext();
            SecurityAttribute_Users resultAttr = (SecurityAttribute_Users)enumer.Current;
            return resultAttr.CumulativeAccessLevel.Value;
        }

        /// <summary>
        /// The editor raises this while the override level is being changed and reads the answer
        /// back from e.CumulativeAccessLevel. The level is computed for the current
        /// accountAttribute.
        /// </summary>
        public void UserOverrideAccessLevelChanged(int user_id, int attribute_id, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e) {
            e.CumulativeAccessLevel = CalculateCumulativeAccessLevel(overrideAccessLevel);
        }

        /// <summary>
        /// Retrieves a page (ui) for configuring wizard profiles given a security attribute.
        /// </summary>       
        /// <param name="securityAttribute">The security attribute.</param>
        /// <returns>A page (ui) for configuring wizard profiles given a security attribute</returns>
        public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute) {
            // Bookmarks this object so profile details forms opened from the browser extend this
            // trail.
            UIObject.GetInstance().BookmarkTrail(this);
            // Replaces any earlier browser, so Notify refreshes only the latest one.
            ctProfileBrowser = new CorpTaskAccessProfileBrowser();
            ctProfileBrowser.Data = SimpleGetAllCorpTaskAccessProfiles( securityAttribute );
            ctProfileBrowser.SecurityAttribute = securityAttribute;
            ctProfileBrowser.OnEdit += new EventHandler<EditEventArgs>(EditCorpTaskAccessProfile);
            ctProfileBrowser.OnNew += new EventHandler<NewEventArgs>(NewCorpTaskAccessProfile);
            ctProfileBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyCorpTaskAccessProfile);
            ctProfileBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteCorpTaskAccessProfile);
            return ctProfileBrowser;
        }

        /// <summary>
        /// Every level except "Limited" may be carried over; "Limited" depends on a specific
        /// profile.
        /// </summary>
        public bool AllowCarry( string overrideAccess ) {
            return overrideAccess != "Limited";
        }

        /// <summary>
        /// Only "Limited" needs a profile, so only that level asks for the editor.
        /// </summary>
        public bool NeedInvokeEditor(string newAccessLevel) {
            return newAccessLevel == "Limited";
        }

        /// <summary>
        /// Returns the level after currentLevel in accessLevelOptions, wrapping at the end. For
        /// example, "Unspecified" is found at index 2, and (2+1)%3 = 0 gives "Unlimited". An
        /// unknown or empty value leaves index at 0, which also gives "Unlimited".
        /// </summary>
        public string ToggleAccess(string currentAccessLevel) {
            int index = 0;
            for (int i = 0; i < accessLevelOptions.Length; ++i) {
                if (accessLevelOptions[i] == currentAccessLevel) {
                    index = (i + 1) % accessLevelOptions.Length;
                    break;
                }
            }
            return accessLevelOptions[index];
        }

        /// <summary>
        /// Any level other than "Limited" is complete. "Limited" is complete only when the account
        /// has a profile association. A cached yes or no answers at once; otherwise the association
        /// is fetched and the answer is cached on the attribute.
        /// </summary>
        public bool IsConfigurationComplete() {
            if (accountAttribute.AccessLevel != "Limited" ) {
                return true;
            }
            if( accountAttribute.HasProfileAssociation == AssociatedWithProfile.yes ) {
                return true;
            }
            if( accountAttribute.HasProfileAssociation == AssociatedWithProfile.no ) {
                return false;
            }
            // Reached only when HasProfileAssociation is neither yes nor no, so the server is
            // queried once and the answer is stored below.
            Boolean ret = false;
            DataItem item = GetAccountSecurityCorpTaskAccessProfile();
            // Any item that is not a users CTP is cast as a groups CTP.
            if( item is SecurityAttribute_Users_CTP ) {
                NullableInt32 profileId = ((SecurityAttribute_Users_CTP)item).CorpTaskAccessProfile_id;
                ret = !profileId.IsNull;
            } else {
                NullableInt32 profileId = ((SecurityAttribute_Groups_CTP)item).CorpTaskAccessProfile_id;
                ret = !profileId.IsNull;
            }
            accountAttribute.HasProfileAssociation = (ret == false) ? AssociatedWithProfile.no : AssociatedWithProfile.yes;
            return ret;
        }
             
        /// <summary>
        /// Fetches the account's association through the named server command. It passes the
        /// account id, "user" or "groups", and the program id when set. When the server returns
        /// nothing, a fresh unsaved item from the same template is returned, so callers get an item
        /// to fill in rather than null.
        /// </summary>
        private DataItem GetAccountSecurityCorpTaskAccessProfile() {            
            DataFactory dataFactory = new DataFactory();
            IDictionary<string, string> args = new Dictionary<string, string>();
            args.Add("account_id", account_id.ToString());
            args.Add("accountType", (accountAttribute is SecurityAttribute_Users) ? "user" : "groups");
            if (!(accountAttribute.SecurityAttribute.Program_id).IsNull) {
                args.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
            }
            DataItem accountAccessProfile = dataFactory.GetItem(acctSecurityCorpTaskAccessAttrTemplate, "corptaskaccessprofileassociationforaccount", args, null, true);
            if( accountAccessProfile == null ) {
                accountAccessProfile = dataFactory.CreateItem(acctSecurityCorpTaskAccessAttrTemplate);
            }
            return accountAccessProfile;
        }
 
        /// <summary>
        /// Loads the profiles whose securityAttribute_id equals the account's attribute id. The
        /// filter string has the form field$condition$value. For users it also builds
        /// inheritedProfile, but does not add it to the list; initHierarchy decides that.
        /// </summary>
        private BindingList GetCorpTaskAccessProfiles() {
            DataFactory dataFactory = new DataFactory();
            // With this off, the factory adds no placeholder row to the result.
            dataFactory.CreateDummyItem = false;
            IList data = dataFactory.GetItems(AdminTemplates.GetCorpTaskAccessProfileTemplate(), null, "securityAttribute_id$" + SearchCondition.equals + "$" + accountAttribute.SecurityAttribute_id.ToString(), true);
            if (accountAttribute is SecurityAttribute_Users) {
                // add the inherited profile
                CorpTaskAccessProfile p = (CorpTaskAccessProfile)dataFactory.CreateItem(AdminTemplates.GetCorpTaskAccessProfileTemplate());
                p.SecurityAttribute_id = accountAttribute.SecurityAttribute_id;
                p.Description = "Inherited Profile";
                DataFactory f = new DataFactory();
                IDictionary<string, string> ps = new Dictionary<string, string>();
                ps.Add("user_id", account_id.ToString());
                if (!(accountAttribute.SecurityAttribute.Program_id).IsNull) {
                    ps.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
                }
                p.Details = f.GetItems(AdminTemplates.GetCorpTaskAccessTemplate(), "inheritedcumulativecorptaskaccesscalculator", ps, false );
                // Details rows are fixed by the calculation, so the grid may not add new rows.
                p.Details.AllowNew = false;
                inheritedProfile = p;
            }
            return (BindingList)data;
        }

        /// <summary>
        /// Reads the linked profile id from the association (-1 when null) and fills the
        /// association's account key when it is still empty. It then picks the profile to show. An
        /// id of 0 or less means no stored link: users at "Unspecified" get inheritedProfile, and
        /// everyone else gets newProfile. A positive id is looked up in the list; for example, id 7
        /// with profiles 3 and 7 selects 7, and an id not in the list leaves null.
        /// </summary>
        private void setupDataHierarchy(IList ctProfiles, DataItem accountOAProfile) {
            if (accountOAProfile == null) {
                return;
            }
            int profile_id = -1;
            if (accountAttribute is SecurityAttribute_Users) {
                SecurityAttribute_Users_CTP oa = (SecurityAttribute_Users_CTP)accountOAProfile;
                profile_id = !oa.CorpTaskAccessProfile_id.IsNull ? oa.CorpTaskAccessProfile_id.Value : -1;
                if ((oa.SecurityAttribute_Users_id).IsNull ) {
                    // A new association gets the account's key here, so a later save links it to
                    // this account.
                    oa.SecurityAttribute_Users_id = accountAttribute.SecurityAttribute_Account_id;
                }
            } else {
                SecurityAttribute_Groups_CTP oa = (SecurityAttribute_Groups_CTP)accountOAProfile;
                profile_id = !oa.CorpTaskAccessProfile_id.IsNull ? oa.CorpTaskAccessProfile_id.Value : -1;
                if ((oa.SecurityAttribute_Groups_id).IsNull) {
                    oa.SecurityAttribute_Groups_id = accountAttribute.SecurityAttribute_Account_id;
                }
            }
            IEnumerator enumer = ctProfiles.GetEnumerator();
            CorpTaskAccessProfile selectedProfile = null;
            if (profile_id <= 0) {
                if (accountAttribute is SecurityAttribute_Users) {
                    if (!accountAttribute.AccessLevel.IsNull && accountAttribute.AccessLevel.Value == "Unspecified") {
                        selectedProfile = inheritedProfile;
                    } else {
                        selectedProfile = newProfile;
                    }
                } else {
                    selectedProfile = newProfile;
                }
            } else {
                while (enumer.MoveNext()) {
                    CorpTaskAccessProfile ap = (CorpTaskAccessProfile)enumer.Current;
                    if (!ap.CorpTaskAccessProfile_id.IsNull ) {
                        if (ap.CorpTaskAccessProfile_id.Value == profile_id) {
                            selectedProfile = ap;
                            break;
                        }
                    }
                }
            }
            initHierarchy( accountAttribute, selectedProfile );
        }

        /// <summary>
        /// Profile is kept only when the level is "Limited"; any other level clears it first. A
        /// user at "Unspecified" instead gets inheritedProfile, which is appended to the list, and
        /// the method stops there because that profile already has details. Otherwise
        /// inheritedProfile is removed. A null profile gives the editor an empty list. A non-null
        /// profile gets freshly calculated details.
        /// </summary>
        private void initHierarchy(IAccountSecurityAttribute accountSecAttribute, CorpTaskAccessProfile profile) {
            accountSecAttribute.Profile = (profile == null || accountSecAttribute.AccessLevel.IsNull || accountSecAttribute.AccessLevel.Value != "Limited") ? null : profile;
            if (accountSecAttribute is SecurityAttribute_Users) {
                if (!accountSecAttribute.AccessLevel.IsNull && accountSecAttribute.AccessLevel.Value == "Unspecified") {
                    accountSecAttribute.Profile = inheritedProfile;
                    ctProfiles.Add(inheritedProfile);
                    if (editor != null) {
                        editor.CorpTaskAccessProfiles = ctProfiles;
                    }
                    return;
                } 
            }
            // Contains is checked first, so removing the inherited profile is harmless when it was
            // never added.
            if (inheritedProfile != null && ctProfiles.Contains(inheritedProfile)) {
                ctProfiles.Remove(inheritedProfile);
            }
            if (profile == null) {
                if (editor != null) {
                   editor.CorpTaskAccessProfiles = new BindingList();
                }
                return;
            }
            // An unsaved profile passes -1, which BuildProfileDetails leaves out of the query.
            int prof_id = profile.CorpTaskAccessProfile_id.IsNull ? -1 : profile.CorpTaskAccessProfile_id.Value;
            profile.Details = BuildProfileDetails(prof_id);
        }

        /// <summary>
        /// Loads cumulative access rows for the account's attribute, narrowed to one profile only
        /// when its id is above zero. For example, -1 or 0 sends just securityAttribute_id. The
        /// returned list refuses new rows.
        /// </summary>
        private IExtBindingList BuildProfileDetails(int corpTaskAccessProfile_id) {
            DataFactory f = new DataFactory();
            IDictionary<string, string> args = new Dictionary<string, string>();
            if (corpTaskAccessProfile_id > 0) {
                args.Add("corpTaskAccessProfile_id", corpTaskAccessProfile_id.ToString());
            }
            args.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.Value.ToString());
            IExtBindingList list = f.GetItems(AdminTemplates.GetCorpTaskAccessTemplate(), "cumulativecorptaskaccess", args, null, true);
            list.AllowNew = false;
            return list;
        }

        /// <summary>
        /// The editor passes the chosen profile as sender; any other sender is ignored.
        /// </summary>
        private void ProfileSelectionChanged(object sender, EventArgs e) {
            if (sender is CorpTaskAccessProfile) {
                CorpTaskAccessProfile profile = (CorpTaskAccessProfile)sender;
                if (accountAttribute != null) {
                    accountAttribute.Profile = profile;
                }
            }
        }

        /// <summary>
        /// The editor passes the chosen level string as sender. Any level other than "Limited" sets
        /// the association's profile id to 0, which setupDataHierarchy also reads as no link. Users
        /// are then re-run through initHierarchy so the inherited profile is shown or hidden.
        /// "Limited" points the account at newProfile and removes the inherited entry from the
        /// list.
        /// </summary>
        private void AccessSelectionChanged(object sender, EventArgs e) {
            if (sender is String) {
                string accessLevel = (string)sender;
                accountAttribute.AccessLevel = accessLevel;
                if (accessLevel != "Limited") {
                    DataItem currentItem = currentProfile;
                    if( currentItem is SecurityAttribute_Users_CTP ) {
                        if( accessLevel == "Unspecified" ) {
                            accountAttribute.Profile = inheritedProfile;
                        } else {
                            accountAttribute.Profile = null;
                        }
                        ((SecurityAttribute_Users_CTP)currentItem).CorpTaskAccessProfile_id = 0;
                        initHierarchy(accountAttribute, (CorpTaskAccessProfile)accountAttribute.Profile);
                    } else {
                        ((SecurityAttribute_Groups_CTP)currentItem).CorpTaskAccessProfile_id = 0;
                        accountAttribute.Profile = null;
                   }
                } else {
                    accountAttribute.Profile = newProfile;
                    editor.CorpTaskAccessProfiles = ctProfiles;
                    if( inheritedProfile != null && ctProfiles.Contains( inheritedProfile ) ) {
                        ctProfiles.Remove( inheritedProfile );
                    }
                }
            }
        }

        /// <summary>
        /// The editor passes the profile to open as sender.
        /// </summary>
        private void EditProfile(object profile, EditEventArgs e) {
            EditCorpTaskAccessProfile((CorpTaskAccessProfile)profile);
        }

        /// <summary>
        /// Before save, cancels with a message when no level is chosen. It also cancels when
        /// "Limited" has no profile, or a profile without a positive id, such as the inherited or
        /// an unsaved one. For other levels it clears Profile so no profile is stored with them.
        /// </summary>
        private void ValidateAccountAssociation(object sender, ValidateEventArgs e) {
            object data = e.Data;
            if (data is IAccountSecurityAttribute) {
                IAccountSecurityAttribute x = (IAccountSecurityAttribute)data;
                if (x.AccessLevel.IsNull) {
                    MessageBox.Show("Select an access level.");
                    e.Cancel = true;
                } else if (x.AccessLevel.Value == "Limited") {
                    if (x.Profile == null) {
                        MessageBox.Show("Select a corpTask access profile to associate with this groups/user account.");
                        e.Cancel = true;
                    } else {
                        CorpTaskAccessProfile citem = (CorpTaskAccessProfile)x.Profile;
                        if (citem.CorpTaskAccessProfile_id.IsNull || citem.CorpTaskAccessProfile_id.Value <= 0) {
                            MessageBox.Show("Select a valid corpTask access profile to associate with this groups/user account.");
                            e.Cancel = true;
                        }
                    }
                } else {
                    x.Profile = null;
                }
            }
        }

        /// <summary>
        /// Steps run in order. The account attribute is written first; for a new account, the key
        /// generated by the server is read from the response. Changes are then accepted, and only
        /// for "Limited" is the association set to the chosen profile and written. Finally
        /// listeners are told the association changed, and the session is marked dirty.
        /// </summary>
        private void SaveCorpTaskAccessProfileAssociation(object sender, SaveEventArgs e) {
            object data = e.Data;
            if (data is IAccountSecurityAttribute) {
                IAccountSecurityAttribute x = (IAccountSecurityAttribute)data;
                GetAccountSecurityCorpTaskAccessProfile_id();
                CorpTaskAccessProfile ctAccessProfile = (CorpTaskAccessProfile)x.Profile;
                DataFactory f = new DataFactory();
                f.UpdateItem(acctSecurityAttrTemplate, (DataItem)x);
                if( x.SecurityAttribute_Account_id.IsNull || x.SecurityAttribute_Account_id.Value <= 0 ) {
                    // A new account has no key until this update. Reading it from the response
                    // lets the association below be linked to it, when e.Data is the
                    // accountAttribute passed to the editor.
                    x.SecurityAttribute_Account_id = Convert.ToInt32((new XmlTraverser(f.Executor.ResponseAsXmlDocument())).GetSimpleStringValue("UPDATEDIDVALUE"));
                }
                // This call is important. The previous update call does not cause an AcceptChanges on the accountAttribute.
                // This forces AcceptChanges so that the current values are save in the ChangeTable
                ((DataItem)accountAttribute).AcceptChanges();
                if (x.AccessLevel.IsNull == false ) {  // Should always be the case.  This check needed to be safe.
                    if (x.AccessLevel.Value == "Limited") {
                        // Validation has already required a saved profile for "Limited", so
                        // ctAccessProfile is set here.
                        InitAccountSecurityCorpTaskAccessProfileForUpdate(ctAccessProfile.CorpTaskAccessProfile_id, accountAttribute.SecurityAttribute_Account_id);
                        DataFactory f1 = new DataFactory();
                        f1.UpdateItem(acctSecurityCorpTaskAccessAttrTemplate, currentProfile);
                    }
                }
                UIObject.GetInstance().EventService.Publish("account_attribute_association_changed", true);
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        /// <summary>
        /// Copies the profile id, or 0 when null, and the account key into the users or groups
        /// association before it is written.
        /// </summary>
        private void InitAccountSecurityCorpTaskAccessProfileForUpdate(NullableInt32 ctProfile_id, NullableInt32 acct_secAttr_id) {
            int profile_id = ctProfile_id.IsNull ? 0 : ctProfile_id.Value;
            if (currentProfile is SecurityAttribute_Users_CTP) {
                SecurityAttribute_Users_CTP secAttr = (SecurityAttribute_Users_CTP)currentProfile;
                secAttr.CorpTaskAccessProfile_id = profile_id;
                secAttr.SecurityAttribute_Users_id = acct_secAttr_id;
                
            } else {
                SecurityAttribute_Groups_CTP secAttr = (SecurityAttribute_Groups_CTP)currentProfile;
                secAttr.CorpTaskAccessProfile_id = profile_id;
                secAttr.SecurityAttribute_Groups_id = acct_secAttr_id;
            }
        }

        /// <summary>
        /// Returns the association's own key, read from whichever of the two record types
        /// currentProfile is.
        /// </summary>
        private NullableInt32 GetAccountSecurityCorpTaskAccessProfile_id() {
            if( currentProfile is SecurityAttribute_Users_CTP ) {
                SecurityAttribute_Users_CTP secAttr = (SecurityAttribute_Users_CTP)currentProfile;
                return secAttr.SecurityAttribute_Users_CTP_id;
            } else {
                SecurityAttribute_Groups_CTP secAttr = (SecurityAttribute_Groups_CTP)currentProfile;
                return secAttr.SecurityAttribute_Groups_CTP_id;
            }
        }

        private IExtBindingList SimpleGetAllCorpTaskAccessProfiles(SecurityAttribute securityAttribute) {
            return SimpleGetAllCorpTaskAccessProfiles( securityAttribute.SecurityAttribute_id );
        }

        /// <summary>
        /// Lists every profile whose securityAttribute_id equals the given id, using the same
        /// filter form as GetCorpTaskAccessProfiles.
        /// </summary>
        private IExtBindingList SimpleGetAllCorpTaskAccessProfiles(NullableInt32 securityAttribute_id) {
            DataFactory f = new DataFactory();
            IExtBindingList res =
                f.GetItems(ctProfileTemplate, null, "securityAttribute_id$" + SearchCondition.equals + "$" + securityAttribute_id.Value, true);
            return res;
        }

        /// <summary>
        /// Sends the profile as a single update request to the named server object, then accepts
        /// local changes. It hands the resulting id back to the form through e.Id, and publishes
        /// the change so Notify reloads the browser. Data of any other kind cancels the save.
        /// </summary>
        private void SaveCorpTaskAccessProfile(object sender, SaveEventArgs e) {
            object data = e.Data;
            if (data is CorpTaskAccessProfile) {
                DataFactory dataFactory = new DataFactory();
                ChangeRequest cr = new ChangeRequest();
                cr.AddRequest((DataItem)data, ChangeRequest_Type.Update);
                dataFactory.ChangeItems(cr, "com.norlania.servlets.WizardsServlet");
                cr.AcceptChanges();
                e.Id = ((CorpTaskAccessProfile)data).CorpTaskAccessProfile_id.Value;
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                SessionState.GetInstance().SessionDataChanged = true;
            } else {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The browser must pass a NewSecurityAttributeEventArgs; the cast fails for any other
        /// NewEventArgs.
        /// </summary>
        public void NewCorpTaskAccessProfile(object sender, NewEventArgs e ) {
            NewSecurityAttributeEventArgs nsa = (NewSecurityAttributeEventArgs)e;
            NewCorpTaskAccessProfile((int)nsa.SecurityAttribute.SecurityAttribute_id);
        }

        /// <summary>
        /// Creates an unsaved profile tied to the attribute. Its details come from the attribute
        /// alone, since there is no profile id yet, and it opens in the details form.
        /// </summary>
        public void NewCorpTaskAccessProfile(int securityAttribute_id) {
            DataFactory dataFactory = new DataFactory();
            CorpTaskAccessProfile profile = (CorpTaskAccessProfile)(dataFactory.CreateItem(ctProfileTemplate));
            profile.SecurityAttribute_id = securityAttribute_id;
            BuildDetails(profile);
            InvokeDetailsForm(profile);             
        }

        public void EditCorpTaskAccessProfile(object sender, EditEventArgs e) {
            EditCorpTaskAccessProfile((CorpTaskAccessProfile)e.Data);
        }

        /// <summary>
        /// Details are reloaded each time, so the form shows current cumulative access for the
        /// profile.
        /// </summary>
        public void EditCorpTaskAccessProfile(CorpTaskAccessProfile profile) {
            if (profile.CorpTaskAccessProfile_id.IsNull) {
                if( profile.SecurityAttribute_id.IsNull ) {
                    NewCorpTaskAccessProfile((int)profile.SecurityAttribute_id);  
               }
            }
            BuildDetails(profile);
            InvokeDetailsForm(profile);           
        }

        /// <summary>
        /// Publishes the change even when the inner call refused or was declined, so the browser
        /// reloads either way.
        /// </summary>
        public void DeleteCorpTaskAccessProfile(object sender, DeleteEventArgs e) {
            DataItem dataItem = (DataItem)e.Data;
            if (dataItem is CorpTaskAccessProfile) {
                CorpTaskAccessProfile profile = (CorpTaskAccessProfile)(e.Data);
                DeleteCorpTaskAccessProfile(profile);
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        /// <summary>
        /// Refuses null or unsaved profiles. It asks for confirmation, and a No answer leaves the
        /// record; otherwise the profile is deleted on the server by its id.
        /// </summary>
        private void DeleteCorpTaskAccessProfile(CorpTaskAccessProfile profile) {
            if (profile == null || profile.CorpTaskAccessProfile_id.IsNull || (int)profile.CorpTaskAccessProfile_id <= 0) {
                MessageBox.Show("Select a valid database access profile for deletion.");
                return;
            }
            DialogResult mbYes = ZenvitiaMessageBox.ShowDialog("This will delete the selected Wizard Access Profile record and all the associated Wizard Access records from the database.  Continue?", "Confirmation", MessageBoxButtons.YesNo);
            if (mbYes == DialogResult.No) {
                return;
            } else {
                DataFactory f = new DataFactory();
                f.DeleteItem(ctProfileTemplate, profile.CorpTaskAccessProfile_id.Value.ToString());
            }                       
        }

        /// <summary>
        /// Like BuildProfileDetails, but takes the attribute id from the profile itself and
        /// disables placeholder rows. A profile id of -1 or 0 queries by attribute only.
        /// </summary>
        private void BuildDetails(CorpTaskAccessProfile profile) {
            DataFactory dataFactory = new DataFactory();
            dataFactory.CreateDummyItem = false;
            IDictionary<string, string> args = new Dictionary<string, string>();
            int prof = (profile.CorpTaskAccessProfile_id.IsNull) ? -1 : profile.CorpTaskAccessProfile_id.Value;
            if (prof > 0) {
                args.Add("corpTaskAccessProfile_id", prof.ToString());
            }
            args.Add("securityAttribute_id", profile.SecurityAttribute_id.Value.ToString());
            IExtBindingList details = dataFactory.GetItems(AdminTemplates.GetCorpTaskAccessTemplate(),
                "cumulativecorptaskaccess", args, null, true);
            details.AllowNew = false;
            profile.Details = details;
        }

        /// <summary>
        /// Creates and shows a details form with the profile's name, a summary docklet, and an editor.
        /// The profile description and access right details can be edited here.
        /// </summary>
        /// <param name="profile">The profile to edit.</param>
        private void InvokeDetailsForm(CorpTaskAccessProfile profile) {
            // An unnamed profile is captioned "New Profile" in the window title and the
            // breadcrumb.
            string caption = profile.Description.IsNull ? "New Profile" : profile.Description.Value;
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + caption;
            DetailsForm df = new DetailsForm();
            df.Text = caption;
            // Only a saved profile has an id for the summary tab, so new profiles show the editor
            // tab alone.
            if (!profile.CorpTaskAccessProfile_id.IsNull) {
                CorpTaskAccessProfileSummaryDocklet docklet = new CorpTaskAccessProfileSummaryDocklet();
                docklet.CorpTaskAccessProfile_id = profile.CorpTaskAccessProfile_id.Value;
                df.AddTab(docklet);
            }
            CorpTaskAccessProfileEditor editor = new CorpTaskAccessProfileEditor();
            editor.Data = profile;
            editor.AvailableRights = availableAccessRights;
            editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateCorpTaskAccessProfile);
            editor.OnSave += new EventHandler<SaveEventArgs>(SaveCorpTaskAccessProfile);
            editor.ToggleAccessLevel += new EventHandler<EditEventArgs>(ToggleAccessLevel);
            df.AddTab(editor);
            // Modal: returns once the form is closed, after any save done through
            // SaveCorpTaskAccessProfile.
            df.ShowDialog();
        }

        /// <summary>
        /// Cycles one task access row through ToggleAccess. A null level is sent as "", which gives
        /// "Unlimited".
        /// </summary>
        private void ToggleAccessLevel(object sender, EditEventArgs e) {
            DataItem dataItem = (DataItem)e.Data;
            if (dataItem is CorpTaskAccess) {
                CorpTaskAccess corpTaskAccess = (CorpTaskAccess)dataItem;
                string newAccessLevel = ToggleAccess(corpTaskAccess.AccessLevel.IsNull ? "" : corpTaskAccess.AccessLevel.Value);
                corpTaskAccess.AccessLevel = newAccessLevel;
            }
        }

        private void ValidateCorpTaskAccessProfile(object sender, ValidateEventArgs e) {
            object data = e.Data;
            if (data is CorpTaskAccessProfile) {
                CorpTaskAccessProfile profile = (CorpTaskAccessProfile)data;
                // Rejects an empty description and the placeholder text, so a profile is never
                // saved under the picker's label.
                if (profile.Description.IsNull || profile.Description.IsEmpty || profile.Description.Value == "<<Create new profile>>") {
                    MessageBox.Show("Enter a description for the database access profile record.");
                    e.Cancel = true;
                }
            }
        }
   
        /// <summary>
        /// Asks for a description for the copy, then has the server copy the selected profile under
        /// that name. It checks the server status and publishes the source profile, so Notify
        /// reloads that profile's attribute list, now including the copy.
        /// </summary>
        public void CopyCorpTaskAccessProfile(object sender, CopyEventArgs e) {
            object data = e.Data;
            if (data is CorpTaskAccessProfile) {
                CorpTaskAccessProfile profile = (CorpTaskAccessProfile)data;
                if (profile == null) {
                    MessageBox.Show("Select a profile to copy.");
                    return;
                }
                CorpTaskAccessProfileCopy dlg = new CorpTaskAccessProfileCopy();
                // Any result other than OK abandons the copy without contacting the server.
                if (dlg.ShowDialog() != DialogResult.OK) {
                    return;
                }
                ServerLogicExecutor srvLogicExecutor = new ServerLogicExecutor();
                srvLogicExecutor.ServerCommand = "corptaskaccessprofilecopy";
                srvLogicExecutor.ServerSideObject = "com.norlania.servlets.WizardsServlet";
                srvLogicExecutor.AddServerParam("corpTaskAccessProfile_id", profile.CorpTaskAccessProfile_id.Value.ToString());
                srvLogicExecutor.AddServerParam("newDescription", dlg.Description);
                srvLogicExecutor.Execute();
                srvLogicExecutor.ProcessServerStatus();
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }      
    }
}
