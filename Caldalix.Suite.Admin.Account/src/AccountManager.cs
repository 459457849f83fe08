/*
 * Runs the account administration module. AddPages reads the sign-on settings from the server and
 * builds a user browser and a group browser, and their new, edit, copy, delete and summary events
 * come back to the handlers here. Those handlers open modal DetailsForm dialogs that hold an
 * editor. Saved records also get membership and security tabs, and groups get a view-profile tab
 * as well. The editors' save events write through DataFactory, publish a *_changed event and flag
 * the session data as changed. The refresh handlers read and clear those events, to which the
 * constructor subscribed, to decide whether to reload, and AddPages must run before any user
 * dialog opens because it sets the sign-on flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin.Security;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// Manages the operation of an Account module.
    /// </summary>
    public class AccountManager : SMModuleManager
    {
        /// <summary>
        /// Fetched once in the constructor. userTemplate builds blank users in NewUser and
        /// CopyUser, and groupTemplate is used to create, delete, load and save groups.
        /// </summary>
        private DataTemplate userTemplate = null;
        private DataTemplate groupTemplate = null;

        /// <summary>
        /// The cached group list. InitGroupList fills it and ShowGroups hands it to the group
        /// browser, and each reload replaces the whole list instead of updating it in place.
        /// </summary>
        private IExtBindingList groups = null;

        AccountModule module;
        UserListManager userManager;
        UserBrowser userBrowser;
        GroupBrowser groupBrowser;
        /// <summary>
        /// Set by InitGroupList from the access check on Select over the group source. The
        /// constructor calls InitGroupList, so this is known before AddPages reads it.
        /// </summary>
        bool groupSelectDenied;
        /// <summary>
        /// Sign-on flags read from the server in AddPages. InvokeUserDetailsForm tests them in the
        /// order SAML, LDAP, then the third flag, and the first one that is true wins.
        /// </summary>
        private bool samlSSOEnabled;
        private bool ldapEnabled;
        private bool siteminderEnabled;

        /// <summary>
        /// The module is cast to AccountModule, so passing any other BaseAdminModule makes
        /// construction throw InvalidCastException.
        /// </summary>
        public AccountManager(BaseAdminModule myModule) : base(myModule)
        {
            module = (AccountModule)myModule;

            // Init the templates.
            this.userTemplate = AdminTemplates.GetUserTemplate();
            this.groupTemplate = AdminTemplates.GetGroupTemplate();

            // Subscribe to events.
            //
            UIObject.GetInstance().EventService.Subscribe("user_baseinfo_changed", this, false);
            UIObject.GetInstance().EventService.Subscribe("user_membership_changed", this, false);
            UIObject.GetInstance().EventService.Subscribe("user_securityattributes_changed", this, false);
            
            UIObject.GetInstance().EventService.Subscribe("group_baseinfo_changed", this, false);
            UIObject.GetInstance().EventService.Subscribe("group_membership_changed", this, false);
            UIObject.GetInstance().EventService.Subscribe("group_securityattributes_changed", this, false);

            // Loads the groups now, before AddPages creates the group browser, so that
            // groupSelectDenied and the cached list are ready when the browser is built.
            InitGroupList();
        }

		/// <summary>
		/// Undoes the six subscriptions the constructor made, one for one. It runs only when the
		/// object is finalized.
		/// </summary>
		~AccountManager()
		{
            // Unsubscribe.
            UIObject.GetInstance().EventService.Unsubscribe("user_baseinfo_changed", this);
            UIObject.GetInstance().EventService.Unsubscribe("user_membership_changed", this);
            UIObject.GetInstance().EventService.Unsubscribe("user_securityattributes_changed", this);

            UIObject.GetInstance().EventService.Unsubscribe("group_baseinfo_changed", this);
            UIObject.GetInstance().EventService.Unsubscribe("group_membership_changed", this);
            UIObject.GetInstance().EventService.Unsubscribe("group_securityattributes_changed", this);

        }

        /// <summary>
        /// Builds the module's pages, and the order matters. The sign-on settings are read before
        /// any user dialog can open, the user list is attached to its manager before it is filled,
        /// and the group browser is marked as unavailable before ShowGroups gives it data.
        /// </summary>
        protected override void AddPages()
        {
            // Hides the module's enable switch and keeps the module switched on.
            mainDocklet.ShowEnabler = false;
            mainDocklet.ModuleEnabled = true;
   
            // Get system settings.
            ServerLogicExecutor serverLogicExecutor = new ServerLogicExecutor();
            serverLogicExecutor.ServerSideObject    = "com.norlania.servlets.AdminServlet";
            serverLogicExecutor.ServerCommand       = "authenticationsettingsview";
            // Requests the authentication settings view, and the XML reply is read just below.
            serverLogicExecutor.Execute();

            XmlTraverser xmlTraverser = new XmlTraverser(serverLogicExecutor.ResponseAsXmlDocument());
            // GetSystemSetting returns a string or null. Convert.ToBoolean turns null into false
            // and accepts "True" or "False" in any letter case, but throws FormatException for any
            // other text.
            samlSSOEnabled = Convert.ToBoolean(GetSystemSetting(xmlTraverser, "SAML SSO ACTIVATED"));
            ldapEnabled = Convert.ToBoolean(GetSystemSetting(xmlTraverser, "LDAP INTEGRATION ON/OFF"));
            siteminderEnabled = Convert.ToBoolean(GetSystemSetting(xmlTraverser, "SITEMINDER ACTIVATED"));

            userBrowser = new UserBrowser();
            mainDocklet.AddPage((IAdminPage)userBrowser);
            // The user list sends copy, new, edit and summary requests to the handlers below, and
            // no delete handler is hooked to this browser.
            userBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyUser);
            userBrowser.OnNew += new EventHandler<NewEventArgs>(NewUser);
            userBrowser.OnEdit += new EventHandler<EditEventArgs>(EditUser);
            userBrowser.OnSummary += new EventHandler<DataItemEventArgs>(userEditor_OnDisplaySummary);

            userManager = new UserListManager();
            // The list control is attached to the manager before AllUsers is assigned from that
            // same manager.
            userManager.Attach(userBrowser.UserList);

            userBrowser.UserList.AllUsers = userManager.GetAllUsers();

            groupBrowser = new GroupBrowser();
            mainDocklet.AddPage((IAdminPage)groupBrowser);
            // The group browser also routes delete, which is handled by DeleteGroup.
            groupBrowser.OnNew += new EventHandler<NewEventArgs>(NewGroup);
            groupBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteGroup);
            groupBrowser.OnEdit += new EventHandler<EditEventArgs>(EditGroup);
            groupBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyGroup);
            groupBrowser.OnSummary += new EventHandler<DataItemEventArgs>(groupEditor_OnDisplaySummary);

            // When the current login is denied Select on the group source, the browser is told its
            // data is not available. It still receives the list from ShowGroups.
            if (groupSelectDenied)
            {
                groupBrowser.SetDataNotAvailable(true);
            }

            ShowGroups();
        }

        /// <summary>
        /// Opens the user dialog, either for a blank user or for a prepared user passed in e.Data,
        /// as CopyUser does, and then reloads the whole user list. The selection is captured before
        /// the reload and only its first entry is reselected, so when three rows were selected,
        /// only the first is restored.
        /// </summary>
        public void NewUser(object sender, NewEventArgs e)
        {
            DataFactory dataFactory = new DataFactory();
            // A null e or a null e.Data gives a blank user built from userTemplate.
            User user = (User)(e != null && e.Data != null ? e.Data : dataFactory.CreateItem(userTemplate));
            // The dialog is modal, so this call returns only after it closes, and the refresh
            // below therefore sees any save made inside it.
            InvokeUserDetailsForm(user);

            // Refresh.
            object[] selectedUserArr = userBrowser.UserList.SelectedUsers;
            userBrowser.UserList.AllUsers = userManager.GetAllUsers();

            // Reselect.
            if (selectedUserArr.Length > 0)
            {
                userBrowser.UserList.SelectUser = selectedUserArr[0];
            }
        }

        /// <summary>
        /// Before the dialog opens, a linked entity, if the user has one, gets a new
        /// DataItemManager bound to the user-entity template. A user without an entity is opened
        /// unchanged.
        /// </summary>
        public void EditUser(object sender, EditEventArgs e)
        {
            User user = (User)e.Data;
            if (user.UserEntity != null)
            {
                user.UserEntity.Manager = new DataItemManager();
                user.UserEntity.Manager.DataTemplate = AdminTemplates.GetUserEntityTemplate();
            }
            InvokeUserDetailsForm(user);
        }

        public void DeleteUser(object sender, DeleteEventArgs e)
        {
        }

        /// <summary>
        /// Always starts from a blank group built from groupTemplate, and e.Data is not read here.
        /// </summary>
        public void NewGroup(object sender, NewEventArgs e)
        {
            DataFactory dataFactory = new DataFactory();
            Group group = (Group)dataFactory.CreateItem(groupTemplate);
            InvokeGroupDetailsForm(group);
        }

        public void EditGroup(object sender, EditEventArgs e)
        {
            Group group = (Group)e.Data;
            InvokeGroupDetailsForm(group);
        }

        /// <summary>
        /// A group with no id is refused by setting Cancel and a status message on the event
        /// arguments. Otherwise the group is deleted by its id, and a GroupBrowser sender gets the
        /// list reloaded and rebound.
        /// </summary>
        public void DeleteGroup(object sender, DeleteEventArgs e)
        {
            Group grps = (Group)e.Data;

            DataFactory dataFactory = new DataFactory();
            if (grps.Groups_id.IsNull)
            {
                e.Cancel = true;
                e.Status = "You must select a group to delete";
                return;
            }

            // The id is sent in its string form, so group 42 is deleted as "42".
            dataFactory.DeleteItem(groupTemplate, grps.Groups_id.Value.ToString());
            // Only a GroupBrowser sender is refreshed, and any other sender keeps the data it
            // already has.
            if (sender is GroupBrowser)
            {
                this.InitGroupList();
                ((GroupBrowser)sender).Data = this.groups;
            }

        }

        /// <summary>
        /// Loads every group with the allinfo sub-command and records whether Select on the group
        /// source is denied, using the source name in upper case for that check. It only fills the
        /// fields, and ShowGroups or a direct Data assignment is what pushes the list to a browser.
        /// </summary>
        private void InitGroupList()
        {
            DataFactory dataFactory = new DataFactory();
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("subcmd", "allinfo");

            this.groups = dataFactory.GetItems(this.groupTemplate, parameters, true);
            this.groupSelectDenied = dataFactory.IsAccessDenied(this.groupTemplate.Source.ToUpper(), "Select");
        }

        /// <summary>
        /// Needs groupBrowser, which exists only after AddPages has run.
        /// </summary>
        private void ShowGroups()
        {
            groupBrowser.Data = this.groups;
        }

        /// <summary>
        /// Saves a user coming from the editor. A new user, one with no id, that already has a
        /// linked entity is saved in two steps, because the entity needs the user's id. Every other
        /// user is sent as a single ChangeRequest update.
        /// </summary>
        void SaveUser(object sender, SaveEventArgs e)
        {
            User user = (User)e.Data;

            DataFactory df = new DataFactory();
            // Have the person id assigned to the user.
            if (user.User_id.IsNull && user.UserEntity != null)
            {
                UserEntity entity = user.UserEntity;
                // The entity is detached so that the user row is saved on its own.
                user.UserEntity = null;

                // Save the user, assign id to entity and save it.
                DataFactory df2 = new DataFactory();
                df2.UpdateItem(AdminTemplates.GetUserTemplate(), user, null);

                // Copies the user's id, as it stands after the save above, onto the entity, which
                // is then saved with its own template.
                entity.User_id = user.User_id;

                DataFactory df3 = new DataFactory();
                df3.UpdateItem(AdminTemplates.GetUserEntityTemplate(), entity, null);
            }
            else
            {
                ChangeRequest request = new ChangeRequest();
                // Covers existing users and new users that have no entity, all sent as one update
                // request to the admin servlet.
                request.AddRequest(user, ChangeRequest_Type.Update);
                df.ChangeItems(request, "com.norlania.servlets.AdminServlet", null);
            }


            // Publish event
            UIObject.GetInstance().EventService.Publish("user_baseinfo_changed", true);

            //
            // Make sure session should be updated, so that the changes are
            // immediately visible.
            //
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Saves the group with the group template whether it is new or existing, then publishes
        /// group_baseinfo_changed. RefreshGroupList, which runs when the group dialog closes,
        /// consumes that event and reloads the list.
        /// </summary>
        void SaveGroup(object data, SaveEventArgs e)
        {            
            object item = e.Data;

            DataFactory df = new DataFactory();
            df.UpdateItem(groupTemplate, (Group)item);

            // Publish event.
            UIObject.GetInstance().EventService.Publish("group_baseinfo_changed", true);

            //
            // Make sure session should be updated, so that the changes are
            // immediately visible.
            //
            SessionState.GetInstance().SessionDataChanged = true;
        }       

        /// <summary>
        /// Returns the STRINGVALUE of the named setting, or null when the setting or its value is
        /// absent. The name is converted with ZenvitiaUtil.ToXmlTag before lookup, so callers pass the
        /// plain setting name.
        /// </summary>
        private string GetSystemSetting(XmlTraverser xmlTraverser, string name)
        {
            // Setting names are plain text, such as "LDAP INTEGRATION ON/OFF", so they are
            // converted to a tag name before the lookup.
            string xmlTag = ZenvitiaUtil.ToXmlTag(name);

            // A missing tag gives null here, and that null is returned to the caller as is.
            IDictionary settings = xmlTraverser.Get(xmlTag);
            if (settings == null)
            {
                return null;
            }

            // Only the STRINGVALUE entry is used, and any other entries of the setting are
            // ignored.
            if (settings.Contains("STRINGVALUE"))
            {
                return (string)settings["STRINGVALUE"];
            }

            return null;
        }

        /// <summary>
        /// Builds and shows the modal user dialog. The editor tab is always present, and the
        /// membership and security tabs are added only for a saved user whose login is not SYSTEM.
        /// An unsaved user, or the SYSTEM login, gets the editor alone, marked as a new item.
        /// </summary>
        private void InvokeUserDetailsForm(User user)
        {

            string caption;
            caption = user.UserName.IsNull ? null : user.UserName.Value;
            // The caption falls back from the user name to the login name, or to "New User" when
            // the user is unsaved. A saved user with an empty name and the login "admin2" is
            // captioned "admin2", both in the dialog title and in the breadcrumb trail.
            caption = (caption == null || caption == "") ? (user.User_id.IsNull ? "New User" : user.LoginName.Value) : caption;
            UIObject.GetInstance().BreadCrumbTrail = "User » " + caption;

            DetailsForm details = new DetailsForm();
            details.Text = caption;

            UserEditor userEditor = new UserEditor();
            userEditor.Data = user;            
            userEditor.OnSave += new EventHandler<SaveEventArgs>(SaveUser);
            userEditor.AssociatePerson += new EventHandler<EditEventArgs>(userEditor_AssociatePerson);
            userEditor.OnDisplaySummary += new EventHandler<DataItemEventArgs>(userEditor_OnDisplaySummary);
            userEditor.LDAPUserListSelection += new EventHandler<EditEventArgs>(userEditor_LDAPUserListSelection);
            // Only one login section is chosen, with SAML ahead of LDAP and LDAP ahead of the
            // third flag. When all three flags are false, the third section is hidden, which
            // leaves the editor for local login.
            if (this.samlSSOEnabled)
            {
                userEditor.ShowSAMLSSOInfo();
            }
            else if (this.ldapEnabled)
            {
                userEditor.ShowLDAPInfo();
            }
            else if (this.siteminderEnabled)
            {
                userEditor.ShowSiteMinderInfo();
            }
            else // Local
            {
                userEditor.HideSiteMinderInfo();
            }

            details.AddTab(userEditor);

            // The SYSTEM check upper-cases the login first, so "system" and "System" are also kept
            // to the editor-only dialog.
            if (!user.User_id.IsNull && user.LoginName.Value.ToUpper() != "SYSTEM")
            {
                UserMembershipManager umMgr = new UserMembershipManager(user);
                IAdminPage membershipPage = umMgr.InitUI();
                details.AddTab(membershipPage);

                UserSecurityManager userSecurityManager = new UserSecurityManager(user);
                IAdminPage securityPage = userSecurityManager.InitUI();
                // Each time the security tab gains focus it checks for user_membership_changed, so
                // membership edits made in the neighbouring tab show up there.
                securityPage.OnBringToFocus += new System.EventHandler(RefreshSecurityAttributes);
                details.AddTab(securityPage);
            }
            else
            {
                userEditor.IsNewItem = true;
            }

            // Modal, and it returns only once the dialog is closed, which lets NewUser refresh the
            // list after it.
            details.ShowDialog();
            
        }

        /// <summary>
        /// Shared by the user browser and the user editor. It throws when the item is not a User
        /// and shows a message for an unsaved user or any id below 1. Otherwise it opens a modal
        /// summary for that id.
        /// </summary>
        void userEditor_OnDisplaySummary(object sender, DataItemEventArgs e)
        {
            Exceptions.ThrowIfDifferentType(e.DataItem, typeof(User));
            User user = (User)e.DataItem;

            if (user.User_id.IsNull || user.User_id.Value < 1)
            {
                ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
                return;
            }

            string caption;
            caption = user.UserName.IsNull ? null : user.UserName.Value;
            caption = (caption == null || caption == "") ? (user.User_id.IsNull ? "New User" : user.LoginName.Value) : caption;
            UIObject.GetInstance().BreadCrumbTrail = "User » " + caption;

            DetailsForm details = new DetailsForm();
            details.Text = caption;

            UserSummaryDocklet summary = new UserSummaryDocklet();
            summary.User_id = user.User_id.Value;
            // Each time the summary gains focus, RefreshUserSummary reloads it if one of the three
            // user change events was published since the last check.
            summary.OnBringToFocus += new EventHandler(RefreshUserSummary);
            details.AddTab((IAdminPage)summary);

            details.ShowDialog();
        }

        /// <summary>
        /// Fetches the directory's user list from the server, shows it in a picker and, on OK,
        /// copies the chosen name into the user's DistinguishedName. The user object is changed in
        /// memory only, and nothing is saved here.
        /// </summary>
        void userEditor_LDAPUserListSelection(object sender, EditEventArgs e)
        {
            User user = (User)e.Data;

            LDAPUserListBrowser ldapUserListBrowser = new LDAPUserListBrowser();
            ldapUserListBrowser.User = user;

            // Get the LDAP user list
            ServerLogicExecutor serverLogicExecutor = new ServerLogicExecutor();
            serverLogicExecutor.ServerSideObject = "com.norlania.servlets.AdminServlet";
            serverLogicExecutor.ServerCommand = "ldapuserlistviewcommand";
            serverLogicExecutor.Execute();

            XmlTraverser xmlTraverser = new XmlTraverser(serverLogicExecutor.ResponseAsXmlDocument());
            IList userList = (IList)xmlTraverser.GetAll("LDAPUSERLIST");
            // A missing or empty list is treated as a failed connection, and the picker is not
            // shown.
            if (userList == null || userList.Count == 0)
            {
                MessageBox.Show("Error connecting to the LDAP server");
                return;
            }

            // Get only the user name (subject DN) from the user list
            DataList dataList = new DataList();
            IEnumerator elements = userList.GetEnumerator();
            while (elements.MoveNext())
            {
                // Each entry is cast to a Hashtable and only its STRINGVALUE text is kept, so the
                // picker shows plain names in the order the server sent them.
                Hashtable entity = (Hashtable)elements.Current;
                string userName = entity["STRINGVALUE"].ToString();
                dataList.Add(userName);
            }

            ldapUserListBrowser.Data = dataList;

            DetailsForm details = new DetailsForm();
            details.Text = "Associate LDAP Distinguished Name";
            details.AddTab(ldapUserListBrowser);

            if (details.ShowDialog() == DialogResult.OK)
            {
                // Pressing OK with no name selected is stopped by ThrowIfNull, labelled with this
                // dialog's title, and the user keeps its old name.
                Exceptions.ThrowIfNull(ldapUserListBrowser.SelectedUserName, "Associate LDAP Distinguished Name");
                user.DistinguishedName = ldapUserListBrowser.SelectedUserName;
            }
        }

        /// <summary>
        /// Lets the administrator search for a person and link that person to the user. On OK, any
        /// stored entity link is deleted on the server, and a new entity carrying the user's id is
        /// attached. Its ids and display name are then taken from the chosen person.
        /// </summary>
        void userEditor_AssociatePerson(object sender, EditEventArgs e)
        {
            User user = (User)e.Data;

            PeopleSearchBrowser psBrowser = new PeopleSearchBrowser();
            psBrowser.Search += new EventHandler(psBrowser_Search);
            psBrowser.HotAdd += new EventHandler<HotAddEventArgs>(psBrowser_HotAdd);
            psBrowser.User = user;

            DetailsForm details = new DetailsForm();
            details.Text = "Associate Person";
            details.AddTab(psBrowser);

            if (details.ShowDialog() == DialogResult.OK)
            {
                Exceptions.ThrowIfNull(psBrowser.SelectedPerson_id, "Selected Person Id");
                //
                // Delete existing entity, if one is already tied to this User.
                //
                UserEntity entity = user.UserEntity;
                // An entity without a User_Entity_id was never stored, so it is simply dropped and
                // replaced below.
                if (entity != null)
                {
                    if (entity.User_Entity_id.IsNull)
                    {
                        //
                        // This shouldn't ever be the case since I assigned an ID to the
                        // user before I called this routine.
                        //
                        entity = null;
                    }
                }
                // The delete is sent to the server right away, whether or not the user is saved
                // afterwards.
                if (entity != null)
                {
                    if (!entity.User_Entity_id.IsNull)
                    {
                        DataFactory dfDelete = new DataFactory();
                        dfDelete.DeleteItem(AdminTemplates.GetUserEntityTemplate(), entity.User_Entity_id.Value.ToString());
                        entity = null;
                    }
                }
                //
                //  Add new entity.
                //
                if (entity == null)
                {
                    DataFactory df = new DataFactory();
                    // Every branch above leaves entity null by this point, so a new entity is
                    // created each time OK is pressed.
                    entity = (UserEntity)df.CreateItem(AdminTemplates.GetUserEntityTemplate());
                    user.UserEntity = entity;

                    entity.User_id = user.User_id;
                }

                //
                //  Ensure that I have an entity object that has an empty name and entity id. 
                //  This step ensures that the entity.Name and entity.ID is not null when 
                //  they're concatenated before displaying in the UserEditor
                //
                if (entity.Entity == null)
                {
                    entity.Entity = new Entity();
                }
                //
                //  Finally update the entity id and the entity name with the new values
                //  supplied by the popup dialog.
                //
                entity.Entity_eid = psBrowser.SelectedPerson_id;
                // The link and the nested Entity both carry the selected person's id, and the name
                // is shown by the UserEditor.
                entity.Entity.Entity_eid = psBrowser.SelectedPerson_id;
                entity.Entity.Name = psBrowser.SelectedPersonName;
            }
        }

        /// <summary>
        /// Opens a quick-add form for a new person from inside the search dialog. The status is
        /// prefilled with the first entity status code. When ENABLE WORLDVIEW SECURITY is on and
        /// the mode is "Entities and People", the entity logical groups are loaded and the first is
        /// preselected. Otherwise the group choice is turned off.
        /// </summary>
        void psBrowser_HotAdd(object sender, HotAddEventArgs e)
        {
            DataFactory df = new DataFactory();
            Person person = (Person)df.CreateItem(AdminTemplates.GetPersonTemplate());

            DataFactory df0 = new DataFactory();
            IExtBindingList statusCodes = df0.GetItems(AdminTemplates.GetLookupCodeTemplate(), "getentitystatuscodes", null, false);

            SystemSettingServer sysSettingServer = new SystemSettingServer();
            
            NullableString enabledSetting = (NullableString)sysSettingServer.Get("ENABLE WORLDVIEW SECURITY");
            // Only the exact text "TRUE" turns it on, so a missing setting or "true" in lower case
            // counts as off.
            bool enabled = enabledSetting.IsNull ? false : enabledSetting.Value == "TRUE";
            NullableString mode = (NullableString)sysSettingServer.Get("WORLDVIEW SECURITY MODE");

            PeopleHotAddDocklet phaDocklet = new PeopleHotAddDocklet();

            person.Gender = (NullableString)"";
            // The first code returned by getentitystatuscodes becomes the default status, and the
            // whole list feeds the docklet's picker.
            person.Status_cd = ((LookupCode)statusCodes[0]).CodeName;
            phaDocklet.StatusCodes = statusCodes;

            // The flag and the exact mode text must both match before any groups are loaded.
            if ((NullableBoolean)enabled && mode == (NullableString)"Entities and People")
            {
                DataFactory groupDF = new DataFactory();
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("groupType", "Entity");
                phaDocklet.WVGroups = groupDF.GetItems(AdminTemplates.GetLogicalGroupTemplate(), parameters, true);
                phaDocklet.WVEnabled = true;

                // When there are no entity groups, the person's LogicalGroup_ID stays as the
                // template left it.
                if (phaDocklet.WVGroups.Count > 0)
                {
                    person.LogicalGroup_ID = ((LogicalGroup)phaDocklet.WVGroups[0]).LogicalGroup_id;
                }
            }
            else
            {
                phaDocklet.WVGroups = null;
                phaDocklet.WVEnabled = false;
            }
            phaDocklet.Data = person;
            // The docklet carries the user, so that hotAdd_OnSave can link the new person back to
            // it.
            phaDocklet.User = e.User;
            phaDocklet.OnSave += new EventHandler<SaveEventArgs>(hotAdd_OnSave);

            DetailsForm details = new DetailsForm();
            details.AddTab(phaDocklet);
            details.Text = "Hot Add Person";
            details.ShowDialog();
        }

        /// <summary>
        /// Saves the new person and then reads it again by Person_id to get its stored name. When
        /// the sender is the hot-add docklet, the person is linked to that docklet's user, with an
        /// entity created when the user has none, and the session is then flagged as changed.
        /// </summary>
        void hotAdd_OnSave(object sender, SaveEventArgs e)
        {
            Person person = (Person)e.Data;

            // Save the person.
            DataFactory df = new DataFactory();
            df.UpdateItem(AdminTemplates.GetPersonTemplate(), person, null);


            // The group_eid does not come back to us when we save the record,
            // so have to fetch the person we've just created before I can set
            // the linekd in the person/entity
            //
            DataFactory df2 = new DataFactory();
            // The filter has the form field$operator$value, so person 57 is fetched with
            // "person_id$", then SearchCondition.equals, then "$57". Person_id must have been
            // filled by the save above.
            Person personFetched = (Person)df2.GetItem(AdminTemplates.GetPersonTemplate(), new Dictionary<string, string>(), "person_id$" + SearchCondition.equals + "$" + person.Person_id.Value.ToString(), false);

            // Assign the person_id to the user.
            if (sender is PeopleHotAddDocklet)
            {
                PeopleHotAddDocklet phaDocklet = (PeopleHotAddDocklet)sender;
                UserEntity entity = phaDocklet.User.UserEntity;
                if (entity == null)
                {
                    DataFactory df1 = new DataFactory();
                    entity = (UserEntity)df1.CreateItem(AdminTemplates.GetUserEntityTemplate());
                    entity.User_id = phaDocklet.User.User_id;
                    phaDocklet.User.UserEntity = entity;
                }
                entity.Entity_eid = person.Entity_eid;
                //
                //  Ensure that there is an entity object associated with this new user.
                //  Even though this entity contains an empty name and entity id, this
                //  step ensures that the entity.Name and entity.ID will not be null
                //  when they're concatenated before displaying in the UserEditor
                //
                if (entity.Entity == null)
                {
                    entity.Entity = new Entity();
                }
                //
                //  Finally update the entity id and the entity name with the new values
                //  supplied by the popup dialog.
                //
                entity.Entity.Name = personFetched.Name;
                entity.Entity_eid = person.Person_id;
            }
            // force a session data cache
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Turns the search text into a name filter. The text before the first comma is the
        /// last-name prefix and the text after it is the first-name prefix, so "Smith, Jo" searches
        /// for last names starting "Smith" and first names starting "Jo". Anything after a second
        /// comma is ignored, and blank text clears the results without calling the server.
        /// </summary>
        void psBrowser_Search(object sender, EventArgs e)
        {
            DataFactory df = new DataFactory();
            if (sender is PeopleSearchBrowser)
            {
                string searchText = ((PeopleSearchBrowser)sender).SearchText;
                if (searchText == null || searchText.Trim() == "")
                {
                    ((PeopleSearchBrowser)sender).Data = null;
                    return;
                }

                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("sort", "lastName;firstName;");
                parameters.Add("sortOrder", "asc,1;asc,2;asc,3");

                string lastName = "";
                string firstName = "";
                char[] separator = { ',' };

                string[] arr = searchText.Split(separator);
                lastName = arr[0].Trim();
                if (arr.Length > 1)
                {
                    firstName = arr[1].Trim();
                }

                if (lastName.Equals(""))
                {
                    // An empty last name, as from ", Jo", is replaced with "%", so the condition
                    // never carries an empty last name.
                    lastName = "%";
                }

                // "$" separates the parts of the condition string, so it is removed from the typed
                // names, and "Sm$ith" searches for "Smith".
                lastName = lastName.Replace("$", "");
                string condition = "lastName$" + SearchCondition.startswith + "$" + lastName;
                if (!firstName.Equals(""))
                {
                    firstName = firstName.Replace("$", "");
                    condition = condition + "$firstName$" + SearchCondition.startswith + "$" + firstName; 
                }

                // The sort parameters order the results by last name and then first name, both
                // ascending, and the results replace the browser's data.
                IExtBindingList items = (IExtBindingList)df.GetItems(AdminTemplates.GetPersonTemplate(), "peoplelist", parameters, condition, false); 
                ((PeopleSearchBrowser)sender).Data = items;
            }
        }

        /// <summary>
        /// Shows the modal group dialog. The editor is always present, and a saved group also gets
        /// membership, security and view-profile tabs, while an unsaved group gets the editor
        /// alone, marked as new. When the dialog closes, the list is reloaded only if a save
        /// published group_baseinfo_changed in the meantime.
        /// </summary>
        private void InvokeGroupDetailsForm(Group groups)
        {
            string caption;
            // A group with no description is captioned "New Group" even when it has already been
            // saved.
            caption = groups.Description.IsNull ? "New Group" : groups.Description.Value;
            UIObject.GetInstance().BreadCrumbTrail = "Group » " + caption;

            DetailsForm details = new DetailsForm();
            details.Text = caption;

            GroupEditor mainEditor = new GroupEditor();
            mainEditor.Data = groups;
            mainEditor.OnSave += new EventHandler<SaveEventArgs>(SaveGroup);
            mainEditor.OnDisplaySummary += new EventHandler<DataItemEventArgs>(groupEditor_OnDisplaySummary);

            details.AddTab(mainEditor);
            // If it is a previously made group
            if (!groups.Groups_id.IsNull)
            {
                GroupMembershipManager gMgr = new GroupMembershipManager(groups);
                IAdminPage groupMembershipPage = gMgr.InitUI();
                details.AddTab(groupMembershipPage);

                GroupSecurityManager securityManager = new GroupSecurityManager(groups);
                IAdminPage securityPage = securityManager.InitUI();
                details.AddTab(securityPage);

                GroupViewProfileManager viewProfileManager = new GroupViewProfileManager(groups);
                IAdminPage viewProfilePage = viewProfileManager.InitUI();
                details.AddTab(viewProfilePage);
            }
            else
            {
                mainEditor.IsNewItem = true;
            }
            details.ShowDialog();

            // Refresh Group List.
            this.RefreshGroupList();
        }

        /// <summary>
        /// Mirrors the user summary handler. It throws for anything that is not a Group, refuses a
        /// group with no id or an id below 1, and otherwise opens a modal summary for that id.
        /// </summary>
        void groupEditor_OnDisplaySummary(object sender, DataItemEventArgs e)
        {
            Exceptions.ThrowIfDifferentType(e.DataItem, typeof(Group));
            Group group = (Group)e.DataItem;

            if (group.Groups_id.IsNull || group.Groups_id.Value < 1)
            {
                ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
                return;
            }

            string caption;
            caption = group.Description.IsNull ? "New Group" : group.Description.Value;
            UIObject.GetInstance().BreadCrumbTrail = "Group » " + caption;

            DetailsForm details = new DetailsForm();
            details.Text = caption;

            GroupSummaryDocklet summary = new GroupSummaryDocklet();
            summary.Groups_id = group.Groups_id.Value;
            // On focus, RefreshGroupSummary reloads the summary when one of the three group change
            // events is pending.
            summary.OnBringToFocus += new EventHandler(RefreshGroupSummary);
            details.AddTab((IAdminPage)summary);

            details.ShowDialog();
        }


        /// <summary>
        /// Asks for the copy's names, then builds a new user whose UserIdToCopy is the source's id
        /// and hands it to NewUser. NewUser then opens the dialog and refreshes the list. The user
        /// with id 1 is refused as a source.
        /// </summary>
        void CopyUser(object data, CopyEventArgs e)
        {
            if (e.Data is User)
            {
                User user = (User)e.Data;

                if (user == null)
                {
                    MessageBox.Show("Select a user record to copy.");
                    return;
                }
                if (user.User_id == 1)
                {
                    MessageBox.Show("Please select a user other than the SYSTEM user to copy.");
                    return;
                }

                //
                // Show the dialog. If the user indicates to cancel, don't copy, and return.
                //
                UserCopy userCopyDialog = new UserCopy();
                if (userCopyDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                //
                // Create the new item with the dialog's names. Saving it with UserIdToCopy set to
                // the selected user's id gives it that user's groups and attributes on the server.
                //
                User newUser = (User)new DataFactory().CreateItem(userTemplate);
                newUser.UserName = userCopyDialog.UserName;
                newUser.LoginName = userCopyDialog.LoginName;
                newUser.UserIdToCopy = user.User_id;
                NewEventArgs copy = new NewEventArgs();
                copy.Data = newUser;
                // A null sender is accepted, because NewUser reads only e.
                NewUser(null, copy);
            }

        }

        /// <summary>
        /// Copies a group on the server in one groupcopy call, passing the source id, the new
        /// description and four flags from the dialog. Each flag is a bool turned into lower-case
        /// text, so true is sent as "true". Cancelling the dialog sets e.Cancel, and after the call
        /// the status is set and the list is reloaded and rebound.
        /// </summary>
        void CopyGroup(object sender, CopyEventArgs e)
        {
            if (e.Data is Group)
            {
                Group group = (Group)e.Data;

                if (group == null)
                {
                    ZenvitiaMessageBox.Show("Select a groups record to copy.");
                    return;
                }

                //
                // Show the dialog. If the user indicates to cancel, don't copy, and return.
                //
                GroupCopyDialog dialog = new GroupCopyDialog();
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }

                //
                // Invoke the server side call that makes the copy happen
                //
                ServerLogicExecutor exec = new ServerLogicExecutor();
                exec.ServerCommand = "groupcopy";
                exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
                exec.AddServerParam("groupsId", group.Groups_id.Value.ToString());
                exec.AddServerParam("newDescription", dialog.Description);
                exec.AddServerParam("copyGroupsUsers", dialog.CopyUsers.ToString().ToLower());
                exec.AddServerParam("copySecurityAttributeGroups", dialog.CopySecurityAttribAccess.ToString().ToLower());
                exec.AddServerParam("copyViewProfileGroups", dialog.CopyViewAttributes.ToString().ToLower());
                exec.AddServerParam("copyProgramGroups", dialog.CopyProgramAccess.ToString().ToLower());
                exec.Execute();
                exec.ProcessServerStatus();

                // Show the user where the new group was created
                //
                e.Status = "Data copied.";
                this.InitGroupList();
                this.ShowGroups();
            }

        }

        /// <summary>
        /// Runs when a user summary gains focus. The || chain stops at the first pending event it
        /// finds, so any events after that one are not cleared and stay set for the next check.
        /// </summary>
        void RefreshUserSummary(object sender, EventArgs e)
        {
            if (sender is UserSummaryDocklet)
            {
                EventService eventService = UIObject.GetInstance().EventService;
                if (eventService.GetAndClearEventData("user_baseinfo_changed", this) != null 
                    || eventService.GetAndClearEventData("user_membership_changed", this) != null
                    || eventService.GetAndClearEventData("user_securityattributes_changed", this) != null)
                {
                    ((AdminSummary)sender).RefreshSummary();
                }
            }
        }

        /// <summary>
        /// Only user_membership_changed triggers a redisplay, and the focus event's arguments are
        /// passed on to RefreshDisplay.
        /// </summary>
        void RefreshSecurityAttributes(object sender, EventArgs e)
        {
            if (sender is SecurityAttributeBrowser)
            {
                EventService eventService = UIObject.GetInstance().EventService;
                if (eventService.GetAndClearEventData("user_membership_changed", this) != null)
                {
                    ((SecurityAttributeBrowser)sender).RefreshDisplay(e);
                }
            }
        }

        /// <summary>
        /// Works like RefreshUserSummary, but for the three group events, with the same early stop:
        /// once one event is found, the later ones stay set.
        /// </summary>
        void RefreshGroupSummary(object sender, EventArgs e)
        {
            if (sender is GroupSummaryDocklet)
            {
                EventService eventService = UIObject.GetInstance().EventService;
                if (eventService.GetAndClearEventData("group_baseinfo_changed", this) != null
                    || eventService.GetAndClearEventData("group_membership_changed", this) != null
                    || eventService.GetAndClearEventData("group_securityattributes_changed", this) != null)
                {
                    ((AdminSummary)sender).RefreshSummary();
                }
            }   
        }

        /// <summary>
        /// Called when the group dialog closes. It reloads from the server and rebinds the browser
        /// only if group_baseinfo_changed was published to this subscriber since it was last
        /// cleared, as SaveGroup does.
        /// </summary>
        private void RefreshGroupList()
        {
            EventService eventService = UIObject.GetInstance().EventService;
            if (eventService.GetAndClearEventData("group_baseinfo_changed", this) != null)
            {
                this.InitGroupList();
                this.ShowGroups();
            }         
        }
    }
}
