/*
 * Builds the suite-wide settings page of the admin tool. Initialize creates a SuiteSettingsBrowser
 * and leaves all other work to its Load event. That handler fetches each settings object with Get,
 * binds it to a new editor as Data, wires the editor's events and adds the editor as a sub-page.
 * Save handlers call Put on the settings and set SessionDataChanged on the shared SessionState;
 * the OfficeLink, date-and-time and BWL handlers check the data first and, if it fails, cancel
 * through the event args. Verify handlers send a path to a server command through
 * ServerLogicExecutor and show the result as the editor's status text, while currency, time zone
 * and filter lists come from DataFactory queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Caldalix.Suite;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using Caldalix.UI;



namespace Caldalix.Suite.Admin.SystemSettings {
    public class SuiteSettingsManager {
        /// <summary>
        /// Holds the two dynamic filter templates. The static constructor runs once, before the
        /// first access to either field, so the AdminTemplates calls happen only when a template is
        /// first needed, and later reads get the same instances.
        /// </summary>
        static class DataTemplates {
            public static readonly DataTemplate DynamicFilter;
            public static readonly DataTemplate DynamicFilterValue;

            static DataTemplates() {
                DynamicFilter = AdminTemplates.GetDynamicFilterTemplate();
                DynamicFilterValue = AdminTemplates.GetDynamicFilterValueTemplate();
            }
        }

        /// <summary>
        /// Assigned in Initialize. Every editor and settings field below stays null until this
        /// browser raises Load.
        /// </summary>
        SuiteSettingsBrowser browser;
        SuiteCalendarIntegrationSettingsEditor calendarIntegrationEditor;
        SuiteCurrencySettingsEditor currencyEditor;
        SuiteDocumentAssemblySettingsEditor documentAssemblyEditor;
        SuiteDocumentStorageSettingsEditor documentStorageEditor;
        /// <summary>
        /// Kept as a field, while most settings objects are locals in browser_Load, because both
        /// the save handler and the path check read this instance directly rather than the event's
        /// Data.
        /// </summary>
        SuiteDocumentStorageSettings documentStorageSettings;
        SuiteDocumentIndexingSettingsEditor documentIndexingEditor;
        /// <summary>
        /// Read by documentIndexingEditor_VerifyIndexStoragePath for the path it sends to the
        /// server.
        /// </summary>
        SuiteDocumentIndexingSettings documentIndexingSettings;
        SuiteDuplicateNameCheckingSettingsEditor duplicateNameCheckingEditor;
        SuiteEmailSettingsEditor emailEditor;
        SuiteGeneralSettingsEditor generalEditor;
        /// <summary>
        /// Read by generalEditor_Verify for the data root it sends to the server.
        /// </summary>
        SuiteGeneralSettings generalSettings;
        HomePageMessage messageSettings;
        SuiteHomePageMessageSettingsEditor messageEditor;
        SuiteBusinessObjectsSettingsEditor boEditor;
        /// <summary>
        /// Created in browser_Load. The general and indexing verify handlers call its
        /// RefreshSettings after a successful server check, so they depend on Load having run.
        /// </summary>
        SuiteDictionarySettingsManager dictionaryManager;
        SuiteDateAndTimeSettingsEditor dateAndTimeEditor;
        SuiteBWLSettingsEditor bwlEditor;
        SuiteOfficeLinkSettingsEditor OfficeLinkEditor;

        #region FetchDynamicFilterValues

        /// <summary>
        /// Returns the values of one dynamic filter, chosen by its key string, with an extra "All"
        /// entry at index 0. For example, a key with three stored values yields four items, with
        /// "All" first. When DataList.IsEmpty reports the fetched list as empty, the list is
        /// cleared first, so the result holds only the "All" entry.
        /// </summary>
        public static IList FetchDynamicFilterValues(string dynamicFilterKeyString) {
            DataFactory dataFactory = new DataFactory();

            IDictionary<string, string> parameters = new Dictionary<string, string>(1);
            parameters.Add("dynamicFilterKeyString", dynamicFilterKeyString);

            IList theList = dataFactory.GetItems(DataTemplates.DynamicFilterValue, parameters, false);

            if (DataList.IsEmpty(theList))
                theList.Clear();

            // The "All" item is made by the factory from the same template as the fetched rows, so
            // it has their type. AcceptChanges is called on it after DisplayValue is set and
            // before it is inserted.
            DynamicFilterValue dv = (DynamicFilterValue) dataFactory.CreateItem(DataTemplates.DynamicFilterValue);
            dv.DisplayValue = "All";
            dv.AcceptChanges();
            theList.Insert(0, dv);

            return theList;
        }

        #endregion


        #region Event Handling

        /// <summary>
        /// A parameterless void signature, so the editor's Indexing method can be bound to it and
        /// started with BeginInvoke in documentIndexingEditor_IndexNow.
        /// </summary>
        delegate void DelegateIndexing();

        /// <summary>
        /// Runs when the browser raises Load, which Initialize subscribed. Sub-pages appear in the
        /// order of the AddSubPage calls: general, document storage, document indexing, email,
        /// business objects, calendar integration, document assembly, duplicate name checking,
        /// currency when present, dictionary, date and time, BWL, and OfficeLink. In each block,
        /// Get is called on the settings before the editor receives them as Data.
        /// </summary>
        void browser_Load(object sender, EventArgs e) {
            generalSettings = new SuiteGeneralSettings(); 
            generalSettings.Get();
            generalEditor = new SuiteGeneralSettingsEditor();
            generalEditor.Data = generalSettings;
            generalEditor.OnSave += new EventHandler<SaveEventArgs>(generalEditor_OnSave);
            generalEditor.Verify += new EventHandler(generalEditor_Verify);
            browser.AddSubPage(generalEditor);

            documentStorageSettings = new SuiteDocumentStorageSettings();
            documentStorageSettings.Get();
            documentStorageEditor = new SuiteDocumentStorageSettingsEditor();
            documentStorageEditor.Data = documentStorageSettings;
            documentStorageEditor.OnSave += new EventHandler<SaveEventArgs>(documentStorageEditor_OnSave);
            documentStorageEditor.VerifyDocumentStoragePath += new EventHandler(documentStorageEditor_VerifyDocumentStoragePath);
            browser.AddSubPage(documentStorageEditor);

            documentIndexingSettings = new SuiteDocumentIndexingSettings();
            documentIndexingSettings.Get();
            documentIndexingEditor = new SuiteDocumentIndexingSettingsEditor();
            documentIndexingEditor.Data = documentIndexingSettings;
            documentIndexingEditor.OnSave += new EventHandler<SaveEventArgs>(documentIndexingEditor_OnSave);
            documentIndexingEditor.VerifyIndexStoragePath += new EventHandler(documentIndexingEditor_VerifyIndexStoragePath);
            documentIndexingEditor.IndexNow += new EventHandler(documentIndexingEditor_IndexNow);
            browser.AddSubPage(documentIndexingEditor);

            SuiteEmailSettings emailSettings = new SuiteEmailSettings();
            emailSettings.Get();
            emailEditor = new SuiteEmailSettingsEditor();
            emailEditor.Data = emailSettings;
            emailEditor.OnSave += new EventHandler<SaveEventArgs>(emailEditor_OnSave);
            browser.AddSubPage(emailEditor);

            SuiteBusinessObjectsSettings boSettings = new SuiteBusinessObjectsSettings();
            boSettings.Get();
            boEditor = new SuiteBusinessObjectsSettingsEditor();
            boEditor.Data = boSettings;
            boEditor.OnSave += new EventHandler<SaveEventArgs>(boEditor_OnSave);
            browser.AddSubPage(boEditor);

            SuiteCalendarIntegrationSettings calendarIntegrationSettings = new SuiteCalendarIntegrationSettings();
            calendarIntegrationSettings.Get();
            calendarIntegrationEditor = new SuiteCalendarIntegrationSettingsEditor();
            calendarIntegrationEditor.Data = calendarIntegrationSettings;
            calendarIntegrationEditor.OnSave += new EventHandler<SaveEventArgs>(calendarIntegrationEditor_OnSave);
            browser.AddSubPage(calendarIntegrationEditor);

            SuiteDocumentAssemblySettings documentAssemblySettings = new SuiteDocumentAssemblySettings();
            documentAssemblySettings.Get();
            documentAssemblyEditor = new SuiteDocumentAssemblySettingsEditor();
            documentAssemblyEditor.Data = documentAssemblySettings;
            documentAssemblyEditor.OnSave += new EventHandler<SaveEventArgs>(documentAssemblyEditor_OnSave);
            browser.AddSubPage(documentAssemblyEditor);

            SuiteDuplicateNameCheckingSettings dupNcSettings = new SuiteDuplicateNameCheckingSettings();
            dupNcSettings.Get();
            duplicateNameCheckingEditor = new SuiteDuplicateNameCheckingSettingsEditor();
            duplicateNameCheckingEditor.Data = dupNcSettings;
            duplicateNameCheckingEditor.OnSave += new EventHandler<SaveEventArgs>(duplicateNameCheckingEditor_OnSave);
            browser.AddSubPage(duplicateNameCheckingEditor);

            // The currency page is added only when the Ethics Committee program is installed.
            // Otherwise currencyEditor stays null and currencyEditor_OnSave is never subscribed.
            if (SuiteUtil.IsProgramInstalled(SuiteProgram.EthicsCommittee)) {

                SuiteCurrencySettings currencySettings = new SuiteCurrencySettings();
                currencySettings.Get();
                currencyEditor = new SuiteCurrencySettingsEditor();
                currencyEditor.Data = currencySettings;
                currencyEditor.AvailableCurrencies = GetAvailableCurrencies();
                currencyEditor.OnSave += new EventHandler<SaveEventArgs>(currencyEditor_OnSave);
                browser.AddSubPage(currencyEditor);
            }

            // The dictionary settings come with their own manager, and its docklet is added as a
            // page directly, so no save handler is wired here. It is created in the same Load pass
            // as the editors whose verify handlers call its RefreshSettings.
            dictionaryManager = new SuiteDictionarySettingsManager();
            browser.AddSubPage(dictionaryManager.SuiteDictionarySettingsDocklet);

            SuiteDateAndTimeSettings dateAndTimeSettings = new SuiteDateAndTimeSettings();
            dateAndTimeSettings.Get();
            dateAndTimeEditor = new SuiteDateAndTimeSettingsEditor();
            dateAndTimeEditor.Data = dateAndTimeSettings;
            dateAndTimeEditor.AvailableTimeZones = GetAvailableTimeZones();
            dateAndTimeEditor.OnSave += new EventHandler<SaveEventArgs>(dateAndTimeEditor_OnSave);
            browser.AddSubPage(dateAndTimeEditor);

            SuiteBWLSettings bwlSettings = new SuiteBWLSettings();
            bwlSettings.Get();
            bwlEditor = new SuiteBWLSettingsEditor();
            bwlEditor.Data = bwlSettings;
            // Each filter list starts with a "<Please select a filter>" entry whose two IDs are 0.
            bwlEditor.AvailableMattersFilters = GetAvailableMattersFilters();
            bwlEditor.AvailableEntitiesFilters = GetAvailableEntitiesFilters();
            bwlEditor.OnSave += new EventHandler<SaveEventArgs>(bwlEditor_OnSave);
            bwlEditor.VerifyReportRepositoryPath += new EventHandler(bwlEditor_VerifyDocumentStoragePath);
            browser.AddSubPage(bwlEditor);

            SuiteOfficeLinkSettings OfficeLinkSettings = new SuiteOfficeLinkSettings();
            OfficeLinkSettings.Get();
            OfficeLinkEditor = new SuiteOfficeLinkSettingsEditor();
            OfficeLinkEditor.Data = OfficeLinkSettings;
            OfficeLinkEditor.OnSave += new EventHandler<SaveEventArgs>(officeLinkEditor_OnSave);
            browser.AddSubPage(OfficeLinkEditor);
        }

        /// <summary>
        /// Save handlers of this shape call Put on the object the editor passes as e.Data, then set
        /// SessionDataChanged on the shared SessionState. The cast throws InvalidCastException if
        /// e.Data holds another type.
        /// </summary>
        void currencyEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteCurrencySettings c = (SuiteCurrencySettings)e.Data;
            c.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        void boEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteBusinessObjectsSettings s = (SuiteBusinessObjectsSettings)e.Data;
            s.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        void calendarIntegrationEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteCalendarIntegrationSettings s = (SuiteCalendarIntegrationSettings)e.Data;
            s.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        void documentAssemblyEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteDocumentAssemblySettings s = (SuiteDocumentAssemblySettings)e.Data;
            s.Put();
			SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Unlike the other save handlers, this one ignores e.Data. It calls Put on the
        /// documentStorageSettings field, which is the object browser_Load bound as this editor's
        /// Data.
        /// </summary>
        void documentStorageEditor_OnSave(object sender, SaveEventArgs e) {
            documentStorageSettings.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Saves only when AttachMaxSize is at most DocMaxSize. With 5 and 10, or with 10 and 10,
        /// Put runs. With 12 and 10, a message box is shown, e.Cancel and e.Status carry the
        /// refusal back to the editor, and SessionDataChanged is left unchanged.
        /// </summary>
        void officeLinkEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteOfficeLinkSettings OfficeLinkData = (SuiteOfficeLinkSettings)e.Data;
            if (OfficeLinkData.AttachMaxSize <= OfficeLinkData.DocMaxSize) {
                OfficeLinkData.Put();
                SessionState.GetInstance().SessionDataChanged = true;
            } else {
                string message = "Attachment Size Warning should be less or equal to the Document Size Upload";
                ZenvitiaMessageBox.ShowDialog(message);
                e.Cancel = true;
                e.Status = message;
            }
        }

        /// <summary>
        /// Put runs only when IsValid returns true. Otherwise the same cancel steps as the
        /// OfficeLink handler apply, with a general message.
        /// </summary>
        void dateAndTimeEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteDateAndTimeSettings s = (SuiteDateAndTimeSettings)e.Data;
            
            if (s.IsValid()) {
                s.Put();
                SessionState.GetInstance().SessionDataChanged = true;
            } else {
                string message = "Unable to Save - Missing or Invalid Data";
                ZenvitiaMessageBox.ShowDialog(message);
                e.Cancel = true;
                e.Status = message;
            }
        }

        /// <summary>
        /// Follows the same check-then-Put steps as the date and time handler, using
        /// SuiteBWLSettings.IsValid.
        /// </summary>
        void bwlEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteBWLSettings s = (SuiteBWLSettings)e.Data;
            
            if (s.IsValid()) {
                s.Put();
                SessionState.GetInstance().SessionDataChanged = true;
            } else {
                string message = "Unable to Save - Missing or Invalid Data";
                ZenvitiaMessageBox.ShowDialog(message);
                e.Cancel = true;
                e.Status = message;
            }
        }

        /// <summary>
        /// Asks the server-side admin servlet to check the storage path held in
        /// documentStorageSettings, not a value read from the editor's controls. The success text
        /// is set only if both Execute and ProcessServerStatus return without throwing, and a
        /// ServerLogicException becomes error status text. The editor's cursor is captured first
        /// and assigned back afterwards.
        /// </summary>
        void documentStorageEditor_VerifyDocumentStoragePath(object sender, EventArgs e) {
            Cursor tempCursor = documentStorageEditor.Cursor;
            try {
                ServerLogicExecutor SLE = new ServerLogicExecutor();
                SLE.ServerSideObject = "com.norlania.servlets.AdminServlet";
                SLE.ServerCommand = "verifydocstoragepath";
                SLE.AddServerParam("docStoragePath", documentStorageSettings.DocumentStoragePath.ToString());
                SLE.Execute();
                SLE.ProcessServerStatus();
                documentStorageEditor.SetStatusText("The path was successfully verified.", false);
            } catch (ServerLogicException sx) {
                documentStorageEditor.SetStatusText(sx.Message, true);
            }

            documentStorageEditor.Cursor = tempCursor;
        }

        /// <summary>
        /// Makes the same server round trip as the document storage check, with a different
        /// command. No BWL settings field is kept, so the path comes from the editor's current Data
        /// cast to SuiteBWLSettings.
        /// </summary>
        void bwlEditor_VerifyDocumentStoragePath(object sender, EventArgs e) {
            Cursor tempCursor = bwlEditor.Cursor;
            try {
                ServerLogicExecutor SLE = new ServerLogicExecutor();
                SLE.ServerSideObject = "com.norlania.servlets.AdminServlet";
                SLE.ServerCommand = "verifybwlreportpathcommand";
                SLE.AddServerParam("bwlReportPath", ((SuiteBWLSettings)bwlEditor.Data).ReportRepository.ToString());
                SLE.Execute();
                SLE.ProcessServerStatus();
                bwlEditor.SetStatusText("The path was successfully verified.", false);
            }
            catch (ServerLogicException sx) {
                bwlEditor.SetStatusText(sx.Message, true);
            }

            bwlEditor.Cursor = tempCursor;
        }

        void duplicateNameCheckingEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteDuplicateNameCheckingSettings s = (SuiteDuplicateNameCheckingSettings) e.Data;
            s.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        void emailEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteEmailSettings s = (SuiteEmailSettings) e.Data;
            s.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        void generalEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteGeneralSettings s = (SuiteGeneralSettings) e.Data;
            s.Put(); 
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Sends the CustomFolderRoot of generalSettings to the server's createdatarootstructure
        /// command. On success it also calls dictionaryManager.RefreshSettings and sets
        /// SessionDataChanged, even though nothing is saved here. On failure it uses the status
        /// overload that takes a summary plus the exception message.
        /// </summary>
        void generalEditor_Verify(object sender, EventArgs e) {
            Cursor tempCursor = generalEditor.Cursor;
            try {
                ServerLogicExecutor SLE = new ServerLogicExecutor();
                SLE.ServerSideObject = "com.norlania.servlets.AdminServlet";
                SLE.ServerCommand = "createdatarootstructure";
                SLE.AddServerParam("dataRoot", generalSettings.CustomFolderRoot.ToString());
                SLE.Execute();
                SLE.ProcessServerStatus();
                generalEditor.SetStatusText("The path was successfully verified.", false);
                dictionaryManager.RefreshSettings();
                SessionState.GetInstance().SessionDataChanged = true;
            } catch (ServerLogicException sx) {
                generalEditor.SetStatusText("The path could not be verified.", sx.Message, true);
            }
            generalEditor.Cursor = tempCursor;
        }

        void documentIndexingEditor_OnSave(object sender, SaveEventArgs e) {
            SuiteDocumentIndexingSettings s = (SuiteDocumentIndexingSettings) e.Data;
            s.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Runs the same verify-then-refresh sequence as generalEditor_Verify, using the
        /// IndexStoragePath of documentIndexingSettings and its own command.
        /// </summary>
        void documentIndexingEditor_VerifyIndexStoragePath(object sender, EventArgs e) {
            Cursor tempCursor = documentIndexingEditor.Cursor;
            try {
                ServerLogicExecutor SLE = new ServerLogicExecutor();
                SLE.ServerSideObject = "com.norlania.servlets.AdminServlet";
                SLE.ServerCommand = "verifyindexsearchstoragepath";
                SLE.AddServerParam("indexStoragePath", documentIndexingSettings.IndexStoragePath.ToString());
                SLE.Execute();
                SLE.ProcessServerStatus();
                documentIndexingEditor.SetStatusText("The index search storage path was successfully verified.", false);
                dictionaryManager.RefreshSettings();
                SessionState.GetInstance().SessionDataChanged = true;
            } catch (ServerLogicException sx) {
                documentIndexingEditor.SetStatusText("The index search storage path could not be verified.", sx.Message, true);
            }
            documentIndexingEditor.Cursor = tempCursor;
        }

        /// <summary>
        /// Resets bFinishedIndexing, the progress bar and the status text before any work starts,
        /// so each run begins from zero. The editor's Indexing method is bound to DelegateIndexing
        /// and started with BeginInvoke, which runs it on a thread-pool thread and returns at once.
        /// No callback or state is passed, and EndInvoke is not called here.
        /// </summary>
        void documentIndexingEditor_IndexNow(object sender, EventArgs e) {
            documentIndexingEditor.bFinishedIndexing = false;
            documentIndexingEditor.UpdateIndexProgressBar(0, 0, false);
            documentIndexingEditor.UpdateIndexStatusText("");
            DelegateIndexing DLI = documentIndexingEditor.Indexing; 
            DLI.BeginInvoke(null, null);

            System.Threading.Thread.Sleep(1000);  //  Insure delegated work has started before callling monitor
            documentIndexingEditor.MonitorIndex();
        }
        #endregion


        /// <summary>
        /// Fetches the lookup codes of the Currency category. The enum member is cast to Int32 and
        /// sent as its decimal string under the lookupCodeCategory_id key.
        /// </summary>
        IExtBindingList GetAvailableCurrencies() {
            DataFactory factory = new DataFactory();
            IDictionary<string, string> parameters = new Dictionary<string, string>(1);
            parameters.Add("lookupCodeCategory_id", ((Int32)SuiteLookupCodeCategory.Currency).ToString());
            IExtBindingList list = factory.GetItems(AdminTemplates.GetLookupCodeTemplate(), parameters, false);
            return list;
        }

        /// <summary>
        /// Fetches time zones through the time zone template, passing the string
        /// "showdateandtimesettings" to GetItems and no parameter dictionary.
        /// </summary>
        IExtBindingList GetAvailableTimeZones() {
            DataFactory factory = new DataFactory();
            IExtBindingList list = factory.GetItems(AdminTemplates.GetTimeZoneTemplate(), "showdateandtimesettings", false);
            return list;
        }

        /// <summary>
        /// Builds the matter filter list for the BWL editor from the values of the "Matter_List"
        /// dynamic filter, with a placeholder at index 0. The placeholder is created with new
        /// rather than through DataFactory.CreateItem, unlike the "All" entry in
        /// FetchDynamicFilterValues, and AcceptChanges is not called on it.
        /// </summary>
        IExtBindingList GetAvailableMattersFilters() {

            DynamicFilterValue defaultDynamicFilterValue = new DynamicFilterValue();
            defaultDynamicFilterValue.DisplayValue = "<Please select a filter>";
            defaultDynamicFilterValue.DynamicFilter_ID = 0;
            defaultDynamicFilterValue.DynamicFilterValue_ID = 0;
            DataFactory factory = new DataFactory();
            IDictionary<string, string> parameters = new Dictionary<string, string>(1);
            parameters.Add("dynamicFilterKeyString", "Matter_List");    //Dynamic filter key string            
            IExtBindingList list = factory.GetItems(AdminTemplates.GetDynamicFilterValueTemplate(), "dynamicfiltervaluelist", parameters, false);
            list.Insert(0, defaultDynamicFilterValue);
            return list;
        }

        /// <summary>
        /// Identical to GetAvailableMattersFilters except that it uses the
        /// "Secretariat_Entity_List" key, so a change to the placeholder belongs in both methods.
        /// </summary>
        IExtBindingList GetAvailableEntitiesFilters() {
            DynamicFilterValue defaultDynamicFilterValue = new DynamicFilterValue();
            defaultDynamicFilterValue.DisplayValue = "<Please select a filter>";
            defaultDynamicFilterValue.DynamicFilter_ID = 0;
            defaultDynamicFilterValue.DynamicFilterValue_ID = 0;
            DataFactory factory = new DataFactory();
            IDictionary<string, string> parameters = new Dictionary<string, string>(1);
            parameters.Add("dynamicFilterKeyString", "Secretariat_Entity_List");    //Dynamic filter key string            
            IExtBindingList list = factory.GetItems(AdminTemplates.GetDynamicFilterValueTemplate(), "dynamicfiltervaluelist", parameters, false);
            list.Insert(0, defaultDynamicFilterValue);
            return list;
        }

        #region IModuleManager Members

        /// <summary>
        /// Called by SystemSettingsManager.AddPages. It only creates the browser and subscribes
        /// browser_Load, returning before any settings are read. It must run before any handler in
        /// this class, because they all use fields set during that Load.
        /// </summary>
        public IAdminPage Initialize() {
            browser = new SuiteSettingsBrowser();
            browser.Load += new EventHandler(browser_Load);

            return browser;
        }
        #endregion
    }
}
