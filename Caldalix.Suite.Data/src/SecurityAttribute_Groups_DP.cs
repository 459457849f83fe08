/*
 * Links one group-to-security-attribute record to a database access profile, reading its three ids
 * from the values dictionary in InternalInit.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary> 
	/// Summary description for SecurityAttribute_Groups_DP.
	/// </summary>
	public class SecurityAttribute_Groups_DP:DataItem
	{
		NullableInt32 securityAttribute_groups_dp_id;
		NullableInt32 securityAttribute_groups_id;
		NullableInt32 databaseAccessProfile_id;

		public SecurityAttribute_Groups_DP()
		{
		}

		public NullableInt32 SecurityAttribute_Groups_DP_id
		{
			get { return securityAttribute_groups_dp_id; }
			set { securityAttribute_groups_dp_id = value; }
		}  

		public NullableInt32 SecurityAttribute_Groups_id
		{
			get { return securityAttribute_groups_id; }
			set { securityAttribute_groups_id = value; }
		}  

		public NullableInt32 DatabaseAccessProfile_id
		{
			get { return databaseAccessProfile_id; }
			set { databaseAccessProfile_id = value; }
		}  

		/// <summary>
		/// Each id goes through Convert.ToInt32, which gives 0 for a null string and throws a
		/// FormatException for non-numeric text.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit ();

			securityAttribute_groups_dp_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_DP_ID"]);
			databaseAccessProfile_id = Convert.ToInt32((string) values["DATABASEACCESSPROFILE_ID"]);
			securityAttribute_groups_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_ID"]);
	
		}
	}
}
