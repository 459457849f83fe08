/*
 * Manages which users receive alerts for one alert profile, and through which channels, as a tab
 * in that profile's details dialog. The constructor builds a data template naming the list, view,
 * update and delete commands for profile-user rows. RefreshProfiles loads every user's row for the
 * profile and sorts the list by user name. The editor's save, select-all and deselect-all events
 * then work on that loaded list. Saving stores, updates or deletes each row depending on whether
 * it already exists and whether any channel is on, and then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

using NullableTypes;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.RulesEngine
{
    public class AlertUserProfileManager
    {
        private AlertProfile alertProfile;
        private DataTemplate userProfileTemplate;
        private IExtBindingList userProfiles;
        private UserProfileEditor editor;

        /// <summary>
        /// The profile must have a non-null id, since RefreshProfiles uses its Value as a filter.
        /// </summary>
        public AlertUserProfileManager(AlertProfile alertProfile)
        {
            this.alertProfile = alertProfile;
            this.userProfileTemplate = new DataTemplate();

            this.userProfileTemplate.DataItemType = typeof(AlertProfile_User);
            this.userProfileTemplate.ListCommand = "alertprofileuserlist";
            this.userProfileTemplate.InitEditCommand = "alertprofileuserview";
            this.userProfileTemplate.UpdateCommand = "alertprofileuserupdate";
            this.userProfileTemplate.DeleteCommand = "alertprofileuserdelete";
            this.userProfileTemplate.KeyField = "AlertProfile_users_id";
            this.userProfileTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            this.userProfileTemplate.Source = "ALERTPROFILE_USER";
            this.userProfileTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.AlertProfile_Users";
            
        }

        /// <summary>
        /// RefreshProfiles runs before UserProfiles is assigned, so the editor receives the loaded,
        /// sorted list.
        /// </summary>
        public IAdminPage InitUI()
        {
            this.editor = new UserProfileEditor();
            this.editor.Data = this.alertProfile;
            this.editor.OnSave += new EventHandler<SaveEventArgs>(this.SaveProfiles);
            this.editor.OnSelectAll += new EventHandler(this.SelectAll);
            this.editor.OnDeselectAll += new EventHandler(this.DeselectAll);
            
            this.RefreshProfiles();
            this.editor.UserProfiles = this.userProfiles;
 	        return editor;
        }

        public void RefreshProfiles()
        {
            if (alertProfile == null)
            {
                throw new Exception("AlertUserProfileManager.ShowProfiles() failed. There is no AlertProfile specified.");
            }
            
            DataFactory df = new DataFactory();
            // Asks for all users, each paired with this profile. For a profile id of 42, the
            // filter value is "42".
            IDictionary<String, String> filters = new Dictionary<String, String>();
            filters.Add("subcmd", "allusers");
            filters.Add("filterAlertProfile_id", alertProfile.AlertProfile_id.Value.ToString());
            userProfiles = df.GetItems(this.userProfileTemplate, filters, true);
            // Find with ignoreCase true locates the UserName property, and the rows are sorted
            // ascending by it.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(AlertProfile_User)).Find("UserName", true);
            userProfiles.ApplySort(prop, ListSortDirection.Ascending);
        }
        
        private void SaveProfiles(Object sender, SaveEventArgs se)
        {
            Object data = se.Data;
            for (int i = 0; i < userProfiles.Count; i++)
            {
                // Each row is given the profile-user template before it is written.
                AlertProfile_User aup = (AlertProfile_User)userProfiles[i];
                aup.Manager.DataTemplate = this.userProfileTemplate;
                if (aup.AlertProfile_users_id.IsNull)
                {
                    // A row that is not yet stored is saved only if at least one channel is "T".
                    // Rows with every channel off are left unsaved.
                    if (aup.DesktopAlert.Value == "T" || aup.EmailAlert.Value == "T" || aup.TextMessageAlert.Value == "T" || aup.SystemAlert.Value == "T")
                    {
                        DataFactory iaup = new DataFactory();
                        iaup.UpdateItem(this.userProfileTemplate, aup);
                    }
                }
                else
                {
                    DataFactory duaup = new DataFactory();
                    
                    // A stored row with every channel off is deleted. If the delete raises
                    // ZenvitiaException, the row is saved with all channels off instead.
                    if(aup.DesktopAlert.Value != "T" && aup.EmailAlert.Value != "T" && aup.TextMessageAlert.Value != "T" && aup.SystemAlert.Value != "T")
                    {
                        try
                        {
                            duaup.DeleteItem(this.userProfileTemplate, aup.AlertProfile_users_id.Value.ToString());
                        }
                        catch(ZenvitiaException)
                        {
                            DataFactory uaup = new DataFactory();
                            uaup.UpdateItem(this.userProfileTemplate, aup);
                        }
                    }
                    else
                    {
                        // A stored row with at least one channel on is updated in place.
                        duaup.UpdateItem(this.userProfileTemplate, aup); 
                    }
                    
                }
            }

            // Reloads the list and rebinds the editor, so rows saved or deleted above show their
            // current state.
            this.RefreshProfiles();
            this.editor.UserProfiles = this.userProfiles;
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Turns on only the email flag for every row. Nothing is stored until the editor raises
        /// OnSave.
        /// </summary>
        private void SelectAll(Object sender, EventArgs e)
        {
            for (int i = 0; i < userProfiles.Count; i++)
            {
                AlertProfile_User aup = (AlertProfile_User)userProfiles[i];
                aup.BoolEmailAlert = true;
            }
        }

        private void DeselectAll(Object sender, EventArgs e)
        {
            for (int i = 0; i < userProfiles.Count; i++)
            {
                AlertProfile_User aup = (AlertProfile_User)userProfiles[i];
                aup.BoolEmailAlert = false;
            }
        }
    }
}
