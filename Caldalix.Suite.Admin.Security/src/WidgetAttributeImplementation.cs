/*
 * Supplies the widget-access part of account security administration: for a user or group security
 * attribute it builds the access-level editor, the grid of profiles tied to the attribute, and the
 * dialog used to create, edit, copy and delete widget access profiles. The
 * AccountSecurityAttribute property must be set first, because it fills the account id, the
 * description and the two data templates that the load and save methods depend on.
 * GetAccountAccessEditor loads the attribute's profiles and the account's association record into
 * shared fields (oaProfiles, currentProfile, inheritedProfile), links the chosen profile to the
 * attribute, and wires editor events back to handlers for access level, profile selection,
 * validation and save. Profile saves, copies and deletes publish "profile_properties_changed",
 * which this object also receives so it can reload its browser.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
    /// <summary>
    /// This class implements the IAccountAttributeImplementation interface to be able to
    /// provide a custom editor for configuring lists/user access as relating to this attribute.
    /// </summary>
    public class WidgetAttributeImplementation :
        IAccountAttributeImplementation, IEventSink
    {
        /// <summary>
        /// Attribute being configured; the local variables of the same name in the validate and
        /// save handlers hide this field and refer to the event data instead.
        /// </summary>
        private IAccountSecurityAttribute accountAttribute = null;
        private AccountWidgetAccessProfileEditor editor = null;
        /// <summary>
        /// Stays -1 until the AccountSecurityAttribute setter copies the account id; it keys the
        /// association query and the inherited-details query.
        /// </summary>
        private int account_id = -1;
        private string accountDescription = null;
        /// <summary>
        /// Account-to-profile association record (SecurityAttribute_Users_WP or
        /// SecurityAttribute_Groups_WP) loaded by GetAccountAccessEditor; the access handlers
        /// change it and the save handler writes it back.
        /// </summary>
        private DataItem currentProfile = null;
        /// <summary>
        /// Template for updating the attribute record itself, picked per user or group in the
        /// setter.
        /// </summary>
        private DataTemplate acctSecurityAttrTemplate = null;
        /// <summary>
        /// Template for reading and writing the association record, also picked per user or group
        /// in the setter.
        /// </summary>
        private DataTemplate acctSecurityWidgetAccessAttrTemplate = null;
        private WidgetAccessProfile newProfile = null;
        /// <summary>
        /// Built only for user accounts in GetWidgetAccessProfiles; it is added to oaProfiles while
        /// the access level is "Unspecified" and removed when the level changes.
        /// </summary>
        private WidgetAccessProfile inheritedProfile = null;
        /// <summary>
        /// Profiles of the current security attribute; the same list object is handed to the
        /// editor, so Add and Remove on it change what the editor holds.
        /// </summary>
        private IExtBindingList oaProfiles = null;
        /// <summary>
        /// Order matters: ToggleAccess cycles through these values in this order.
        /// </summary>
        private string[] accessLevelOptions = { "Unlimited", "Limited", "Unspecified" };

        // Access rights available are Allow, Deny, Unknown
        private NullableString[] availableAccessRights = 
            { "Allow", "Deny", "Unknown" };

        /// <summary>
        /// Template for profile reads, creates and deletes on the browser path.
        /// </summary>
        private DataTemplate oaProfileTemplate = null;
        /// <summary>
        /// Set by GetAttributeDetailsUI; while it is null, Notify has nothing to refresh.
        /// </summary>
        private WidgetAccessProfileBrowser oaProfileBrowser = null;

        /// <summary>
        /// Subscribes at construction, so any instance receives profile change events even before a
        /// browser exists.
        /// </summary>
        public WidgetAttributeImplementation()
        {
            oaProfileTemplate = AdminTemplates.GetWidgetAccessProfileTemplate();
            UIObject.GetInstance().EventService.Subscribe("profile_properties_changed", this, true);
        }

        /// <summary>
        /// Finalizer that drops the bookmark and the subscription; it runs only when the garbage
        /// collector finalizes the instance, not at a fixed point.
        /// </summary>
        ~WidgetAttributeImplementation()
        {
            UIObject.GetInstance().RemoveBookmark(this);
            UIObject.GetInstance().EventService.Unsubscribe("profile_properties_changed", this);
        }

        #region properties
        public NullableString[] AvailableAccessRights
        {
            get { return availableAccessRights; }
        }
        #endregion properties

        /// <summary>
        /// Reacts only to "profile_properties_changed" with a WidgetAccessProfile as data and a
        /// browser present, reloading the browser for that profile's security attribute so saves,
        /// copies and deletes show up; any other event or data is ignored.
        /// </summary>
        public void Notify(object eventObj, object eventData)
        {
            if (eventObj.Equals("profile_properties_changed"))
            {
                WidgetAccessProfile profile = eventData as WidgetAccessProfile;
                if (oaProfileBrowser != null && profile != null)
                {
                    oaProfileBrowser.Data = SimpleGetAllWidgetAccessProfiles(profile.SecurityAttribute_id);
                }
            }
        }

        #region IAccountAttributeImplementation Members

        public IAccountSecurityAttribute AccountSecurityAttribute
        {
            get { return accountAttribute; }
            // Besides storing the value, derives the account id (Account_id must hold a value), a
            // description that is empty when null, and both templates; any attribute that is not
            // SecurityAttribute_Users gets the group templates. Setting null leaves the previously
            // derived values in place.
            set
            {
                accountAttribute = value;
                if (accountAttribute != null)
                {
                    account_id = accountAttribute.Account_id.Value;
                    accountDescription = (accountAttribute.AccountDescription.IsNull) ? "" : accountAttribute.AccountDescription.Value;
                    acctSecurityAttrTemplate = (accountAttribute is SecurityAttribute_Users) ?
                        AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();
                    acctSecurityWidgetAccessAttrTemplate = (accountAttribute is SecurityAttribute_Users) ?
                        AdminTemplates.GetSecurityAttribute_Users_WPTemplate() : AdminTemplates.GetSecurityAttribute_Groups_WPTemplate();
                }
            }
        }

        public string[] AccessLevelOptions
        {
            get { return accessLevelOptions; }
        }

        public Image Image
        {
            // Builds a new Bitmap from the embedded resource on every read, so each caller gets
            // its own image.
            get { return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Security.widgetaccess.jpg")); }
        }
        #endregion


        #region public methods
        /// <summary>
        /// Builds the access editor for the current attribute, and must be called after
        /// AccountSecurityAttribute is set.
        /// </summary>
        public AdminEditor GetAccountAccessEditor()
        {
            // Profiles load first because GetWidgetAccessProfiles also builds inheritedProfile,
            // which setupDataHierarchy may select.
            oaProfiles = GetWidgetAccessProfiles();
            currentProfile = GetAccountSecurityWidgetAccessProfile();

            // Runs while editor may still be null, so initHierarchy's updates to
            // editor.WidgetAccessProfiles are skipped here; the list is assigned to the editor
            // below instead.
            setupDataHierarchy(oaProfiles, currentProfile);

            // Only the user editor raises OnAccessLevelChanged, which is answered by a server-side
            // cumulative access calculation.
            if (accountAttribute is SecurityAttribute_Users)
            {
                editor = new UserWidgetAccessProfileEditor();
                ((UserWidgetAccessProfileEditor)editor).OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
            }
            else
            {
                editor = new AccountWidgetAccessProfileEditor();
            }

            editor.AccountDescription = accountDescription;
            editor.Data = accountAttribute;
            editor.WidgetAccessProfiles = oaProfiles;
            editor.AccessOptions = accessLevelOptions;
            ((DataItem)accountAttribute).AcceptChanges();

            // Handlers are attached after the data is assigned, so setting the editor's data does
            // not go through these callbacks.
            editor.OnSave += new EventHandler<SaveEventArgs>(SaveWidgetAccessProfileAssociation);
            editor.OnProfileSelectionChanged += new EventHandler(ProfileSelectionChanged);
            editor.OnAccessSelectionChanged += new EventHandler(AccessSelectionChanged);
            editor.OnEditProfile += new EventHandler<EditEventArgs>(EditProfile);
            editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateAccountAssociation);
            // PrepareForDisplay comes last, once data, profiles, options and handlers are all in
            // place.
            editor.PrepareForDisplay();

            // Records the current trail for this object; InvokeDetailsForm later builds its
            // breadcrumb from this bookmark.
            UIObject.GetInstance().BookmarkTrail(this);
            return editor;
        }

        /// <summary>
        /// Asks the server for the user's cumulative level as it would be with the given override,
        /// sending user id, security attribute id, the override and, when present, the program id;
        /// the result is read from the first returned item.
        /// </summary>
        public string CalculateCumulativeAccessLevel(string overrideAccessLevel)
        {
            DataFactory factory = new DataFactory();
            IDictionary<string, string> args = new Dictionary<string, string>();
            args.Add("user_id", accountAttribute.Account_id.Value.ToString());
            args.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.ToString());
            args.Add("overrideAccessLevel", overrideAccessLevel);
            if (accountAttribute.SecurityAttribute.Program_id.IsNotNull)
            {
                args.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
            }

            IList data = factory.GetItems(
                AdminTemplates.GetSecurityAttribute_UsersTemplate(),
                args);

            // A null or empty reply shows a message and returns an empty string instead of a
            // level, so callers must accept "".
            if (data == null || data.Count == 0)
            {
                MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
                return "";
            }

            // Only the first item is read; any further items are ignored.
            IEnumerator enumerator = data.GetEnumerator();
            enumerator.MoveNext();
            SecurityAttribute_Users securityAttribute = (SecurityAttribute_Users)enumerator.Current;
            return securityAttribute.CumulativeAccessLevel.Value;

        }

        /// <summary>
        /// Adapter for the user editor's event: it writes the calculated level into the event args,
        /// which is how the editor receives the result.
        /// </summary>
        public void UserOverrideAccessLevelChanged(int user_id, int attribute_id, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
        {
            e.CumulativeAccessLevel = CalculateCumulativeAccessLevel(overrideAccessLevel);
        }

        /// <summary>
        /// Builds the grid of profiles for a security attribute and keeps it in oaProfileBrowser so
        /// Notify can reload it after changes.
        /// </summary>
        public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute)
        {
            // Bookmarked before any profile form opens, so InvokeDetailsForm can build its
            // breadcrumb from this point.
            UIObject.GetInstance().BookmarkTrail(this);

            oaProfileBrowser = new WidgetAccessProfileBrowser();
            oaProfileBrowser.Data = SimpleGetAllWidgetAccessProfiles(securityAttribute);
            oaProfileBrowser.SecurityAttribute = securityAttribute;

            oaProfileBrowser.OnEdit += new EventHandler<EditEventArgs>(EditWidgetAccessProfile);
            oaProfileBrowser.OnNew += new EventHandler<NewEventArgs>(NewWidgetAccessProfile);
            oaProfileBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyWidgetAccessProfile);
            oaProfileBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteWidgetAccessProfile);

            return oaProfileBrowser;
        }

        /// <summary>
        /// Only "Limited" blocks carrying; every other value, including null, returns true.
        /// </summary>
        public bool AllowCarry(string overrideAccess)
        {
            // Exception for "Limited" access.  Profile cannot be 
            // carried upwards.
            if (overrideAccess == "Limited")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only moving to "Limited" requires the editor, because that level alone needs a specific
        /// profile.
        /// </summary>
        public bool NeedInvokeEditor(string newAccessLevel)
        {
            return (newAccessLevel == "Limited");
        }

        public string ToggleAccess(string currentAccessLevel)
        {
            // Rotate access level if the current value
            // is valid.  Otherwise, the toggle resets to the first option
            int accessIndex = 0;
            // Example: "Unlimited" at index 0 gives (0+1)%3 = 1, "Limited"; "Unspecified" at index
            // 2 gives (2+1)%3 = 0, "Unlimited". A value not in the list leaves accessIndex at 0
            // and also yields "Unlimited".
            for (int i = 0; i < accessLevelOptions.Length; i++)
            {
                if (accessLevelOptions[i] == currentAccessLevel)
                {
                    accessIndex = (i + 1) % accessLevelOptions.Length;
                    break;
                }
            }
            return accessLevelOptions[accessIndex];
        }

        public bool IsConfigurationComplete()
        {
            // Any level other than "Limited" needs no profile, so the configuration counts as
            // complete.
            if (((NullableBoolean)(accountAttribute.AccessLevel != (NullableString)"Limited")))
            {
                return true;
            }
            else
            {
                // A cached yes or no answers straight away; any other value falls through to a
                // server lookup.
                if (accountAttribute.HasProfileAssociation == AssociatedWithProfile.yes)
                {
                    return true;
                }
                else if (accountAttribute.HasProfileAssociation == AssociatedWithProfile.no)
                {
                    return false;
                }
            }

            // Loads the association record and caches the result in HasProfileAssociation, so
            // later calls take the cached branch above.
            bool hasProfileAssociation = false;
            DataItem profile = GetAccountSecurityWidgetAccessProfile();

            // We are walking the cases of an attribute and checking if there is a profile
            // association.  If so, the user profile config is complete, return true.
            if (profile is SecurityAttribute_Users_WP)
            {
                // Complete only when the association record names a profile id.
                hasProfileAssociation = (((SecurityAttribute_Users_WP)profile).WidgetAccessProfile_id.IsNotNull);
            }
            else
            {
                // Any record that is not a user association is handled as a group association.
                hasProfileAssociation = (((SecurityAttribute_Groups_WP)profile).WidgetAccessProfile_id.IsNotNull);
            }

            // Results have been determined.  Cache the value for future reference.
            accountAttribute.HasProfileAssociation = (!hasProfileAssociation) ? AssociatedWithProfile.no : AssociatedWithProfile.yes;
            return hasProfileAssociation;
        }
        #endregion public methods


        #region private methods

        /// <summary>
        /// Fetches the account's association record by account id and type ("user" or "groups"),
        /// adding the program id when the attribute has one. When the server returns nothing, a
        /// blank item from the same template is returned instead of null, so a new association can
        /// be filled in and saved.
        /// </summary>
        private DataItem GetAccountSecurityWidgetAccessProfile()
        {
            DataFactory factory = new DataFactory();
            IDictionary<string, string> args = new Dictionary<string, string>();
            args.Add("account_id", account_id.ToString());
            args.Add("accountType", (accountAttribute is SecurityAttribute_Users) ? "user" : "groups");

            if (accountAttribute.SecurityAttribute.Program_id.IsNotNull)
            {
                args.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
            }

            DataItem profile = factory.GetItem(acctSecurityWidgetAccessAttrTemplate, "widgetaccessprofileassociationforaccount", args, null, true);

            if (profile == null)
            {
                profile = factory.CreateItem(acctSecurityWidgetAccessAttrTemplate);
            }
            
            return profile;
        }
        
        /// <summary>
        /// Loads the profiles whose securityAttribute_id equals the current attribute's id, with
        /// dummy items turned off. For user accounts it also builds inheritedProfile, whose details
        /// come from the inherited cumulative calculation for the user and optional program. That
        /// profile is not put in the returned list here; initHierarchy adds it when the level is
        /// "Unspecified".
        /// </summary>
        private BindingList GetWidgetAccessProfiles()
        {
            DataFactory factory = new DataFactory();
            factory.CreateDummyItem = false;

            IList data = factory.GetItems(AdminTemplates.GetWidgetAccessProfileTemplate(), null,
                "securityAttribute_id$" + SearchCondition.equals + "$" +
                accountAttribute.SecurityAttribute_id.ToString(), true);

            if (accountAttribute is SecurityAttribute_Users)
            {
                WidgetAccessProfile profile = (WidgetAccessProfile)factory.CreateItem(AdminTemplates.GetWidgetAccessProfileTemplate());
                profile.SecurityAttribute_id = accountAttribute.SecurityAttribute_id;
                profile.Description = "Inherited Profile";
                DataFactory factory2 = new DataFactory();

                IDictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("user_id", account_id.ToString());
                if (accountAttribute.SecurityAttribute.Program_id.IsNotNull)
                { 
                    dict.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
                }

                profile.Details = factory2.GetItems(AdminTemplates.GetWidgetAccessTemplate(), "inheritedcumulativewidgetaccesscalculator", dict, null, false);
                // The inherited details are marked as not accepting new rows.
                profile.Details.AllowNew = false;
                inheritedProfile = profile;
            }
            // The cast requires the factory to have returned a BindingList.
            return (BindingList)data;
        }

        /// <summary>
        /// Works out which profile the account currently uses and hands it to initHierarchy;
        /// nothing happens when there is no association record.
        /// </summary>
        private void setupDataHierarchy(IList oaProfiles, DataItem accountOAProfile)
        {
            if (accountOAProfile == null)
            {
                return;
            }

            int oaProfile_id = -1;

            if (accountAttribute is SecurityAttribute_Users)
            {
                SecurityAttribute_Users_WP profile = (SecurityAttribute_Users_WP)accountOAProfile;
                // A missing profile id becomes -1, which means no profile is assigned yet.
                oaProfile_id = (profile.WidgetAccessProfile_id.IsNotNull) ? profile.WidgetAccessProfile_id.Value : -1;

                // A blank association gets the account link id filled in, so a later save ties it
                // to this account.
                if (profile.SecurityAttribute_Users_id.IsNull)
                {
                    profile.SecurityAttribute_Users_id = accountAttribute.SecurityAttribute_Account_id;
                }
            }
            else
            {
                SecurityAttribute_Groups_WP profile = (SecurityAttribute_Groups_WP)accountOAProfile;
                oaProfile_id = (profile.WidgetAccessProfile_id.IsNotNull) ? profile.WidgetAccessProfile_id.Value : -1;

                if (profile.SecurityAttribute_Groups_id.IsNull)
                {
                    profile.SecurityAttribute_Groups_id = accountAttribute.SecurityAttribute_Account_id;
                }
            }

            IEnumerator enumerator = oaProfiles.GetEnumerator();
            WidgetAccessProfile profileCandidate = null;

            // The search runs only for a positive id and stops at the first profile with a
            // matching id; when no profile matches, profileCandidate stays null.
            while (oaProfile_id > 0 && enumerator.MoveNext())
            {
                WidgetAccessProfile candidate = (WidgetAccessProfile)enumerator.Current;
                if (candidate.WidgetAccessProfile_id.IsNotNull)
                {
                    if (candidate.WidgetAccessProfile_id.Value == oaProfile_id)
                    {
                        profileCandidate = candidate;
                        break;
                    }
                }
            }

            // if the id = -1, the user's or group's profile is not set yet.

            if (oaProfile_id <= 0)
            {
                if (accountAttribute is SecurityAttribute_Users)
                {
                    // A user whose level is "Unspecified" takes the inherited profile; every other
                    // unassigned case falls back to the newProfile field.
                    if (accountAttribute.AccessLevel.IsNotNull && accountAttribute.AccessLevel.Value == "Unspecified")
                        profileCandidate = inheritedProfile;
                    else
                        profileCandidate = newProfile;
                }
                else
                {
                    profileCandidate = newProfile;
                }
            }

            initHierarchy(accountAttribute, profileCandidate);
        }

        /// <summary>
        /// Attaches the chosen profile to the attribute and loads its details. The attribute keeps
        /// the profile only at "Limited" and otherwise gets null; a user at "Unspecified" instead
        /// gets the inherited profile, which is also appended to oaProfiles.
        /// </summary>
        private void initHierarchy(IAccountSecurityAttribute accountSecAttribute,
            WidgetAccessProfile profile)
        {
            accountSecAttribute.Profile = (profile == null || accountSecAttribute.AccessLevel.IsNull || accountSecAttribute.AccessLevel.Value != "Limited") ?
                null : profile;

            // if we have a pointer to the inherited profile, this MUST BE A USER. Groups do not
            // inherit from other groups.
            if (accountSecAttribute is SecurityAttribute_Users)
            {
                if (accountSecAttribute.AccessLevel.IsNotNull && accountSecAttribute.AccessLevel.Value == "Unspecified")
                {
                    accountSecAttribute.Profile = inheritedProfile;
                    // The inherited profile is appended on each call that reaches this branch, and
                    // the editor, when present, is given the list again.
                    oaProfiles.Add(inheritedProfile);
                    if (editor != null)
                    {
                        editor.WidgetAccessProfiles = oaProfiles;
                    }
                    return;
                }
            }

            // For every other level the inherited profile is removed from the shared list so it
            // cannot be chosen.
            if (inheritedProfile != null && oaProfiles.Contains(inheritedProfile))
            {
                oaProfiles.Remove(inheritedProfile);
            }

            // With no profile the editor, when present, gets a new empty list, and no details are
            // fetched.
            if (profile == null)
            {
                if (editor != null)
                {
                    editor.WidgetAccessProfiles = new BindingList();
                }
                return;
            }

            // A profile without an id is passed on as -1, so the details request goes out without
            // a profile id.
            int profile_id = (profile.WidgetAccessProfile_id.IsNull) ? -1 : profile.WidgetAccessProfile_id.Value;

            // Fetching the OA Access Details
            profile.Details = BuildProfileDetails(profile_id);
        }

        /// <summary>
        /// Requests the "cumulativewidgetaccess" rows for the current security attribute, adding
        /// widgetAccessProfile_id only when the id is positive. The returned list is marked as not
        /// accepting new rows.
        /// </summary>
        private IExtBindingList BuildProfileDetails(int widgetAccessProfile_id)
        {
            DataFactory factory = new DataFactory();
            IDictionary<string, string> param = new Dictionary<string, string>();

            // Passing the target OA Profile id
            if (widgetAccessProfile_id > 0)
            {
                param.Add("widgetAccessProfile_id", widgetAccessProfile_id.ToString());
            }
            // SecurityAttribute_id must hold a value here.
            param.Add("securityAttribute_id", (accountAttribute.SecurityAttribute_id.Value).ToString());

            IExtBindingList details = factory.GetItems(AdminTemplates.GetWidgetAccessTemplate(), "cumulativewidgetaccess", param, null, true);
            details.AllowNew = false;

            return details;
        }

        /// <summary>
        /// The editor passes the selected profile itself as sender; any other sender is ignored.
        /// </summary>
        private void ProfileSelectionChanged(object sender, System.EventArgs e)
        {
            if (sender is WidgetAccessProfile)
            {
                WidgetAccessProfile profile = (WidgetAccessProfile)sender;
                if (accountAttribute != null)
                {
                    accountAttribute.Profile = profile;
                }
            }
        }

        /// <summary>
        /// The editor passes the new level string as sender. For any level other than "Limited" the
        /// association's profile id is set to 0 and the attribute loses its profile, except that a
        /// user at "Unspecified" gets the inherited profile. "Limited" takes the newProfile field
        /// and removes the inherited profile.
        /// </summary>
        private void AccessSelectionChanged(object sender, System.EventArgs e)
        {
            if (sender is String)
            {
                string currentAccessLevel = (string)sender;
                accountAttribute.AccessLevel = (NullableString)currentAccessLevel;

                if (currentAccessLevel != "Limited")
                {
                    if (currentProfile is SecurityAttribute_Users_WP)
                    {
                        if (currentAccessLevel == "Unspecified")
                        {
                            accountAttribute.Profile = inheritedProfile;
                        }
                        else
                        {
                            accountAttribute.Profile = null;
                        }
                        ((SecurityAttribute_Users_WP)currentProfile).WidgetAccessProfile_id = 0;
                        // initHierarchy adds the inherited profile to the list for "Unspecified"
                        // and removes it for other levels, keeping the editor's choices in step.
                        initHierarchy(accountAttribute, (WidgetAccessProfile)accountAttribute.Profile);
                    }
                    else
                    {
                        ((SecurityAttribute_Groups_WP)currentProfile).WidgetAccessProfile_id = 0;
                        accountAttribute.Profile = null;
                    }
                }
                else
                {
                    accountAttribute.Profile = newProfile;
                    // The editor gets the same list object, so the removal just below also changes
                    // what the editor holds.
                    editor.WidgetAccessProfiles = oaProfiles;

                    if (inheritedProfile != null && oaProfiles.Contains(inheritedProfile))
                    {
                        oaProfiles.Remove(inheritedProfile);
                    }
                }
            }
        }

        /// <summary>
        /// The editor passes the profile as sender, not inside the event args.
        /// </summary>
        private void EditProfile(object profile, EditEventArgs e)
        {
            EditWidgetAccessProfile((WidgetAccessProfile)profile);
        }

        /// <summary>
        /// Checks the attribute before save: a null level cancels; "Limited" requires a profile
        /// with a positive id; any other level has its profile cleared, so none is kept for
        /// unlimited or unspecified access.
        /// </summary>
        private void ValidateAccountAssociation(object sender,
                       ValidateEventArgs e)
        {
            object obj = (object)e.Data;
            if (obj is IAccountSecurityAttribute)
            {
                IAccountSecurityAttribute accountAttribute = (IAccountSecurityAttribute)obj;
                if (accountAttribute.AccessLevel.IsNull)
                {
                    MessageBox.Show("Select an access level.");
                    e.Cancel = true;
                }
                else if (accountAttribute.AccessLevel.Value == "Limited")
                {
                    if (accountAttribute.Profile == null)
                    {
                        MessageBox.Show("Select a widget access profile to associate with this groups/user account.");
                        e.Cancel = true;
                    }
                    else
                    {
                        WidgetAccessProfile profile = (WidgetAccessProfile)accountAttribute.Profile;
                        if (profile.WidgetAccessProfile_id.IsNull || profile.WidgetAccessProfile_id.Value <= 0)
                        {
                            MessageBox.Show("Select a valid widget access profile to associate with this groups/user account.");
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    accountAttribute.Profile = null;
                }
            }
        }

        /// <summary>
        /// Saves the attribute record and, for "Limited", the association record; the order matters
        /// because the association needs the attribute's link id.
        /// </summary>
        private void SaveWidgetAccessProfileAssociation(object sender,
            SaveEventArgs e)
        {
            object obj = (object)e.Data;
            if (obj is IAccountSecurityAttribute)
            {
                IAccountSecurityAttribute accountAttribute = (IAccountSecurityAttribute)obj;

                NullableInt32 currentProfile_id = GetAccountSecurityWidgetAccessProfile_id();
                WidgetAccessProfile profile = (WidgetAccessProfile)accountAttribute.Profile;

                DataFactory factory = new DataFactory();
                // The attribute record is written first; for a new record the link id comes from
                // this update's response.
                factory.UpdateItem(acctSecurityAttrTemplate, (DataItem)accountAttribute);
                
                // A missing or non-positive link id means the record was new, so the id is read
                // from the "UPDATEDIDVALUE" element of the server response.
                if (accountAttribute.SecurityAttribute_Account_id.IsNull
                    || accountAttribute.SecurityAttribute_Account_id.Value <= 0)
                {
                    accountAttribute.SecurityAttribute_Account_id = Convert.ToInt32(
                        new XmlTraverser(factory.Executor.ResponseAsXmlDocument()).GetSimpleStringValue("UPDATEDIDVALUE"));
                }

                ((DataItem)this.accountAttribute).AcceptChanges();

                // Only "Limited" writes the association record; profile must then be non-null,
                // which ValidateAccountAssociation checks before save.
                if (accountAttribute.AccessLevel.IsNotNull && accountAttribute.AccessLevel.Value == "Limited")
                {
                    NullableInt32 oaProfile_id = profile.WidgetAccessProfile_id;
                    NullableInt32 acct_secAttr_id = this.accountAttribute.SecurityAttribute_Account_id;
                    InitAccountSecurityWidgetAccessProfileForUpdate(
                        oaProfile_id,
                        acct_secAttr_id);

                    DataFactory secAttrFactory = new DataFactory();
                    secAttrFactory.UpdateItem(acctSecurityWidgetAccessAttrTemplate,
                        this.currentProfile);
                }

                // Publishes the association change and flags the session data as changed.
                UIObject.GetInstance().EventService.Publish("account_attribute_association_changed", true);
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        /// <summary>
        /// Copies the profile id and account link id into the loaded association record before it
        /// is updated; a null profile id is stored as 0.
        /// </summary>
        private void InitAccountSecurityWidgetAccessProfileForUpdate(NullableInt32 oaProfile_id, NullableInt32 acct_secAttr_id)
        {
            int profile_id = (oaProfile_id.IsNull) ? 0 : oaProfile_id.Value;

            if (currentProfile is SecurityAttribute_Users_WP)
            {
                SecurityAttribute_Users_WP profile =
                    (SecurityAttribute_Users_WP)currentProfile;

                profile.WidgetAccessProfile_id = profile_id;
                profile.SecurityAttribute_Users_id = acct_secAttr_id;
            }
            else
            {
                SecurityAttribute_Groups_WP profile =
                    (SecurityAttribute_Groups_WP)currentProfile;

                profile.WidgetAccessProfile_id = profile_id;
                profile.SecurityAttribute_Groups_id = acct_secAttr_id;
            }
        }

        /// <summary>
        /// Returns the association record's own id, not the profile id it points to.
        /// </summary>
        private NullableInt32 GetAccountSecurityWidgetAccessProfile_id()
        {
            if (currentProfile is SecurityAttribute_Users_WP)
            {
                SecurityAttribute_Users_WP profile =
                    (SecurityAttribute_Users_WP)currentProfile;
                return profile.SecurityAttribute_Users_WP_id;
            }
            else
            {
                SecurityAttribute_Groups_WP profile =
                    (SecurityAttribute_Groups_WP)currentProfile;
                return profile.SecurityAttribute_Groups_WP_id;
            }
        }

        /// <summary>
        /// Overload that reads the id from the attribute; the one below does the query.
        /// </summary>
        private IExtBindingList SimpleGetAllWidgetAccessProfiles(SecurityAttribute securityAttribute)
        {
            return SimpleGetAllWidgetAccessProfiles(securityAttribute.SecurityAttribute_id);
        }

        /// <summary>
        /// Loads all profiles whose securityAttribute_id equals the given id; the id must hold a
        /// value.
        /// </summary>
        private IExtBindingList SimpleGetAllWidgetAccessProfiles(NullableInt32 securityAttribute_id)
        {
            DataFactory factory = new DataFactory();

            IExtBindingList data = factory.GetItems(
                oaProfileTemplate,
                null,
                "securityAttribute_id$" + SearchCondition.equals + "$" + securityAttribute_id.Value,
                true);
            return data;
        }

        /// <summary>
        /// Writes the edited profile through an Update change request, accepts the changes, returns
        /// the saved id in the event args, and publishes the change so Notify reloads the browser.
        /// Any other data type cancels the save.
        /// </summary>
        private void SaveWidgetAccessProfile(object sender, SaveEventArgs e)
        {
            object obj = (object)e.Data;
            if (obj is WidgetAccessProfile)
            {
                DataFactory factory = new DataFactory();
                ChangeRequest request = new ChangeRequest();
                request.AddRequest((DataItem)obj, ChangeRequest_Type.Update);
                // Update changes are sent to the named server-side handler.
                factory.ChangeItems(request, "com.norlania.servlets.AdminServlet");
                request.AcceptChanges();
                e.Id = ((WidgetAccessProfile)obj).WidgetAccessProfile_id.Value;
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The browser must raise a NewSecurityAttributeEventArgs here; the cast fails for any
        /// other args type.
        /// </summary>
        public void NewWidgetAccessProfile(object sender, NewEventArgs e)
        {
            NewSecurityAttributeEventArgs newArgs = (NewSecurityAttributeEventArgs)e;
            NewWidgetAccessProfile(newArgs.SecurityAttribute.SecurityAttribute_id.Value);
        }

        /// <summary>
        /// Creates a blank profile for the attribute, loads its detail rows (no profile id is sent
        /// yet) and opens the details form; the local newProfile hides the field of the same name
        /// and leaves it unchanged.
        /// </summary>
        public void NewWidgetAccessProfile(int securityAttribute_id)
        {
            DataFactory factory = new DataFactory();
            WidgetAccessProfile newProfile = (WidgetAccessProfile)factory.CreateItem(oaProfileTemplate);
            newProfile.SecurityAttribute_id = securityAttribute_id;
            BuildDetails(newProfile);
            InvokeDetailsForm(newProfile);
        }

        public void EditWidgetAccessProfile(object sender, EditEventArgs e)
        {
            EditWidgetAccessProfile((WidgetAccessProfile)e.Data);
        }

        /// <summary>
        /// Loads fresh details for the profile and opens the details form for it.
        /// </summary>
        public void EditWidgetAccessProfile(WidgetAccessProfile profile)
        {
            if (profile.WidgetAccessProfile_id.IsNull && profile.SecurityAttribute_id.IsNull)
            {
                NewWidgetAccessProfile(profile.SecurityAttribute_id.Value);
            }

            // Details are reloaded from the server on each edit, replacing any held on the
            // profile.
            BuildDetails(profile);
            InvokeDetailsForm(profile);
        }

        /// <summary>
        /// Deletes the profile from the browser and then publishes the change; the event is
        /// published after the delete call returns, whether or not the user confirmed.
        /// </summary>
        public void DeleteWidgetAccessProfile(object sender, DeleteEventArgs e)
        {
            DataItem delObj = (DataItem)e.Data;
            if (delObj is WidgetAccessProfile)
            {
                WidgetAccessProfile profile = (WidgetAccessProfile)e.Data;
                DeleteWidgetAccessProfile(profile);
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        /// <summary>
        /// Refuses a null profile or one without a positive id, asks for confirmation, and deletes
        /// by id through the profile template.
        /// </summary>
        private void DeleteWidgetAccessProfile(WidgetAccessProfile profile)
        {
            if (profile == null || profile.WidgetAccessProfile_id.IsNull || profile.WidgetAccessProfile_id.Value <= 0)
            {
                MessageBox.Show("Select a valid database access profile for deletion.");
                return;
            }

            DialogResult result = ZenvitiaMessageBox.ShowDialog(
                "This will delete the selected Widget Access Profile record and all the " +
                "associated Widget Access records from the database.  Continue?",
                "Confirmation", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
            {
                return;
            }
            DataFactory factory = new DataFactory();
            factory.DeleteItem(this.oaProfileTemplate, profile.WidgetAccessProfile_id.Value.ToString());
        }

        /// <summary>
        /// Loads the "cumulativewidgetaccess" rows for the profile's own security attribute, with
        /// dummy items off and the profile id added only when positive, and stores them as the
        /// profile's details.
        /// </summary>
        private void BuildDetails(WidgetAccessProfile profile)
        {
            DataFactory factory = new DataFactory();
            factory.CreateDummyItem = false;
            IDictionary<string, string> args = new Dictionary<string, string>();

            int oaProfile_id = (profile.WidgetAccessProfile_id.IsNull) ? -1 : profile.WidgetAccessProfile_id.Value;

            if (oaProfile_id > 0)
            {
                args.Add("widgetAccessProfile_id", oaProfile_id.ToString());
            }

            args.Add("securityAttribute_id", profile.SecurityAttribute_id.Value.ToString());

            IExtBindingList details = factory.GetItems(
                AdminTemplates.GetWidgetAccessTemplate(),
                "cumulativewidgetaccess",
                args, null, true);

            details.AllowNew = false;
            profile.Details = details;
        }

        /// <summary>
        /// Opens the modal form for a profile: breadcrumb, a summary tab for saved profiles and an
        /// editor tab. Validation and save run through the two handlers attached below.
        /// </summary>
        private void InvokeDetailsForm(WidgetAccessProfile profile)
        {
            // A profile without a description is labelled "New Profile".
            string tabLabel = profile.Description.IsNull ? "New Profile" : profile.Description.Value;

            // update the breadcrumb user interface element
            UIObject.GetInstance().BreadCrumbTrail =
                UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + tabLabel;

            DetailsForm parent = new DetailsForm();
            parent.Text = tabLabel;

            // add details tab for the existing profile
            if (profile.WidgetAccessProfile_id.IsNotNull)
            {
                WidgetAccessProfileSummaryDocklet summary = new WidgetAccessProfileSummaryDocklet();
                summary.WidgetAccessProfile_id = profile.WidgetAccessProfile_id.Value;
                parent.AddTab(summary);
            }

            WidgetAccessProfileEditor editor = new WidgetAccessProfileEditor();
            editor.Data = profile;
            editor.AvailableRights = availableAccessRights;
            editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateWidgetAccessProfile);
            editor.OnSave += new EventHandler<SaveEventArgs>(SaveWidgetAccessProfile);

            parent.AddTab(editor);
            // ShowDialog blocks until the form closes.
            parent.ShowDialog();
        }

        /// <summary>
        /// Rejects a description that is null, empty or still the "&lt;&lt;Create new
        /// profile&gt;&gt;" placeholder.
        /// </summary>
        private void ValidateWidgetAccessProfile(object sender, ValidateEventArgs e)
        {
            object obj = (object)e.Data;
            if (obj is WidgetAccessProfile)
            {
                WidgetAccessProfile profile = (WidgetAccessProfile)obj;
                if (profile.Description.IsNull || profile.Description.IsEmpty || profile.Description.Value == "<<Create new profile>>")
                {
                    MessageBox.Show("Enter a description for the database access profile record.");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Copies a profile on the server under a new description from the copy dialog; cancelling
        /// the dialog stops the copy.
        /// </summary>
        public void CopyWidgetAccessProfile(object sender, CopyEventArgs e)
        {
            object obj = (object)e.Data;
            if (obj is WidgetAccessProfile)
            {
                WidgetAccessProfile profile = (WidgetAccessProfile)obj;
                if (profile == null)
                {
                    MessageBox.Show("Select a profile to copy.");
                    return;
                }
                WidgetAccessProfileCopy copyDialog = new WidgetAccessProfileCopy();

                if (copyDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The server command receives the source profile id and the new description;
                // ProcessServerStatus then handles the reply status.
                ServerLogicExecutor ex = new ServerLogicExecutor();
                ex.ServerCommand = "widgetaccessprofilecopy";
                ex.ServerSideObject = "com.norlania.servlets.AdminServlet";
                ex.AddServerParam("widgetAccessProfile_id", profile.WidgetAccessProfile_id.Value.ToString());
                ex.AddServerParam("newDescription", copyDialog.Description);
                ex.Execute();
                ex.ProcessServerStatus();

                // The published event makes Notify reload the browser so the copy appears.
                UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        #endregion private methods

    }
}
