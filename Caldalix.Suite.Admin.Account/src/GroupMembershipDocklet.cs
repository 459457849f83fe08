/*
 * Shows two user lists side by side with four arrow buttons between them. Each button click only
 * raises a matching event, so moving users between the lists is left to subscribers, which reach
 * the lists through Excluded and Included.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;

using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.Security;
using Caldalix.Suite.Admin.ViewProfile;

namespace Caldalix.Suite.Admin.Account
{
    [DefaultEvent("ExcludeAllUsers")]
    public partial class GroupMembershipDocklet : AdminEditor
    {
        public GroupMembershipDocklet()
            :base()
        {
            InitializeComponent();

            this.mainCaption = "Membership";

            // These visibility settings repeat the designer values; MultiSelect is set only here,
            // which lets the single-arrow buttons act on several selected rows at once.
            excludedUsers.AddNewItemVisible = false;
            excludedUsers.DeleteItemVisible = false;
            excludedUsers.EditItemVisible = false;

            excludedUsers.RefreshListVisible = false;
            excludedUsers.Grid.MultiSelect = true;

            includedUsers.AddNewItemVisible = false;
            includedUsers.DeleteItemVisible = false;
            includedUsers.EditItemVisible = false;

            includedUsers.RefreshListVisible = false;
            includedUsers.Grid.MultiSelect = true;
        }

        /// <summary>
        /// Event subscribers read the selected rows here, and reload or change the list, when
        /// handling the four events.
        /// </summary>
        [Browsable(false)]
        public UserListControl Excluded
        {
            get { return excludedUsers; }
        }

        [Browsable(false)]
        public UserListControl Included
        {
            get { return includedUsers; }
        }

        #region Events

        public event EventHandler ExcludeAllUsers;
        public event EventHandler ExcludeSelectedUsers;
        public event EventHandler IncludeAllUsers;
        public event EventHandler IncludeSelectedUsers;
        public event EventHandler Save;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Each handler passes EventArgs.Empty, so subscribers can tell which button was pressed
        /// only by which event fired.
        /// </summary>
        private void excludeAllButton_Click(object sender, EventArgs e)
        {
            OnExcludeAllUsers(EventArgs.Empty);
        }

        private void excludeButton_Click(object sender, EventArgs e)
        {
            OnExcludeSelectedUsers(EventArgs.Empty);
        }

        private void includeAllButton_Click(object sender, EventArgs e)
        {
            OnIncludeAllUsers(EventArgs.Empty);
        }

        private void includeButton_Click(object sender, EventArgs e)
        {
            OnIncludeSelectedUsers(EventArgs.Empty);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// With no subscriber a click does nothing. An override that skips the base call stops the
        /// event from being raised.
        /// </summary>
        protected virtual void OnExcludeAllUsers(EventArgs e)
        {
            if (ExcludeAllUsers != null)
                ExcludeAllUsers(this, e);
        }

        protected virtual void OnExcludeSelectedUsers(EventArgs e)
        {
            if (ExcludeSelectedUsers != null)
                ExcludeSelectedUsers(this, e);
        }

        protected virtual void OnIncludeAllUsers(EventArgs e)
        {
            if (IncludeAllUsers != null)
                IncludeAllUsers(this, e);
        }

        protected virtual void OnIncludeSelectedUsers(EventArgs e)
        {
            if (IncludeSelectedUsers != null)
                IncludeSelectedUsers(this, e);
        }
        #endregion

    }
}
