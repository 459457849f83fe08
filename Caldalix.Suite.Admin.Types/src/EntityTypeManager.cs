/*
 * Runs an admin page for the lookup codes of category 5000. It loads them into a browser and
 * handles the browser's new, edit, copy, configure and summary events. After new, edit and copy it
 * reloads the list. InitUI must run first, because the handlers write to the browser it creates.
 * Configuring a code opens a form with a rule-profile docklet and a position page, and saves from
 * that docklet either delete or update the stored association. The browser and entityTypes are the
 * state that every reload replaces.
 */
using Caldalix;
using Caldalix.Suite;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Lookup;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using NullableTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Types
{
    public class EntityTypeManager
    {
        /// <summary>
        /// The list the browser shows. InitEntityTypes replaces it with a fresh fetch and never
        /// edits it in place.
        /// </summary>
        private IExtBindingList entityTypes;
        /// <summary>
        /// Lookup-code template set in the constructor. It is used both to fetch the list and to
        /// create new codes, so both follow the same shape.
        /// </summary>
        private DataTemplate typeTemplate;
        private EntityTypeBrowser browser;

        public EntityTypeManager()
        {
            this.typeTemplate = AdminTemplates.GetLookupCodeTemplate();
        }

        /// <summary>
        /// Handlers are attached before the data is loaded, and the browser object itself is
        /// returned as the admin page.
        /// </summary>
        public IAdminPage InitUI()
        {
            browser = new EntityTypeBrowser();

            browser.OnNew += new EventHandler<NewEventArgs>(NewEntityType);
            browser.OnEdit += new EventHandler<EditEventArgs>(EditEntityType);
            browser.OnConfigure += new EventHandler<DataItemEventArgs>(ConfigureEntityType);
            browser.OnCopy += new EventHandler<CopyEventArgs>(CopyEntityType);
            browser.OnSummary += new EventHandler<DataItemEventArgs>(DisplayEntityTypeSummary);

            InitEntityTypes();
            browser.Data = entityTypes;
            return (IAdminPage)browser;
        }

        private void CopyEntityType(object sender, CopyEventArgs e)
        {
            object data = e.Data;
            // Data that is not a LookupCode falls through silently, so the copy is neither done
            // nor cancelled.
            if (data is LookupCode)
            {
                LookupCode code = (LookupCode)data;

                if (code == null)
                {
                    ZenvitiaMessageBox.Show("Select a type to copy.");
                    return;
                }

                EntityTypeCopyDialog dialog = new EntityTypeCopyDialog();
                // A dialog not closed with OK sets Cancel and returns before any server call.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
     
                //Save the lookupCode
                ServerLogicExecutor sle = new ServerLogicExecutor();
                sle.ServerCommand = "typecodecopy";
                sle.ServerSideObject = "com.norlania.servlets.AdminServlet";
                // LookupCode_ID.Value needs a saved code with an id. The boolean flags below go
                // out as lower-case text, so CopyAssociatedPositionTypes true is sent as "true",
                // not "True".
                sle.AddServerParam("lookupCode_id", code.LookupCode_ID.Value.ToString());
                sle.AddServerParam("newCodeName", dialog.CodeName);
                sle.AddServerParam("copyRuleProfileLookupCode", dialog.CopyRuleProfileLookupCodeChildren.ToString().ToLower());
                sle.AddServerParam("copyUserFieldProfile", dialog.CopyUserFieldProfileChildren.ToString().ToLower());
                sle.AddServerParam("copyAssociatedPositions", dialog.CopyAssociatedPositionTypes.ToString().ToLower());

                sle.Execute();
                // The list is reloaded only after the server status has been processed, so the
                // copy shows up in the browser.
                sle.ProcessServerStatus();

                InitEntityTypes();
                browser.Data = entityTypes;
            }
        }

        private void InitEntityTypes()
        {
            DataFactory df = new DataFactory();
            IDictionary<string, string> SearchTerms = new Dictionary<string, string>();
            // This filters on the same category id 5000 that NewEntityType stamps on new codes, so
            // new codes appear in this list after a reload.
            SearchTerms.Add("lookupCodeCategory_id", 5000.ToString());

            entityTypes = df.GetItems(typeTemplate, "lookupcodelistforadmin", SearchTerms, true);           
        }

        public void NewEntityType(object sender, NewEventArgs e)
        {
            DataFactory df = new DataFactory();
            LookupCode code = (LookupCode)df.CreateItem(typeTemplate);

            code.LookupCodeCategory_ID = (NullableInt32)5000;
            // The edit call reports no result, so the list is reloaded whether or not the user
            // saved.
            EditEntityType(code);

            InitEntityTypes();
            browser.Data = entityTypes;
            browser.Refresh();
        }

        private void EditEntityType(object sender, EditEventArgs e)
        {
            LookupCode code = (LookupCode)e.Data;

            EditEntityType(code);
            InitEntityTypes();
            browser.Data = entityTypes;

            browser.Refresh();
        }

        
        private void EditEntityType(LookupCode code)
        {
            // The manager is built with null arguments and used only for its edit dialog. The
            // label and flag are passed as they stand.
            LookupManager manager = new LookupManager(null, null);

            manager.EditCode(code, "Entity Type", true);
        }

   
        private void ConfigureEntityType(object sender, DataItemEventArgs e)
        {
            LookupCode code = (LookupCode)e.DataItem;

            UIObject.GetInstance().BreadCrumbTrail = "Entity Type » " + code.CodeName.Value;

            DetailsForm eForm = new DetailsForm();
            TypeRuleProfileDocklet tprDocklet = new TypeRuleProfileDocklet();
            tprDocklet.RuleProfiles = GetRuleProfilesForEntityModule();
            // The docklet gets both the choice list and the code's current association, looked up
            // by code name. Saves go to SaveRuleProfileAssociation, and picking the new-profile
            // entry goes to the selection handler.
            tprDocklet.Data = GetRuleProfileAssociation(code.CodeName.Value);
            tprDocklet.OnSave += new EventHandler<SaveEventArgs>(SaveRuleProfileAssociation);
            tprDocklet.OnRuleProfileSelectionChanged += new EventHandler<SelectionChangedEventArgs>(tprDocklet_OnRuleProfileSelectionChanged);
            eForm.AddTab(tprDocklet);

            EntityTypePositionManager manager = new EntityTypePositionManager(code);
            IAdminPage positionPage = manager.InitUI();
            eForm.AddTab(positionPage);

            eForm.Text = "Entity Type Configuration";
            // The dialog is modal. The browser list is not reloaded afterwards, because nothing
            // here changes the codes.
            eForm.ShowDialog();
        }

        private void DisplayEntityTypeSummary(object sender, DataItemEventArgs e)
        {
            LookupCode code = (LookupCode)e.DataItem;

            // An unsaved code has a null name, and the summary is keyed by that name, so the
            // method stops here.
            if (code.CodeName.IsNull)
            {
                ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
                return;
            }

            UIObject.GetInstance().BreadCrumbTrail = "Entity Types » " + (code.CodeName.IsNull ? "New Entity Type" : code.CodeName.Value);

            DetailsForm eForm = new DetailsForm();
            eForm.Text = "Entity Type Summary";

            EntityTypeSummaryDocklet summaryDocklet = new EntityTypeSummaryDocklet();
            summaryDocklet.EntityType_cd = code.CodeName.Value;
            eForm.AddTab(summaryDocklet);

            eForm.ShowDialog();
        }

        private IExtBindingList GetRuleProfilesForEntityModule()
        {
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;  // we are using a "dummy" item in the list for <new profile> and (no profile) entries
            IDictionary<string, string> searchTerms = new Dictionary<string, string>();
            searchTerms.Add("filterByModule_id", 50.ToString());
            // Only rule profiles filtered by module 50 are fetched.
            IExtBindingList list = df.GetItems(AdminTemplates.GetRuleProfileTemplate(), searchTerms);

            // The new-profile entry is created without setting RuleProfile_id. The selection
            // handler treats a null id as this entry.
            Suite.Data.RuleProfile profile = (Suite.Data.RuleProfile)df.CreateItem(AdminTemplates.GetRuleProfileTemplate());
            profile.Description = "<New profile>";
            list.Add(profile);

            Suite.Data.RuleProfile noProfile = (Suite.Data.RuleProfile)df.CreateItem(AdminTemplates.GetRuleProfileTemplate());
            // The id 0 entry with an empty description is placed at index 0 as the "no profile"
            // choice, so the list reads [none(0), profiles..., <New profile>].
            // SaveRuleProfileAssociation treats id 0 as a delete.
            noProfile.RuleProfile_id = 0;
            noProfile.Description = "";
            list.Insert(0, noProfile);

            return list;
        }

        private Suite.Data.RuleProfile_LookupCode GetRuleProfileAssociation(string entityType)
        {
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;
            IDictionary<string, string> searchTerms = new Dictionary<string, string>();
            searchTerms.Add("program_id", 2.ToString());
            searchTerms.Add("module_id", 50.ToString());
            searchTerms.Add("type_cd", entityType);
            // The association is looked up by program 2, module 50 and the type name.
            RuleProfile_LookupCode profile_code = (RuleProfile_LookupCode)df.GetItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate(),
                "getruleprofileassociationfortype", searchTerms, null, true);

            // With no stored association, a placeholder with profile id 0 is built to match the
            // "no profile" entry. Its RuleProfile_LookupCode_id stays unset, so a later save sees
            // it as never stored.
            if (profile_code == null)
            {
                profile_code = (RuleProfile_LookupCode)df.CreateItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate());
                profile_code.Type_cd = entityType;
                profile_code.RuleProfile_id = 0;
                //we don't want it to show up as an add since it's a dummy (none) profile, not something someone is adding
                profile_code.AcceptChanges();
            }

            return profile_code;
        }

        private void SaveRuleProfileAssociation(object sender, SaveEventArgs e)
        {
            object data = e.Data;
            if (data is RuleProfile_LookupCode)
            {
                RuleProfile_LookupCode dataItem = (RuleProfile_LookupCode)data;
                DataFactory df = new DataFactory();

                // Only an id of exactly 0 means "no profile". A null profile id falls through to
                // the update branch.
                if (!dataItem.RuleProfile_id.IsNull && dataItem.RuleProfile_id.Value == 0)
                {//if no profile selected
                    if (dataItem.RuleProfile_LookupCode_id.IsNull)
                        return; //nothing to do if none selected and was already none selected

                    // The stored row is deleted by its own id, not by the profile id.
                    df.DeleteItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate(), dataItem.RuleProfile_LookupCode_id.Value.ToString(), null);
                    dataItem.RuleProfile_LookupCode_id = NullableInt32.Null; //because was a dummy, update this so we can use the join again later to insert a new one
                    dataItem.RuleProfile_id = NullableInt32.Null;  // restore back to original state
                    // The reset is accepted so that it is not seen as a pending edit.
                    dataItem.AcceptChanges();
                }
                else
                {
                    // Any other profile id is written with UpdateItem, including one filled in by
                    // the selection handler after creating a new profile.
                    df.UpdateItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate(), dataItem, null);
                }
                // This is set after either a delete or an update, but not on the early return when
                // nothing was stored.
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        private void tprDocklet_OnRuleProfileSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            object data = e.NewSelection;

            //if none selected
            if (data == null)
            {
                return;
            }
            
            if (data is Suite.Data.RuleProfile)
            {
                //if new profile
                Suite.Data.RuleProfile selectedProfile = (Suite.Data.RuleProfile)data;
                if (selectedProfile.RuleProfile_id.IsNull)
                {
                    //create new rule profile
                    RuleProfileManager rpm = new RuleProfileManager(null);

                    DataFactory df = new DataFactory();
                    // The module is found by a search string of the form
                    // "module_id$<condition>$50", the same module used to filter the profile list.
                    Module mod = (Module)df.GetItem(AdminTemplates.GetModuleTemplate(), "modulelist", null, "module_id$" 
                        + SearchCondition.equals + "$" + 50.ToString(), false);
                   
                    Suite.Data.RuleProfile rp = rpm.NewRuleProfile(mod);
 
                    //update the dummy <new profile> item with the profile id from the actual new profile
                    selectedProfile.RuleProfile_id = rp.RuleProfile_id;
                    // The description is copied as well, so the docklet shows the new profile's
                    // name instead of "<New profile>".
                    selectedProfile.Description = rp.Description;
                }
                return;
            }
        }
    }
}
