using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite.Net;
using System.Collections.Generic;

namespace Caldalix.Suite.Admin.ViewProfile
{
    public class ViewProfileGroupManager
    {
        DataTemplate groupsTemplate;
        DataTemplate viewProfileGroupTemplate;
        Caldalix.Suite.Data.ViewProfile viewProfile;
        int viewProfile_id;
        ViewProfileGroupDocklet assocList;

        public ViewProfileGroupManager(Caldalix.Suite.Data.ViewProfile viewProfile)
        {
            this.viewProfile = viewProfile;
            // Reading .Value assumes the profile already has an id.
            this.viewProfile_id = viewProfile.ViewProfile_id.Value;
            this.groupsTemplate = AdminTemplates.GetGroupTemplate();
            this.viewProfileGroupTemplate = AdminTemplates.GetViewProfile_GroupsTemplate();
        }

        public IAdminPage InitUI()
        {
            assocList = new ViewProfileGroupDocklet();
            assocList.DataList = BuildAllGroups();
            assocList.RootData = viewProfile;
            assocList.OnSave += new System.EventHandler<SaveEventArgs>(SaveGroups);

            return assocList;
        }

        /// <summary>
        ///  This builds the data collection array list for the association checkbox list.  
        ///  All of the groups are initialized and the groups linked to the view profile are checked.
        /// </summary>
        public ArrayList BuildAllGroups()
        {
            DataFactory factory = new DataFactory();
            factory.CreateDummyItem = false; //Only return items that are there
			IList allGroups = factory.GetItems(groupsTemplate, false);
			Hashtable ht = new Hashtable();
			// Each group goes in once as a table key; Add throws if the same group appears twice.
			foreach(Group g in allGroups)
				ht.Add(g, "");

			return BuildGroups(ht, false);
        }

        /// <summary>
        ///  This builds the data collection array list for the association checkbox list.  
        ///  All of the given groups are initialized and the groups linked to the view profile are checked.
        /// </summary>
        private ArrayList BuildGroups(Hashtable groupTable, bool withAccessOnly)
		{
			// Links are looked up by viewProfile_id, so a zero or negative id cannot select the
			// right links and the build stops here.
			if (viewProfile_id <= 0)
            {
                throw new Exception("The ViewProfileGroupManager could not build the groups list - ViewProfile_id is not initialized.");
            }

			DataFactory factory = new DataFactory();
			IList allLinks = factory.GetItems(viewProfileGroupTemplate, null, "viewProfile_id$" + Caldalix.SearchCondition.equals + "$" + viewProfile_id, true);

			ArrayList retList = new ArrayList();
			foreach (Group g in groupTable.Keys)
			{
				// create the view profile group item
				DataFactory jf = new DataFactory();
				ViewProfile_Groups viewProfileGroup = (ViewProfile_Groups) jf.CreateItem(viewProfileGroupTemplate);
				viewProfileGroup.Groups_id = g.Groups_id;
				viewProfileGroup.Group = g;
				retList.Add(viewProfileGroup);
			}
			// if no link groups were found, exit now
			if (allLinks == null)
			{
				// there are no linked groups, return the unlinked view profile group items
				return retList;
			}
			// find any linked groups in our list and copy the link data onto them
			foreach (ViewProfile_Groups link in allLinks)
			{
				if (!link.Groups_id.IsNull)
				{
					// Only the first row with a matching Groups_id takes the link data, because of
					// the break below.
					foreach (ViewProfile_Groups crossRef in retList)
					{
						if (link.Groups_id.Value == crossRef.Groups_id.Value)
						{
							// Copying ViewProfile_id onto the row is what marks it as linked; rows
							// left without it stay unchecked.
							crossRef.ViewProfile_id = link.ViewProfile_id;
							crossRef.Changed = link.Changed;
							crossRef.ChangedBy = link.ChangedBy;
							crossRef.ViewProfile_Groups_id = link.ViewProfile_Groups_id;
							break;
						}
					}
				}
			}

			// sort the list
			PropertyDescriptor pd = TypeDescriptor.GetProperties(typeof(ViewProfile_Groups)).Find("GroupDescription", true);
            retList.Sort(new Caldalix.PropComparer(pd, ListSortDirection.Ascending));

			return retList;
		}

        private void SaveGroups(object sender, SaveEventArgs se)
        {
            object o = se.Data;
            // With no data to save, nothing is sent and the list is not reloaded.
            if (o == null) return;

			DataTemplate userGroupTemplate = AdminTemplates.GetUserGroupTemplate();

			ChangeRequest request = new ChangeRequest();
			DataFactory factory = new DataFactory();

			if (o is ArrayList)
			{
				ArrayList list = (ArrayList) o;
				foreach (ViewProfile_Groups viewProfileGroup in list)
				{
					// A cleared row has no ViewProfile_id; it is deleted only if it already had a
					// stored link id, so rows that were never saved are skipped.
					if (viewProfileGroup.ViewProfile_id.IsNull)
					{
                        if (!viewProfileGroup.ViewProfile_Groups_id.IsNull)
                        {
                            request.AddRequest(viewProfileGroup, ChangeRequest_Type.Delete);
                        }
					}
					else if (viewProfileGroup.ViewProfile_Groups_id.IsNull)
					{
                        request.AddRequest(viewProfileGroup, ChangeRequest_Type.Update);
                    }
                }
            }

            factory.ChangeItems(request, "com.norlania.servlets.AdminServlet", null);

            // Reloading after the save replaces the list with fresh rows, so newly inserted links
            // show their stored ids and deleted ones appear unchecked.
            assocList.DataList = BuildAllGroups();
            // Other parts of the application are told about the change only after the save has
            // been sent and the list rebuilt.
            UIObject.GetInstance().EventService.Publish("viewprofile_group_association_changed", true);
            SessionState.GetInstance().SessionDataChanged = true;
        }

    }
}
