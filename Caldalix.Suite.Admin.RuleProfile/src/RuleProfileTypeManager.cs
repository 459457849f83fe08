/*
 * Builds the editor that links one rule profile to lookup-code types, and saves the changes made
 * in it. InitUI creates the docklet and loads it with the type associations that have no profile
 * or belong to this profile. It hooks AddItem so that only rows owned by this profile start as
 * included, and hooks OnSave to SaveAssociations. On save, included rows without a stored id
 * become updates and excluded stored rows become deletes, all sent in one change request. InitUI
 * must run before any save, because the save path reads assocList, which only InitUI sets.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Caldalix.Suite.Data;
using Caldalix;

namespace Caldalix.Suite.Admin.RuleProfile
{
    public class RuleProfileTypeManager
    {
        private DataTemplate ruleTypesTemplate;
        private DataTemplate ruleProfileLkupCodeTemplate;
        private Caldalix.Suite.Data.RuleProfile ruleProfile;
        /// <summary>
        /// Cached in the constructor from RuleProfile_id.Value and used when filtering the
        /// cumulative list.
        /// </summary>
        private int ruleProfile_id;
        /// <summary>
        /// Assigned in InitUI and read by SaveAssociations and both Newly* helpers.
        /// </summary>
        private RuleProfileTypeDocklet assocList;

        public RuleProfileTypeManager(Caldalix.Suite.Data.RuleProfile ruleProfile)
        {
            this.ruleProfile = ruleProfile;
            this.ruleProfile_id = ruleProfile.RuleProfile_id.Value;
            this.ruleTypesTemplate = AdminTemplates.GetLookupCodeTemplate();
            this.ruleProfileLkupCodeTemplate = AdminTemplates.GetRuleProfile_LookupCodeTemplate();
        }

        /// <summary>
        /// Marks a row as included only when its profile id is set and equals this profile's, so
        /// unassigned rows start on the excluded side.
        /// </summary>
        void assocList_OnAddItem(object sender, AddItemEventArgs e)
        {
            RuleProfile_LookupCode rti = (RuleProfile_LookupCode)e.Data;
            e.Included = false;
            if (!rti.RuleProfile_id.IsNull && rti.RuleProfile_id == ruleProfile.RuleProfile_id)
            {
                e.Included = true;
            }
        }

        public IAdminPage InitUI()
        {
            assocList = new RuleProfileTypeDocklet();
            assocList.RootData = this.ruleProfile;
            assocList.AddItem += new EventHandler<AddItemEventArgs>(assocList_OnAddItem);
            assocList.DataList = this.GetCumulativeAssociationList();
            assocList.OnSave += new EventHandler<SaveEventArgs>(SaveAssociations);
            // Module 50 labels the items "entity types"; every other module labels them "matter
            // types".
            switch (ruleProfile.Module_id.Value)
            {
                case 50:
                    assocList.ItemNamePlural = "entity types";
                    break;
                default:
                    assocList.ItemNamePlural = "matter types";
                    break;
            }
            return assocList;
        }

        private IExtBindingList GetCumulativeAssociationList()
        {
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;
            IDictionary<String, String> pms = new Dictionary<String, String>();
            int type_cat_lookup;
            // Picks the type_cat query value: module 50 sends "5000", and any other module, for
            // example 12, sends "38".
            switch (this.ruleProfile.Module_id.Value)
            {
                case 50:
                    type_cat_lookup = 5000;
                    break;
                default:
                    type_cat_lookup = 38;
                    break;
            }
            pms.Add("type_cat", type_cat_lookup.ToString());
            // get all associations
            IExtBindingList allAssociations = df.GetItems(ruleProfileLkupCodeTemplate, "cumulativeruletypeprofileassociations", pms, null, true);
            // get associations that shouldn't be included in the final result set
            IExtBindingList removeAssociations = new DataList();
            // Rows to drop go into a second list first, so allAssociations is not changed while it
            // is being enumerated.
            foreach (RuleProfile_LookupCode rti in allAssociations)
            {
                // Keeps unassigned rows and this profile's rows. With this profile at 7, a row
                // owned by 9 is dropped, while rows with 7 or a null id stay.
                if (!rti.RuleProfile_id.IsNull && rti.RuleProfile_id != ruleProfile_id)
                {
                    removeAssociations.Add(rti);
                }
            }

            foreach (RuleProfile_LookupCode rti in removeAssociations)
            {
                // remove from cumulativeAssociations list.
                allAssociations.Remove(rti);
            }
            allAssociations.AllowNew = false;  // to hide the (New) row
            return allAssociations;
        }

        private IExtBindingList GetAllRuleProfiles()
        {
            // Loads the rule profiles with the same module id and puts a blank-description profile
            // of that module at position 0.
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;
            IExtBindingList pList = df.GetItems(AdminTemplates.GetRuleProfileTemplate(), new Dictionary<String, String>(), "module_id$" + SearchCondition.equals + "$" + this.ruleProfile.Module_id.Value.ToString(), false);
            Caldalix.Suite.Data.RuleProfile newDummy = new Caldalix.Suite.Data.RuleProfile();
            newDummy.Module_id = this.ruleProfile.Module_id;
            newDummy.Description = "";
            pList.Insert(0, newDummy);
            return pList;
        }

        private void SaveAssociations(object sender, SaveEventArgs se)
        {
            ChangeRequest cr = new ChangeRequest();
            // added associations should be inserted into db
            foreach (RuleProfile_LookupCode ap in this.GetNewlyIncludedItems())
            {
                // A newly included row gets this profile's id and is sent as an Update, not an
                // insert.
                ap.RuleProfile_id = ruleProfile.RuleProfile_id;
                cr.AddRequest(ap, ChangeRequest_Type.Update);
            }
            // associations pulled off should be removed from db
            foreach (RuleProfile_LookupCode ap in this.GetNewlyExcludedItems())
            {
                // Deletes a row only if it is still owned by this profile, so rows owned by other
                // profiles are never removed here.
                if (!ap.RuleProfile_id.IsNull && ap.RuleProfile_id == ruleProfile.RuleProfile_id)
                {
                    cr.AddRequest(ap, ChangeRequest_Type.Delete);
                }
            }
            DataFactory df = new DataFactory();
            df.ChangeItems(cr, "com.norlania.servlets.AdminServlet", null);
            
            // reload from db.
            assocList.DataList = this.GetCumulativeAssociationList();
            UIObject.GetInstance().EventService.Publish("ruleprofile_ruletype_association_changed", true);
            Net.SessionState.GetInstance().SessionDataChanged = true;
        }


        private IList GetNewlyExcludedItems()
        {
            IList retVal = new System.Collections.ArrayList();
            foreach (RuleProfile_LookupCode apterm in this.assocList.ExcludedList)
            {
                // An excluded row counts only if it has an id, meaning it exists in the store;
                // rows that were never saved are ignored.
                if (!apterm.RuleProfile_LookupCode_id.IsNull)
                {
                    retVal.Add(apterm);
                }
            }
            return retVal;
        }

        private IList GetNewlyIncludedItems()
        {
            IList retVal = new System.Collections.ArrayList();
            foreach (RuleProfile_LookupCode apterm in this.assocList.IncludedList)
            {
                // An included row with no id has not been stored yet, so it is new to this
                // profile.
                if (apterm.RuleProfile_LookupCode_id.IsNull)
                {
                    retVal.Add(apterm);
                }
            }
            return retVal;
        }

    }
}
