/*
 * Lets an admin edit which users belong to one group through a docklet with an excluded and an
 * included user list. InitUI builds the docklet, wires its move and save events to the handlers
 * below, and attaches a UserListManager to each list before loading and showing the rows.
 * InitGroups_Users fetches the group's user rows and records whether Select access is denied, and
 * ShowGroups_Users splits those rows between the lists. On save, each row is compared with the
 * list its user now sits in to queue inserts and deletes, the changes are sent, and the rows are
 * reloaded and shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Caldalix.Suite;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Account
{
    class GroupMembershipManager
    {
        private DataTemplate userTemplate;
        private DataTemplate userGroupTemplate;
        private Group group;
        private IExtBindingList groups_users;
        private GroupMembershipDocklet memberDocklet;
        private UserListManager excludedUsersManager, includedUsersManager;
        /// <summary>
        /// Set when Select is denied on either the user-group or the user template source;
        /// ShowGroups_Users then marks the docklet's data as not available.
        /// </summary>
        private bool accessDenied;

        public GroupMembershipManager(Group group)
        {
            this.group = group;

            userTemplate = AdminTemplates.GetUserTemplate();
            userGroupTemplate = AdminTemplates.GetUserGroupTemplate();
        }

        /// <summary>
        /// A row whose Groups_id is null is a user who is not in the group, so it is reported as
        /// not included.
        /// </summary>
        void memberDocklet_OnAddItem(object sender, AddItemEventArgs e)
        {
            Groups_Users cu = (Groups_Users)e.Data;
            if (cu.Groups_id.IsNull)
            {
                // Group membership does not exist - app should display all users
                // and not make any restrictions.
                e.Included = false;
                return;
            }
            e.Included = true;
        }

        public IAdminPage InitUI()
        {
            memberDocklet = new GroupMembershipDocklet();

            memberDocklet.ExcludeAllUsers += new EventHandler(memberDocklet_ExcludeAllUsers);
            memberDocklet.ExcludeSelectedUsers += new EventHandler(memberDocklet_ExcludeSelectedUsers);
            memberDocklet.IncludeAllUsers += new EventHandler(memberDocklet_IncludeAllUsers);
            memberDocklet.IncludeSelectedUsers += new EventHandler(memberDocklet_IncludeSelectedUsers);
            memberDocklet.OnSave += new EventHandler<SaveEventArgs>(SaveUsers);

            excludedUsersManager = new UserListManager();
            memberDocklet.Excluded.SetFormForGroups();
            excludedUsersManager.Attach(memberDocklet.Excluded);

            includedUsersManager = new UserListManager();
            memberDocklet.Included.SetFormForGroups();
            includedUsersManager.Attach(memberDocklet.Included);

            // Loading must come before showing, because ShowGroups_Users reads the groups_users
            // rows that InitGroups_Users fills.
            InitGroups_Users();
            ShowGroups_Users();
            
            return memberDocklet;
        }

        public void InitGroups_Users()
        {
            DataFactory df = new DataFactory();
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            // Reads group.Groups_id.Value, so the group given to the constructor is expected to
            // carry an id.
            parameters.Add("groups_id", group.Groups_id.Value.ToString());
            groups_users = df.GetItems(AdminTemplates.GetUserGroupTemplate(), "cumulativeusersforgroup", parameters, true);
            if(df.IsAccessDenied(AdminTemplates.GetUserGroupTemplate().Source, "Select") ||
                    df.IsAccessDenied(AdminTemplates.GetUserTemplate().Source, "Select"))
            {
                accessDenied = true;
            }
        }

        void SaveUsers(object sender, SaveEventArgs se)
        {
            DataTemplate groups_usersTemplate = AdminTemplates.GetUserGroupTemplate();
            ChangeRequest cr = new ChangeRequest();
            DataFactory df = new DataFactory();

            foreach (Groups_Users gr in groups_users)
            {
                // A row with no Groups_Users_id is not yet stored; if its user was moved to the
                // included list, it takes this group's id and is queued.
                if (gr.Groups_Users_id.IsNull && memberDocklet.Included.AllUsers.Contains(gr.User))
                {
                    // Insert new record
                    gr.Groups_id = group.Groups_id; // new record for group
                    cr.AddRequest(gr, ChangeRequest_Type.Update);
                }
                else if ((!gr.Groups_Users_id.IsNull) && memberDocklet.Excluded.AllUsers.Contains(gr.User))
                {
                    // Delete record
                    cr.AddRequest(gr, ChangeRequest_Type.Delete);
                }
            }

            df.ChangeItems(cr, "com.norlania.servlets.AdminServlet", null);
            // Reloads from the data source so the lists show the stored state, not the local
            // moves.
            InitGroups_Users();
            ShowGroups_Users();
            // Tells other listeners that membership changed and marks the session data as changed.
            UIObject.GetInstance().EventService.Publish("group_membership_changed", true);
            Net.SessionState.GetInstance().SessionDataChanged = true;
        }

        void ShowGroups_Users()
        {
            ((AdminPage)memberDocklet).SetDataNotAvailable(accessDenied);
            if (accessDenied)
            {
                return;
            }

            IExtBindingList allExcluded = new BindingList();
            IExtBindingList allIncluded = new BindingList();

            // For example, a row for user A with a null Groups_id puts A in the excluded list, and
            // a row for user B with a Groups_id set puts B in the included list.
            foreach (Groups_Users gr in groups_users)
            {
                if (gr.Groups_id.IsNull)
                {
                    allExcluded.Add(gr.User);
                }
                else
                    allIncluded.Add(gr.User);
            }

            memberDocklet.Excluded.AllUsers = allExcluded;
            memberDocklet.Included.AllUsers = allIncluded;
        }

        #region event handlers

        void memberDocklet_ExcludeAllUsers(object sender, EventArgs e)
        {
            // Each handler moves users from one list's manager to the other; the two include
            // handlers do the reverse of the two exclude handlers.
            includedUsersManager.MoveAllUsers(excludedUsersManager);
        }

        void memberDocklet_ExcludeSelectedUsers(object sender, EventArgs e)
        {
            includedUsersManager.MoveSelectedUsers(excludedUsersManager);
        }

        void memberDocklet_IncludeAllUsers(object sender, EventArgs e)
        {
            excludedUsersManager.MoveAllUsers(includedUsersManager);
        }

        void memberDocklet_IncludeSelectedUsers(object sender, EventArgs e)
        {
            excludedUsersManager.MoveSelectedUsers(includedUsersManager);
        }
        #endregion
    }
}
