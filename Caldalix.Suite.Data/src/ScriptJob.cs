/*
 * Holds one script job's settings as nullable fields and fills them from the inherited values
 * record in InternalInit, which sets each field only when its upper-case key is present and then
 * calls the base initializer. The execution level is stored as a number, and ExecutionLevelStr
 * maps it to and from its text form. BoolIsScript also updates the T/F text in isScript, which
 * InternalInit never reads from the record.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;

using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for ScriptJob.
	/// </summary>
	public class ScriptJob : Extension
	{
		private NullableInt32 scriptJob_id;
		private NullableString name;
		private NullableString description;
        private NullableString section;
		private NullableString scriptPath;
		private NullableString parameterPrefix;
		/// <summary>
		/// Defaults to 2, which ExecutionLevelStr shows as "Warning".
		/// </summary>
		private NullableInt32 executionLevel = (NullableInt32)(2);
        private NullableString isScript;
        private NullableBoolean boolIsScript;

        # region Properties
		public NullableInt32 ScriptJob_id{get{return scriptJob_id;} set{scriptJob_id = value;}}
		public NullableString Name{get{return name;} set{name = value;}}
        public NullableString Section { get { return section; } set { section = value; } }
		public NullableString Description{get{return description;} set{description = value;}}
		public NullableString ScriptPath{get{return scriptPath;} set{scriptPath = value;}}
        public NullableString ParameterPrefix { get { return parameterPrefix; } set { parameterPrefix = value; } }
		public NullableInt32 ExecutionLevel{get{return executionLevel;} set{executionLevel = value;}}

        public NullableString ExecutionLevelStr { 
            get
            {
                // Only level 1 reads as "Rejection"; a stored 2, 0 or 5 all read as "Warning".
                string result = (executionLevel == 1) ? "Rejection" : "Warning";
                return result;
            }
            set
            {
                // Any text other than exactly "Rejection", including null, stores 2.
                executionLevel = !value.IsNull && value.Value == "Rejection" ? 1 : 2;
            }
        }

        public NullableString IsScript { get { return isScript; } set { isScript = value; } }

        public NullableBoolean BoolIsScript 
        { 
            get { return boolIsScript; } 
            set 
            { 
                boolIsScript = value;
                // Keeps the T/F text form in step with the flag. Null and false both give "F".
                isScript = boolIsScript.IsTrue ? "T" : "F";
            } 
        }
        # endregion

		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
            // With no record the method returns before the base initializer runs, and every field
            // keeps its default, so executionLevel stays 2.
            if (values == null)
                return;

			if (values.Contains("SCRIPTJOB_ID"))
				scriptJob_id = Convert.ToInt32(values["SCRIPTJOB_ID"]);
			if (values.Contains("DESCRIPTION"))
				description = (string)	values["DESCRIPTION"];
			if(values.Contains("NAME"))
				name = (string)	values["NAME"];
            if (values.Contains("SCRIPTPATH"))
				scriptPath = (string)	values["SCRIPTPATH"];
            if (values.Contains("SECTION"))
                section = (string)values["SECTION"];
			// The value must be a string. For example, "1" becomes 1 and reads as "Rejection",
			// while text that is not a number throws a FormatException.
			if (values.Contains("EXECUTIONLEVEL"))
				executionLevel = Convert.ToInt32((string) values["EXECUTIONLEVEL"]);
            if (values.Contains("PARAMETERPREFIX"))
                parameterPrefix = (string)values["PARAMETERPREFIX"];

			// Called last, after this class's fields are set.
			base.InternalInit();
		}
		#endregion

		#region Constructors
		public ScriptJob()
		{
		}
		#endregion
	}
}
