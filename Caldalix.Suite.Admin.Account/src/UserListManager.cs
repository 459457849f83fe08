/*
 * Filters a user list control's users by active state and name text, and moves users between two
 * controls. Attach hooks the control's Filter event and filters straight away, so FilteredUsers is
 * always derived from AllUsers and the control's filter settings. Moves change the AllUsers lists
 * directly, then reattach both managers so each control is filtered again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caldalix.Suite.Data;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
    public class UserListManager
    {
        /// <summary>
        /// The attached control, or null while detached; the filter handler and the move methods
        /// read it.
        /// </summary>
        private UserListControl control;
        private readonly DataTemplate userDataTemplate;

        /// <summary>
        /// Builds a new list of matching users and leaves allUsers unchanged. The SYSTEM login,
        /// compared ignoring case, is kept only when showSystemUser is set.
        /// </summary>
        private static IExtBindingList Filter(IExtBindingList allUsers, bool activeUsersOnly, string nameFilterText, bool showSystemUser)
        {
            if (allUsers == null) return null;
            // Lowercases the filter text so it can be compared with the lowercased names in
            // StartsWith and HasWordStartingWith.
            nameFilterText = ZenvitiaUtil.EmptyStringToNull(ZenvitiaUtil.NullToEmptyString(nameFilterText).ToLower());
            IExtBindingList results = new BindingList();
            foreach (User user in allUsers)
            {
                if (MatchUser(user, activeUsersOnly, nameFilterText))
                {
                    if (user.LoginName.Value.ToUpper() == "SYSTEM")
                    {
                        if (showSystemUser)
                            results.Add(user);
                    }
                    else
                    {
                        results.Add(user);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// True when the text contains textToFind anywhere, ignoring case on the text side; a null
        /// text never matches.
        /// </summary>
        private static bool HasWordStartingWith(NullableString text, string textToFind)
        {
            return !text.IsNull && text.Value.ToLower().Contains(textToFind);
        }

        /// <summary>
        /// Inactive users are those whose Inactive flag is "T" in any case. With filter "an", login
        /// "admin" and user name "Dana" fail the prefix checks but still match on the contained
        /// "an".
        /// </summary>
        private static bool MatchUser(User user, bool activeUsersOnly, string nameFilterText)
        {
            if (activeUsersOnly && !user.Inactive.IsNull && user.Inactive.Value.ToUpper().Equals("T"))
                return false;
            if (nameFilterText != null && !StartsWith(user.LoginName, nameFilterText) && !StartsWith(user.UserName, nameFilterText))
            {
                return HasWordStartingWith(user.UserName, nameFilterText);
            }
            return true;
        }

        private static bool StartsWith(NullableString text, string textToFind)
        {
            return !text.IsNull && text.Value.ToLower().StartsWith(textToFind);
        }

        public UserListManager()
        {
            this.userDataTemplate = AdminTemplates.GetUserTemplate();
        }

        public bool UserSelectDenied
        {
            get
            {
                DataFactory factory = new DataFactory();
                // Checks whether the Select permission is denied for the uppercased template
                // source.
                return factory.IsAccessDenied(this.userDataTemplate.Source.ToUpper(), "Select");
            }
        }

        public void Attach(UserListControl control)
        {
            // Unhooks any earlier control first, so a manager listens to at most one control.
            Detach();
            this.control = control;
            if (this.control != null)
            {
                this.control.Filter += new EventHandler(control_Filter);
                // Runs the filter at once, so FilteredUsers is filled before the first Filter
                // event.
                control_Filter(this.control, EventArgs.Empty);
            }
        }

        private void control_Filter(object sender, EventArgs e)
        {
            this.control.FilteredUsers = Filter(this.control.AllUsers, this.control.ShowActiveUsersOnly, this.control.FilterText, this.control.ShowSystemUser);
        }

        public void Detach()
        {
            if (this.control != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in Attach.
                this.control.Filter -= new EventHandler(control_Filter);
            }
            this.control = null;
        }

        public IExtBindingList GetAllUsers()
        {
            DataFactory factory = new DataFactory();
            IDictionary<string, string> whereValues = new Dictionary<string, string>();
            whereValues.Add("subcmd", "allinfo");
            whereValues.Add("fetchUserEntityInfo", "true");
            IExtBindingList list = factory.GetItems(userDataTemplate, whereValues, true);
            return list;
        }

        public void MoveAllUsers(UserListManager toManager)
        {
            MoveSelectedUsersCore(toManager, this.control.FilteredUsers);
        }

        public void MoveSelectedUsers(UserListManager toManager)
        {
            MoveSelectedUsersCore(toManager, this.control.SelectedUsers);
        }

        private void MoveSelectedUsersCore(UserListManager toManager, IList usersToMove)
        {
            // Keeps both controls, because Detach clears the fields that the finally block needs.
            UserListControl original = this.control;
            Detach();
            UserListControl targetListControl = toManager.control;
            toManager.Detach();
            try
            {
                foreach (User user in usersToMove)
                {
                    original.AllUsers.Remove(user);
                    targetListControl.AllUsers.Add(user);
                }
            }
            finally
            {
                this.Attach(original);
                toManager.Attach(targetListControl);
            }
        }
    }
}
