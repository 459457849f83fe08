/*
 * Builds and drives an admin page for audit rule profiles. InitUI creates the browser, reads two
 * system settings to set its module and profiling flags, and wires its events, loading profiles
 * only when the module setting is on. Browser new, edit and delete events lead to import, a modal
 * details form and deletion, and each reload runs InitProfiles and then ShowProfiles. The
 * refreshList field is shared state: the details form clears it on opening, SaveProfile sets it,
 * and callers reload only if it was set.
 */
using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

using NullableTypes;

namespace Caldalix.Suite.Admin.RulesEngine
{
    public class AuditRuleProfileManager
    {       
        private IExtBindingList auditRuleProfiles;
        private AuditRuleBrowser browser;
        private DataTemplate profileTemplate;
        /// <summary>
        /// Set true by SaveProfile and reset each time the details form opens, so it records
        /// whether a save happened during the most recent dialog.
        /// </summary>
        private bool refreshList = false;
        private bool allowProfilingToggling;

        /// <summary>
        /// Has effect only when called before InitUI, because InitUI reads this flag once and
        /// copies it to the browser.
        /// </summary>
        public void SetDisallowProfilingToggling()
        {
            this.allowProfilingToggling = false;
        }

        public AuditRuleProfileManager()
        {            
            this.profileTemplate = AdminTemplates.GetAuditRuleProfileTemplate();
            allowProfilingToggling = true;
        }      

        public IAdminPage InitUI()
        {
            browser = new AuditRuleBrowser();
            browser.OnNew += new EventHandler<NewEventArgs>(ImportProfile);
            browser.OnEdit += new EventHandler<EditEventArgs>(EditProfile);
            browser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteProfile);

            SystemSettingServer service = new SystemSettingServer();
            bool moduleEnabled = false;
            // TryParse leaves false when the setting is missing or not a boolean, and it ignores
            // case, so the "TRUE" or "FALSE" written by EnableDisableModule reads back correctly.
            bool.TryParse(service.Get("ENABLE AUDIT RULES MODULE"), out moduleEnabled);
            browser.ModuleEnabled = moduleEnabled;

            bool profilingEnabled = false;
            bool.TryParse(service.Get("ENABLE AUDIT RULES MODULE PROFILING"), out profilingEnabled);
            browser.ProfilingEnabled = profilingEnabled;

            browser.ModuleEnabledChanged += new EventHandler(EnableDisableModule);
            browser.ProfilingEnabledChanged += new EventHandler(EnableDisableProfiling);

            if (!allowProfilingToggling)
            {
                browser.SetDisallowProfilingToggling();
            }

            // When the module is off, no profiles are queried and browser.Data is left unset.
            if (moduleEnabled)
            {
                InitProfiles();
                ShowProfiles();
            }
          
            return browser;
        }     

        /// <summary>
        /// Pulls a collection of AuditRuleProfiles from the database and
        /// stores them in the auditRuleProfiles variable.
        /// </summary>
        private void InitProfiles()
        {
            DataFactory factory = new DataFactory();
            auditRuleProfiles = factory.GetItems(profileTemplate, true);
        }

        private void ImportProfile(object sender, NewEventArgs e)
        {
            ScriptImporter importer = new ScriptImporter(this.profileTemplate, "getruleinfo", "importauditrulesscript");
            // The importer raises BeforeUpdate with the profile as the sender, which selects the
            // overload of EditProfile that can cancel the update.
            importer.BeforeUpdate += new EventHandler<ContinueWithUpdateEventArgs>(EditProfile);
            bool wasImported = importer.Import();
            // refreshList can already be true here when a save was made in a details form opened
            // during the import, so the list reloads even if Import returns false.
            if (wasImported || refreshList)
            {
                InitProfiles();
                ShowProfiles();
            }
        }

        /// <summary>
        /// Stops the importer's own update and opens the details form when the profile has no table
        /// name or has parameters to fill in. Otherwise the importer goes on without showing a
        /// form.
        /// </summary>
        private void EditProfile(Object data, ContinueWithUpdateEventArgs ce)
        {
            AuditRuleProfile profile = (AuditRuleProfile)data;
            if ((profile.TableName.IsNull || profile.TableName.IsEmpty) || profile.ParametersCollection.Count > 0)
            {
                ce.Cancel = true;
                InvokeDetailsForm(profile);
            }
        }

        private void EditProfile(object sender, EditEventArgs e)
        {
            AuditRuleProfile profile = (AuditRuleProfile)e.Data;            
            InvokeDetailsForm(profile);
        }

        private void InvokeDetailsForm(AuditRuleProfile profile)
        {
            // Cleared so that only a save made in this dialog triggers the reload below.
            refreshList = false;
            DetailsForm form = new DetailsForm();
            form.Text = "ValidationRule Profile Information";
            // A profile with a null id gets a header saying it is new; otherwise the quoted name
            // is used, for example Edit "Daily".
            form.HeaderText = "Edit " +
                              (profile.AuditRuleProfile_id.IsNull ?
                                  " new validation rule profile." : "\"" + profile.Name.Value + "\"");

            AuditRuleEditor editor = new AuditRuleEditor();
            editor.Data = profile;
            editor.OnSave += new EventHandler<SaveEventArgs>(SaveProfile);
            form.AddTab(editor);
            // ShowDialog blocks until the form closes, and SaveProfile may run and set refreshList
            // in the meantime.
            form.ShowDialog();

            if (refreshList)
            {
                InitProfiles();
                ShowProfiles();
            }
        }

        private void DeleteProfile(object sender, DeleteEventArgs e)
        {
            AuditRuleProfile profile = (AuditRuleProfile)e.Data;
            // The list is reloaded after every delete, whatever the delete did.
            DeleteProfile(profile);
            InitProfiles();
            ShowProfiles();
        }

        public void DeleteProfile(AuditRuleProfile profile)
        {
            DataFactory factory = new DataFactory();
            // Reads the id's Value, so the profile must already have an id.
            factory.DeleteItem(profileTemplate, profile.AuditRuleProfile_id.Value.ToString());
            SessionState.GetInstance().SessionDataChanged = true;
        } 
        
        /// <summary>
        /// Converts validation rule profile's parameters to string and saves it to DB
        /// and marks the profile list for refreshing.
        /// </summary>
        /// <param name="sender">The profileEditor that was used to create this profile.</param>
        /// <param name="se">The save event carrying the profile.</param>
        private void SaveProfile(object sender, SaveEventArgs se)
        {
            object data = se.Data;
            AuditRuleProfile profile = (AuditRuleProfile)data;
            int i;

            //Convert parameter into a format like this:
            //P1=value1&P2=value2&P3=value3
            string paramSaveString = "";
            // For P1 with value "a" and P2 with a null value, the string becomes "P1=a", then
            // Extension.param_sep, then "P2=".
            for (i = 0; i < profile.ParametersCollection.Count; i++)
            {
                if (i > 0)
                {
                    paramSaveString += Extension.param_sep;
                }
                ScriptParameter param = profile.ParametersCollection[i];
                paramSaveString += param.Name.Value + "=" + (!param.ParameterValue.IsNull ? param.ParameterValue.Value : "");
            }

            //Convert admin parameter into a format like this:
            //disabled=true
            string adminParam = "";
            // With no stored admin parameters, a single "disabled" entry is built from the
            // editor's check box.
            if (profile.AdminParametersCollection.Count == 0)
            {
                //Set admin parameter to whatever the check box is set to.
                string disabled = "false";
                AdminRuleProfileEditor pEditor = (AdminRuleProfileEditor)sender;
                if (pEditor.getRuleDisableCheckBox())
                {
                    disabled = "true";
                }
                adminParam = "disabled" + "=" + disabled;
            }
            else
            {
                for (i = 0; i < profile.AdminParametersCollection.Count; i++)
                {
                    if (i > 0)
                    {
                        adminParam += Extension.param_sep;
                    }
                    ScriptParameter param = profile.AdminParametersCollection[i];
                    string paramVal = (!param.ParameterValue.IsNull ? param.ParameterValue.Value : "");
                    // Only the "disabled" entry is replaced by the check box state. Other admin
                    // parameters keep their stored value, and a null value is written as empty.
                    if (param.Name.Equals((NullableString)"disabled")) 
                    {
                        AdminRuleProfileEditor pEditor = (AdminRuleProfileEditor)sender;
                        if (pEditor.getRuleDisableCheckBox())
                        {
                            paramVal = "true";
                        }
                        else
                        {
                            paramVal = "false";                           
                        }
                    }
                    adminParam += param.Name.Value + "=" + paramVal;
                }
            }
        
            // Both strings overwrite the profile's stored fields before UpdateItem writes the
            // profile to the database.
            profile.Parameters = paramSaveString;
            profile.AdminParameters = adminParam;

            //Update DB
            DataFactory factory = new DataFactory();
            factory.UpdateItem(profileTemplate, profile);

            // Tells InvokeDetailsForm, or ImportProfile after an import, to reload the list once
            // the dialog closes.
            refreshList = true;

            //Notify session state that changes occured
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Displays collection of validation rule profiles. 
        /// </summary>
        private void ShowProfiles()
        {
            // Shows whatever is cached, so it must follow InitProfiles to show fresh data.
            browser.Data = auditRuleProfiles;
        }

        private void EnableDisableModule(object sender, EventArgs e)
        {
            SystemSettingServer service = new SystemSettingServer();
            // Stores "TRUE" or "FALSE", which InitUI parses back on the next load.
            service.Put("ENABLE AUDIT RULES MODULE", browser.ModuleEnabled.ToString().ToUpper());
            if (browser.ModuleEnabled)
            {
                InitProfiles();
                ShowProfiles();
            }
            else
            {
                // Drops the cached list without clearing the browser's current data.
                auditRuleProfiles = null;
            }
        }

        private void EnableDisableProfiling(object sender, EventArgs e)
        {
            SystemSettingServer service = new SystemSettingServer();
            // Only persists the setting. No profiles are reloaded.
            service.Put("ENABLE AUDIT RULES MODULE PROFILING", browser.ProfilingEnabled.ToString().ToUpper());
        }
    }
}
