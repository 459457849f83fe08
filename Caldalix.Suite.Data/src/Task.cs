/*
 * Represents one task row with a code, name, phase, required flag and change stamp. Init reads
 * each column from the supplied dictionary and applies defaults for missing keys: false for the
 * required boolean, -1 for both ids and null for the text and date fields. The required flag is
 * kept twice, as the raw string and as a boolean; the BoolRequired setter keeps the string in
 * step, but Init fills both from the REQUIRED key independently. ToString joins the code and name
 * for display.
 */
using System;
using System.Collections;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for Task.
	/// </summary>
	public class Task : DataItem
	{
		private NullableString acca;
		private NullableBoolean boolRequired;
		private NullableString changeBy;
		private NullableDateTime lastChange;
		private NullableInt32 phase_ID;
		private NullableString required;
		private NullableString taskName;
		private NullableInt32 task_ID;

		#region Constructors
		public Task()
		{
			
		}
		#endregion
		#region Public Properties
		public NullableString Acca
		{
			get { return this.acca; }
			set { this.acca = value; }
		}
		public NullableBoolean BoolRequired
		{
			get { return this.boolRequired; }
			set 
			{ 
				this.boolRequired = value; 
				// IsTrue is false for null as well as for false, so a null boolean stores "F".
				this.required = this.boolRequired.IsTrue ? "T" : "F";
			}
		}
		public NullableString ChangeBy
		{
			get { return this.changeBy; }
			set { this.changeBy = value; }
		}
		public NullableDateTime LastChange
		{
			get { return this.lastChange; }
			set { this.lastChange = value; }
		}
		public NullableInt32 Phase_ID
		{
			get { return this.phase_ID; }
			set { this.phase_ID = value; }
		}
		public NullableString Required
		{
			get { return this.required; }
			set { this.required = value; }
		}
		public NullableString TaskName
		{
			get { return this.taskName; }
			set { this.taskName = value; }
		}
		public NullableInt32 Task_ID
		{
			get { return this.task_ID; }
			set { this.task_ID = value; }
		}
		#endregion
		#region Overrides
		public override void Init(IDictionary values)
		{
			base.Init (values);
			// base.Init runs first even for null or empty input; only then does an absent or empty
			// dictionary leave every field untouched.
			if(values == null || values.Count == 0)
				return;

			this.acca = new NullableString((string)values["ACCA"]);
			this.boolRequired = values.Contains("REQUIRED") ? new NullableBoolean(((string)values["REQUIRED"] == "T")) : NullableBoolean.False;
			this.changeBy= values.Contains("CHANGEBY") ? new NullableString((string)values["CHANGEBY"]) : NullableString.Null;	
			this.lastChange = values.Contains("LASTCHANGE") ? new NullableDateTime(Convert.ToDateTime((string)values["LASTCHANGE"])) : NullableDateTime.Null;	
			this.phase_ID = values.Contains("PHASE_ID") ? new NullableInt32(Convert.ToInt32((string)values["PHASE_ID"])) : new NullableInt32(-1);
			this.required = values.Contains("REQUIRED") ? new NullableString((string)values["REQUIRED"]) : NullableString.Null;	
			this.taskName = values.Contains("TASKNAME") ? new NullableString((string)values["TASKNAME"]) : NullableString.Null;	
			this.task_ID = values.Contains("TASK_ID") ? new NullableInt32(Convert.ToInt32((string)values["TASK_ID"])) : new NullableInt32(-1);
		}
		public override string ToString()
		{
			string ret = string.Empty;

			// The separator appears only when both parts are non-empty: acca "A1" and taskName
			// "Design" give "A1 - Design", acca alone gives "A1", and neither gives an empty
			// string.
			if(!acca.IsNull && !acca.IsEmpty)
			{
				ret += acca.Value;
				if(!taskName.IsNull && !taskName.IsEmpty)
					ret += " - ";
			}

			if(!taskName.IsNull && !taskName.IsEmpty)
				ret += taskName.Value;

			return ret;
		}

		#endregion
	}
}
