/*
 * Imports rule definitions and saves each one as a data item. The source is either a .norlania
 * script uploaded to the server or an xml file listing SCRIPTS entries. Import picks a file
 * through a dialog and routes it by extension. ImportScript uploads the file, while ImportXmlData
 * asks the server for rule info for each class name, and both pass the server's xml response to
 * ImportRule. ImportRule chooses a template, builds the item, raises BeforeUpdate (which can
 * cancel the save), saves the item, then raises GenericAfterUpdate and, for .norlania files only,
 * AfterUpdate.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using System.Windows.Forms;
using System.IO;
using NullableTypes;
using System.ComponentModel;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Contains methods for importing scripts and/or xml files. It is responsible for converting the script or xml file
    /// into a data item and saving it to the system.
    /// </summary>
    public class ScriptImporter
    {
        /// <summary>
        /// ImportRule can overwrite this, so a template chosen for one rule stays set for later
        /// calls on the same importer.
        /// </summary>
        private DataTemplate dataTemplate;
        private string infoCommand;
        private string importCommand;
        /// <summary>
        /// Only the default constructor sets this true. With the three-argument constructor it
        /// stays false, so a given template is used for every rule, and a null one is chosen from
        /// the first response and then reused.
        /// </summary>
        private bool pickTemplatePerRule;
        /// <summary>
        /// ImportScript sets this on a server error and Import resets it before each run. Import
        /// needs it because ImportScript shows the error itself instead of throwing.
        /// </summary>
        private bool scriptImportFailed;
        /// <summary>
        /// These four objects are only keys into Events; the handlers are looked up by object
        /// identity, not by content.
        /// </summary>
        private object beforeUpdate = new object();
        private object genericAfterUpdate = new object();
        private object afterUpdate = new object();
        private object onSupportScript = new object();
		private EventHandlerList Events = new EventHandlerList();

        public ScriptImporter()
        {
            // A null template makes ImportRule pick one from the server's SERVICETYPE value, and
            // the choice is made again for each imported rule.
            this.dataTemplate = null;
            this.pickTemplatePerRule = true;
            // These are the server commands sent by ImportXmlData and ImportScript respectively.
            this.infoCommand = "getruleinfo";
            this.importCommand = "importrulescript";
        }

        /// <summary>
        /// Takes the template and both commands as given and leaves pickTemplatePerRule false.
        /// </summary>
        public ScriptImporter(DataTemplate dataTemplate, string infoCommand, string importCommand)
        {
            this.dataTemplate = dataTemplate;
            this.infoCommand = infoCommand;
            this.importCommand = importCommand;
        }

        /// <summary>
        /// Event called when data is about to be saved in the database.
        /// </summary>
        public event EventHandler<ContinueWithUpdateEventArgs> BeforeUpdate
        {
            // Adding the same kind of handler more than once combines the handlers into one
            // delegate under the key, and each removal takes one handler off.
            add { Events.AddHandler(beforeUpdate, value); }
            remove { Events.RemoveHandler(beforeUpdate, value); }
        }

        /// <summary>
        /// Event raised when this importer just updated an item.
        /// </summary>
        public event EventHandler<GenericAfterUpdateEventArgs> GenericAfterUpdate
        {
            add { Events.AddHandler(genericAfterUpdate, value); }
            remove { Events.RemoveHandler(genericAfterUpdate, value); }
        }

        /// <summary>
        /// Event raised when this importer just updated an item.
        /// </summary>
        public event EventHandler<AfterRuleImportEventArgs> AfterUpdate
        {
            add { Events.AddHandler(afterUpdate, value); }
            remove { Events.RemoveHandler(afterUpdate, value); }
        }

        /// <summary>
        /// Event raised when the importer finds supporting scripts for the Rules being imported
        /// </summary>
        public event EventHandler<OnSupportScriptEventArgs> OnSupportScript
        {
            add { Events.AddHandler(onSupportScript, value); }
            remove { Events.RemoveHandler(onSupportScript, value); }
        }

        #region Public Methods

        /// <summary>
        /// Imports an xml file or a script file. A True value is returned if the import 
        /// was a success, a False value is returned if the file failed to parse or something bad happened.
        /// </summary>
        /// <returns></returns>
        public bool Import()
        {
            // The result stays false when the dialog is cancelled or an exception is caught.
            bool success = false;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Filter = "NORLANIA Files(*.norlania)|*.norlania|XML Files(*.xml)|*.xml";
            dlg.Title = "Select the XML or Script file for import.";
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Errors from either import path are shown and make the result false, so
                // success means no exception escaped and no server error was reported.
                try
                {
                    // Cleared so that a failure from an earlier run cannot mark this run as
                    // failed.
                    this.scriptImportFailed = false;
                    // The extension is compared in lower case, so "A.XML" counts as xml. Every
                    // other name, not only .norlania, goes to ImportScript.
                    if (dlg.FileName.ToLower().EndsWith(".xml"))
                    {
                        ImportXmlData(dlg.FileName);
                    }
                    else
                    {
                        ImportScript(dlg.FileName);
                    }
                    success = !this.scriptImportFailed;
                }
                catch (Exception except)
                {
                    MessageBox.Show("An error has occured while importing: " + except.Message);
                }
            }
            return success;
        }

        /// <summary>
        /// Imports a script file.
        /// </summary>
        /// <param name="scriptFile"></param>
        public void ImportScript(string scriptFile)
        {
            // Only ServerLogicException is caught here; it is flagged and shown rather than
            // rethrown. Any other exception reaches the catch in Import.
            try
            {
                ServerLogicExecutor executor = new ServerLogicExecutor();
                executor.ServerSideObject = "com.norlania.servlets.FileUploadServlet";
                executor.ServerCommand = importCommand;
                executor.AddUploadFile(scriptFile);
                executor.Execute();
                // The status is processed before the response is read, and ImportRule works on
                // that same response.
                executor.ProcessServerStatus();
                this.ImportRule(executor.ResponseAsXmlDocument(), scriptFile);
            }
            catch (ServerLogicException excpt)
            {
                // This also covers the ServerLogicException that ImportRule throws when the save
                // returns no response.
                this.scriptImportFailed = true;
                MessageBox.Show("The Server returned an error. " + excpt.Message);
            }
        }

        /// <summary>
        /// Imports an xml file.
        /// </summary>
        /// <param name="xmlFile"></param>
        public void ImportXmlData(string xmlFile)
        {
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                XmlDocument xdoc = new XmlDocument();
                // Without a resolver, external DTDs and entities that the file references are not
                // fetched while loading.
                xdoc.XmlResolver = null;
                xdoc.Load(fileStream);
                XmlTraverser traverser = new XmlTraverser(xdoc);

                IList<IDictionary> scripts = traverser.GetAll("SCRIPTS");
                if (scripts == null)
                {
                    // This exception is not caught in this method, so a call from Import ends in
                    // Import's error message.
                    throw new ServerLogicException(
                        "The xml parser could not find any rule templates in the xml - please check the validity of your xml file.");
                }
                // Scripts are imported in order. An exception stops the loop, and scripts already
                // saved stay saved.
                foreach (IDictionary script in scripts)
                {
                    XmlScriptData scriptData = new XmlScriptData(script, xmlFile);
                    this.ImportXmlData(scriptData);
                }
            }
            finally
            {
                // The stream is closed whether the loop finishes or throws.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                fileStream = null;
            }
        }

        /// <summary>
        /// Imports the xml data described in the scriptData element into the databse
        /// and returns a DataItem.
        /// </summary>
        /// <param name="scriptData"></param>
        /// <returns></returns>
        public DataItem ImportXmlData(XmlScriptData scriptData)
        {
            // A null or empty class name returns null with no server call and no OnSupportScript
            // event.
            if (scriptData.classname != null && scriptData.classname != "")
            {
                string classname = scriptData.classname;

                ServerLogicExecutor executor = new ServerLogicExecutor();
                executor.ServerSideObject = "com.norlania.servlets.AdminServlet";

                // OnSupportScript fires before the info request, so its handlers run even if that
                // request fails.
                if (scriptData.supportScriptsElement != null)
                {
                    OnSupportScriptEventArgs args = new OnSupportScriptEventArgs();
                    if (this.Events[this.onSupportScript] != null)
                    {
                        EventHandler<OnSupportScriptEventArgs> eh = (EventHandler<OnSupportScriptEventArgs>)this.Events[this.onSupportScript];
                        eh(scriptData.supportScriptsElement, args);
                    }
                }
                executor.ServerCommand = this.infoCommand;
                // The class name is sent as the "service" parameter of infoCommand.
                executor.AddServerParam("service", classname);
                executor.Execute();
                executor.ProcessServerStatus();
                return this.ImportRule(executor.ResponseAsXmlDocument(), scriptData.xmlFile);
            }
            return null;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Builds a data item from the server's rule xml, saves it and raises the update events;
        /// scriptFile only decides whether AfterUpdate fires.
        /// </summary>
        private DataItem ImportRule(XmlDocument xDoc, string scriptFile)
        {
            DataFactory df = new DataFactory();
            XmlTraverser traverser = new XmlTraverser(xDoc);

            string ruleType;

            // Looked up while no template is set, and for each rule when the default constructor
            // was used.
            if (this.dataTemplate == null || this.pickTemplatePerRule)
            {
                IDictionary servicetypeElement = traverser.Get("SERVICETYPE");
                // A SERVICETYPE value outside the four cases below sets the template to null.
                ruleType = (string)servicetypeElement["STRINGVALUE"];
                switch (ruleType)
                {
                    case "alerts":
                        this.dataTemplate = AdminTemplates.GetAlertProfileTemplate();
                        break;
                    case "workflow":
                        this.dataTemplate = AdminTemplates.GetWorkflowProfileTemplate();
                        break;
                    case "auditrules":
                        this.dataTemplate = AdminTemplates.GetAuditRuleProfileTemplate();
                        break;
                    case "tasks":
                        this.dataTemplate = AdminTemplates.GetTaskProfileTemplate();
                        break;
                    default:
                        this.dataTemplate = null;
                        break;
                }
            }


            // The created item must be an Extension for this cast to succeed.
            Extension dataItem = (Extension)df.CreateItem(this.dataTemplate);
            IDictionary wordIDElem = traverser.Get("SCRIPT"); 
            dataItem.SourceTraverser = traverser;
            // The traverser is attached to the item before Init receives the SCRIPT element.
            dataItem.Init(wordIDElem);

            // A BeforeUpdate handler that sets Cancel to true gets the item back unsaved, and
            // neither after-update event fires.
            ContinueWithUpdateEventArgs args = new ContinueWithUpdateEventArgs{Cancel = false};
            if (this.Events[this.beforeUpdate] != null)
            {
                EventHandler<ContinueWithUpdateEventArgs> eh = (EventHandler<ContinueWithUpdateEventArgs>)this.Events[this.beforeUpdate];
                eh(dataItem, args);
            }
            if(args.Cancel == true)
            {
                return dataItem;
            }

            // The factory is kept so that its Executor can supply the save response for
            // AfterUpdate.
            DataFactory factory = new DataFactory();
            factory.UpdateItem(dataTemplate, dataItem, new Dictionary<string, string>());

            GenericAfterUpdateEventArgs genAfterUpdateArgs = new GenericAfterUpdateEventArgs();
            if (this.Events[this.genericAfterUpdate] != null)
            {
                EventHandler<GenericAfterUpdateEventArgs> eh = (EventHandler<GenericAfterUpdateEventArgs>)this.Events[this.genericAfterUpdate];
                eh(dataItem, genAfterUpdateArgs);
            }

            // With no AfterUpdate handler the method returns before reading the save response, so
            // the key field and the typed ids below are filled only when AfterUpdate has a
            // subscriber.
            if (this.Events[this.afterUpdate] == null)
            {
                return dataItem;
            }

            XmlDocument response = factory.Executor.ResponseAsXmlDocument();
            if (response == null)
            {
                throw new ServerLogicException("The record was not saved to the database. Error - Update error: Server did not return a response.");
            }

            XmlTraverser updateExecTraverser = new XmlTraverser(response);
            // The id the server assigned to the saved record.
            string updatedId = updateExecTraverser.GetSimpleStringValue("UPDATEDIDVALUE");
            
            // The lookup uses KeyField as given, while both branches store the value under its
            // upper-cased name; for example, a KeyField of "id" is checked as "id" and written as
            // "ID".
            if (dataItem.Values.Contains(dataTemplate.KeyField))
            {
                dataItem.Values[dataTemplate.KeyField.ToUpper()] = updatedId;
            }
            else
            {
                dataItem.Values.Add(dataTemplate.KeyField.ToUpper(), updatedId);
            }
            
            // Workflow and alert items also receive the id as a number. A non-numeric id makes
            // Convert.ToInt32 throw a FormatException.
            if (dataTemplate.DataItemType == typeof(WorkflowProfile))
            {
                ((WorkflowProfile)dataItem).WorkflowProfile_id = (NullableInt32)Convert.ToInt32(updatedId);
            }
            else if (dataTemplate.DataItemType == typeof(AlertProfile))
            {
                ((AlertProfile)dataItem).AlertProfile_id = (NullableInt32)Convert.ToInt32(updatedId);
            }
            // Only .norlania imports raise AfterUpdate; for an xml import the search finds nothing and
            // the event is skipped. Example: "C:\r\a.norlania" gives "C:\r\a.xml".
            int index = scriptFile.LastIndexOf(".norlania");
            if (index > -1)
            {
                string xmlFile = scriptFile.Substring(0, index) + ".xml";
                // AfterUpdate receives the item as sender, and its args carry the current template
                // and the derived .xml path.
                AfterRuleImportEventArgs afterRuleArgs = new AfterRuleImportEventArgs(this.dataTemplate, xmlFile);
                EventHandler<AfterRuleImportEventArgs> eh = (EventHandler<AfterRuleImportEventArgs>)this.Events[this.afterUpdate];
                eh(dataItem, afterRuleArgs);
            }

            return dataItem;
        }

        /// <summary>
        /// Maps a type name, ignoring case, to a server info command. A null type is treated as
        /// empty, and any unknown type gives "".
        /// </summary>
        private string GetInfoCommand(string type)
        {
            if (type == null) type = "";
            if (type.ToLower() == "elobby")
            {
                return "getlobbyprofileinfo";
            }
            // Alert, validation and workflow all share the rule info command.
            if (type.ToLower() == "alert" || type.ToLower() == "validation" || type.ToLower() == "workflow")
            {
                return "getruleinfo";
            }
            if (type.ToLower() == "task")
            {
                return "gettaskinfo";
            }

            return "";
        }

        /// <summary>
        /// Maps a type name, ignoring case, to its admin template, or returns null for a null or
        /// unknown type. These names are singular ("alert", "task"), unlike the SERVICETYPE values
        /// that ImportRule switches on.
        /// </summary>
        private DataTemplate GetDataTemplate(string type)
        {
            if (type == null)
            {
                type = "";
            }

            if (type.ToLower() == "elobby")
            {
                return AdminTemplates.GetLobbyProfileTemplate();
            }
            if (type.ToLower() == "alert")
            {
                return AdminTemplates.GetAlertProfileTemplate();
            }
            // Validation maps to the audit rule template.
            if (type.ToLower() == "validation")
            {
                return AdminTemplates.GetAuditRuleProfileTemplate();
            }
            if (type.ToLower() == "workflow")
            {
                return AdminTemplates.GetWorkflowProfileTemplate();
            }
            if (type.ToLower() == "task")
            {
                return AdminTemplates.GetTaskProfileTemplate();
            }
            return null;
        }
        #endregion
    }
}
