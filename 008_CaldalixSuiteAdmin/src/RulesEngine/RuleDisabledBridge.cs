// Bridge until part 017 (Caldalix.Suite.Data) adds Extension.isRuleDisabled(), requested in
// /tmp/requests/017_CaldalixSuiteData.md: the browsers and WorkflowProfileManager call it on
// AlertProfile, AuditRuleProfile and WorkflowProfile. Once 017 has the instance method, the compiler
// picks it over this one and this file can be deleted.
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RulesEngine
{
	internal static class RuleDisabledBridge
	{
		/// <summary>
		/// True when the profile's admin parameters hold "disabled" with the value "true", as the
		/// managers write it from the editor's check box.
		/// </summary>
		public static bool isRuleDisabled(this Extension profile)
		{
			for (int i = 0; i < profile.AdminParametersCollection.Count; i++)
			{
				ScriptParameter p = profile.AdminParametersCollection[i];
				if (p.Name.Equals((NullableString)"disabled") && p.ParameterValue.Equals((NullableString)"true"))
					return true;
			}
			return false;
		}
	}
}
