/*
 * Holds one workflow profile record: name, table, service, description, program id, version and
 * three flags. Each flag is kept twice, as the raw string and as a NullableBoolean, and the Bool
 * setters also rewrite the string as T or F. InternalInit copies whichever keys are present in the
 * inherited values dictionary into these fields, then calls the base initialisation last.
 * ProgramName resolves the program id through SuiteCommon, and MissingScript is derived from its
 * raw string on each read.
 */
#region Using directives

using System;

using Caldalix;
using NullableTypes;
#endregion  Using directives


namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Contains data representation for the WorkflowProfile table.
	/// Update SuiteCommon.GetColumnFieldAttribute to reflect changes in the WorkflowProfile column data type TCP mapping.
	/// </summary>
	public class WorkflowProfile : Extension
	{
		#region Member Variables

		private NullableInt32 workflowProfile_id;
        private NullableString name;
        private NullableString tableName;
        private NullableString description;
        private NullableString workflowService;
        private NullableString isScript;
        /// <summary>
        /// Boolean twin of isScript; the same pairing holds for isDelete and isScheduled.
        /// </summary>
        private NullableBoolean boolIsScript;
        private NullableInt32 program_id;
        private NullableString isDelete;
        private NullableBoolean boolIsDelete;
        private NullableString isScheduled;
        private NullableBoolean boolIsScheduled;
        /// <summary>
        /// A public field outside the record data, excluded from field serialization by
        /// NonSerialized, that starts as the string 999.
        /// </summary>
        [NonSerialized()] public NullableString ruleSortOrder = "999";

        private NullableString version;
        private NullableString missingScript;
		#endregion Member Variables

		#region Constructor

		public WorkflowProfile()
		{
		}

		#endregion Constructor

		#region Properties

        public NullableInt32 WorkflowProfile_id
        {
			get
			{
				return workflowProfile_id;
			}
			set
			{
				workflowProfile_id = value;
			}
		}

        public NullableString Name
        {
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
        }

        public NullableString TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                tableName = value;
            }
        }

        public NullableString WorkflowService
        {
			get
			{
                return workflowService;
			}
			set
			{
                workflowService = value;
            }
        }
        public NullableString Description
        {
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
        }
        public NullableString IsScript
        {
            get
            {
                return isScript;
            }
            set
            {
                isScript = value;
            }
        }
        public NullableBoolean BoolIsScript
        {
            get
            {
                return boolIsScript;
            }
            // Setting this also rewrites IsScript: true gives T, while false or null gives F.
            set
            {
                boolIsScript = value;
                isScript = boolIsScript.IsTrue ? "T" : "F";
            }
        }

        public NullableString IsDelete
        {
            get
            {
                return isDelete;
            }
            set
            {
                isDelete = value;
            }
        }
        public NullableBoolean BoolIsDelete
        {
            get
            {
                return boolIsDelete;
            }
            set
            {
                this.boolIsDelete = value;
                this.isDelete = this.boolIsDelete.IsTrue ? "T" : "F";
            }
        }

        public NullableString IsScheduled
        {
            get
            {
                return isScheduled;
            }
            set
            {
                isScheduled = value;
            }
        }

        public NullableBoolean BoolIsScheduled
        {
            get
            {
                return boolIsScheduled;
            }
            set
            {
                boolIsScheduled = value;
                isScheduled = boolIsScheduled.IsTrue ? "T" : "F";
            }
        }
        public NullableInt32 Program_id
        {
            get
            {
                return program_id;
            }
            set
            {
                program_id = value;
            }
        }

        public NullableString ProgramName
        {
            // A null program id is passed as 0 to SuiteCommon.GetProgramName; nothing is cached,
            // so each read looks the name up again.
            get
            {
                return SuiteCommon.GetProgramName(program_id.IsNull ? 0 : program_id.Value);
            }
        }

        public NullableString Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public NullableBoolean MissingScript
        {
            // True only when the stored text is exactly T; null, an absent key or any other text
            // gives false, never a null result.
            get
            {
                return !missingScript.IsNull && missingScript.Value == "T";
            }
        }

		#endregion  // Properties
		#region DataItem Members

        protected override void InternalInit()
        {
            // With no values, nothing is read, and the base initialisation at the end is skipped
            // too.
            if (values == null) return;
            
            if (values.Contains("WORKFLOWPROFILE_ID"))
            {
                // Uses the object overload of Convert.ToInt32, so the id may arrive as a string or
                // as a number; the program id below is cast to string first.
                this.workflowProfile_id = Convert.ToInt32(values["WORKFLOWPROFILE_ID"]);
            }
            if (values.Contains("DESCRIPTION"))
            {
                this.description = (string)values["DESCRIPTION"];
            }
            if (values.Contains("NAME"))
            {
                this.name = (string)values["NAME"];
            }

            if (values.Contains("TABLENAME"))
            {
                this.tableName = (string)values["TABLENAME"];
            }
            if (values.Contains("PROGRAM_ID"))
            {
                this.program_id = Convert.ToInt32((string)values["PROGRAM_ID"]);
            }
            // WORKFLOWSERVICE wins when both keys exist; SERVICE is only a fallback.
            if (values.Contains("WORKFLOWSERVICE"))
            {
                this.workflowService = (string)values["WORKFLOWSERVICE"];
            }
            else if (values.Contains("SERVICE"))
            {
                this.workflowService = (string)values["SERVICE"];
            }
            // The Bool setter first stores T or F, then the next line replaces the string with the
            // raw value. So IsScript keeps the text as received, while BoolIsScript is true only
            // for exactly T; for example, t gives IsScript t and BoolIsScript false. A missing key
            // gives BoolIsScript false.
            this.BoolIsScript = values.Contains("ISSCRIPT") ? new NullableBoolean(((string)values["ISSCRIPT"]) == "T") : (new NullableBoolean(false));
            this.isScript = (string)values["ISSCRIPT"];

            // Same two-step pattern for the delete and scheduled flags below.
            this.BoolIsDelete = values.Contains("ISDELETE") ? new NullableBoolean(((string)values["ISDELETE"]) == "T") : new NullableBoolean(false);
            this.isDelete = (string)values["ISDELETE"];

            this.BoolIsScheduled = values.Contains("ISSCHEDULED") ? new NullableBoolean(((string)values["ISSCHEDULED"]) == "T") : new NullableBoolean(false);
            this.isScheduled = (string)values["ISSCHEDULED"];
            if (values.Contains("VERSION"))
                version = (string)values["VERSION"];

            if (values.Contains("MISSINGSCRIPT"))
                missingScript = (string)values["MISSINGSCRIPT"];

            // Base initialisation runs after this class has read its own keys.
            base.InternalInit();
        }
		#endregion
	}
}
