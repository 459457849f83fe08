/*
 * Plain holder for a rule engine profile: its ID, name, description, program and table names,
 * version and rule order, plus a disabled flag and a missing-script flag. It doesn't derive from
 * DataItem and has no Init, so the caller sets every value through the properties.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for RuleEngineProfile.
	/// </summary>
	public class RuleEngineProfile
	{
		private NullableInt32 id;
		private NullableString name;
		private NullableString description;
        private NullableString programName;
        private NullableString tableName;
		private NullableString version;
		private NullableString ruleOrder;
		/// <summary>
		/// Plain bool, so it defaults to false and can never be null, unlike every other field
		/// here.
		/// </summary>
		private bool isRuleDisabled;
		private NullableBoolean missingScript;

		# region Default Constructor
		public RuleEngineProfile() {}
		#endregion
		
		#region DataSource Properties
        public NullableBoolean MissingScript{get{return missingScript;} set{missingScript = value;}}
        public bool IsRuleDisabled{get{return isRuleDisabled;} set{isRuleDisabled = value;}}
		public NullableInt32 Id{get{return id;} set{id = value;}}
		public NullableString Description{get{return description;} set{description = value;}}
		public NullableString Version{get{return version;} set{version = value;}}
		public NullableString Name{get{return name;} set{name = value;}}
        public NullableString ProgramName { get { return programName; } set { programName = value; } }
        public NullableString TableName { get { return tableName; } set { tableName = value; } }
        public NullableString RuleOrder { get { return ruleOrder; } set { ruleOrder = value; } }
		#endregion
	}
}
