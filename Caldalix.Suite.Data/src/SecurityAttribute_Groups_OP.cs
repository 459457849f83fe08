/*
 * Links one group-to-security-attribute record to an output access profile, reading its three ids
 * from the values dictionary in InternalInit.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Groups_OP.
	/// </summary>
	public class SecurityAttribute_Groups_OP:DataItem
	{
		NullableInt32 securityAttribute_groups_op_id;
		NullableInt32 securityAttribute_groups_id;
		NullableInt32 outputAccessProfile_id;

		public SecurityAttribute_Groups_OP()
		{
		}

		public NullableInt32 SecurityAttribute_Groups_OP_id
		{
			get { return securityAttribute_groups_op_id; }
			set { securityAttribute_groups_op_id = value; }
		}  

		public NullableInt32 SecurityAttribute_Groups_id
		{
			get { return securityAttribute_groups_id; }
			set { securityAttribute_groups_id = value; }
		}  

		public NullableInt32 OutputAccessProfile_id
		{
			get { return outputAccessProfile_id; }
			set { outputAccessProfile_id = value; }
		}  

		/// <summary>
		/// Each id goes through Convert.ToInt32, which gives 0 for a null string and throws a
		/// FormatException for non-numeric text.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit ();

			securityAttribute_groups_op_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_OP_ID"]);
			outputAccessProfile_id = Convert.ToInt32((string) values["OUTPUTACCESSPROFILE_ID"]);
			securityAttribute_groups_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_ID"]);
	
		}
	
	}
}
