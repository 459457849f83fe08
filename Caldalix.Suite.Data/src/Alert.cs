/*
 * Holds one alert record and fills itself in InternalInit from the keyed value set held by the
 * DataItem base. Most keys are copied into nullable fields only when present, so a field whose key
 * is missing keeps its earlier value. The script flag is kept twice, as raw text and as a
 * NullableBoolean, and the Bool setter rewrites the text as T or F. Script parameters arrive
 * either as a plain string or as an XML node, and an XML node fills the ScriptParameters
 * collection instead of the string.
 */
using System;
using Caldalix;
using System.Xml;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class Alert : DataItem
    {
        NullableInt32 alert_id;
        NullableInt32 row_id;
        NullableString newAlert;
        NullableString message;
        NullableString url;
        NullableInt32 user_id;
        NullableInt32 program_id;
        NullableString alertService;
        NullableString isScript;
        NullableBoolean boolIsScript;
        NullableString tableName;
        NullableString parameters;
        /// <summary>
        /// Created up front so ParametersCollection can be read whether or not any XML parameters
        /// arrive; InternalInit fills it.
        /// </summary>
        ScriptParameters parametersCollection = new ScriptParameters();

        public Alert()
        {
        }

        public NullableInt32 Alert_id
        {
            get { return alert_id; }
            set { alert_id = value; }
        }

        public NullableInt32 Row_id
        {
            get { return row_id; }
            set { row_id = value; }
        }

        public NullableString NewAlert
        {
            get { return newAlert; }
            set { newAlert = value; }
        }

        public NullableString Message
        {
            get { return message; }
            set { message = value; }
        }

        public NullableString Url
        {
            get { return url; }
            set { url = value; }
        }

        public NullableInt32 User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        public ScriptParameters ParametersCollection
        {
            get { return parametersCollection; }
        }

        public NullableString Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public NullableInt32 Program_id
        {
            get { return program_id; }
            set { program_id = value; }
        }

        public NullableString ProgramName
        {
            // A null Program_id is looked up as program 0, so the lookup always receives a number.
            get { return SuiteCommon.GetProgramName(program_id.IsNull ? 0 : program_id.Value); }
        }

        public NullableString IsScript
        {
            get { return isScript; }
            set { isScript = value; }
        }

        public NullableBoolean BoolIsScript
        {
            get { return boolIsScript; }
            set
            {
                boolIsScript = value;
                // IsTrue is false for both false and null, so assigning null stores F rather than
                // a null string.
                isScript = boolIsScript.IsTrue ? "T" : "F";
            }
        }

        public NullableString TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        protected override void InternalInit()
        {
            // With no source values, every field keeps whatever it already held.
            if (values == null)
            {
                return;
            }

            if (values.Contains("ALERT_ID"))
            {
                alert_id = Convert.ToInt32(values["ALERT_ID"]);
            }

            if (values.Contains("NEWALERT"))
            {
                newAlert = (string)values["NEWALERT"];
            }

            if (values.Contains("ROW_ID"))
            {
                row_id = Convert.ToInt32(values["ROW_ID"]);
            }

            if (values.Contains("MESSAGE"))
            {
                message = (string)values["MESSAGE"];
            }

            if (values.Contains("URL"))
            {
                url = (string)values["URL"];
            }

            if (values.Contains("LASTCHANGE"))
            {
                // LASTCHANGE feeds the inherited Changed timestamp rather than a field of this
                // class.
                Changed = Convert.ToDateTime(values["LASTCHANGE"]);
            }

            if (values.Contains("TABLENAME"))
            {
                tableName = (string)values["TABLENAME"];
            }

            if (values.Contains("USER_ID"))
            {
                // USER_ID and PROGRAM_ID are cast to string before conversion, so they must arrive
                // as text such as "42", while ALERT_ID and ROW_ID above accept any value
                // Convert.ToInt32 can take. Non-numeric text throws FormatException.
                user_id = Convert.ToInt32((string)values["USER_ID"]);
            }

            if (values.Contains("PROGRAM_ID"))
            {
                program_id = Convert.ToInt32((string)values["PROGRAM_ID"]);
            }

            if (values.Contains("ALERTSERVICE"))
            {
                // ALERTSERVICE wins when both keys exist; SERVICE is only the fallback.
                alertService = (string)values["ALERTSERVICE"];
            }
            else if (values.Contains("SERVICE"))
            {
                alertService = (string)values["SERVICE"];
            }

            // The BoolIsScript setter first writes T or F into isScript, and the next line
            // replaces that with the raw ISSCRIPT text. Example: ISSCRIPT "t" gives BoolIsScript
            // false but IsScript "t", because only an exact "T" counts as true.
            BoolIsScript = values.Contains("ISSCRIPT") ? new NullableBoolean((string)values["ISSCRIPT"] == "T") : new NullableBoolean(false);
            isScript = (string)values["ISSCRIPT"];

            if (values.Contains("PARAMETERS"))
            {
                // String content is kept verbatim in Parameters, and XML content is parsed into
                // ParametersCollection, so this key fills only one of the two.
                if (values["PARAMETERS"] is string)
                {
                    parameters = (string)values["PARAMETERS"];
                }
                else if (values["PARAMETERS"] is XmlNode) // this should be a list of alert name/value pairs
                {
                    parametersCollection.Init(sourceTraverser, (XmlNode)values["PARAMETERS"]);
                }
            }

            if (values.Contains("PARAMETERCOLLECTION"))
            {
                // Runs after the PARAMETERS branch, so when both keys hold XML the collection is
                // initialised twice, with this key last.
                parametersCollection.Init(sourceTraverser, (XmlNode)values["PARAMETERCOLLECTION"]);
            }
        }
    }
}
