/*
 * Builds an admin page that holds four settings editors and saves each one back when its editor
 * raises OnSave. Initialize creates the browser page and hooks its Load event. The editors are
 * created, given their data and added as sub pages only inside browser_Load, so Initialize must
 * run first and the page must load before any editor exists. The home page message is looked up by
 * program id 2, and when none is stored a new item is made from the same template. The other three
 * settings objects fill themselves through Get and store themselves through Put.
 */
#region references
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;
#endregion //references

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SecrSettingsManager
    {
        /// <summary>
        /// Assigned only in Initialize, and browser_Load relies on it, so it stays null until
        /// Initialize has run.
        /// </summary>
        private AdminTreePage browser;
        private AdminEditor    secrOwnershipEditor;
        private AdminEditor    secrSecuritiesEditor;
        private HomePageMessage messageSettings;
        private AdminEditor     secrNetViewerEditor;

        private SuiteHomePageMessageSettingsEditor messageEditor;

        public SecrSettingsManager()
        {
        }

        private void     browser_Load(object sender, EventArgs e)
        {
            DataFactory dataFactory = new DataFactory();
            // GetHomePageMessage returns the stored messages for program id 2. The first one is
            // edited, and a null or empty result falls to a new item built from the home page
            // message template.
            IList synchIds = this.GetHomePageMessage();
            if (synchIds != null && synchIds.Count > 0)
            {
                this.messageSettings = (HomePageMessage)synchIds[0];
            }
            else
            {
                this.messageSettings = (HomePageMessage)dataFactory.CreateItem(AdminTemplates.GetHomePageMessageTemplate());
            }

            this.messageEditor = new SuiteHomePageMessageSettingsEditor();
            this.messageEditor.Data = this.messageSettings;
            // Each editor in this method follows the same steps: hook its OnSave handler, set its
            // data, then add it to the browser as a sub page.
            this.messageEditor.OnSave +=
                new EventHandler<Caldalix.SaveEventArgs>(this.secrMessageEditor_OnSave);

            this.browser.AddSubPage(this.messageEditor);

            this.secrOwnershipEditor = new SecrOwnershipSettingsEditor();
            this.secrOwnershipEditor.OnSave +=
                new EventHandler<Caldalix.SaveEventArgs>(this.secrOwnershipEditor_OnSave);

            SecrOwnershipSettings data = new SecrOwnershipSettings();
            // Get is called before the object is handed to the editor, so the editor receives it
            // already filled.
            data.Get();
            this.secrOwnershipEditor.Data = data;
            this.browser.AddSubPage(this.secrOwnershipEditor);

            this.secrSecuritiesEditor = new SecrSecuritiesSettingsEditor();
            this.secrSecuritiesEditor.OnSave +=
                new EventHandler<Caldalix.SaveEventArgs>(this.secrSecuritiesEditor_OnSave);

            SecrSecuritiesSettings securities = new SecrSecuritiesSettings();
            securities.Get();
            this.secrSecuritiesEditor.Data = securities;
            this.browser.AddSubPage(this.secrSecuritiesEditor);

            this.secrNetViewerEditor = new SecrNetViewerSettingsEditor();
            this.secrNetViewerEditor.OnSave +=
                new EventHandler<Caldalix.SaveEventArgs>(this.secrNetViewerEditor_OnSave);

            SecrNetViewerSettings viewer = new SecrNetViewerSettings();
            viewer.Get();
            this.secrNetViewerEditor.Data = viewer;
            this.browser.AddSubPage(this.secrNetViewerEditor);
        }

        public IAdminPage Initialize()
        {
            this.browser = new SecrSettingsBrowser();
            ((UserControl)this.browser).Load += this.browser_Load;
            return this.browser;
        }

        #region event handlers

        /// <summary>
        /// Save the Ownership settings form
        /// </summary>
        private void     secrOwnershipEditor_OnSave(
            object sender, SaveEventArgs e)
        {
            ((SecrOwnershipSettings)e.Data).Put();
        }

        /// <summary>
        /// Save the Securities settings form
        /// </summary>
        private void     secrSecuritiesEditor_OnSave(
            object sender, SaveEventArgs e)
        {
            ((SecrSecuritiesSettings)e.Data).Put();
        }

        /// <summary>
        /// Save the Net Viewer settings form
        /// </summary>
        private void     secrNetViewerEditor_OnSave(
            object sender, SaveEventArgs e)
        {
            ((SecrNetViewerSettings)e.Data).Put();
        }

        /// <summary>
        /// Save the Home Page Message settings form
        /// </summary>
        private void     secrMessageEditor_OnSave(
            object sender, SaveEventArgs e)
        {
            // The trace scope is disposed when the block ends, including when an exception leaves
            // it.
            using( IDisposable trace = TraceUtil.TraceMethod() )
            {
                object o = e.Data;
                // Data of any other type is ignored here. The other three handlers cast directly
                // instead, and a mismatched type there raises InvalidCastException.
                if (o is HomePageMessage)
                {
                    HomePageMessage item = (HomePageMessage)o;
                    // Program id is set to 2 before the update, so the saved row matches the
                    // program_id query in GetHomePageMessage and is found again on the next load.
                    item.Program_id = 2;
                    DataFactory dataFactory = new DataFactory();
                    DataTemplate dataTemplate = AdminTemplates.GetHomePageMessageTemplate();
                    dataFactory.UpdateItem(dataTemplate, item);
                    Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
                }
            }
        }
        #endregion //event handlers

        #region request data
        /// <summary>
        /// Methods used to return the various data objects
        /// </summary>
        private IList GetHomePageMessage()
        {
            DataFactory dataFactory = new DataFactory();
            // This is set before GetItems runs, and browser_Load treats a null or empty list as
            // meaning no stored message.
            dataFactory.CreateDummyItem = false;
            IDictionary<string, string> query = new Dictionary<string, string>();
            // Filters on program_id 2, the same value that secrMessageEditor_OnSave writes.
            query.Add("program_id", 2.ToString());
            IList synchIds = dataFactory.GetItems(AdminTemplates.GetHomePageMessageTemplate(), query, true);
            return synchIds;
        }
        #endregion //request data
    }
}
