/*
 * Shows each user's access level for a security attribute in a grid, and leaves the filtering to
 * outside code. Accepting the filter text, toggling the inactive checkbox, assigning AllUsers, or
 * any change to that list raises Filter, which carries no data. A handler can read FilterText and
 * ShowActiveUsersOnly and assign its result to FilteredUsers, which also refreshes the count line.
 * Carry copies the selected row's override level to every later row and, when an
 * OnAccessLevelChanged handler is attached, stores the cumulative level that handler returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Caldalix;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
    public partial class SecurityAttributeUserAccessBrowser : SecurityAttributeAccountAccessBrowser
    {
        /// <summary>
        /// Key for OnAccessLevelChanged handlers in the component's Events list; each instance gets
        /// its own key object.
        /// </summary>
        protected object onAccessLevelChanged = new object();

        public event CumulativeAccessCalculatorEventHandler2 OnAccessLevelChanged
        {
            add { Events.AddHandler(this.onAccessLevelChanged, value); }
            remove { Events.RemoveHandler(this.onAccessLevelChanged, value); }
        }

        public SecurityAttributeUserAccessBrowser()
        {
            InitializeComponent();
            this.mainCaption = "User Access";
            // Hands the designer's grid and columns to inherited members so that inherited code
            // works on this grid.
            this.accessColumn = this.OverrideAccessColumn;
            this.toggleColumn = this.ToggleColumn;
            this.AdminGrid = this.ListView;
        }

        public IExtBindingList FilteredUsers
        {
            get { return this.Data; }
            set
            {
                this.Data = value;
                UpdateFilterLabel();
            }
        }

        public string FilterText
        {
            get { return this.filterText.Text; }
        }

        public bool ShowActiveUsersOnly
        {
            get { return !inactiveCheck.Checked; }
        }

        private void UpdateFilterLabel()
        {
            // The label text is rewritten only when the grid is bound to a list; otherwise it
            // keeps its previous text. For example, one user with active-only on gives "Filtered
            // to 1 active user", and three users with inactive shown gives "Filtered to 3 users".
            if (this.ListView.DataSource is IList)
            {
                this.filterCountLabel.Text = string.Format("Filtered to {0} {1}user{2}",
                    ((IList)this.Data).Count,
                    ShowActiveUsersOnly ? "active " : string.Empty,
                    ((IList)this.Data).Count == 1 ? string.Empty : "s");
            }

            // The count line shows only when there is data and a filter is in effect: active-only
            // is on or the filter text is non-empty.
            this.countPanel.Visible = this.Data != null &&
                ( this.ShowActiveUsersOnly || ZenvitiaUtil.EmptyStringToNull(FilterText) != null );
        }

        private void inactiveCheck_CheckedChanged(object sender, EventArgs e)
        {
            OnFilter(EventArgs.Empty);
        }

        private void CarryButton_Click(object sender, System.EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.Data, ""];
            // Position is the current row from the binding context; a negative value means there
            // is no current row, so nothing is carried.
            int sel = cm.Position;
            if (sel < 0)
            {
                return;
            }

            SecurityAttribute_Users currentRow = (SecurityAttribute_Users)((IList)this.Data)[sel];

            IAccountAttributeImplementation saimpl = SecurityUtil.GetSecurityAttributeImplementation(currentRow.SecurityAttribute);
            // A null override is carried as the literal text "Unspecified".
            string currentLevelValue = (currentRow.OverrideAccessLevel.IsNull ? "Unspecified" : currentRow.OverrideAccessLevel.Value);
            if (!saimpl.AllowCarry(currentLevelValue))
            {
                MessageBox.Show("Carry failed - this type of access level is not valid for this operation.");
                return;
            }

            // Only rows after the selection change, in the list's current order; the selected row
            // and the rows above it keep their values.
            for (int row = sel + 1; row < ((IList)this.Data).Count; row++)
            {
                SecurityAttribute_Users sar = (SecurityAttribute_Users)((IList)this.Data)[row];
                sar.OverrideAccessLevel = currentLevelValue;

                CumulativeAccessCalculatorEventHandler2 didChangeDelegate;
                // With no handler attached, each row's cumulative level keeps its old value.
                if (this.Events[onAccessLevelChanged] != null)
                {
                    didChangeDelegate = (CumulativeAccessCalculatorEventHandler2)this.Events[onAccessLevelChanged];

                    CumulativeAccessCalculatorEventArgs args = new CumulativeAccessCalculatorEventArgs();
                    didChangeDelegate(sar, currentLevelValue, args);
                    sar.CumulativeAccessLevel = args.CumulativeAccessLevel;
                }
            }

            // Refresh makes the grid show the values changed in the rows.
            cm.Refresh();
        }

        private void filterText_Accepted(object sender, EventArgs e)
        {
            OnFilter(EventArgs.Empty);
        }

        public event EventHandler Filter;

        protected virtual void OnFilter(EventArgs e)
        {
            if (this.Filter != null)
            {
                this.Filter(this, e);
            }
        }

        public IExtBindingList AllUsers
        {
            get
            {
                return this.allUsers;
            }

            set
            {
                // Detaches from the old list first so that its changes no longer raise Filter;
                // assigning null only detaches.
                if (this.allUsers != null)
                {
                    this.allUsers.ListChanged -= new ListChangedEventHandler(allUsers_ListChanged);
                }

                this.allUsers = value;

                if (this.allUsers != null)
                {
                    this.allUsers.ListChanged += new ListChangedEventHandler(allUsers_ListChanged);
                }

                // Filter is raised on every assignment, even when the same list is assigned again.
                OnFilter(EventArgs.Empty);
            }
        }

        IExtBindingList allUsers = null;

        private void allUsers_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnFilter(EventArgs.Empty);
        }

    }
}
