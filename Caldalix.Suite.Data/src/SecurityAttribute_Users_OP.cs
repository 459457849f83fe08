using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Users_OP.
	/// </summary>
	public class SecurityAttribute_Users_OP:DataItem
	{
		/// <summary>
		/// Links a user access-level row to an output access profile.
		/// </summary>
		NullableInt32 securityAttribute_users_op_id;
		NullableInt32 securityAttribute_users_id;
		NullableInt32 outputAccessProfile_id;

		public SecurityAttribute_Users_OP()
		{
		}

		public NullableInt32 SecurityAttribute_Users_OP_id
		{
			get { return securityAttribute_users_op_id; }
			set { securityAttribute_users_op_id = value; }
		}  

		public NullableInt32 SecurityAttribute_Users_id
		{
			get { return securityAttribute_users_id; }
			set { securityAttribute_users_id = value; }
		}  

		public NullableInt32 OutputAccessProfile_id
		{
			get { return outputAccessProfile_id; }
			set { outputAccessProfile_id = value; }
		}  

		protected override void InternalInit()
		{
			base.InternalInit ();

			// A missing column gives 0 through Convert.ToInt32 of null, never a null value.
			securityAttribute_users_op_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_OP_ID"]);
			outputAccessProfile_id = Convert.ToInt32((string) values["OUTPUTACCESSPROFILE_ID"]);
			// This must match SecurityAttribute_Users_id on the parent SecurityAttribute_Users
			// row.
			securityAttribute_users_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_ID"]);
	
		}
	
	}
}
