/*
 * Runs the workflow profile administration page. InitUI builds a WorkflowBrowser, reads two system
 * settings to decide whether the module and profiling are on, and loads the profile list only when
 * the module is on. Browser events (new, edit, delete, configure) open an importer or a modal
 * details or order form. Those forms save through SaveProfile, which writes parameters back as
 * strings, persists each profile and then reloads the list. The cached list in workflowProfiles
 * and the refreshList flag are shared by all of these handlers, and every reload replaces the
 * browser's data with a fresh list.
 */
using System;
using Caldalix.Suite.Data;
using System.Windows.Forms;
using Caldalix.Suite.Net;
using Caldalix.Suite.Admin;

using NullableTypes;
using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RulesEngine
{
    public class WorkflowProfileManager
    {
        /// <summary>
        /// Cached profile list that the browser shows and that the order and save handlers search
        /// by id; it stays null until InitProfiles succeeds, and is set back to null when the
        /// module is switched off.
        /// </summary>
        private IExtBindingList workflowProfiles;
        private WorkflowBrowser browser;
        private DataTemplate profileTemplate;
        /// <summary>
        /// Set by SaveSingleProfile after each persisted save and cleared each time a details or
        /// order form opens, so after a dialog closes it tells whether anything was saved.
        /// </summary>
        private bool refreshList;
        /// <summary>
        /// Each allow flag starts true in the constructor and can only be cleared by its
        /// SetDisallow method; InitUI reads them once, so those methods must be called before
        /// InitUI to have any effect.
        /// </summary>
        private bool allowImport;
        private bool allowDelete;
        private bool allowEnablementToggling;
        private bool allowProfilingToggling;
        private bool allowRuleOrdering;
        /// <summary>
        /// Optional source of profiles; when it is null, InitProfiles loads through DataFactory
        /// with the profile template instead.
        /// </summary>
        private IWorkflowProfileDataProvider dataProvider;

        public WorkflowProfileManager()
        {
            profileTemplate = AdminTemplates.GetWorkflowProfileTemplate();
            allowImport = true;
            allowEnablementToggling = true;
            allowDelete = true;
            allowProfilingToggling = true;
            allowRuleOrdering = true;
        }

        public IWorkflowProfileDataProvider DataProvider
        { 
            set
            {
                dataProvider = value;
            }
        }

        /// <summary>
        /// Don't allow importation of profiles via configuration.
        /// </summary>
        public void SetDisallowImport()
        {
            allowImport = false;
        }

        /// <summary>
        /// Do not allow deletion of profiles.
        /// </summary>
        public void SetDisallowDelete()
        {
            allowDelete = false;
        }

        /// <summary>
        /// Do not allow enablement toggling of profiles.
        /// </summary>
        public void SetDisallowEnablementToggling()
        {
            allowEnablementToggling = false;
        }

        /// <summary>
        /// Do not allow profiling toggling of profiles.
        /// </summary>
        public void SetDisallowProfilingToggling()
        {
            allowProfilingToggling = false;
        }

        /// <summary>
        /// Do not allow rule order configuration of profiles.
        /// </summary>
        public void SetDisallowRuleOrdering()
        {
            allowRuleOrdering = false;
        }

        /// <returns>IAdminPage</returns>
        public IAdminPage InitUI()
        {
            //Init the browser
            browser = new WorkflowBrowser();
            browser.OnNew += new EventHandler<NewEventArgs>(ImportProfile);
            browser.OnEdit += new EventHandler<EditEventArgs>(EditProfile);
            browser.OnDelete += new System.EventHandler<DeleteEventArgs>(DeleteProfile);
            browser.OnConfigure += new EventHandler<DataItemEventArgs>(OrderProfiles);

            SystemSettingServer sysSet = new SystemSettingServer();
            bool boolVal = false;

            // bool.TryParse ignores case, so the "TRUE"/"FALSE" strings written by
            // EnableDisableModule parse back correctly; a missing or unparsable value leaves
            // boolVal false and the module is shown as off.
            bool.TryParse(sysSet.Get("ENABLE WORKFLOW MODULE"), out boolVal);
            browser.ModuleEnabled = boolVal;

            bool moduleProfiling = false;
            bool.TryParse(sysSet.Get("ENABLE WORKFLOW MODULE PROFILING"), out moduleProfiling);
            browser.ProfilingEnabled = moduleProfiling;

            browser.ModuleEnabledChanged += new EventHandler(EnableDisableModule);
            browser.ProfilingEnabledChanged += new EventHandler(EnableDisableProfiling);

            //If not allowing import, diable browser's new button.
            if (allowImport == false)
                browser.SetDisallowNew();

            //If not allowing deletion, diable browser's delete button.
            if (allowDelete == false)
                browser.SetDisallowDelete();

            //If not allowing availability toggling, disable browser's enable/disable check box controls.
            if (allowEnablementToggling == false)
                browser.SetDisallowAvailibilityToggling();

            //If not allowing profiling toggling, disable browser's enable/disable profiling check box controls.
            if (allowProfilingToggling == false)
                browser.SetDisallowProfilingToggling();

            //If not allowing rule ordering, disable the browser's configure (wrench) button.
            if (allowRuleOrdering == false)
                browser.SetDisallowRuleOrdering();

            // Profiles are loaded only when the module is on, so with it off workflowProfiles
            // stays null until the module is switched on in the browser.
            if (boolVal == true)
            {
                //Init the data
                InitProfiles();
                ShowProfiles();
            }

            return browser;
        }

        private void InitProfiles()
        {
            DataFactory df = new DataFactory();
            try
            {
                // A provider set through DataProvider takes precedence over the template-based
                // DataFactory load.
                if (dataProvider != null)
                {
                    workflowProfiles = dataProvider.GetWorkflowProfiles();
                }
                else
                {
                    workflowProfiles = df.GetItemsSilent(profileTemplate, true, true);
                }
            }
            catch (Exception)
            {
                // On failure the field keeps whatever list it held before, so ShowProfiles still
                // shows the earlier data, or null on the first load.
                MessageBox.Show("There was an error loading one of your workflow rule profile scripts. Please check your data root location and make sure all script files are located in the scripts sub-directory and try again.");
                return;
            }   
        }

        private void ImportProfile(object sender, NewEventArgs e)
        {
            // Open file, if bad, return
            ScriptImporter si = new ScriptImporter(profileTemplate, "getruleinfo", "importworkflowscript");
            // During import the importer raises BeforeUpdate, which can open the details form, so
            // a save may happen inside Import and set refreshList.
            si.BeforeUpdate += new EventHandler<ContinueWithUpdateEventArgs>(EditProfile);
            bool isGood = si.Import();
            // The list is reloaded if the import reports success or if a save happened in a
            // details form opened during the import, even when the import itself reports failure.
            if (isGood || refreshList)
            {
                InitProfiles();
                ShowProfiles();
            }
        }

        /// <summary>
        /// Method for importing profiles directly
        /// </summary>
        /// <param name="scriptData"></param>
        /// <returns></returns>
        public WorkflowProfile ImportProfile(XmlScriptData scriptData)
        {
            ScriptImporter si = new ScriptImporter(profileTemplate, "getruleinfo", "importworkflowscript");
            si.BeforeUpdate += new EventHandler<ContinueWithUpdateEventArgs>(EditProfile);

            // A null result means nothing was imported and is passed straight to the caller; any
            // other item is cast to WorkflowProfile.
            DataItem data = si.ImportXmlData(scriptData);
            if (data == null)
            {
                return null;
            }
            return (WorkflowProfile)data;
        }

        private void EditProfile(Object data, ContinueWithUpdateEventArgs ce)
        {
            WorkflowProfile profile = (WorkflowProfile)data;

            //If there is no target table required or if we already have metadata for table, do not continue
            //Determining if we have a target table
            if (profile.TableName.IsNull || profile.TableName.IsEmpty || profile.ParametersCollection.Count > 0)
            {
                ce.Cancel = true;
                InvokeDetailsForm(profile);
            }
        }
            

        private void EditProfile(object sender, EditEventArgs e)
        {
            // Get Data from browser and load form
            WorkflowProfile profile = (WorkflowProfile)e.Data;
            InvokeDetailsForm(profile);
        }

        private void OrderProfiles(object sender, DataItemEventArgs e)
        {
            // Get Data from browser and load form
            WorkflowProfile profile = (WorkflowProfile)e.DataItem;
            InvokeOrderForm(profile);
        }

        private void InvokeOrderForm(WorkflowProfile profile)
        {
            refreshList = false;
            DetailsForm form = new DetailsForm();
            form.Text = "Workflow Profile Order Information";
            // Uses the profile's name only when it has an id; a profile with a null id gets the
            // new-profile wording instead.
            form.HeaderText = "Edit " + (profile.WorkflowProfile_id.IsNull ? " new workflow profile." : "\"" + profile.Name.Value + "\"");
            Caldalix.Suite.Data.DataList rules = new Caldalix.Suite.Data.DataList();
            DataListManager blm = new DataListManager();
            rules.Manager = blm;

            // This loop reads workflowProfiles and so needs the list to be loaded, which InitUI
            // does only when the module is enabled.
            for (int i = 0; i < this.workflowProfiles.Count; i++)
            {
                WorkflowProfile wp = (WorkflowProfile)workflowProfiles[i];
                RuleEngineProfile rep = new RuleEngineProfile();
                rep.Description = wp.Description;
                rep.Id = wp.WorkflowProfile_id;
                rep.ProgramName = wp.ProgramName;
                rep.TableName = wp.TableName;
                rep.IsRuleDisabled = wp.isRuleDisabled();
                rep.MissingScript = wp.MissingScript;

                //This will only match on the current administration screen since this function will
                //be called when this screen is invoked.
                if (profile.TableName.Equals(rep.TableName))
                {
                    rep.Name = wp.Name;

                    //This function determines the rule order if present, 999 if not present as
                    //default default value.
                    setRuleOrder(wp, rep);

                    rules.Manager.DataList.Add(rep);
                }
            }
            // The editor gets the filtered list in its current order; SaveProfile later reads the
            // order back from the editor's grid rows.
            WorkflowOrderEditor editor = new WorkflowOrderEditor(rules.Manager.DataList);
            editor.OnSave += new EventHandler<SaveEventArgs>(this.SaveProfile);
            form.AddTab(editor);
            form.ShowDialog();
        }

        private void setRuleOrder(WorkflowProfile wp, RuleEngineProfile rep)
        {
            //lowest order default
            NullableString td_order = "999";

            ScriptParameter order = wp.AdminParametersCollection.Get("ruleOrder");
            if (order != null)
            {
                if (!order.ParameterValue.IsNull)
                    td_order = order.ParameterValue;
            }

            rep.RuleOrder = td_order;
        }

        private void InvokeDetailsForm(WorkflowProfile profile)
        {
            refreshList = false;
            // Show the detail screen
            DetailsForm form = new DetailsForm();
            form.Text = "Workflow Profile Information";
            form.HeaderText = "Edit " + (profile.WorkflowProfile_id.IsNull ? " new workflow profile." : "\"" + profile.Name.Value + "\"");
            WorkflowEditor editor = new WorkflowEditor();
            editor.Data = profile;
            editor.OnSave += new EventHandler<SaveEventArgs>(this.SaveProfile);
            form.AddTab(editor);
            // ShowDialog blocks until the form closes, so the refreshList check below sees any
            // save made while the form was open.
            form.ShowDialog();
        
            // The list is reloaded only if a save happened in the dialog; closing without saving
            // keeps the current list.
            if (refreshList)
            {
                // Get Data and display browser
                this.InitProfiles();
                this.ShowProfiles();
            }
        }

        private void DeleteProfile(object sender, DeleteEventArgs e)
        {
            WorkflowProfile profile = (WorkflowProfile)e.Data;
            // The list is reloaded from storage after the delete so that the browser no longer
            // shows the deleted row.
            DeleteProfile(profile);
            InitProfiles();
            ShowProfiles();
        }

        public void DeleteProfile(WorkflowProfile profile)
        {
            DataFactory df = new DataFactory();
            // Deletion is keyed by the profile's id as a string, so the profile must have a
            // non-null id.
            df.DeleteItem(profileTemplate, profile.WorkflowProfile_id.Value.ToString());
            SessionState.GetInstance().SessionDataChanged = true;
        }

        private void SaveSingleProfile(WorkflowProfile thisProfile)
        {
            // Store the parameters as a collection.
            string t = "";
            // Joins parameters as name=value pairs separated by WorkflowProfile.param_sep, and a
            // null value becomes empty. For example, a=1 and b with a null value give "a=1", then
            // the separator, then "b=".
            for (int i = 0; i < thisProfile.ParametersCollection.Count; i++)
            {
                if (i > 0)
                    t += WorkflowProfile.param_sep;

                ScriptParameter thisParam = thisProfile.ParametersCollection[i];
                string thisValue = (!thisParam.ParameterValue.IsNull) ? thisParam.ParameterValue.Value : "";
                t += thisParam.Name.Value + "=" + thisValue;
            }
            thisProfile.Parameters = t;

            // Store the Admin parameters as a collection.
            string adminParameters = "";
            // Admin parameters (such as disabled and ruleOrder) are flattened the same way into
            // AdminParameters before the update.
            for (int i = 0; i < thisProfile.AdminParametersCollection.Count; i++)
            {
                if (i > 0)
                    adminParameters += WorkflowProfile.param_sep;

                ScriptParameter thisParam = thisProfile.AdminParametersCollection[i];
                string thisValue = (!thisParam.ParameterValue.IsNull) ? thisParam.ParameterValue.Value : "";
                adminParameters += thisParam.Name.Value + "=" + thisValue;
            } 
            thisProfile.AdminParameters = adminParameters;

            DataFactory df = new DataFactory();
            df.UpdateItem(profileTemplate, thisProfile);

            // Marks that a save happened, which InvokeDetailsForm and ImportProfile use to decide
            // whether to reload.
            refreshList = true;
            SessionState.GetInstance().SessionDataChanged = true;
        }

        private void updateWorkflowProfileList(WorkflowProfile thisProfile)
        {
            // Replaces every entry whose id equals the given profile's id; the list's length and
            // order do not change.
            for (int i = 0; i < workflowProfiles.Count; i++)
            {
                if (thisProfile.WorkflowProfile_id.Equals(((WorkflowProfile)workflowProfiles[i]).WorkflowProfile_id))
                {
                    workflowProfiles[i] = thisProfile;
                }
            }
        }

        private void handleDisabledValueAndSave(WorkflowEditor pageData, WorkflowProfile thisProfile)
        {
            bool foundDisable = false;

            //If we already have parameters which we need to update
            for (int i = 0; i < thisProfile.AdminParametersCollection.Count; i++)
            {
                ScriptParameter thisParam = thisProfile.AdminParametersCollection[i];
                if (thisParam.Name.Equals("disabled"))
                {
                    // The editor's check box state is stored as the string "true" or "false", with
                    // the parameter type set to "string".
                    if (pageData.getRuleDisableCheckBox())
                    {
                        thisParam.StringValue = "true";
                    }
                    else
                    {
                        thisParam.StringValue = "false";
                    }
                    thisParam.Type = "string";
                    foundDisable = true;
                    break;
                }
            }

            if (!foundDisable)
            {
                ScriptParameter newParam = new ScriptParameter();
                newParam.Name = "disabled";
                if (pageData.getRuleDisableCheckBox())
                {
                    newParam.StringValue = "true";
                }
                else
                {
                    newParam.StringValue = "false";
                }
                newParam.Type = "string";

                thisProfile.AdminParametersCollection.Add(newParam);
            }

            // Saving flattens the updated admin parameters into the stored string and persists the
            // profile.
            SaveSingleProfile(thisProfile);
        }

        private void handleSortOrderAndSaveProfiles(WorkflowOrderEditor pageData)
        {
            DataGridViewRowCollection rows = pageData.zenvitiaDataGridView1.Rows;

            // Grid row position becomes the rule order, counted from 1, so the row at index 2 gets
            // ruleOrder "3". Each row's profile is saved separately.
            for (int i = 0; i < rows.Count; i++)
            {
                RuleEngineProfile rep = (RuleEngineProfile)rows[i].DataBoundItem;

                int sortOrderParamValue = i + 1;
                bool foundParam = false;

                // The order editor's rows carry only an id, so the full profile is looked up in
                // the cached list; this relies on workflowProfiles still holding the list the
                // editor was built from.
                WorkflowProfile thisProfile = retrieveCorrectProfile(rep.Id);

                //If we already have parameters which we need to update
                for (int j = 0; j < thisProfile.AdminParametersCollection.Count; j++)
                {
                    ScriptParameter thisParam = thisProfile.AdminParametersCollection[j];
                    // The new order is written to both the ruleOrder admin parameter and the
                    // profile's ruleSortOrder.
                    if (thisParam.Name.Equals("ruleOrder"))
                    {
                        thisParam.StringValue = sortOrderParamValue.ToString();
                        thisProfile.ruleSortOrder = sortOrderParamValue.ToString();
                        thisParam.Type = "string";
                        foundParam = true;
                        break;
                    }
                }

                //If we don't have a parameter to update, just add.
                if (!foundParam)
                {
                    ScriptParameter newParam = new ScriptParameter();
                    newParam.Name = "ruleOrder";
                    newParam.StringValue = sortOrderParamValue.ToString();
                    thisProfile.ruleSortOrder = sortOrderParamValue.ToString();
                    newParam.Type = "string";

                    thisProfile.AdminParametersCollection.Add(newParam);
                }

                this.SaveSingleProfile(thisProfile);
            }
        }   

        /// <summary>
        /// Linear search by id that keeps going after a match, so it returns the last matching
        /// profile, or null if no profile has that id.
        /// </summary>
        private WorkflowProfile retrieveCorrectProfile(NullableInt32 thisProfileId)
        {
            WorkflowProfile retVal = null;

            for (int j = 0; j < workflowProfiles.Count; j++)
            {
                WorkflowProfile thisProfile = (WorkflowProfile)workflowProfiles[j];
                if (thisProfile.WorkflowProfile_id.Equals(thisProfileId))
                {
                    retVal = (WorkflowProfile)workflowProfiles[j];
                }
            }

            return retVal;
        }   
    
        private void SaveProfile(object sender, SaveEventArgs se)
        {
            // The sender type picks the save path: the order editor saves the sort order for every
            // row shown, and any other sender is treated as a WorkflowEditor saving the profile
            // held in the event data.
            if (sender is WorkflowOrderEditor)
            {

                WorkflowOrderEditor pageData = (WorkflowOrderEditor)sender;
                handleSortOrderAndSaveProfiles(pageData);
            }
            else
            {
                WorkflowEditor pageData = (WorkflowEditor)sender;
                object o = se.Data;

                WorkflowProfile thisProfile = (WorkflowProfile)o;

                handleDisabledValueAndSave(pageData, thisProfile);
            }

            // Reloads after either kind of save so that the browser shows the stored values;
            // InvokeDetailsForm may reload again after its dialog closes.
            InitProfiles();
            ShowProfiles();
        }

        

        private void ShowProfiles()
        {
            // Requires the browser created by InitUI; the reference to the cached list is handed
            // to the browser as its data.
            browser.Data = workflowProfiles;
        }

        private void EnableDisableModule(object sender, EventArgs e)
        {
            SystemSettingServer sysSet = new SystemSettingServer();
            // The setting is written as upper-case "TRUE" or "FALSE", which InitUI's
            // case-insensitive parse reads back.
            sysSet.Put("ENABLE WORKFLOW MODULE", browser.ModuleEnabled.ToString().ToUpper());

            if (browser.ModuleEnabled == true)
            {
                InitProfiles();
                ShowProfiles();
            }
            else
            {
                // Turning the module off only drops the cached list here; the browser's data is
                // not reassigned in this handler.
                workflowProfiles = null;
            }
        }

        private void EnableDisableProfiling(object sender, EventArgs e)
        {
            SystemSettingServer sysSet = new SystemSettingServer();
            // Profiling is only saved as a setting; the profile list is not reloaded.
            sysSet.Put("ENABLE WORKFLOW MODULE PROFILING", browser.ProfilingEnabled.ToString().ToUpper());
        }
    }
}
