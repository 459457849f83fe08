using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
    /// <summary>
    /// Displays a list of users for the administrator, allows management of user
    /// accounts by the administator.
    /// </summary>
    [DefaultEvent("RefreshUserList")]
    public partial class UserListControl : ZenvitiaUserControl
    {
        public UserListControl()
        {
            InitializeComponent();
            
            // The grid columns are defined in the designer; don't generate them
            // from the data source.
            grid.AutoGenerateColumns = false;
        }

        #region StandardControlEvents

        /// <summary>
        /// Backing delegate for the Filter event's custom accessors. It stays null until something
        /// subscribes, and OnFilter checks for that.
        /// </summary>
        private EventHandler handler_Filter;

        /// <summary>
        /// Raised when the list of users is to be filtered as a result of user action.
        /// The new list will be placed in <see cref="FilteredUsers"/>.
        /// </summary>
        public event EventHandler Filter
        {
            add { handler_Filter += value; }
            remove { handler_Filter -= value; }
        }

        #endregion

        #region Logic For Combining the Grid Button Properties

        /// <summary>
        /// Controls whether the user can click in the bottom line of the grid
        /// to add new users.
        /// </summary>
        [DefaultValue(true)]
        public bool AddNewItemVisible
        {
            get { return grid.AddNewItemVisible; }
            set { grid.AddNewItemVisible = value; }
        }

        /// <summary>
        /// Controls whether the delete user button is shown for this grid.
        /// </summary>
        [DefaultValue(true)]
        public bool DeleteItemVisible
        {
            get { return grid.DeleteItemVisible; }
            set { grid.DeleteItemVisible = value; }
        }

        /// <summary>
        /// Controls whether the edit user button is shown for this grid.
        /// </summary>
        [DefaultValue(true)]
        public bool EditItemVisible
        {
            get { return grid.EditItemVisible; }
            set { grid.EditItemVisible = value; }
        }

        /// <summary>
        /// Controls whether the refresh button is shown for this grid.
        /// </summary>
        [DefaultValue(true)]
        public bool RefreshListVisible
        {
            get { return grid.RefreshListVisible; }
            set { grid.RefreshListVisible = value; }
        }

        #endregion

        /// <summary>
        /// Gets or sets all the possible users displayed on this object.
        /// This always holds the "universe" of users.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public IExtBindingList AllUsers
        {
            get { return allUsers; }
            set
            {
                if ( allUsers != null )
                    allUsers.ListChanged -= allUsers_ListChanged;
                allUsers = value;
                if ( allUsers != null )
                    allUsers.ListChanged += allUsers_ListChanged;
                // The old list is unhooked before the new one is hooked, so only the current
                // list's changes refilter. Filter is raised on every assignment, including null,
                // and subscribers are expected to set FilteredUsers.
                OnFilter( EventArgs.Empty );
            }
        }

        private IExtBindingList allUsers;

        /// <summary>
        /// Gets a subset of the users displayed on this object.  This should be
        /// set to only be equal to or a subset of <see cref="AllUsers"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IExtBindingList FilteredUsers
        {
            // Grid is public. Anything assigned directly to its DataSource must be an
            // IExtBindingList, or this cast throws.
            get { return (IExtBindingList)grid.DataSource; }
            set { grid.DataSource = value; }
        }

        /// <summary>
        /// Gets the string that the user is currently typed into the "Filter" field.
        /// </summary>
        [Browsable(false)]
        public string FilterText
        {
            get { return filterText.Text; }
        }

        /// <summary>
        /// Gets a reference to the grid that is embeded inside this object.
        /// </summary>
        [Browsable(false)]
        public ZenvitiaDataGridView Grid
        {
            get { return grid; }
        }

        /// <summary>
        /// Gets the array of "currently selected" users.
        /// </summary>
        [Browsable(false)]
        public object[] SelectedUsers
        {
            get
            {
                // Users come back in SelectedRows order, not in grid row order.
                object[] users = new object[grid.SelectedRows.Count];
                int i = 0;
                foreach (DataGridViewRow r in grid.SelectedRows)
                    users[i++] = r.DataBoundItem;
                
                return users;
            }
        }

        /// <summary>
        /// Sets the "currently selected" entry in the list of users.
        /// </summary>
        [Browsable(false)]
        public object SelectUser
        {
            set
            {
                // Look for the right one
                for (int i=0; i<grid.Rows.Count; i++)
                {
                    // Both the value and every bound item must be a User, or the casts throw.
                    // Matching is by User_id rather than by reference, so a reloaded copy of the
                    // user still finds its row. Only the first match is selected, and nothing is
                    // selected when no id matches.
                    if (!grid.Rows[i].IsNewRow && ((User)grid.Rows[i].DataBoundItem).User_id == ((User)value).User_id)
                    {
                        grid.Rows[i].Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets true unless the user checked the checkbox saying they want to see
        /// inactive users on the screen.
        /// </summary>
        [Browsable(false)]
        public bool ShowActiveUsersOnly
        {
            get { return showInactiveCheck.Checked == false; }
        }

        /// <summary>
        /// Gets whether system users are shown; always true.
        /// </summary>
        public bool ShowSystemUser
        {
            get { return true; }
        }

        /// <summary>
        /// Called when the set of all users changes elsewhere in the program.  This
        /// is common when we have added a user and are showing that list.
        /// </summary>
        private void allUsers_ListChanged(
            object sender,
            ListChangedEventArgs e)
        {
            // Simply filter the user list
            OnFilter( EventArgs.Empty );
        }

        /// <summary>
        /// Called when the user accepts the text typed into the filter field.
        /// </summary>
        private void filterText_Accepted(
            object sender,
            EventArgs e)
        {
            OnFilter( EventArgs.Empty );
        }

        /// <summary>
        /// Called when the data store of the grid is changed.
        /// </summary>
        private void grid_DataSourceChanged( object sender, EventArgs e )
        {
            // The text is only rewritten for an IList source; other sources keep the previous
            // text. For example, 1 item with inactive users hidden gives "Filtered to 1 active
            // user", and 3 items with inactive users shown gives "Filtered to 3 users".
            if ( grid.DataSource is IList )
            {
                filterCountLabel.Text = String.Format( 
                    "Filtered to {0} {1}user{2}",
                    ((IList)grid.DataSource).Count,
                    ShowActiveUsersOnly ? "active " : String.Empty,
                    ((IList)grid.DataSource).Count == 1 ? String.Empty : "s" );
            }

            // No count is shown when inactive users are included and the filter text is empty,
            // since the list is then not narrowed. This runs only when the data source changes, so
            // toggling the checkbox updates the label only if a Filter subscriber rebinds.
            filterCountLabel.Visible = ( grid.DataSource != null &&
                ( ShowActiveUsersOnly || ZenvitiaUtil.EmptyStringToNull( FilterText ) != null ) );
        }

        /// <summary>
        /// Raised when filtering users as the result of user action.
        /// </summary>
        protected virtual void OnFilter( EventArgs e )
        {
            if ( handler_Filter != null )
                handler_Filter( this, e );
        }
        
        /// <summary>
        /// Called when the user clicks the "show inactive users" checkbox.
        /// </summary>
        private void showInactiveCheck_CheckedChanged( 
            object sender,
            EventArgs e )
        {
            // Simply filter the user list
            OnFilter( EventArgs.Empty );
        }

        /// <summary>
        /// Hides the lock-out, last login and expiration columns for use with groups.
        /// </summary>
        public void SetFormForGroups()
        {
            // Columns are looked up by their designer Name. Renaming one leaves the lookup
            // returning null, and setting Visible then throws.
            grid.Columns["lockedOutDisplayColumn"].Visible = false;
            grid.Columns["lastLoginDateColumn"].Visible = false;
            grid.Columns["expirationDateColumn"].Visible = false;
        }
    }
}
