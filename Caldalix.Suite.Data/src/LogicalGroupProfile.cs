/*
 * Holds a security profile: its id, description, security attribute id and a nested
 * SecurityAttribute, plus a Details binding list that only its setter fills. InternalInit reads
 * each key only when it is present, so a missing key leaves that field untouched. The
 * SecurityAttribute is built from an embedded XML node through XmlTraverser.
 * SecurityAttribute_DisplayValue passes through the nested object's DisplayAs.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// This object represents a security profile that would not be modified by data 
	/// flowing over the network, but rather by the suite of tools that interact with
	/// administrators and such
	/// </summary>
	public class LogicalGroupProfile : DataItem
	{
		#region private attributes
		private NullableInt32 logicalGroupProfile_id;
		private NullableString name;
		private NullableString description;
		private IExtBindingList details;
		private NullableInt32 securityAttribute_id;
		private NullableString securityAttribute_description;
		private SecurityAttribute securityAttribute;

		#endregion
		#region constructors

		public LogicalGroupProfile()
		{
		}
			
		#endregion

		#region public properties

		public NullableInt32 LogicalGroupProfile_id
		{
			get
			{
				return logicalGroupProfile_id;
			}
			set
			{
				logicalGroupProfile_id = value;
			}
		}

		public NullableString Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public NullableInt32 SecurityAttribute_id
		{
			get
			{
				return securityAttribute_id;
			}
			set
			{
				securityAttribute_id = value;
			}
		}

		public NullableString SecurityAttribute_description
		{
			get
			{
				return securityAttribute_description;
			}
			set
			{
				securityAttribute_description = value;
			}
		}

		public SecurityAttribute SecurityAttribute
		{
			get
			{
				return securityAttribute;
			}
			set
			{
				securityAttribute = value;
			}
		}

		public NullableString SecurityAttribute_DisplayValue
		{
			get
			{
				// Returns Null when no attribute was loaded, whereas the LogicalGroupAccess
				// wrappers return an empty string in that case.
				if (this.securityAttribute == null)
					return NullableString.Null;
				else
					return securityAttribute.DisplayAs;
			}
		}

		/// <summary>
		/// a collection of access levels in the profile..(might be an inappropriate name)
		/// </summary>
		public IExtBindingList Details
		{
			get
			{
				return details;
			}
			set
			{
				details = value;
			}
		}

		#endregion

		protected override void InternalInit()
		{
			base.InternalInit();
			
			// Values are cast to string before conversion, so each one must arrive as text.
			if (values.Contains("LOGICALGROUPPROFILE_ID"))
				this.logicalGroupProfile_id = (NullableInt32)Convert.ToInt32((string)values["LOGICALGROUPPROFILE_ID"]);
			
			if (values.Contains("SECURITYATTRIBUTE_ID"))
				this.securityAttribute_id = (NullableInt32)Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);

			if (values.Contains("DESCRIPTION"))
				this.description = (NullableString)(string)values["DESCRIPTION"];

			// This is filled only from the nested node; SecurityAttribute_description is not set
			// on this path.
			if (values.Contains("SECURITYATTRIBUTE"))
			{
				XmlNode xn = (XmlNode)values["SECURITYATTRIBUTE"];
				XmlTraverser x = new XmlTraverser();
				x.XDocument = xn.OwnerDocument;
				IDictionary res = x.Get(xn);

				securityAttribute = new SecurityAttribute();
				securityAttribute.Init(res);
			}
		}
	}
}
