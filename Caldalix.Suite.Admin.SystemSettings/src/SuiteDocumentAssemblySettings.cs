/*
 * Holds eight web document assembly system settings in one dictionary, keyed by each setting's
 * name, with a typed property for each setting. Get reads every setting through
 * SystemSettingServer and stores it through the matching property. Put writes every property back
 * under the same name. A property getter works only after its key has been set, so Get or the
 * setter must run before any read.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Wrapper class for the SystemSetting class with properties
    /// </summary>
    public class SuiteDocumentAssemblySettings
    {
        /// <summary>
        /// The key in each property must match the string used in Get and Put, since all three
        /// address the same entry.
        /// </summary>
        private readonly IDictionary<string, INullable> values;

        /// <summary>
        /// The dictionary starts empty, so reading any property on a new instance throws
        /// KeyNotFoundException until Get or that property's setter has added its key.
        /// </summary>
        public SuiteDocumentAssemblySettings()
        {
            values = new Dictionary<string, INullable>();
        }

        public NullableString CaldalixDocumentAssemblyApplicationUrl
        {
            // The indexer throws when the key is absent. The cast throws InvalidCastException if
            // the entry holds an INullable other than NullableString.
            get { return (NullableString)(values["WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION URL"]); }
            // The indexer adds the key on the first set and replaces the value on every later set.
            set { values["WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION URL"] = value; }
        }

        public NullableString HotDocsServerUrl
        {
            get { return (NullableString)(values["WEB DOCASM - HOTDOCS SERVER URL"]); }
            set { values["WEB DOCASM - HOTDOCS SERVER URL"] = value; }
        }

        public NullableString TemplatesFilePath
        {
            get { return (NullableString)(values["WEB DOCASM - TEMPLATES FILEPATH"]); }
            set { values["WEB DOCASM - TEMPLATES FILEPATH"] = value; }
        }

        public NullableString DocumentsFilePath
        {
            get { return (NullableString)(values["WEB DOCASM - DOCUMENTS FILEPATH"]); }
            set { values["WEB DOCASM - DOCUMENTS FILEPATH"] = value; }
        }

        public NullableString JavaServerHotDocsApplicationUrl
        {
            get { return (NullableString)(values["WEB DOCASM - JAVASERVER HOTDOCS APPLICATION URL"]); }
            set { values["WEB DOCASM - JAVASERVER HOTDOCS APPLICATION URL"] = value; }
        }

        public NullableString JavaServerHotDocsApplicationFolder
        {
            get { return (NullableString)(values["WEB DOCASM - JAVASERVER HOTDOCS APPLICATION FOLDER"]); }
            set { values["WEB DOCASM - JAVASERVER HOTDOCS APPLICATION FOLDER"] = value; }
        }

        public NullableString JavaServerInterviewJavaScriptFolder
        {
            get { return (NullableString)(values["WEB DOCASM - JAVASERVER INTERVIEW JAVASCRIPT FOLDER"]); }
            set { values["WEB DOCASM - JAVASERVER INTERVIEW JAVASCRIPT FOLDER"] = value; }
        }

        public NullableString VariableDefinitionsFolder
        {
            get { return (NullableString)(values["WEB DOCASM - VARIABLE DEFINITIONS FOLDER"]); }
            set { values["WEB DOCASM - VARIABLE DEFINITIONS FOLDER"] = value; }
        }


        /// <summary>
        /// Read item from database
        /// </summary>
        public void Get()
        {
            // A new server object is made on each call. Each setting is fetched by name, cast to
            // NullableString, then stored through its property.
            SystemSettingServer systemSettingServer = new SystemSettingServer();
            // Example: after this line the dictionary holds one key, so
            // CaldalixDocumentAssemblyApplicationUrl can be read while HotDocsServerUrl still
            // throws until the next line runs.
            CaldalixDocumentAssemblyApplicationUrl = (NullableString)systemSettingServer.Get("WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION URL");
            HotDocsServerUrl = (NullableString)systemSettingServer.Get("WEB DOCASM - HOTDOCS SERVER URL");
            TemplatesFilePath = (NullableString)systemSettingServer.Get("WEB DOCASM - TEMPLATES FILEPATH");
            DocumentsFilePath = (NullableString)systemSettingServer.Get("WEB DOCASM - DOCUMENTS FILEPATH");
            JavaServerHotDocsApplicationUrl = (NullableString)systemSettingServer.Get("WEB DOCASM - JAVASERVER HOTDOCS APPLICATION URL");
            JavaServerHotDocsApplicationFolder = (NullableString)systemSettingServer.Get("WEB DOCASM - JAVASERVER HOTDOCS APPLICATION FOLDER");
            JavaServerInterviewJavaScriptFolder = (NullableString)systemSettingServer.Get("WEB DOCASM - JAVASERVER INTERVIEW JAVASCRIPT FOLDER");
            // After this eighth assignment, every property can be read.
            VariableDefinitionsFolder = (NullableString)systemSettingServer.Get("WEB DOCASM - VARIABLE DEFINITIONS FOLDER");
        }

        /// <summary>
        /// Write item to database
        /// </summary>
        public void Put()
        {
            // Each property is read as it is passed, so Put throws KeyNotFoundException for any
            // setting not yet loaded or set. By then, the Put calls for the settings above it have
            // already run.
            SystemSettingServer systemSettingServer = new SystemSettingServer();
            systemSettingServer.Put("WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION URL", CaldalixDocumentAssemblyApplicationUrl);
            systemSettingServer.Put("WEB DOCASM - HOTDOCS SERVER URL", HotDocsServerUrl);
            systemSettingServer.Put("WEB DOCASM - TEMPLATES FILEPATH", TemplatesFilePath);
            systemSettingServer.Put("WEB DOCASM - DOCUMENTS FILEPATH", DocumentsFilePath);
            systemSettingServer.Put("WEB DOCASM - JAVASERVER HOTDOCS APPLICATION URL", JavaServerHotDocsApplicationUrl);
            systemSettingServer.Put("WEB DOCASM - JAVASERVER HOTDOCS APPLICATION FOLDER", JavaServerHotDocsApplicationFolder);
            systemSettingServer.Put("WEB DOCASM - JAVASERVER INTERVIEW JAVASCRIPT FOLDER", JavaServerInterviewJavaScriptFolder);
            systemSettingServer.Put("WEB DOCASM - VARIABLE DEFINITIONS FOLDER", VariableDefinitionsFolder);
        }
    }
}
