/*
 * Describes an alert type as a profile: its name, target table, message, service, owning program,
 * version, and its script, delete and schedule flags, on top of the Extension base. InternalInit
 * copies the keyed values into nullable fields and hands over to the base initialisation last.
 * Each flag is stored both as raw text and as a NullableBoolean. The Bool setters write T or F
 * into the text, and InternalInit then overwrites that text with the source value. MissingScript
 * is read-only and derived from the MISSINGSCRIPT text.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class AlertProfile : Extension
    {
        NullableInt32 alertProfile_id;
        NullableString name;
        NullableString message;
        NullableString tableName;
        NullableString description;
        NullableString alertService;
        NullableString isScript;
        NullableInt32 program_id;
        NullableString isDelete;
        NullableBoolean boolIsDelete;
        NullableString isScheduled;
        NullableBoolean boolIsScheduled;
        NullableString version;
        NullableString missingScript;
        NullableBoolean boolIsScript;

        public AlertProfile()
        {
        }

        public NullableInt32 AlertProfile_id
        {
            get { return alertProfile_id; }
            set { alertProfile_id = value; }
        }

        public NullableString Name
        {
            get { return name; }
            set { name = value; }
        }

        public NullableString TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public NullableString Message
        {
            get { return message; }
            set { message = value; }
        }

        public NullableString AlertService
        {
            get { return alertService; }
            set { alertService = value; }
        }

        public NullableString Description
        {
            get { return description; }
            set { description = value; }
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
                // Keeps IsScript in step: true gives T, while false or null gives F. Setting
                // IsScript directly does not update this boolean.
                isScript = boolIsScript.IsTrue ? "T" : "F";
            }
        }

        public NullableString IsDelete
        {
            get { return isDelete; }
            set { isDelete = value; }
        }

        public NullableBoolean BoolIsDelete
        {
            get { return boolIsDelete; }
            set
            {
                boolIsDelete = value;
                isDelete = boolIsDelete.IsTrue ? "T" : "F";
            }
        }

        public NullableString IsScheduled
        {
            get { return isScheduled; }
            set { isScheduled = value; }
        }

        public NullableBoolean BoolIsScheduled
        {
            get { return boolIsScheduled; }
            set
            {
                boolIsScheduled = value;
                isScheduled = boolIsScheduled.IsTrue ? "T" : "F";
            }
        }

        public NullableInt32 Program_id
        {
            get { return program_id; }
            set { program_id = value; }
        }

        public NullableString ProgramName
        {
            // A null Program_id is looked up as program 0.
            get { return SuiteCommon.GetProgramName(program_id.IsNull ? 0 : program_id.Value); }
        }

        public NullableString Version
        {
            get { return version; }
            set { version = value; }
        }

        public NullableBoolean MissingScript
        {
            // Only an exact T makes this true; a null field, F or any other text gives false.
            get { return !missingScript.IsNull && missingScript.Value == "T"; }
        }


        protected override void InternalInit()
        {
            // With no source values, nothing is set and base.InternalInit is skipped as well.
            if (values == null)
            {
                return;
            }

            if (values.Contains("ALERTPROFILE_ID"))
            {
                // ALERTPROFILE_ID goes through Convert.ToInt32 on the object, so a number or
                // numeric text both work. PROGRAM_ID below is cast to string first and must arrive
                // as text.
                alertProfile_id = Convert.ToInt32(values["ALERTPROFILE_ID"]);
            }

            if (values.Contains("DESCRIPTION"))
            {
                description = (string)values["DESCRIPTION"];
            }

            if (values.Contains("MESSAGE"))
            {
                message = (string)values["MESSAGE"];
            }

            if (values.Contains("NAME"))
            {
                name = (string)values["NAME"];
            }

            if (values.Contains("TABLENAME"))
            {
                tableName = (string)values["TABLENAME"];
            }
            
            if (values.Contains("PROGRAM_ID"))
            {
                program_id = Convert.ToInt32((string)values["PROGRAM_ID"]);
            }

            if (values.Contains("ALERTSERVICE"))
            {
                // ALERTSERVICE takes precedence; SERVICE is read only when ALERTSERVICE is absent.
                alertService = (string)values["ALERTSERVICE"];
            }
            else if (values.Contains("SERVICE"))
            {
                alertService = (string)values["SERVICE"];
            }

            // Each flag is set twice. The Bool property derives true only from an exact T and
            // defaults to false when the key is missing; then the text field is overwritten with
            // the raw value. Example: ISDELETE "Y" leaves BoolIsDelete false and IsDelete "Y".
            BoolIsScript = values.Contains("ISSCRIPT") ? new NullableBoolean((string)values["ISSCRIPT"] == "T") : new NullableBoolean(false);
            isScript = (string)values["ISSCRIPT"];

            BoolIsDelete = values.Contains("ISDELETE") ? new NullableBoolean((string)values["ISDELETE"] == "T") : new NullableBoolean(false);
            isDelete = (string)values["ISDELETE"];
            
            BoolIsScheduled = values.Contains("ISSCHEDULED") ? new NullableBoolean((string)values["ISSCHEDULED"] == "T") : new NullableBoolean(false);
            isScheduled = (string)values["ISSCHEDULED"];

            if (values.Contains("VERSION"))
            {
                // VERSION and MISSINGSCRIPT are optional; when absent, the fields keep their
                // previous values.
                version = (string)values["VERSION"];
            }

            if (values.Contains("MISSINGSCRIPT"))
            {
                missingScript = (string)values["MISSINGSCRIPT"];
            }

            // The Extension's own initialisation runs last, after every field above is set.
            base.InternalInit();
        }

    }


}
