/*
 * Drives the invoice audit rule page of the rules engine admin. It builds the browser, loads
 * profile scripts through DataFactory with the script-job template, and reacts to the browser's
 * new, edit and delete events. Importing runs a ScriptImporter whose BeforeUpdate hook opens the
 * details form instead of letting the importer insert. Editing re-reads the profile from the
 * server and fills its parameter values from system settings. Saving writes the profile and stores
 * each parameter under a per-profile setting key, while the refreshList flag carries "something
 * was saved" from SaveProfile back to whichever caller opened the dialog so it can reload the
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NullableTypes;
using Caldalix;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RulesEngine
{
    public class InvAuditRuleManager
    {
        /// <summary>
        /// Last list loaded by InitProfiles; it keeps its previous value when loading throws and is
        /// set to null when the module is disabled.
        /// </summary>
        IExtBindingList ruleProfiles;
        InvAuditRuleBrowser browser;
        DataTemplate profileTemplate;
        /// <summary>
        /// Set to false each time InvokeDetailsForm opens a dialog and to true by SaveProfile, so a
        /// true value after the dialog (or after an import that opened it) means at least one save
        /// happened and the list must be reloaded.
        /// </summary>
        bool refreshList = false;

        public InvAuditRuleManager()
        {
            profileTemplate = AdminTemplates.GetScriptJobTemplate();
        }

        #region User Interface

        public IAdminPage InitUI()
        {
            // create UI Element
            browser = new InvAuditRuleBrowser();
            browser.OnNew += new EventHandler<NewEventArgs>(ImportProfile);
            browser.OnEdit += new EventHandler<EditEventArgs>(EditProfile);
            browser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteProfile);

            // read global setting in order to set module enabled state
            SystemSettingServer syss = new SystemSettingServer();
            bool modEnabled = false;
            // bool.TryParse ignores case, so the upper-case "TRUE" that EnableDisableModule stores
            // parses; a missing or unparseable value leaves modEnabled false and the module
            // disabled.
            bool.TryParse(syss.Get("ENABLE INVOICE AUDIT RULE MODULE"), out modEnabled);
            browser.ModuleEnabled = modEnabled;
            // Subscribed only after ModuleEnabled is assigned, so setting the initial state cannot
            // run EnableDisableModule and write the setting back.
            browser.ModuleEnabledChanged += new EventHandler(EnableDisableModule);

            // initialize the UI
            if (modEnabled)
            {
                // When the module is disabled no profiles are read, and the browser's data stays
                // unset until the module is switched on.
                InitProfiles();
                ShowProfiles();
            }

            return browser;
        }

        private void InitProfiles()
        {
            DataFactory factory = new DataFactory();
            try
            {
                ruleProfiles = factory.GetItemsSilent(profileTemplate, true, true);
            }
            catch (Exception)
            {
                // Only a message is shown; ruleProfiles keeps its previous value, so a following
                // ShowProfiles displays the old list, or null on the first load.
                MessageBox.Show("There was an error loading one of your invoice audit rule profile scripts. Please check your data root location and make sure all script files are located in the scripts sub-directory and try again.");
            }
        }

        private void ImportProfile(object sender, NewEventArgs e)
        {
            ScriptImporter import = new ScriptImporter(profileTemplate, "getinvoiceauditruleinfo", "importinvoiceauditrulescript");

            import.BeforeUpdate += new System.EventHandler<ContinueWithUpdateEventArgs>(EditProfile);

            // During Import the BeforeUpdate handler opens the details form and cancels the
            // importer's own insert; saving from that form sets refreshList, which is why the list
            // is also reloaded when Import does not report success.
            bool success = import.Import();

            if (success || refreshList)
            {
                InitProfiles();
                ShowProfiles();
            }
        }

        // edit profile before inserttion
        private void EditProfile(object data, ContinueWithUpdateEventArgs ce)
        {
            ScriptJob profile = (ScriptJob)data;
            // stop insert step as will do update afterwards
            ce.Cancel = true;
            // Cancelling leaves the write to SaveProfile, which runs only if the user saves in the
            // details form; closing the form without saving stores nothing.
            InvokeDetailsForm(profile);
        }

        private void EditProfile(object sender, EditEventArgs e)
        {
            // show details
            ScriptJob profile = (ScriptJob)e.Data;

            // Profiles without an id are ignored here, because only stored profiles can be re-read
            // from the server by id.
            if (profile.ScriptJob_id.IsNull == false)
            {
                try
                {
                    ServerLogicExecutor factory = new ServerLogicExecutor();
                    factory.ServerSideObject = "com.norlania.servlets.AdminServlet";
                    factory.ServerCommand = "getinvoiceauditruleinfoforid";
                    factory.AddServerParam("idValue", profile.ScriptJob_id.Value.ToString());
                    factory.Execute();
                    factory.ProcessServerStatus();

                    XmlTraverser trav = new XmlTraverser(factory.ResponseAsXmlDocument());
                    DataFactory factory1 = new DataFactory();
                    // A new ScriptJob is built from the template and initialised from the SCRIPT
                    // element of the response, replacing the object the browser passed in.
                    profile = (ScriptJob)factory1.CreateItem(this.profileTemplate);
                    IDictionary fields = trav.Get("SCRIPT");
                    profile.SourceTraverser = trav;
                    profile.Init(fields);

                    // add script job parameters
                    for (int c = 0; c < profile.ParametersCollection.Count; c++)
                    {
                        ScriptParameter param = profile.ParametersCollection[c];
                        SystemSettingServer logicss1 = new SystemSettingServer();
                        // The key matches the one SaveProfile writes: for example, id 42 and
                        // parameter "limit" read the setting "SCRIPTP_INVOICEAUDIT_42_LIMIT".
                        string pValue = logicss1.Get("SCRIPTP_INVOICEAUDIT_" + profile.ScriptJob_id.Value.ToString() + "_" + param.Name.Value.ToUpper());
                        // Parameters with no type, or with a type other than float, string or int,
                        // keep whatever value Init gave them.
                        if (!param.Type.IsNull)
                        {
                            if (param.Type.Value == "float")
                            {
                                // A stored value that is not a number makes Convert throw; the
                                // catch below then shows a message, and no form opens.
                                param.DoubleValue = Convert.ToDouble(pValue);
                            }
                            else if (param.Type.Value == "string")
                            {
                                param.StringValue = pValue;
                            }
                            else if (param.Type.Value == "int")
                            {
                                param.IntValue = Convert.ToInt32(pValue);
                            }
                        }
                    }
                    // Called after the stored parameter values are applied, so they belong to the
                    // profile's accepted state when the editor opens.
                    profile.AcceptChanges();
                    InvokeDetailsForm(profile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There was an error loading this invoice audit rule profile script. Please check your data root location and make sure this script file is located in the scripts sub-directory and try again.  " + ex.Message);
                }
            }
        }

        private void InvokeDetailsForm(ScriptJob profile)
        {
            refreshList = false;

            DetailsForm form = new DetailsForm();
            form.Text = "Invoice Audit Rule Profile Information";
            // For example, a profile with the path "limits.js" gets the header Edit "limits.js",
            // while one without an id gets "Edit  new invoice audit rule profile." with two
            // spaces.
            form.HeaderText = "Edit " + (profile.ScriptJob_id.IsNull ? " new invoice audit rule profile." : "\"" + profile.ScriptPath.Value + "\"");

            InvAuditRuleEditor editor = new InvAuditRuleEditor();
            editor.Data = profile;
            editor.OnSave += new EventHandler<SaveEventArgs>(SaveProfile);
            form.AddTab(editor);

            // ShowDialog blocks until the form closes, so the refreshList value read below
            // reflects every save made in this dialog.
            form.ShowDialog();

            if (refreshList)
            {
                InitProfiles();
                ShowProfiles();
            }
        }

        private void DeleteProfile(object sender, DeleteEventArgs e)
        {
            ScriptJob profile = (ScriptJob)e.Data;
            DeleteProfile(profile);
            // DeleteProfile(ScriptJob) needs a stored id; the list is then reloaded so the removed
            // entry disappears from the browser.
            InitProfiles();
            ShowProfiles();
        }

        public void DeleteProfile(ScriptJob profile)
        {
            DataFactory factory = new DataFactory();
            factory.DeleteItem(this.profileTemplate, profile.ScriptJob_id.Value.ToString());
            SessionState.GetInstance().SessionDataChanged = true;
        }

        private void SaveProfile(object sender, SaveEventArgs se)
        {
            object o = se.Data;
            ScriptJob profile = (ScriptJob)o;
            DataFactory factory = new DataFactory();
            // The profile is written before its parameters, and the parameter keys use
            // ScriptJob_id as it stands after UpdateItem.
            factory.UpdateItem(profileTemplate, profile);
            refreshList = true;
            // add any parameters as new system settings
            for (int c = 0; c < profile.ParametersCollection.Count; c++)
            {
                ScriptParameter param = profile.ParametersCollection[c];
                SystemSettingServer syss = new SystemSettingServer();
                // One system setting is written per parameter, with the key
                // "SCRIPTP_INVOICEAUDIT_<id>_<NAME in upper case>", which the edit handler reads
                // back.
                syss.Put("SCRIPTP_INVOICEAUDIT_" + profile.ScriptJob_id.Value.ToString() + "_" + param.Name.Value.ToUpper(), param.ParameterValue);
            }
            // Closing the form that hosts the saving control ends ShowDialog in InvokeDetailsForm,
            // which then reloads the list because refreshList is now true.
            if (sender is Control)
            {
                ((Control)sender).FindForm().Close();
            }
            SessionState.GetInstance().SessionDataChanged = true;
        }

        private void ShowProfiles()
        {
            // assign the data to the UI
            browser.Data = ruleProfiles;
        }

        private void EnableDisableModule(object sender, EventArgs e)
        {
            // store the change
            SystemSettingServer syss = new SystemSettingServer();
            // Stored as "TRUE" or "FALSE"; InitUI reads it back with a case-insensitive parse.
            syss.Put("ENABLE INVOICE AUDIT RULE MODULE", browser.ModuleEnabled.ToString().ToUpper());
            if (browser.ModuleEnabled)
            {
                InitProfiles();
                ShowProfiles();
            }
            else
            {
                // Disabling drops the cached list, so profiles are loaded again from scratch if
                // the module is re-enabled.
                ruleProfiles = null;
            }
        }
        #endregion

    }
}
