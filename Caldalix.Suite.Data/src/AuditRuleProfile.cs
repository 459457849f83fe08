/*
 * Describes an audit rule as a profile, on top of the Extension base: its name, target table,
 * description, service, owning program, version, and its script, delete and schedule flags.
 * InternalInit copies each present key into its nullable field and then calls the base
 * initialisation last. Each flag keeps both raw text and a NullableBoolean. The Bool setters write
 * T or F, after which InternalInit puts back the raw source text.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class AuditRuleProfile : Extension
    {
        NullableInt32 auditRuleProfile_id;
        NullableString name;
        NullableString tableName;
        NullableString description;
        NullableString auditRuleService;
        NullableString isScript;
        NullableInt32 program_id;
        NullableString isDelete;
        NullableBoolean boolIsDelete;
        NullableString isScheduled;
        NullableBoolean boolIsScheduled;
        NullableString version;
        NullableString missingScript;
        NullableBoolean boolIsScript;

        public AuditRuleProfile()
        {
        }

        public NullableInt32 AuditRuleProfile_id
        {
            get { return auditRuleProfile_id; }
            set { auditRuleProfile_id = value; }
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

        public NullableString AuditRuleService
        {
            get { return auditRuleService; }
            set { auditRuleService = value; }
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
                // True gives T; false or null gives F. Writing IsScript directly leaves this
                // boolean unchanged.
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
            // True only when MISSINGSCRIPT was exactly T; a null field or any other text gives
            // false.
            get { return !missingScript.IsNull && missingScript.Value == "T"; }
        }


        protected override void InternalInit()
        {
            // With no source values, every field stays as it was and the base initialisation is
            // skipped too.
            if (values == null)
            {
                return;
            }

            if (values.Contains("AUDITRULEPROFILE_ID"))
            {
                auditRuleProfile_id = Convert.ToInt32(values["AUDITRULEPROFILE_ID"]);
            }

            if (values.Contains("DESCRIPTION"))
            {
                description = (string)values["DESCRIPTION"];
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
                // PROGRAM_ID must be text because of the string cast, whereas AUDITRULEPROFILE_ID
                // above also accepts a boxed number. Non-numeric text throws FormatException.
                program_id = Convert.ToInt32((string)values["PROGRAM_ID"]);
            }

            if (values.Contains("AUDITRULESERVICE"))
            {
                // AUDITRULESERVICE wins over the generic SERVICE key when both are present.
                auditRuleService = (string)values["AUDITRULESERVICE"];
            }
            else if (values.Contains("SERVICE"))
            {
                auditRuleService = (string)values["SERVICE"];
            }

            // The Bool setter derives the flag and writes T or F, and the next line replaces that
            // text with the raw value. The flag is true only for an exact T and false when the key
            // is absent. Example: ISSCHEDULED "no" gives BoolIsScheduled false and IsScheduled
            // "no".
            BoolIsScript = values.Contains("ISSCRIPT") ? new NullableBoolean((string)values["ISSCRIPT"] == "T") : new NullableBoolean(false);
            isScript = (string)values["ISSCRIPT"];

            BoolIsDelete = values.Contains("ISDELETE") ? new NullableBoolean((string)values["ISDELETE"] == "T") : new NullableBoolean(false);
            isDelete = (string)values["ISDELETE"];
            
            BoolIsScheduled = values.Contains("ISSCHEDULED") ? new NullableBoolean((string)values["ISSCHEDULED"] == "T") : new NullableBoolean(false);
            isScheduled = (string)values["ISSCHEDULED"];

            if (values.Contains("VERSION"))
            {
                version = (string)values["VERSION"];
            }

            if (values.Contains("MISSINGSCRIPT"))
            {
                missingScript = (string)values["MISSINGSCRIPT"];
            }

            // The Extension initialisation runs after all fields here are set.
            base.InternalInit();
        }

    }
}
