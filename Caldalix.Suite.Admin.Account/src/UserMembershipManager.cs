/*
 * Builds and saves one user's group memberships for an admin page. The constructor keeps the
 * user's id and the group and user-group templates. InitUI creates the docklet, fills it from
 * BuildAllGroups and hooks SaveGroups to its save event. BuildGroups makes one unsaved membership
 * row per group and copies stored fields onto rows for groups the user already belongs to. An
 * accessDenied flag set while loading makes InitUI mark the docklet's data as unavailable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;


namespace Caldalix.Suite.Admin.Account
{
	public class UserMembershipManager
	{
		private DataTemplate groupsTemplate;
		private DataTemplate userGroupsTemplate;
		private User user;
		private int user_id;
		private UserMembershipDocklet memberList;
		private bool accessDenied;

		public UserMembershipManager(User user)
		{
			this.user = user;
			this.user_id = user.User_id.Value; //we don't allow UserGroups add BEFORE user is added to db
			
			groupsTemplate = AdminTemplates.GetGroupTemplate();
			userGroupsTemplate = AdminTemplates.GetUserGroupTemplate();
			
		}

		public IAdminPage InitUI()
		{
			memberList = new UserMembershipDocklet();
			memberList.DataList = BuildAllGroups();
			
			// The flag is set inside the BuildAllGroups call above, and in that case DataList is
			// null.
			if (accessDenied)
				memberList.SetDataNotAvailable(true);
			
			memberList.RootData = user;
			memberList.OnSave += new EventHandler<SaveEventArgs>(SaveGroups);
			
			return memberList;
		}

		public ArrayList BuildAllGroups()
		{
			DataFactory groupFactory = new DataFactory();
			groupFactory.CreateDummyItem = false;
			IList groups = groupFactory.GetItems(groupsTemplate, false);
			
			// The access check runs after the fetch, so a denied select returns null rather than
			// an empty list.
			if (groupFactory.IsAccessDenied(groupsTemplate.Source, "Select"))
			{
				accessDenied = true;
				return null;
			}
			
			// Only the keys are used. Hashtable.Add throws if two groups compare equal as keys.
			Hashtable groupTable = new Hashtable();
			foreach(Group group in groups)
			{
				groupTable.Add(group, "");
			}
			return this.BuildGroups(groupTable, false);
		}

		private ArrayList BuildGroups(Hashtable groupTable, bool withAccessOnly)
		{
			if (user_id <= 0)
				throw new Exception("The UserMembershipManager could not build the groups list - User_id is not initialized.");
			
			DataFactory gFactory = new DataFactory();
			// The filter string selects only this user's membership rows.
			IList ug = gFactory.GetItems(userGroupsTemplate, (IDictionary<string, string>)null,
			                             "user_id$" + Caldalix.SearchCondition.equals + "$" + user_id, true);
			
			//in case we allow groups search from the UI
			if (gFactory.IsAccessDenied(userGroupsTemplate.Source, "Select"))
			{
				accessDenied = true;
				return null;
			}

			ArrayList newGroupUsers = new ArrayList();
			// Each new row starts with User_id and Groups_Users_id null, which SaveGroups reads as
			// "not a member".
			foreach (Group group in groupTable.Keys)
			{
				DataFactory nfactory = new DataFactory();
				Groups_Users ug1 = (Groups_Users)nfactory.CreateItem(userGroupsTemplate);
				ug1.Groups_id = group.Groups_id;
				ug1.Group = group;
				newGroupUsers.Add(ug1);
			}
			
			if (ug == null)
				return newGroupUsers;
			
			foreach (Groups_Users ug1 in ug)
			{
				//check for Null Groups_id before trying to compare to GroupList
				if (!ug1.Groups_id.IsNull)
				{
					foreach (Groups_Users ug2 in newGroupUsers)
					{
						// The first stored row matching a group wins because of the break.
						if (ug1.Groups_id.Value == ug2.Groups_id.Value)
						{
							// Copying User_id and Groups_Users_id is what lets SaveGroups tell an
							// existing membership from a new one.
							ug2.User_id = ug1.User_id;
							ug2.Changed = ug1.Changed;
							ug2.ChangedBy = ug1.ChangedBy;

							ug2.Groups_Users_id = ug1.Groups_Users_id;
							break;
						}
					}
				}
			}

			// Hashtable key order is unspecified, so the rows are sorted by GroupDescription to
			// give a stable order.
			PropertyDescriptor p = TypeDescriptor.GetProperties(typeof(Groups_Users)).Find("GroupDescription",true);

			newGroupUsers.Sort(new PropComparer(p, ListSortDirection.Ascending));

			return newGroupUsers;
		}

		private void SaveGroups(Object sender, SaveEventArgs se)
		{
			Object groupList = se.Data;
			if (groupList == null)
				return;

			DataTemplate userTemplate = AdminTemplates.GetUserGroupTemplate();
			ChangeRequest request = new ChangeRequest();
			DataFactory df = new DataFactory();

			// Data that is not an ArrayList leaves the request empty, but ChangeItems is still
			// called.
			if (groupList is ArrayList)
			{
				ArrayList groupUsers = (ArrayList)groupList;
				foreach (Groups_Users groupUser in groupUsers)
				{
					// A row with no User_id but a stored id is queued as a Delete. A row with a
					// User_id but no stored id is queued as an Update. Rows with both set, or
					// neither, are skipped.
					if (groupUser.User_id.IsNull) {
						if (!groupUser.Groups_Users_id.IsNull)
						{
							request.AddRequest(groupUser, ChangeRequest_Type.Delete);
						}
					} else if (groupUser.Groups_Users_id.IsNull)
					{
						request.AddRequest(groupUser, ChangeRequest_Type.Update);
					}
				}
			}

			df.ChangeItems(request, "com.norlania.servlets.AdminServlet", (IDictionary<string, string>)null);
			// The list is rebuilt from storage, so it reflects what was actually saved.
			memberList.DataList = BuildAllGroups();

			UIObject.GetInstance().EventService.Publish("user_membership_changed", true);
			SessionState.GetInstance().SessionDataChanged = true;
		}
	}
}
