/*
 * Runs the admin page for alert profiles. InitUI builds the browser, wires its new, delete, edit,
 * setup and toggle events to the handlers here, and applies the disallow flags. It then loads
 * profiles, but only when the module setting parses as true. Profiles come from the data provider
 * when one is set, and otherwise from a data factory using the profile template. Editing and
 * importing open a details dialog whose editor saves through SaveProfile. SaveProfile sets
 * refreshList, so the list reloads after the dialog closes. The disallow methods must be called
 * before InitUI, because InitUI copies the flags to the browser only once.
 */
using System;
using System.Windows.Forms;
using System.Xml.Schema;

using Caldalix;

using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.Suite.Admin.SystemSettings;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.RulesEngine
{
	public class AlertProfileManager
	{
		/// <summary>
		/// Null until InitProfiles succeeds, and set back to null when the module is switched off.
		/// ShowProfiles hands it to the browser as it stands.
		/// </summary>
		private IExtBindingList alertProfiles;
		private AlertProfileBrowser browser;
		private DataTemplate profileTemplate;
		/// <summary>
		/// Cleared at the start of each InvokeDetailsForm and set by SaveProfile. Read once the
		/// dialog closes, and by the import event handler, to decide whether to reload the list.
		/// </summary>
		private bool refreshList;
        /// <summary>
        /// The constructor turns all four permissions on. The disallow methods only turn them off.
        /// </summary>
        private bool allowImport = false;
        private bool allowDelete = false;
        private bool allowEnablementToggling = false;
        private bool allowProfilingToggling;
        /// <summary>
        /// When set, InitProfiles reads profiles from it instead of from the data factory.
        /// </summary>
        private IAlertProfileDataProvider dataProvider;

        public void SetDisallowProfilingToggling()
        {
            this.allowProfilingToggling = false;
        }

		public AlertProfileManager()
		{
			profileTemplate = AdminTemplates.GetAlertProfileTemplate();
            allowImport = true;
            allowEnablementToggling = true;
            allowDelete = true;
            allowProfilingToggling = true;	
		}

        public IAlertProfileDataProvider DataProvider
        {
            set { dataProvider = value; }
        }

        public void SetDisallowImport()
        {
            allowImport = false;
        }

        

        public void SetDisallowDelete()
        {
            allowDelete = false;
        }

        public void SetDisallowEnablementToggling()
        {
            allowEnablementToggling = false;
        }
        /// <summary>
        /// Forwards to the browser, so it does nothing before InitUI has created one.
        /// </summary>
        public void hideEnableAlertsControl(Boolean visible)
        {
            if (browser != null)
            {
                browser.hideEnableAlertsControl(visible);
            }
        }

        public IAdminPage InitUI()
        {
            browser = new AlertProfileBrowser();
            browser.OnNew += new EventHandler<NewEventArgs>(ImportProfile);
            browser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteProfile);
            browser.OnEdit += new EventHandler<EditEventArgs>(EditProfile);
            SystemSettingServer sss = new SystemSettingServer();
            Boolean enableModule = false;
            // TryParse leaves the value false when the setting is missing or not a boolean. For
            // example, "TRUE" parses as true, while "1" gives false.
            Boolean.TryParse(sss.Get("ENABLE ALERTS MODULE"), out enableModule);
            browser.ModuleEnabled = enableModule;
            Boolean enableProfiling = false;
            Boolean.TryParse(sss.Get("ENABLE ALERTS MODULE PROFILING"), out enableProfiling);
            browser.ProfilingEnabled = enableProfiling;
            browser.ModuleEnabledChanged += new System.EventHandler(this.EnableDisableModule);
            browser.ProfilingEnabledChanged += new System.EventHandler(this.EnableDisableProfiling);
            
            if (!allowImport)
            {
                browser.SetDisallowNew();
            }
            if (!allowDelete)
            {
                browser.SetDisallowDelete();
            }
            if (!allowEnablementToggling)
            {
                browser.SetDisallowAvailibilityToggling();
            }
            if (!allowProfilingToggling)
            {
                browser.SetDisallowProfilingToggling();
            }

            // With the module off, nothing is loaded and the browser gets no data until the module
            // toggle turns it on.
            if (enableModule)
            {
                InitProfiles();

                ShowProfiles();
            }
            browser.OnSetup += new EventHandler(this.InvokeSetup);
            return browser;
        }

		/// <summary>
		/// If loading throws, a message is shown and alertProfiles keeps its previous value, so the
		/// next ShowProfiles shows the old list again.
		/// </summary>
		private void InitProfiles()
		{
            DataFactory df = new DataFactory();

            try
            {
                if (dataProvider != null)
                {
                    alertProfiles = dataProvider.GetAlertProfiles();
                }
                else
                {
                    alertProfiles = df.GetItemsSilent(profileTemplate, true, true);
                }
            }
            catch (Exception)
            {
                ZenvitiaMessageBox.Show("There was an error loading one of your alert profile scripts. Please check your data root location and make sure all script files are located in the scripts sub-directory and try again.");
            }

		}

        /// <summary>
        /// Import reports whether to refresh. refreshList also covers the case where a profile was
        /// saved in the editor dialog opened from BeforeUpdate during this import.
        /// </summary>
        public void ImportProfile(Object sender, NewEventArgs e)
        {
            ScriptImporter si = new ScriptImporter(profileTemplate, "getruleinfo", "importalertscript");
            
            // Lets the importer's update be cancelled in favour of the editor dialog; see the
            // EditProfile overload that takes ContinueWithUpdateEventArgs.
            si.BeforeUpdate += new EventHandler<ContinueWithUpdateEventArgs>(this.EditProfile);
            
            bool refresh = si.Import();

            if (refresh || refreshList)
            {
                InitProfiles();

                ShowProfiles();
            }

            
        }

        /// <summary>
        /// Returns null when the importer produces no item, or when the item still has no id after
        /// the import.
        /// </summary>
        public AlertProfile ImportProfile(XmlScriptData scriptData)
        {
            ScriptImporter si = new ScriptImporter(profileTemplate, "getruleinfo", "importalertscript");
            si.BeforeUpdate += new EventHandler<ContinueWithUpdateEventArgs>(this.EditProfile);
            DataItem dataItem = si.ImportXmlData(scriptData);
            if (dataItem == null || ((AlertProfile)dataItem).AlertProfile_id.IsNull)
            {
                return null;
            }
            return (AlertProfile)dataItem;
        }

		/// <summary>
		/// Cancels the importer's own update and opens the editor instead when the profile has no
		/// table name or has parameters to fill in. Otherwise the importer carries on unchanged.
		/// </summary>
		private void EditProfile(object data, ContinueWithUpdateEventArgs ce)
		{
            AlertProfile profile = (AlertProfile)data;
            if (profile.TableName.IsNull || profile.TableName.IsEmpty || profile.ParametersCollection.Count > 0)
            {
                ce.Cancel = true;

                this.InvokeDetailsForm(profile, false);
            }
            
        }

        private void EditProfile(object sender, EditEventArgs e)
        {
            AlertProfile ap = (AlertProfile)e.Data;
            InvokeDetailsForm(ap, true);

        }

        /// <summary>
        /// caller is passed to the editor's constructor: true when editing from the browser, false
        /// when coming from an import.
        /// </summary>
        private void InvokeDetailsForm(AlertProfile profile, bool caller)
        {
            refreshList = false;
            DetailsForm details = new DetailsForm();
            details.Text = "Alert Profile Information";
            
            // For an existing profile named Daily, the header reads Edit "Daily".
            details.HeaderText = "Edit " + (profile.AlertProfile_id.IsNull ? " new alert profile." : "\"" + profile.Name.Value + "\"");
            
            AlertProfileEditor ape = new AlertProfileEditor(caller);
            ape.Data = profile;
            ape.OnSave += new EventHandler<SaveEventArgs>(SaveProfile);

            details.AddTab(ape);
            // The users tab is added only for a stored profile, since AlertUserProfileManager
            // filters its rows by this profile's id value.
            if (!profile.AlertProfile_id.IsNull)
            {
                AlertUserProfileManager auprm = new AlertUserProfileManager(profile);
                details.AddTab(auprm.InitUI());
            }

            // Blocks until the dialog closes, so any SaveProfile call has already set refreshList
            // by the time it is checked below.
            details.ShowDialog();

            if(refreshList)
            {
                InitProfiles();

                ShowProfiles();
            }
            
        }

        /// <summary>
        /// Joins each parameter as name=value with Extension.param_sep, writing a null value as
        /// empty. For example, a=1 and a null b give "a=1", the separator, then "b=".
        /// </summary>
        private void SaveProfile(object sender, SaveEventArgs se)
        {
            Object data = se.Data;

            AlertProfile profile = (AlertProfile)data;

            String parameters = "";
            for (int i = 0; i < profile.ParametersCollection.Count; i++)
            {
                if (i > 0)
                    parameters += Extension.param_sep;

                ScriptParameter p = profile.ParametersCollection[i];
                parameters += p.Name.Value + "=" + (p.ParameterValue.IsNull ? "" : p.ParameterValue.Value);
            }
            String adminParameters = "";
            // With no admin parameters, the string is only "disabled=true" or "disabled=false",
            // taken from the editor's checkbox.
            if (profile.AdminParametersCollection.Count == 0)
            {
                String val = "false";
                // The save event's sender must be an AdminRuleProfileEditor, or this cast throws.
                AdminRuleProfileEditor x = (AdminRuleProfileEditor)sender;
                if (x.getRuleDisableCheckBox())
                    val = "true";
                adminParameters = "disabled=" + val;
            }
            else
            {
                for (int i = 0; i < profile.AdminParametersCollection.Count; i++)
                {
                    if (i > 0)
                        adminParameters += Extension.param_sep;

                    ScriptParameter p = profile.AdminParametersCollection[i];
                    String val;
                    if (!p.ParameterValue.IsNull)
                        val = p.ParameterValue.Value;
                    else
                        val = "";

                    // Any stored value of "disabled" is replaced by the current checkbox state.
                    // Every other admin parameter keeps its own value.
                    if (p.Name.Equals((NullableString)"disabled"))
                    {
                        AdminRuleProfileEditor x = (AdminRuleProfileEditor)sender;
                        if (x.getRuleDisableCheckBox() == true)
                            val = "true";
                        else
                            val = "false";
                    }
                    adminParameters += p.Name.Value + "=" + val;
                    
                }
            }
            profile.AdminParameters = adminParameters;

            profile.AdminParameters = adminParameters;

            profile.Parameters = parameters;
            // After the write, refreshList makes InvokeDetailsForm reload the list, and the
            // session is flagged as changed.
            DataFactory df = new DataFactory();
            df.UpdateItem(profileTemplate, profile);
            refreshList = true;
            SessionState.GetInstance().SessionDataChanged = true;
                
        }

        /// <summary>
        /// The profile must have an id, because its Value is used as the delete key. The list is
        /// reloaded right after the delete.
        /// </summary>
        public void DeleteProfile(Object sender, DeleteEventArgs ea)
        {
            AlertProfile profile = (AlertProfile)ea.Data;

            DataFactory df = new DataFactory();
            df.DeleteItem(profileTemplate, profile.AlertProfile_id.Value.ToString());

            InitProfiles();

            ShowProfiles();

        }

		/// <summary>
		/// Does nothing before InitUI has created the browser.
		/// </summary>
		private void ShowProfiles()
		{
			if(browser != null)
			{
				browser.Data = alertProfiles;
			}
		}

        /// <summary>
        /// Ignores data of any other type. Boolean settings are written as "TRUE" or "FALSE".
        /// </summary>
        private void SaveConfig(Object sender, SaveEventArgs e)
        {
            Object saveData = e.Data;

            if (!(saveData is AlertConfiguration))
            {
                return;
            }

            AlertConfiguration config = (AlertConfiguration)saveData;
            SystemSettingServer ss = new SystemSettingServer();
            ss.Put("Allow Chameleon to cache login information", config.AllowLoginCache.IsTrue.ToString().ToUpper());
            ss.Put("Allow Silent Login to Suite from Alert Monitor", config.AllowSilentLogin.IsTrue.ToString().ToUpper());
            ss.Put("From Address for Email Alerts", config.EmailFromAddress.Value);

        }

        /// <summary>
        /// Setting Cancel stops the configuration save when the From address is null or empty.
        /// </summary>
        private void ValidateConfig(Object sender, ValidateEventArgs e)
        {
            Object saveData = e.Data;

            if (!(saveData is AlertConfiguration))
            {
                return;
            }

            AlertConfiguration config = (AlertConfiguration)saveData;
            if (config.EmailFromAddress.IsNull || config.EmailFromAddress.IsEmpty)
            {
                Caldalix.UI.ZenvitiaMessageBox.Show("The 'From' address must have a value.");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each call edits a fresh AlertConfiguration object. ValidateConfig can cancel the save,
        /// and SaveConfig writes it to system settings.
        /// </summary>
        private void InvokeSetup(Object sender, EventArgs e)
        {
            DetailsForm details = new DetailsForm();
            ConfigEditor config = new ConfigEditor();
            config.Data = new AlertConfiguration();
            config.OnValidate += new EventHandler<ValidateEventArgs>(this.ValidateConfig);
            config.OnSave += new EventHandler<SaveEventArgs>(this.SaveConfig);
            config.FromDescriptionVisible = true;
            details.AddTab(config);
            details.Text = "Configure";
            details.ShowDialog();
        }

        /// <summary>
        /// Stores "TRUE" or "FALSE". Turning the module on reloads and shows the profiles. Turning
        /// it off only clears the field, so the browser keeps the data it already has.
        /// </summary>
        private void EnableDisableModule(object sender, EventArgs e)
        {
            SystemSettingServer ss = new SystemSettingServer();
            ss.Put("ENABLE ALERTS MODULE", browser.ModuleEnabled.ToString().ToUpper());

            if (browser.ModuleEnabled)
            {
                InitProfiles();

                ShowProfiles();
            }
            else
            {
                alertProfiles = null;
            }
        }

        /// <summary>
        /// Only saves the profiling setting; no profiles are reloaded.
        /// </summary>
        private void EnableDisableProfiling(object sender, EventArgs e)
        {
            SystemSettingServer ss = new SystemSettingServer();
            ss.Put("ENABLE ALERTS MODULE PROFILING", browser.ProfilingEnabled.ToString().ToUpper());
        }

    }
}
