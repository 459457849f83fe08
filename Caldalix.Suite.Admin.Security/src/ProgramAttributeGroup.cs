/*
 * Builds and drives the security-attribute admin screen for one program, or for the whole suite
 * when the program is null. ShowAttributes loads the attributes into a browser docked in the host
 * control and wires that browser's events back to this object. Those handlers open modal
 * DetailsForm dialogs that list user and group access, either to the program or to a single
 * attribute, and they save edits through DataFactory. The Get…/…Access loaders record per-list
 * "select denied" flags as a side effect, so each loader must run before its caller checks the
 * matching flag. The constructor subscribes to the association-changed event, and the edit
 * handlers use it to decide whether to reload a list once a dialog closes.
 */
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
    /// <summary>
    /// Serves as the attribute group for one program in the admin UI, and is also the event sink
    /// for association-changed notifications.
    /// </summary>
    public class ProgramAttributeGroup : SMItemManager, IAttributeGroup, IEventSink
    {
        // a null program is associated with the suite as a whole, it is not program specific
        private Program program;
        /// <summary>
        /// These four flags are set to true after a save and reset to false when a single-row
        /// editor opens; none of the shown code reads them.
        /// </summary>
        private bool refreshUserProgramList = false;
        private bool refreshGroupProgramList = false;
        private bool refreshUserSecurityAttributeList = false;
        private bool refreshGroupSecurityAttributeList = false;
        /// <summary>
        /// Holds the browser created by the latest ShowAttributes call; it stays null until that
        /// first call, and CanUnload depends on that.
        /// </summary>
        private ProgramAttributeBrowser paDocklet;
        /// <summary>
        /// Set by GetAttributes when the attribute source denies Select; ShowAttributes then shows
        /// the browser as having no data.
        /// </summary>
        private bool attributeSelectDenied = false;
        /// <summary>
        /// These four flags are only ever set to true, each by its loader method, so once a denial
        /// has been seen it sticks for the lifetime of this object and every later dialog for that
        /// list shows no data.
        /// </summary>
        private bool userAccessToAttributeSelectDenied = false;
        private bool groupAccessToAttributeSelectDenied = false;
        private bool userAccessToProgramSelectDenied = false;
        private bool groupAccessToProgramSelectDenied = false;


        /// <summary>
        /// The subscription must match the Unsubscribe in the finalizer. The edit handlers rely on
        /// it to learn, after a dialog closes, that an association changed.
        /// </summary>
        public ProgramAttributeGroup(Program program)
        {
            this.program = program;
            UIObject.GetInstance().EventService.Subscribe("account_attribute_association_changed", this, false);
        }

        /// <summary>
        /// Undoes the two registrations this object makes: the bookmark added in ShowAttributes and
        /// the event subscription added in the constructor.
        /// </summary>
        ~ProgramAttributeGroup()
        {
            UIObject.GetInstance().RemoveBookmark(this);
            UIObject.GetInstance().EventService.Unsubscribe("account_attribute_association_changed", this);
        }


        /// <summary>The program of this group; null for the suite as a whole.</summary>
        public Program Program
        {
            get { return program; }
        }

        #region IAttributeGroup Members

        /// <summary>
        /// The name shown for this group is the program name, an empty string when the program row
        /// has a null name, or a fixed suite label when no program is set.
        /// </summary>
        public string GroupName
        {
            get 
            {
                if (program != null)
                    return program.ProgramName.IsNull ? "" : program.ProgramName.Value;
                else
                    return "Galsator Suite";
            }
        }

        #endregion

        #region IGroup Members

        /// <summary>
        /// With no browser shown yet there is nothing to lose, so unloading is allowed; otherwise
        /// the browser's CanClose decides, for example when it holds unsaved edits.
        /// </summary>
        public bool CanUnload
        {
            get
            {
                if (paDocklet == null)
                    return true;
                return paDocklet.CanClose;
            }
        }

        #endregion

        #region IGroup Members

        public void InitAttributes()
        {
            
        }

        #endregion

        #region IAttributeGroup Members

        /// <summary>
        /// Replaces whatever the host control contains with a fresh attribute browser, so each call
        /// discards the previous browser and rebuilds it from the database.
        /// </summary>
        public void ShowAttributes(Control home)
        {
            home.Controls.Clear();
            paDocklet = new ProgramAttributeBrowser();
            // GetAttributes must run before the next check because it is what sets
            // attributeSelectDenied.
            paDocklet.Data = GetAttributes();
            // A Select denial takes priority and shows the plain no-data state; the "no
            // attributes" message only appears when access was allowed and the list came back
            // empty.
            if (attributeSelectDenied)
                paDocklet.SetDataNotAvailable(true);
            else if (paDocklet.Data.Count == 0)
                paDocklet.SetDataNotAvailable(true, "There are no security attributes available for the selected program");
            // The edit and access handlers are attached to the new browser only, so any earlier
            // browser cleared from the host no longer drives this object.
            paDocklet.OnShowProgramAccess += new EventHandler(ShowProgramAccessAttribute);
            paDocklet.OnEdit += new EventHandler<EditEventArgs>(EditSecurityAttribute);
            // Suite-wide attributes have no program, so the browser is told not to run its access
            // check.
            if (program == null)
                paDocklet.SuppressAccessCheck = true;
            paDocklet.CurrentGroup = (program == null ? "Galsator Suite" : program.ProgramName.Value);
            paDocklet.Parent = home;
            paDocklet.Dock = DockStyle.Fill;
            // Bookmarks the current trail for this object; the dialog methods later build their
            // breadcrumbs from this bookmark.
            UIObject.GetInstance().BookmarkTrail(this);
        }

        public bool SaveAttributes()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Loads the security attributes that belong to this program, or those whose program_id is
        /// null when no program is set. It gives each one its implementation's image and marks the
        /// list as read-only for additions.
        /// </summary>
        private IExtBindingList GetAttributes()
        {
            DataFactory factory = new DataFactory();
            factory.CreateDummyItem = false;
            // For program id 42 the filter becomes "program_id$" + SearchCondition.equals + "$42".
            // With no program it pairs the isnull condition with the literal text "null".
            string prog = (program == null) ? "null" : program.Program_id.Value.ToString();
            string condition = (program == null) ? SearchCondition.isnull : SearchCondition.equals;
            IExtBindingList items = factory.GetItems(AdminTemplates.GetSecurityAttributeTemplate(),
                null, "program_id$" + condition + "$" + prog, true);
            // A null implementation leaves that attribute's image unchanged and doesn't stop the
            // loop.
            IEnumerator attrs = items.GetEnumerator();
            while (attrs.MoveNext())
            {
                SecurityAttribute attr = (SecurityAttribute)attrs.Current;
                IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(attr);
                if (impl != null)
                    attr.Image = impl.Image;
            }
            // Attributes are listed here for viewing and editing only, so the browser must not
            // offer to add new rows.
            items.AllowNew = false;
            // The Select check runs after the query on the same factory, so the denial reflects
            // the query that was just made.
            if (factory.IsAccessDenied(AdminTemplates.GetSecurityAttributeTemplate().Source, "Select"))
                attributeSelectDenied = true;
            return items;
        }

        private void ShowProgramAccessAttribute(object sender, EventArgs e)
        {
            InvokeProgramAccessDetailsForm();
        }

        /// <summary>
        /// Opens a modal dialog with two tabs, showing every user's and every group's access to
        /// this program. It reads program.ProgramName directly, so it depends on a program being
        /// set.
        /// </summary>
        private void InvokeProgramAccessDetailsForm()
        {
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » Access To " + program.ProgramName.Value;
            DetailsForm f = new DetailsForm();
            f.Text = "Security Attribute Information";

            UserAccessBrowserListManager mgr = new UserAccessBrowserListManager();
            mgr.SetMode(2);
            ProgramUserAccessBrowser userbrowser = new ProgramUserAccessBrowser();
            // UserAccessToProgram sets userAccessToProgramSelectDenied, so it must run before the
            // flag is checked a few lines below.
            userbrowser.Data = UserAccessToProgram();
            userbrowser.AllUsers = userbrowser.Data; // save a copy of all user/program access in case of database query is expensive
            mgr.AttachPUControl(userbrowser);
            userbrowser.OnEdit += new EventHandler<EditEventArgs>(EditUserProgramAccess);
            // Changing a user's access level asks SecurityUtil to recompute that user's cumulative
            // program access.
            userbrowser.OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(SecurityUtil.CalculateCumulativeProgramAccess);
            userbrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveAllUserProgramAccess);
            // Data and all event handlers are set before PrepareForDisplay, and the no-data state
            // is applied only afterwards.
            userbrowser.PrepareForDisplay();
            if (userAccessToProgramSelectDenied)
                userbrowser.SetDataNotAvailable(true);
            f.AddTab(userbrowser);

            ProgramGroupAccessBrowser groupbrowser = new ProgramGroupAccessBrowser();
            groupbrowser.Data = GroupAccessToProgram();
            groupbrowser.OnEdit += new EventHandler<EditEventArgs>(EditGroupProgramAccess);
            groupbrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveAllGroupProgramAccess);
			groupbrowser.PrepareForDisplay();
            if (groupAccessToProgramSelectDenied)
                groupbrowser.SetDataNotAvailable(true);
            f.AddTab(groupbrowser);

            // ShowDialog blocks until the user closes the form, so the saves wired above happen
            // while this call is still on the stack.
            f.ShowDialog();
        }

        /// <summary>
        /// Returns null when there is no program or it has no id; otherwise it returns every user's
        /// access row for the program, minus the SYSTEM account.
        /// </summary>
        private IExtBindingList UserAccessToProgram()
        {
            if (program == null || program.Program_id.IsNull)
                return null;
            DataFactory factory = new DataFactory();
            DataTemplate tmplt = AdminTemplates.GetUserProgramTemplate();
            // The template's list command is switched to the query that returns a row for every
            // user rather than only the users with stored access.
            tmplt.ListCommand = "programaccessforallusers";
            IDictionary<string, string> tmplt_params = new Dictionary<string, string>();
            tmplt_params.Add("program_id", program.Program_id.ToString());
            IExtBindingList userprograms = factory.GetItems(tmplt, tmplt_params, true);

            Program_Users systemUserProgram = null;
            // The login name is compared case-insensitively, so "system" or "System" both match.
            // The loop stops at the first match, so only one such row is removed.
            foreach (Program_Users userprogram in userprograms)
            {
                if (userprogram.User != null && !userprogram.User.LoginName.IsNull)
                {
                    if (userprogram.User.LoginName.Value.ToUpper() == "SYSTEM")
                    {
                        systemUserProgram = userprogram;
                        break;
                    }
                }
            }
            if (systemUserProgram != null)
                userprograms.Remove(systemUserProgram); // remove system user, there is nothing to configure
            // Access counts as denied if any one of the four sources involved (users, attributes,
            // programs, user-program links) refuses Select.
            if (factory.IsAccessDenied(AdminTemplates.GetUserTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetSecurityAttributeTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetProgramTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetUserProgramTemplate().Source, "Select"))
                userAccessToProgramSelectDenied = true;
            return userprograms;
        }

        /// <summary>
        /// Works like UserAccessToProgram but for groups, with no system-account filtering; it sets
        /// groupAccessToProgramSelectDenied when any of its four sources refuses Select.
        /// </summary>
        private IExtBindingList GroupAccessToProgram()
        {
            if (program == null || program.Program_id.IsNull)
                return null;
            DataFactory factory = new DataFactory();
            DataTemplate tmplt = AdminTemplates.GetGroupProgramTemplate();
            tmplt.ListCommand = "programaccessforallgroups";
            IDictionary<string, string> tmplt_params = new Dictionary<string, string>();
            tmplt_params.Add("program_id", program.Program_id.ToString());
            IExtBindingList groupprograms = factory.GetItems(tmplt, tmplt_params, true);
            if (factory.IsAccessDenied(AdminTemplates.GetGroupTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetSecurityAttributeTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetProgramTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetGroupProgramTemplate().Source, "Select"))
                groupAccessToProgramSelectDenied = true;
            return groupprograms;
        }

        /// <summary>
        /// Reloads a browser's rows from the database, but only when the sender is the matching
        /// browser type; any other sender is ignored.
        /// </summary>
        private void RefreshUserProgramAccess(object sender, EventArgs e)
        {
            if (sender is ProgramUserAccessBrowser)
                ((ProgramUserAccessBrowser)sender).Data = UserAccessToProgram();
        }

        private void RefreshGroupProgramAccess(object sender, EventArgs e)
        {
            if (sender is ProgramGroupAccessBrowser)
                ((ProgramGroupAccessBrowser)sender).Data = GroupAccessToProgram();
        }

        /// <summary>
        /// Opens the single-row editor only for user-program rows, so other kinds of selection are
        /// silently ignored.
        /// </summary>
        private void EditUserProgramAccess(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is Program_Users)
            {
                Program_Users up = (Program_Users)selected;
                InvokeUserProgramAccessForm(up);
            }
        }

        private void EditGroupProgramAccess(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is Program_Groups)
            {
                Program_Groups gp = (Program_Groups)selected;
                InvokeGroupProgramAccessForm(gp);
            }
        }

        /// <summary>
        /// Opens a modal editor for one user's access to the program, using the same
        /// cumulative-access recalculation as the list view.
        /// </summary>
        private void InvokeUserProgramAccessForm(Program_Users userProgram)
        {
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + userProgram.UserName.Value;
            DetailsForm f = new DetailsForm();
            f.Text = "Program Access";

            UserBooleanAttributeEditor ui = new UserBooleanAttributeEditor();
            ui.Data = userProgram;
            ui.OnSave += new EventHandler<SaveEventArgs>(SaveUserProgramAccess);
            ui.OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(SecurityUtil.CalculateCumulativeProgramAccess);
            f.AddTab(ui);
            f.ShowDialog();
        }

        /// <summary>
        /// Opens a modal editor for one group's access to the program; before it opens, the group
        /// refresh flag is reset.
        /// </summary>
        private void InvokeGroupProgramAccessForm(Program_Groups groupProgram)
        {
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + groupProgram.GroupDescription.Value;
            refreshGroupProgramList = false;
            DetailsForm f = new DetailsForm();
            f.Text = "Program Access";

            GroupBooleanAttributeEditor ui = new GroupBooleanAttributeEditor();
            ui.Data = groupProgram;
            ui.OnSave += new EventHandler<SaveEventArgs>(SaveGroupProgramAccess);
            f.AddTab(ui);
            f.ShowDialog();
        }

        /// <summary>
        /// Writes one edited user-program row through the user-program template with no extra
        /// parameters, then marks the user list as needing a refresh.
        /// </summary>
        private void SaveUserProgramAccess(object sender, SaveEventArgs e)
        {
            object data = e.Data;
            if (data is Program_Users)
            {
                DataFactory factory = new DataFactory();
                factory.UpdateItem(AdminTemplates.GetUserProgramTemplate(), (Program_Users)data, (IDictionary<string, string>)null);
                refreshUserProgramList = true;
            }
        }

        /// <summary>
        /// Writes one edited group-program row through the group-program template with no extra
        /// parameters, then marks the group list as needing a refresh.
        /// </summary>
        private void SaveGroupProgramAccess(object sender, SaveEventArgs e)
        {
            object data = e.Data;
            if (data is Program_Groups)
            {
                DataFactory factory = new DataFactory();
                factory.UpdateItem(AdminTemplates.GetGroupProgramTemplate(), (Program_Groups)data, (IDictionary<string, string>)null);
                refreshGroupProgramList = true;
            }
        }

        /// <summary>
        /// Batches the list's changed user-program rows into one change request and sends it to the
        /// admin servlet. A non-list payload means nothing is saved.
        /// </summary>
        private void SaveAllUserProgramAccess(object sender, SaveAllEventArgs e)
        {
            IList list = e.Data as IList;
            if (list == null)
                return;
            ChangeRequest req = new ChangeRequest();
            // Every element is cast to Program_Users, so a list with other item types would throw
            // here; clean rows are skipped, and an all-clean list sends an empty request.
            foreach (Program_Users user in list)
            {
                if (user.IsDirty())
                    req.AddRequest(user, ChangeRequest_Type.Update);
            }
            DataFactory factory = new DataFactory();
            factory.ChangeItems(req, "com.norlania.servlets.AdminServlet", (IDictionary<string, string>)null);
            // Accepting the changes after the send clears the dirty state, so a second Save All
            // doesn't resend the same rows.
            req.AcceptChanges();
            // clear cached data
            refreshUserProgramList = true;
        }

        /// <summary>
        /// Same batching as the user version, applied to the group-program rows.
        /// </summary>
        private void SaveAllGroupProgramAccess(object sender, SaveAllEventArgs e)
        {
            IList list = e.Data as IList;
            if (list == null)
                return;
            ChangeRequest req = new ChangeRequest();
            foreach (Program_Groups group in list)
            {
                if (group.IsDirty())
                    req.AddRequest(group, ChangeRequest_Type.Update);
            }
            DataFactory factory = new DataFactory();
            factory.ChangeItems(req, "com.norlania.servlets.AdminServlet", (IDictionary<string, string>)null);
            req.AcceptChanges();
            // clear cached data
            refreshGroupProgramList = true;
        }

        /// <summary>
        /// Only SecurityAttribute selections open the details form; anything else passed as the
        /// event data does nothing.
        /// </summary>
        private void EditSecurityAttribute(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is SecurityAttribute) // e.g. select "Edit" from the context menu
                InvokeSecurityAttributeDetailsForm((SecurityAttribute)e.Data);
        }

        /// <summary>
        /// Builds a modal form for one attribute: the implementation's own details tab if it
        /// supplies one, then user and group access tabs that share the implementation's
        /// access-level options.
        /// </summary>
        private void InvokeSecurityAttributeDetailsForm(SecurityAttribute sa)
        {
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + sa.Description.Value;
            // The breadcrumb is updated before this check, so an attribute with no id still
            // changes the trail but opens no form.
            if (sa.SecurityAttribute_id.IsNull)
                return;
            DetailsForm f = new DetailsForm();
            f.Text = "Security Attribute Information";
            f.HeaderText = "Edit " + sa.Description.Value;
            // get an implementation of this security attribute
            IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(sa);
            // Unlike GetAttributeImplementation, a missing implementation here throws instead of
            // showing a message.
            if (impl == null)
                throw new Exception("The system could not create an implementation type for security attribute " + sa.Description.Value);
            string[] accessOptions = impl.AccessLevelOptions;
            IAdminPage details = impl.GetAttributeDetailsUI(sa);
            if (details != null)
                f.AddTab(details);

            // show users tied to this account
            UserAccessBrowserListManager mgr = new UserAccessBrowserListManager();
            mgr.SetMode(1);
            SecurityAttributeUserAccessBrowser userbrowser = new SecurityAttributeUserAccessBrowser();
            // Must run before userAccessToAttributeSelectDenied is checked below, because this
            // call is what sets that flag.
            userbrowser.Data = UserAccessToSecurityAttribute(sa);
            userbrowser.AllUsers = userbrowser.Data; // save a copy of all user/attribute access in case database query is an expensive operation
            mgr.AttachSAControl(userbrowser);
            userbrowser.AccessOptions = accessOptions;
            userbrowser.OnEdit += new EventHandler<EditEventArgs>(EditUserSecurityAttributeAccess);
            userbrowser.CalculateCumulativeAccess += new CumulativeAccessCalculatorEventHandler(SecurityUtil.CalculateCumulativeAttributeAccess);
            // Both browsers ask browser_OnQueryConfigComplete whether a row's configuration is
            // complete, and both toggle levels through browser_OnToggleAccessLevel, so the user
            // and group tabs behave the same way.
            userbrowser.QueryConfigComplete += new EventHandler<QueryConfigCompleteEventArgs>(browser_OnQueryConfigComplete);
            userbrowser.ToggleAccessLevel += new EventHandler<EditEventArgs>(browser_OnToggleAccessLevel);
            userbrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveAllUserSecurityAttributeAccess);
			userbrowser.PrepareForDisplay();
            if (userAccessToAttributeSelectDenied)
                userbrowser.SetDataNotAvailable(true);
            f.AddTab(userbrowser);

            // show groups tied to this account
            SecurityAttributeGroupAccessBrowser groupbrowser = new SecurityAttributeGroupAccessBrowser();
            // GroupAccessToSecurityAttribute sets groupAccessToAttributeSelectDenied, so it must
            // come before the check below.
            groupbrowser.Data = GroupAccessToSecurityAttribute(sa);
            groupbrowser.AccessOptions = accessOptions;
            groupbrowser.OnEdit += new EventHandler<EditEventArgs>(EditGroupSecurityAttributeAccess);
            groupbrowser.QueryConfigComplete += new EventHandler<QueryConfigCompleteEventArgs>(browser_OnQueryConfigComplete);
            groupbrowser.ToggleAccessLevel += new EventHandler<EditEventArgs>(browser_OnToggleAccessLevel);
            groupbrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveAllGroupSecurityAttributeAccess);
			groupbrowser.PrepareForDisplay();
            if (groupAccessToAttributeSelectDenied)
                groupbrowser.SetDataNotAvailable(true);
            f.AddTab(groupbrowser);

            f.ShowDialog();

        }

        /// <summary>
        /// Replaces a row's access level with what the attribute's implementation returns for a
        /// toggle. A null level is passed in as "", and a missing implementation leaves the row
        /// unchanged.
        /// </summary>
        private void browser_OnToggleAccessLevel(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is IAccountSecurityAttribute)
            {
                IAccountSecurityAttribute attr = (IAccountSecurityAttribute)selected;
                IAccountAttributeImplementation impl = GetAttributeImplementation(attr);
                if (impl == null)
                    return;
                string overrideAccessLevel = impl.ToggleAccess(attr.AccessLevel.IsNull ? "" : attr.AccessLevel.Value);
                attr.AccessLevel = overrideAccessLevel;
            }
        }

        /// <summary>
        /// Reports a row as complete when no implementation can be built, so rows of attributes
        /// with no implementation type never block the browser.
        /// </summary>
        private void browser_OnQueryConfigComplete(object sender, QueryConfigCompleteEventArgs e)
        {
            IAccountSecurityAttribute attr = (IAccountSecurityAttribute)e.Data;
            IAccountAttributeImplementation impl = GetAttributeImplementation(attr);
            e.ConfigComplete = (impl == null ? true : impl.IsConfigurationComplete());
        }

        /// <summary>
        /// Lists every user's access to the attribute, scoped by program when the attribute has
        /// one, minus the first SYSTEM login row. It returns null when the attribute or its id is
        /// missing.
        /// </summary>
        private IExtBindingList UserAccessToSecurityAttribute(SecurityAttribute sa)
        {
            if (sa == null || sa.SecurityAttribute_id.IsNull)
                return null;
            DataFactory factory = new DataFactory();
            DataTemplate tmplt = AdminTemplates.GetSecurityAttribute_UsersTemplate();
            IDictionary<string, string> tmplt_params = new Dictionary<string, string>();
            tmplt_params.Add("securityAttribute_id", sa.SecurityAttribute_id.Value.ToString());
            // A suite-wide attribute has a null program_id, so that parameter is left out rather
            // than sent empty.
            if (!sa.Program_id.IsNull)
                tmplt_params.Add("program_id", sa.Program_id.Value.ToString());
            // The list command is passed as an argument here instead of being set on the template,
            // as the program loaders do.
            IExtBindingList users = factory.GetItems(tmplt, "securityattributeaccessforallusers", tmplt_params, null, true);
            if (factory.IsAccessDenied(AdminTemplates.GetUserTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetSecurityAttributeTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetProgramTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetSecurityAttribute_UsersTemplate().Source, "Select"))
                userAccessToAttributeSelectDenied = true;

            SecurityAttribute_Users systemUserAttribute = null;
            // Same case-insensitive SYSTEM match as in UserAccessToProgram; only the first
            // matching row is removed.
            foreach (SecurityAttribute_Users uAttr in users)
            {
                if (uAttr.User != null && !uAttr.User.LoginName.IsNull)
                {
                    if (uAttr.User.LoginName.Value.ToUpper() == "SYSTEM")
                    {
                        systemUserAttribute = uAttr;
                        break;
                    }
                }
            }
            if (systemUserAttribute != null)
                users.Remove(systemUserAttribute);
            return users;
        }

        /// <summary>
        /// Lists every group's access to the attribute, scoped by program when set, and sets
        /// groupAccessToAttributeSelectDenied if any of the four sources refuses Select.
        /// </summary>
        private IExtBindingList GroupAccessToSecurityAttribute(SecurityAttribute sa)
        {
            if (sa == null || sa.SecurityAttribute_id.IsNull)
                return null;
            DataFactory factory = new DataFactory();
            DataTemplate tmplt = AdminTemplates.GetSecurityAttribute_GroupsTemplate();
            IDictionary<string, string> tmplt_params = new Dictionary<string, string>();
            tmplt_params.Add("securityAttribute_id", sa.SecurityAttribute_id.Value.ToString());
            if (!sa.Program_id.IsNull)
                tmplt_params.Add("program_id", sa.Program_id.Value.ToString());
            IExtBindingList groups = factory.GetItems(tmplt, "securityattributeaccessforallgroups", tmplt_params, null, true);
            if (factory.IsAccessDenied(AdminTemplates.GetGroupTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetSecurityAttributeTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetProgramTemplate().Source, "Select") ||
               factory.IsAccessDenied(AdminTemplates.GetSecurityAttribute_GroupsTemplate().Source, "Select"))
                groupAccessToAttributeSelectDenied = true;
            return groups;
        }

        private void RefreshUserSecurityAttributeAccess(object sender, EventArgs e)
        {
        }

        private void RefreshGroupSecurityAttributeAccess(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the modal editor closes, the user list is reloaded only if association-changed
        /// data was waiting for this sink; GetAndClearEventData also clears it, so each change
        /// triggers one reload.
        /// </summary>
        private void EditUserSecurityAttributeAccess(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is SecurityAttribute_Users)
            {
                SecurityAttribute_Users sau = (SecurityAttribute_Users)selected;
                InvokeUserSecurityAttributeAccessForm(sau);
                // The reload needs the sender to be the user browser. Called from
                // HandleSecurityAttributeChange, the sender is the row itself, so the editor opens
                // but no list is reloaded.
                if (UIObject.GetInstance().EventService.GetAndClearEventData("account_attribute_association_changed", this) != null)
                    if (sender is SecurityAttributeUserAccessBrowser)
                        ((SecurityAttributeUserAccessBrowser)sender).Data = UserAccessToSecurityAttribute(sau.SecurityAttribute);
            }
        }

        /// <summary>
        /// Group counterpart of EditUserSecurityAttributeAccess, with the same wait-for-event
        /// reload after the modal editor closes.
        /// </summary>
        private void EditGroupSecurityAttributeAccess(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is SecurityAttribute_Groups)
            {
                SecurityAttribute_Groups sag = (SecurityAttribute_Groups)selected;
                InvokeGroupSecurityAttributeAccessForm(sag);
                if (UIObject.GetInstance().EventService.GetAndClearEventData("account_attribute_association_changed", this) != null)
                    if (sender is SecurityAttributeGroupAccessBrowser)
                        ((SecurityAttributeGroupAccessBrowser)sender).Data = GroupAccessToSecurityAttribute(sag.SecurityAttribute);
            }
        }

        /// <summary>
        /// The breadcrumb is attribute description then user name, with an empty user part when the
        /// name is null; the editor comes from the attribute's implementation, bound to this user
        /// row.
        /// </summary>
        private void InvokeUserSecurityAttributeAccessForm(SecurityAttribute_Users userSecurityAttribute)
        {
            refreshUserSecurityAttributeList = false;
            SecurityAttribute sa = userSecurityAttribute.SecurityAttribute;
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) +
                " » " + sa.Description.Value + " » " + (userSecurityAttribute.User.UserName.IsNull ? "" : userSecurityAttribute.User.UserName.Value);

            // get an implementation of this security attribute
            IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(sa);
            if (impl == null)
                throw new Exception("The system could not create an implementation type for security attribute " + sa.Description.Value);
            // The implementation must be bound to the row before GetAccountAccessEditor is called,
            // because the editor is built from that binding.
            impl.AccountSecurityAttribute = userSecurityAttribute;
            DetailsForm f = new DetailsForm();
            f.Text = "Security Attribute Access";

            // get an admin editor for this implementation
            AdminEditor ed = impl.GetAccountAccessEditor();
            ed.Data = userSecurityAttribute;
            f.AddTab(ed);
            f.ShowDialog();
        }

        /// <summary>
        /// Group version of the access editor; the breadcrumb reads the group description directly,
        /// with no null check.
        /// </summary>
        private void InvokeGroupSecurityAttributeAccessForm(SecurityAttribute_Groups groupSecurityAttribute)
        {
            refreshGroupSecurityAttributeList = false;
            SecurityAttribute sa = groupSecurityAttribute.SecurityAttribute;
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) +
                " » " + sa.Description.Value + " » " + groupSecurityAttribute.Group.Description.Value;

            // get an implementation of this security attribute
            IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(sa);
            if (impl == null)
                throw new Exception("The system could not create an implementation type for security attribute " + sa.Description.Value);
            impl.AccountSecurityAttribute = groupSecurityAttribute;
            DetailsForm f = new DetailsForm();
            f.Text = "Security Attribute Access";

            // get an admin editor for this implementation
            AdminEditor ed = impl.GetAccountAccessEditor();
            ed.Data = groupSecurityAttribute;
            f.AddTab(ed);
            f.ShowDialog();
        }

        /// <summary>
        /// Sends changed user-attribute rows in one batch. Unless ForceSavingBeforeEdit is set, it
        /// first requires every row, dirty or not, to report a complete configuration.
        /// </summary>
        private void SaveAllUserSecurityAttributeAccess(object sender, SaveAllEventArgs e)
        {
            IList list = e.Data as IList;
            if (list == null)
                return;
            ChangeRequest req = new ChangeRequest();
            foreach (SecurityAttribute_Users user in list)
            {
                // ensure that the program has been fully configured for this user
                if (!e.ForceSavingBeforeEdit)
                {
                    // The implementation is not checked for null here, unlike in the other
                    // methods.
                    IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(user.SecurityAttribute);
                    impl.AccountSecurityAttribute = user;
                    bool complete = impl.IsConfigurationComplete();
                    if (!complete)
                    {
                        e.Cancel = true;
                        ZenvitiaMessageBox.ShowDialog("At least one user/attribute association configuration is incomplete.  Please complete the configuration before saving the information.");
                        return;
                    }
                }
                // Only dirty rows are queued, although all rows pass the completeness check.
                if (user.IsDirty())
                    req.AddRequest(user, ChangeRequest_Type.Update);
            }
            DataFactory factory = new DataFactory();
            factory.ChangeItems(req, "com.norlania.servlets.AdminServlet", (IDictionary<string, string>)null);
            // clear cached data
            refreshUserSecurityAttributeList = true;
        }

        /// <summary>
        /// Group counterpart of the batch save, with the same all-or-nothing completeness check
        /// before anything is sent.
        /// </summary>
        private void SaveAllGroupSecurityAttributeAccess(object sender, SaveAllEventArgs e)
        {
            IList list = e.Data as IList;
            if (list == null)
                return;
            ChangeRequest req = new ChangeRequest();
            foreach (SecurityAttribute_Groups group in list)
            {
                // ensure that the program has been fully configured for this group
                if (!e.ForceSavingBeforeEdit)
                {
                    IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(group.SecurityAttribute);
                    impl.AccountSecurityAttribute = group;
                    bool complete = impl.IsConfigurationComplete();
                    if (!complete)
                    {
                        e.Cancel = true;
                        ZenvitiaMessageBox.ShowDialog("At least one group/attribute association configuration is incomplete.  Please complete the configuration before saving the information.");
                        return;
                    }
                }
                // Every row in the list is queued whether or not it is dirty.
                req.AddRequest(group, ChangeRequest_Type.Update);
            }
            DataFactory factory = new DataFactory();
            factory.ChangeItems(req, "com.norlania.servlets.AdminServlet", (IDictionary<string, string>)null);
            // clear cached data
            refreshGroupSecurityAttributeList = true;
        }

        /// <summary>
        /// Binds the row's attribute implementation to the row, then writes its cumulative level
        /// for the given override level into the event args. It throws when the attribute has no
        /// implementation.
        /// </summary>
        private void HandleUserAccessOverride(IAccountSecurityAttribute attr, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
        {
            IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(attr.SecurityAttribute);
            if (impl == null)
                throw new Exception("The system could not create an implementation type for security attribute " + attr.SecurityAttribute.Description.Value);
            impl.AccountSecurityAttribute = attr;
            string cumulative = impl.CalculateCumulativeAccessLevel(overrideAccessLevel);
            e.CumulativeAccessLevel = cumulative;
        }

        /// <summary>
        /// Opens the matching access editor only when the implementation says the row's current
        /// level needs one. Any selection that is not a user row is sent to the group handler.
        /// </summary>
        private void HandleSecurityAttributeChange(object sender, EditEventArgs e)
        {
            DataItem selected = e.Data as DataItem;
            if (selected is IAccountSecurityAttribute)
            {
                IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(((IAccountSecurityAttribute)selected).SecurityAttribute);
                if (impl == null)
                    throw new Exception("The system could not create an implementation type for security attribute " + ((IAccountSecurityAttribute)selected).SecurityAttribute.Description.Value);
                IAccountSecurityAttribute selectedAttr = (IAccountSecurityAttribute)selected;
                // Reads AccessLevel.Value with no null check, unlike browser_OnToggleAccessLevel,
                // which turns a null level into "".
                if (impl.NeedInvokeEditor(selectedAttr.AccessLevel.Value))
                {
                    if (selected is SecurityAttribute_Users)
                        EditUserSecurityAttributeAccess(selected, e);
                    else
                        EditGroupSecurityAttributeAccess(selected, e);
                }
            }

        }

        /// <summary>
        /// Create a semantically complete attribute implementation object, or return null.
        /// </summary>
        /// <param name="attr">Lite information about a user/attribute association or group/attribute association.</param>
        /// <returns>A semantically complete attribute implementation, or null</returns>
        private IAccountAttributeImplementation GetAttributeImplementation(IAccountSecurityAttribute attr)
        {
            // Both a null row and a row with no attribute return null silently; only a missing
            // implementation type shows the message box.
            if (attr == null || attr.SecurityAttribute == null)
                return null;
            IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(attr.SecurityAttribute);
            if (impl == null)
            {
                ZenvitiaMessageBox.ShowDialog("This Attribute (" + attr.SecurityAttribute.Description.Value +
                    ") does not specify an implementation type. Unable to create the editor UI.");
                return null;
            }
            // The implementation is bound to the row before it is returned, so callers can call
            // ToggleAccess or IsConfigurationComplete straight away.
            impl.AccountSecurityAttribute = attr;
            return impl;
        }

    }
}
