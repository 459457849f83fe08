using System.Collections.Generic;
using Caldalix.Suite.Admin.SystemSettings;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Provides methods and properties to manage dictionary settings within Suite Admin.
    /// </summary>
    internal class SuiteDictionarySettingsManager
    {
        /// <summary>
        /// Holds the docklet that the constructor builds. The event handlers and RefreshSettings
        /// act on whatever instance is held here, even if the setter replaces it.
        /// </summary>
        private SuiteDictionarySettingsDocklet dictionarySettingsDocklet;

        /// <summary>
        /// Initializes a new instance of the <see cref="SuiteDictionarySettingsManager"/> class.
        /// </summary>
        public SuiteDictionarySettingsManager()
        {
            dictionarySettingsDocklet = new SuiteDictionarySettingsDocklet();
            // The data must be loaded before the check below, which reads CustomDictionaryFound
            // from it. The editor is enabled only when a custom dictionary exists.
            dictionarySettingsDocklet.Data = loadSettings();
            SuiteDictionarySettings suiteDictionary = (SuiteDictionarySettings)dictionarySettingsDocklet.Data;
            if (suiteDictionary.CustomDictionaryFound == false)
            {
                this.SuiteDictionarySettingsDocklet.DisableDictionarySettings();
            }
            // The handlers are attached after the initial load, so the first setup of Data does
            // not pass through them.
            dictionarySettingsDocklet.OnSave += new System.EventHandler<SaveEventArgs>(dictionarySettingsDocklet_OnSave);
            dictionarySettingsDocklet.OnDictionaryChanged += new System.EventHandler(dictionarySettingsDocklet_OnDictionaryChanged);
            dictionarySettingsDocklet.OnEnterDictionary += new System.EventHandler(dictionarySettingsDocklet_OnEnterDictionary);
        }

        /// <summary>
        /// Handle the save event of the dictionary settings docklet.
        /// The save will issue a dictionarysettingsupdcommand to update the dictionary settings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Caldalix.SaveEventArgs"/> instance containing the event data.</param>
        private void dictionarySettingsDocklet_OnSave(object sender, SaveEventArgs e)
        {
            // This assumes the docklet puts a SuiteDictionarySettings object in e.Data. Any other
            // type makes the cast throw InvalidCastException.
            object settings = e.Data;
            DataFactory factory = new DataFactory();
            SuiteDictionarySettings suiteDictionarySettings = (SuiteDictionarySettings)settings;
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            // Only the custom words are sent to the server. No other setting on the object is
            // saved here.
            parameters.Add("customWords", suiteDictionarySettings.CustomWordsToString);
            ServerLogicExecutor.ExecCommand("com.norlania.servlets.AdminServlet", "dictionarysettingsupdcommand", parameters);
        }

        #region Event Handlers
        /// <summary>
        /// Handles the OnDictionaryChanged event of the dictionarySettingsDocklet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dictionarySettingsDocklet_OnDictionaryChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Handles the OnEnterDictionary event of the dictionarySettingsDocklet control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dictionarySettingsDocklet_OnEnterDictionary(object sender, System.EventArgs e)
        {
            // Checks again on every entry, so the enabled state follows whatever data the docklet
            // holds at that moment.
            SuiteDictionarySettings suiteDictionarySettings = (SuiteDictionarySettings)dictionarySettingsDocklet.Data;
            if (!suiteDictionarySettings.CustomDictionaryFound)
            {
                dictionarySettingsDocklet.DisableDictionarySettings();
            }
            else
            {
                dictionarySettingsDocklet.EnableDictionarySettings();
            }
        }
       
        #endregion Event Handlers

        /// <summary>
        /// Gets or sets the suite dictionary settings docklet.
        /// </summary>
        public SuiteDictionarySettingsDocklet SuiteDictionarySettingsDocklet
        {
            get
            {
                return this.dictionarySettingsDocklet;
            }
            set
            {
                this.dictionarySettingsDocklet = value;
            }
        }

        /// <summary>
        /// Loads the dictionary settings.
        /// </summary>
        /// <returns></returns>
        private SuiteDictionarySettings loadSettings()
        {
            //get the dictionary settings from db...
            XmlTraverser result = ServerLogicExecutor.ExecCommand("com.norlania.servlets.AdminServlet", "dictionarysettingsviewcommand");
            SuiteDictionarySettings suiteDictionarySettings = new SuiteDictionarySettings();
            // Init reads the DICTIONARYSETTINGS node of the server's reply.
            suiteDictionarySettings.XPath = "DICTIONARYSETTINGS";
            suiteDictionarySettings.Init(result);
            return suiteDictionarySettings;
        }

        /// <summary>
        /// Refreshes the dictionary settings.
        /// Additional note: This is only called when the suiteAdmin is loaded as a main application.
        ///                  This is done because dictionary settings locked/unlocked state should be
        ///                  toggled each time the application is launched.
        /// </summary>
        public void RefreshSettings()
        {
            //get the dictionary settings from db...
            XmlTraverser result = ServerLogicExecutor.ExecCommand("com.norlania.servlets.AdminServlet", "dictionarysettingsviewcommand");
            // This repeats loadSettings, but also replaces the docklet data and sets the enabled
            // state both ways, whereas the constructor only disables.
            SuiteDictionarySettings suiteDictionarySettings = new SuiteDictionarySettings();
            suiteDictionarySettings.XPath = "DICTIONARYSETTINGS";
            suiteDictionarySettings.Init(result);
            dictionarySettingsDocklet.Data = suiteDictionarySettings;
            if (suiteDictionarySettings.CustomDictionaryFound)
            {
                this.SuiteDictionarySettingsDocklet.EnableDictionarySettings();
            }
            else
            {
                this.SuiteDictionarySettingsDocklet.DisableDictionarySettings();
            }

        }
    }
}
