/*
 * Filters the user lists shown by two kinds of access browser controls by active state and a name
 * search, then writes the result back into the control. Attaching a control subscribes to its
 * Filter event and runs one filter at once. Each later event re-reads AllUsers,
 * ShowActiveUsersOnly and FilterText and sets FilteredUsers. The mode field decides which control
 * field and which element type are used, so SetMode has to be called with the matching value
 * before attaching.
 */
using Caldalix;
using Caldalix.Suite.Data;
using System;

namespace Caldalix.Suite.Admin.Security {
    public class UserAccessBrowserListManager {
        private const int SA_USERBROWSER = 1;
        private const int PROGRAM_USERBROWSER = 2;
        private SecurityAttributeUserAccessBrowser saControl;
        private ProgramUserAccessBrowser puControl;
        /// <summary>
        /// Only 1 selects the security attribute path; any other value, including the default 0,
        /// takes the program path.
        /// </summary>
        private int mode;

        /// <summary>
        /// Returns null when there are no users. The filter text is lowercased and an empty text
        /// becomes null, which MatchUser treats as match all, so "" and null both keep every user
        /// that passes the active check.
        /// </summary>
        private static IExtBindingList Filter(int browsermode, IExtBindingList allUsers, bool activeUsersOnly, string nameFilterText) {
            if (allUsers == null) {
                return null;
            }
            nameFilterText = ZenvitiaUtil.EmptyStringToNull(ZenvitiaUtil.NullToEmptyString(nameFilterText).ToLower());
            IExtBindingList matchingUsers = new BindingList();
            if (browsermode == SA_USERBROWSER) {
                // Items are cast to the element type chosen by the mode, so the list must hold
                // only that type.
                foreach (SecurityAttribute_Users securityAttributeUser in allUsers) {
                    User user = securityAttributeUser.User;
                    if (MatchUser(user, activeUsersOnly, nameFilterText)) {
                        matchingUsers.Add(securityAttributeUser);
                    }
                }
            }
            else {
                foreach (Program_Users programUser in allUsers) {
                    User user = programUser.User;
                    if (MatchUser(user, activeUsersOnly, nameFilterText)) {
                        matchingUsers.Add(programUser);
                    }
                }
            }
            return matchingUsers;
        }

        private static bool HasWordStartingWith(NullableTypes.NullableString text, string textToFind) {
            // True when the lowercased text contains the filter anywhere, e.g. "Ann Lee" matches
            // "lee".
            return !text.IsNull && text.Value.ToLower().Contains(textToFind);
        }

        private static bool MatchUser(User user, bool activeUsersOnly, string nameFilterText) {
            // An Inactive value of "t" or "T" hides the user when only active users are shown; a
            // null value counts as active.
            if (activeUsersOnly && !user.Inactive.IsNull && user.Inactive.Value.ToUpper().Equals("T")) {
                return false;
            }
            if (nameFilterText == null) {
                return true;
            }
            return StartsWith(user.LoginName, nameFilterText)
                || StartsWith(user.UserName, nameFilterText)
                || HasWordStartingWith(user.UserName, nameFilterText);
        }

        private static bool StartsWith(NullableTypes.NullableString text, string textToFind) {
            return !text.IsNull && text.Value.ToLower().StartsWith(textToFind);
        }

        public UserAccessBrowserListManager() {
        }

        public void AttachSAControl(SecurityAttributeUserAccessBrowser control) {
            Detach();
            saControl = control;
            if (saControl != null) {
                saControl.Filter += new EventHandler(control_Filter);
                control_Filter(saControl, EventArgs.Empty);
            }
        }
        public void AttachPUControl(ProgramUserAccessBrowser control) {
            Detach();
            puControl = control;
            if (puControl != null) {
                puControl.Filter += new EventHandler(control_Filter);
                control_Filter(puControl, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The sender is ignored; the control is taken from the field picked by mode.
        /// </summary>
        private void control_Filter(object sender, EventArgs e) {
            if (mode == SA_USERBROWSER) {
                saControl.FilteredUsers = Filter(mode, saControl.AllUsers, saControl.ShowActiveUsersOnly, saControl.FilterText);
            }
            else {
                puControl.FilteredUsers = Filter(mode, puControl.AllUsers, puControl.ShowActiveUsersOnly, puControl.FilterText);
            }
        }

        /// <summary>
        /// Unsubscribes only from the control matching the current mode, then clears both
        /// references.
        /// </summary>
        public void Detach() {
            if (mode == SA_USERBROWSER) {
                if (saControl != null) {
                    saControl.Filter -= new EventHandler(control_Filter);
                }
            }
            else {
                if (puControl != null) {
                    puControl.Filter -= new EventHandler(control_Filter);
                }
            }
            saControl = null;
            puControl = null;
        }

        public void SetMode(int userbrowsermode) {
            this.mode = userbrowsermode;
        }
    }

}
