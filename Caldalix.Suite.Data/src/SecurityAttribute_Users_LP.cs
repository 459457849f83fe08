using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Users_LP.
	/// </summary>
	public class SecurityAttribute_Users_LP:DataItem
	{
		/// <summary>
		/// Links a user access-level row to a logical group profile.
		/// </summary>
		NullableInt32 securityAttribute_users_lp_id;
		NullableInt32 securityAttribute_users_id;
		NullableInt32 logicalGroupProfile_id;
		
		public SecurityAttribute_Users_LP()
		{
		}

		public NullableInt32 SecurityAttribute_Users_LP_id
		{
			get { return securityAttribute_users_lp_id; }
			set { securityAttribute_users_lp_id = value; }
		}  

		public NullableInt32 SecurityAttribute_Users_id
		{
			get { return securityAttribute_users_id; }
			set { securityAttribute_users_id = value; }
		}  

		public NullableInt32 LogicalGroupProfile_id
		{
			get { return logicalGroupProfile_id; }
			set { logicalGroupProfile_id = value; }
		}  

		protected override void InternalInit()
		{
			base.InternalInit ();

			// A missing column gives 0 through Convert.ToInt32 of null, never a null value.
			securityAttribute_users_lp_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_LP_ID"]);
			logicalGroupProfile_id = Convert.ToInt32((string) values["LOGICALGROUPPROFILE_ID"]);
			// This must match SecurityAttribute_Users_id on the parent SecurityAttribute_Users
			// row.
			securityAttribute_users_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_ID"]);
	
		}
	}
}
