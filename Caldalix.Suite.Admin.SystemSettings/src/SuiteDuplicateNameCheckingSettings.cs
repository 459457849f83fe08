/*
 * Loads and saves four duplicate-name-checking settings by sending admin commands to a server
 * through ServerLogicExecutor. Get runs the view command and reads each setting's STRINGVALUE from
 * the XML response. Put sends the current property values as parameters of the update command. The
 * properties share one dictionary keyed by setting name, so each must be filled, by Get or its
 * setter, before it is read, and Put reads all four.
 */
using System.Collections;
using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Net;
using NullableTypes;
using ZenvitiaUtil = Caldalix.ZenvitiaUtil;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SuiteDuplicateNameCheckingSettings
    {
        public SuiteDuplicateNameCheckingSettings()
        {
            // Starts empty, and the getters index it directly, so reading a property whose key was
            // never assigned throws KeyNotFoundException instead of returning null.
            values = new Dictionary<string, INullable>();
        }

        public NullableBoolean EntityDuplicateCheckExactMatch
        {
            get { return (NullableBoolean)values["ENTITY DUPLICATE CHECK - EXACT MATCH"]; }
            set { values["ENTITY DUPLICATE CHECK - EXACT MATCH"] = value; }
        }

        public NullableInt32 EntityDuplicateCheckLegalNameChars
        {
            get { return (NullableInt32)values["ENTITY DUPLICATE CHECK - NUMBER OF CHARS FOR LEGAL NAME"]; }
            set { values["ENTITY DUPLICATE CHECK - NUMBER OF CHARS FOR LEGAL NAME"] = value; }
        }

        public NullableBoolean PeopleDuplicateCheckExactMatch
        {
            get { return (NullableBoolean)values["PEOPLE DUPLICATE CHECK - EXACT MATCH"]; }
            set { values["PEOPLE DUPLICATE CHECK - EXACT MATCH"] = value; }
        }

        public NullableInt32 PeopleDuplicateCheckFirstLastNameChars
        {
            get { return (NullableInt32)values["PEOPLE DUPLICATE CHECK - NUMBER OF CHARS FOR FIRST NAME"]; }
            set { values["PEOPLE DUPLICATE CHECK - NUMBER OF CHARS FOR FIRST NAME"] = value; }
        }

        /// <summary>
        /// Keys are the same text names that Get looks up in the server response, so each property
        /// and its response entry share one key.
        /// </summary>
        private readonly IDictionary<string, INullable> values;

        public void Get()
        {
            var executor = new ServerLogicExecutor();
            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
            executor.ServerCommand = "duplicatenamecheckingsettingsview";

            executor.Execute();
            executor.ProcessServerStatus();

            var xmlTraverser = new XmlTraverser(executor.ResponseAsXmlDocument());

            EntityDuplicateCheckExactMatch = ZenvitiaUtil.ToBoolean((NullableString)ExtractScalar(xmlTraverser, "ENTITY DUPLICATE CHECK - EXACT MATCH"));

            string str = ExtractScalar(xmlTraverser, "ENTITY DUPLICATE CHECK - NUMBER OF CHARS FOR LEGAL NAME");
            // A missing count becomes 1: if the response has no STRINGVALUE for this name,
            // ExtractScalar yields null and the property is set to 1 instead of parsed.
            EntityDuplicateCheckLegalNameChars = str == null ? (NullableInt32)1 : NullableInt32.Parse(str);

            PeopleDuplicateCheckExactMatch = ZenvitiaUtil.ToBoolean((NullableString)ExtractScalar(xmlTraverser, "PEOPLE DUPLICATE CHECK - EXACT MATCH"));

            str = ExtractScalar(xmlTraverser, "PEOPLE DUPLICATE CHECK - NUMBER OF CHARS FOR FIRST NAME");
            PeopleDuplicateCheckFirstLastNameChars = str == null ? (NullableInt32)1 : NullableInt32.Parse(str);
        }

        public void Put()
        {
            var executor = new ServerLogicExecutor();
            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
            executor.ServerCommand = "duplicatenamecheckingsettingsupdate";

            // Each value goes out in its ToString form, and every getter here must find its key,
            // so this follows a Get or all four setters.
            executor.AddServerParam("entityDuplicateCheckExactMatch", EntityDuplicateCheckExactMatch.ToString());
            executor.AddServerParam("entityDuplicateCheckLegalNameChars", EntityDuplicateCheckLegalNameChars.ToString());
            executor.AddServerParam("peopleDuplicateCheckExactMatch", PeopleDuplicateCheckExactMatch.ToString());
            executor.AddServerParam("peopleDuplicateCheckFirstLastNameChars", PeopleDuplicateCheckFirstLastNameChars.ToString());

            executor.Execute();
            executor.ProcessServerStatus();
        }

        private static string ExtractScalar(XmlTraverser xmlTraverser, string name)
        {
            var hash = xmlTraverser.Get(ZenvitiaUtil.ToXmlTag(name));
            // Returns null both when the tag is absent and when it lacks a STRINGVALUE entry, and
            // Get treats either case as an unset setting.
            if (null == hash) return null;
            if (!hash.Contains("STRINGVALUE")) return null;
            return (string)hash["STRINGVALUE"];
        }
    }
}
