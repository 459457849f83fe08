/*
 * Manages which view profiles are assigned to one group. InitUI fills a GroupViewProfileDocklet
 * with one ViewProfile_Groups row per view profile, copies any stored assignment onto the matching
 * row, and wires the docklet's save, new and edit events back to this class. Saving turns edited
 * rows into delete or update requests and sends them in one change request, then rebuilds the list
 * and publishes a change notice. New and edit open a ViewProfileManager and refresh the list
 * afterward, but they refuse to run while the docklet has unsaved changes.
 */
using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.Suite.Admin.ViewProfile;

namespace Caldalix.Suite.Admin.Account
{
	using ViewProfile = Caldalix.Suite.Data.ViewProfile;

	public class GroupViewProfileManager
	{
		private DataTemplate viewProfileTemplate;
        private DataTemplate viewProfile_groupsTemplate;

        private Group groups;
        private int groups_id;
        /// <summary>
        /// Kept so the event handlers can check IsDirty and replace DataList after a save, new or
        /// edit.
        /// </summary>
        private GroupViewProfileDocklet assocList;
        
		public GroupViewProfileManager(Group groups)
		{
            this.groups = groups;
            this.groups_id = groups.Groups_id.Value;

            this.viewProfileTemplate = AdminTemplates.GetViewProfileTemplate();
            this.viewProfile_groupsTemplate = AdminTemplates.GetViewProfile_GroupsTemplate();
		}

        public IAdminPage InitUI()
        {
            this.assocList = new GroupViewProfileDocklet();

            assocList.DataList = BuildAllViewProfiles();

            assocList.RootData = groups;

            assocList.OnSave += new System.EventHandler<Caldalix.SaveEventArgs>(this.SaveViewProfiles);
			assocList.OnNew += new System.EventHandler<NewEventArgs>(this.NewViewProfile);
			assocList.OnEdit += new System.EventHandler<EditEventArgs>(this.EditViewProfile);
            return assocList;
        }
        public ArrayList BuildAllViewProfiles()
		{
            DataFactory factory = new DataFactory();
            
            IList vpList = factory.GetItems(this.viewProfileTemplate, false);
            // Only the keys matter, because BuildViewProfiles iterates profileTable.Keys and makes
            // one row per profile.
            Hashtable vtCache = new Hashtable();
			
            IEnumerator it = vpList.GetEnumerator();
            while (it.MoveNext())
            {
                ViewProfile vp = (ViewProfile)it.Current;
                vtCache.Add(vp, "");
            }
            return BuildViewProfiles(vtCache, false);
		}

        private ArrayList BuildViewProfiles(Hashtable profileTable, bool withAccessOnly)
        {
            // Refuses to build when groups_id is zero or negative, because the assignment query
            // below filters on it.
            if (this.groups_id <= 0)
            {
                throw new Exception("The GroupViewProfileManager could not build the profile list - Groups_id is not initialized.");
            }
           
            DataFactory factory = new DataFactory();
          
            // The filter string joins the column name, SearchCondition.equals and the group id
            // with '$' separators.
            IList currVpList = factory.GetItems(this.viewProfile_groupsTemplate, null, "groups_id$" + SearchCondition.equals + "$" + this.groups_id, true);
            ArrayList vplist = new ArrayList();
            
            foreach (ViewProfile vp in profileTable.Keys)
            {
                DataFactory vpFactory = new DataFactory();
                // Each profile gets a new row carrying only its id and object; the matching pass
                // below copies a stored assignment onto it.
                ViewProfile_Groups vpg = (ViewProfile_Groups)vpFactory.CreateItem(this.viewProfile_groupsTemplate);
                vpg.ViewProfile_id = vp.ViewProfile_id;
                vpg.ViewProfile = vp;
                
                vplist.Add(vpg);
            }
            
            // With no stored assignments the rows are returned early, so the sort below is skipped
            // and they stay unsorted.
            if (currVpList == null)
            {
                return vplist;
            }
            IEnumerator it = currVpList.GetEnumerator();
            while (it.MoveNext())
            {
                ViewProfile_Groups  vp = (ViewProfile_Groups)it.Current;
                if (!vp.ViewProfile_id.IsNull)
                { //Is vaild nullable int
                    // Linear search over all rows for each assignment; the first row with the same
                    // ViewProfile_id takes the stored key, group id and change stamps.
                    IEnumerator vpIt = vplist.GetEnumerator();
                    while (vpIt.MoveNext())
                    {
                        ViewProfile_Groups vpg = (ViewProfile_Groups)vpIt.Current;
                        if (vp.ViewProfile_id.Value == vpg.ViewProfile_id.Value)
                        {
                            // transfer the current assignment to the list entry
                            vpg.Groups_id = vp.Groups_id;
                            vpg.Changed = vp.Changed;
                            vpg.ChangedBy = vp.ChangedBy;
                            vpg.ViewProfile_Groups_id = vp.ViewProfile_Groups_id;
                            break;
                        }
                    }
                }
            }

            // sort
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(ViewProfile_Groups)).Find("Description", true);
            // Rows are ordered by their Description property, ascending.
            vplist.Sort(new PropComparer(prop, ListSortDirection.Ascending));

            return vplist;
        }

        private void SaveViewProfiles(object sender, Caldalix.SaveEventArgs se)
        {
			
            Object gvpg = se.Data;
            if (gvpg == null)
            {
                return;
            }

            DataTemplate viewProfile_groupsTemplate = AdminTemplates.GetViewProfile_GroupsTemplate();
			
            ChangeRequest cr = new ChangeRequest();
            DataFactory factory = new DataFactory();

            if (gvpg is ArrayList)
            {
                ArrayList viewProfileList = (ArrayList)gvpg;

                IEnumerator it = viewProfileList.GetEnumerator();
                while (it.MoveNext())
                {
                    ViewProfile_Groups vpg = (ViewProfile_Groups)it.Current;

                    // A row is classified by comparing its Groups_id with its stored key. If the
                    // group id is cleared but a key exists, the row is queued as a delete. If the
                    // group id is set but there is no key, it is queued as an update. Rows in
                    // neither case add no request.
                    if (vpg.Groups_id.IsNull)
                    {
                        if (!vpg.ViewProfile_Groups_id.IsNull)
                        {
                            // this is a delete since there was originally assigned
                            cr.AddRequest(vpg, ChangeRequest_Type.Delete);
                            continue;
                        }
                    }
                    else
                    {
                        if (vpg.ViewProfile_Groups_id.IsNull)
                        {
                            // this is an insert - a new assignment - since there was originally no groups_id
                            cr.AddRequest(vpg, ChangeRequest_Type.Update);
                            continue;
                        }
                    }

                }
            }
            // All queued requests go out in one call; when the event data is not an ArrayList, the
            // change request is sent empty.
            factory.ChangeItems(cr, "com.norlania.servlets.AdminServlet", null);
			
			// since we just saved, refresh our list
            assocList.DataList = BuildAllViewProfiles();
			
			// notify any interested parties that admin settings have changed
            UIObject.GetInstance().EventService.Publish("group_viewprofile_changed", true);
            SessionState.GetInstance().SessionDataChanged = true;
        }
        
        #region new/edit

        private void NewViewProfile(object sender, NewEventArgs e)
		{
				
            // Refusing while dirty matters because the list is rebuilt afterward, which would
            // discard unsaved assignment edits.
            if (assocList.IsDirty)
            {
                MessageBox.Show("Please save your changes before creating a new profile.");
                return;
            }

            // The refresh after this call picks up any newly created profile as a row in the list.
            ViewProfileManager vpm = new ViewProfileManager(null);
            vpm.NewViewProfile();
            
            // refresh our list
			assocList.DataList = BuildAllViewProfiles();
		}

		private void EditViewProfile(object sender, EditEventArgs e)
		{
			// get selected item from event - we know it is a view profile
			DataItem item = (DataItem)e.Data;
			
            if (assocList.IsDirty)
            {
                MessageBox.Show("Please save your changes before editing this profile.");
                return;
            }

			// need to refresh to get complete object...
			DataFactory factory = new DataFactory();
			// The event item is cast to ViewProfile for its id, and the full profile is then
			// fetched by that id through the "viewprofileview" selection before editing.
			IDictionary<string, string> selparams = new Dictionary<string, string>();
			selparams.Add("idValue", (((ViewProfile)item).ViewProfile_id.Value).ToString());
			
			ViewProfile vp = (ViewProfile)factory.GetItem(AdminTemplates.GetViewProfileTemplate(), "viewprofileview", selparams, null, true);
			
			ViewProfileManager vpm = new ViewProfileManager(null);
            vpm.EditViewProfile(vp);

            // refresh our list
			assocList.DataList = BuildAllViewProfiles();
        }
        #endregion
    }
}
