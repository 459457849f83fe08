using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Users_DP.
	/// </summary>
	public class SecurityAttribute_Users_DP:DataItem
	{
		/// <summary>
		/// Links a user access-level row to a database access profile.
		/// </summary>
		NullableInt32 securityAttribute_users_dp_id;
		NullableInt32 securityAttribute_users_id;
		NullableInt32 databaseAccessProfile_id;

		public SecurityAttribute_Users_DP()
		{
		}

		public NullableInt32 SecurityAttribute_Users_DP_id
		{
			get { return securityAttribute_users_dp_id; }
			set { securityAttribute_users_dp_id = value; }
		}  

		public NullableInt32 SecurityAttribute_Users_id
		{
			get { return securityAttribute_users_id; }
			set { securityAttribute_users_id = value; }
		}  

		public NullableInt32 DatabaseAccessProfile_id
		{
			get { return databaseAccessProfile_id; }
			set { databaseAccessProfile_id = value; }
		}  

		protected override void InternalInit()
		{
			base.InternalInit ();

			// A missing column gives 0 through Convert.ToInt32 of null, never a null value.
			securityAttribute_users_dp_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_DP_ID"]);
			databaseAccessProfile_id = Convert.ToInt32((string) values["DATABASEACCESSPROFILE_ID"]);
			// This must match SecurityAttribute_Users_id on the parent SecurityAttribute_Users
			// row.
			securityAttribute_users_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_ID"]);
	
		}
	}
}
