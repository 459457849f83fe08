/*
 * A link item that joins a security attribute user to a corporate task access profile by id. After
 * base initialisation, InternalInit reads all three ids at once.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Description of SecurityAttribute_Users_CTP.
	/// </summary>
	public class SecurityAttribute_Users_CTP : DataItem
	{
		private NullableInt32 securityAttribute_users_ctp_id;
		private NullableInt32 securityAttribute_users_id;
		private NullableInt32 corpTaskAccessProfile_id;

		public SecurityAttribute_Users_CTP()
		{
		}

		public NullableInt32 SecurityAttribute_Users_CTP_id
		{
			set { securityAttribute_users_ctp_id = value; }
			get { return securityAttribute_users_ctp_id; }
		}

		public NullableInt32 SecurityAttribute_Users_id
		{
			set { securityAttribute_users_id = value; }
			get { return securityAttribute_users_id; }
		}

		public NullableInt32 CorpTaskAccessProfile_id
		{
			set { corpTaskAccessProfile_id = value; }
			get { return corpTaskAccessProfile_id; }
		}

		/// <summary>
		/// Reads every id with no Contains check. Convert.ToInt32 turns a null string into 0, and
		/// "15" becomes 15. A value that is not a string throws at the cast.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();

			securityAttribute_users_ctp_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_USERS_CTP_ID"]);
			corpTaskAccessProfile_id = Convert.ToInt32((string)values["CORPTASKACCESSPROFILE_ID"]);
			securityAttribute_users_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_USERS_ID"]);
		}
	}
}
