/*
 * Defines a field-free marker attribute that can be placed on properties or fields. The file also
 * defines a link item that joins a security attribute group to a corporate task access profile by
 * id. InternalInit reads all three ids with no presence check.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Carries no data; only its presence on a property or field matters.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	internal class ExcludeFromSnapshotAttribute : Attribute
	{
		public ExcludeFromSnapshotAttribute(){}
	}


	/// <summary>
	/// Description of SecurityAttribute_Groups_CTP.
	/// </summary>
	public class SecurityAttribute_Groups_CTP : DataItem
	{
		private NullableInt32 securityAttribute_groups_ctp_id;
		private NullableInt32 securityAttribute_groups_id;
		private NullableInt32 corpTaskAccessProfile_id;

		public SecurityAttribute_Groups_CTP()
		{
		}

		public NullableInt32 SecurityAttribute_Groups_CTP_id
		{
			set { securityAttribute_groups_ctp_id = value; }
			get { return securityAttribute_groups_ctp_id; }
		}

		public NullableInt32 SecurityAttribute_Groups_id
		{
			set { securityAttribute_groups_id = value; }
			get { return securityAttribute_groups_id; }
		}

		public NullableInt32 CorpTaskAccessProfile_id
		{
			set { corpTaskAccessProfile_id = value; }
			get { return corpTaskAccessProfile_id; }
		}

		/// <summary>
		/// Unlike most items here, all three keys are read without a Contains check. A null string
		/// converts to 0 rather than Null, and a non-string value fails the cast.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();

			securityAttribute_groups_ctp_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_GROUPS_CTP_ID"]);
			corpTaskAccessProfile_id = Convert.ToInt32((string)values["CORPTASKACCESSPROFILE_ID"]);
			securityAttribute_groups_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_GROUPS_ID"]);
		}
	}
}
