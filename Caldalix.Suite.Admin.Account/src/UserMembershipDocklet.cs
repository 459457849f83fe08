/*
 * Lets a user's group memberships be toggled in a checked list. SetDataList and SetRootData store
 * the group rows and the user, InitListBox builds one item per row in order, and each check writes
 * into the matching row and marks the docklet dirty.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// Used to change a user's group membership.
	/// </summary>
	public partial class UserMembershipDocklet : Caldalix.Suite.Admin.AdminCheckedListBrowser
	{
		private ArrayList userGroups;
		private User user;

		public UserMembershipDocklet()
		{
			InitializeComponent();

			// Base data
			mainCaption = "Membership";
		}

		protected override void SetDataList(ArrayList dataList)
		{
            userGroups = dataList;
		}

		protected override void SetRootData(object rootData)
		{
            user = (User)rootData;
		}

		protected override void InitListBox()
		{
            CListItems.Items.Clear();
            if (userGroups != null)
            {
                foreach (Groups_Users userGroup in userGroups)
                {
                    // An item starts checked when its row already holds a user id; its index
                    // equals the row's position, which ItemCheck relies on.
                    CListItems.Items.Add(userGroup.Group.Description.Value, userGroup.User_id.IsNull == false);
                }

                if (CListItems.Items.Count > 0)
                {
                    CListItems.SelectedIndex = 0;
                }
            }
		}

		private void CListItems_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void CListItems_ItemCheck(object sender, ItemCheckEventArgs e)
		{
            // Without a user, checks change no row and leave isDirty unset.
            if (user == null)
            {
                return;
            }

            Groups_Users userGroup = (Groups_Users)userGroups[e.Index];
            // Unchecking stores a null id, which InitListBox shows as unchecked.
            NullableInt32 onValue = e.NewValue == CheckState.Checked ? user.User_id : default(NullableInt32);
            userGroup.User_id = onValue;
            isDirty = true;
		}
	}
}
