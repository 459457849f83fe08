/*
 * Links one group-to-security-attribute record to a logical group profile, reading its three ids
 * from the values dictionary in InternalInit.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Groups_LP.
	/// </summary>
	public class SecurityAttribute_Groups_LP:DataItem
	{
		NullableInt32 securityAttribute_groups_lp_id;
		NullableInt32 securityAttribute_groups_id;
		NullableInt32 logicalGroupProfile_id;

		public SecurityAttribute_Groups_LP()
		{
		}

		public NullableInt32 SecurityAttribute_Groups_LP_id
		{
			get { return securityAttribute_groups_lp_id; }
			set { securityAttribute_groups_lp_id = value; }
		}  

		public NullableInt32 SecurityAttribute_Groups_id
		{
			get { return securityAttribute_groups_id; }
			set { securityAttribute_groups_id = value; }
		}  

		public NullableInt32 LogicalGroupProfile_id
		{
			get { return logicalGroupProfile_id; }
			set { logicalGroupProfile_id = value; }
		}  

		/// <summary>
		/// Each id goes through Convert.ToInt32, which gives 0 for a null string and throws a
		/// FormatException for non-numeric text.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit ();

			securityAttribute_groups_lp_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_LP_ID"]);
			logicalGroupProfile_id = Convert.ToInt32((string) values["LOGICALGROUPPROFILE_ID"]);
			securityAttribute_groups_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_ID"]);
	
		}
	}
}
