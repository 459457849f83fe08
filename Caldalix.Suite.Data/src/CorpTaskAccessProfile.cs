/*
 * Holds a corporate task access profile and its optional security attribute. InternalInit reads
 * the profile id, the security attribute id and the description. If a nested SECURITYATTRIBUTE XML
 * node is present, it flattens that node into a dictionary and initialises a SecurityAttribute
 * from it. The display-value property forwards to that attribute. Details is a binding list that
 * callers assign.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class CorpTaskAccessProfile : DataItem
	{
		private NullableInt32 corpTaskAccessProfile_id;
		/// <summary>
		/// Has no property and is not read from values, so it stays at its default.
		/// </summary>
		private NullableString name;
		private NullableString description;
		private IExtBindingList details;

		private NullableInt32 securityAttribute_id;
		private SecurityAttribute securityAttribute;

		public CorpTaskAccessProfile()
		{
		}

		public NullableInt32 CorpTaskAccessProfile_id
		{
			set { corpTaskAccessProfile_id = value; }
			get { return corpTaskAccessProfile_id; }
		}

		public NullableString Description
		{
			set { description = value; }
			get { return description; }
		}

		public NullableInt32 SecurityAttribute_id
		{
			set { securityAttribute_id = value; }
			get { return securityAttribute_id; }
		}

		public SecurityAttribute SecurityAttribute
		{
			set { securityAttribute = value; }
			get { return securityAttribute; }
		}

		/// <summary>
		/// Returns NullableString.Null when no attribute is attached. This differs from
		/// CorpTaskAccess, which returns an empty string in the same case.
		/// </summary>
		public NullableString SecurityAttribute_DisplayValue
		{
			get
			{
				if(securityAttribute==null)
				{
					return NullableString.Null;
				}
				else
				{
					return securityAttribute.DisplayAs;
				}				
			}
		}

		public IExtBindingList Details
		{
			set { details = value; }
			get { return details; }
		}

		/// <summary>
		/// Each id is converted only when its key exists, so a missing key keeps the prior value. A
		/// present key with a null string still gives 0.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();

            if (values.Contains("CORPTASKACCESSPROFILE_ID"))
            {
                corpTaskAccessProfile_id = Convert.ToInt32((string)values["CORPTASKACCESSPROFILE_ID"]);
            }

            if (values.Contains("SECURITYATTRIBUTE_ID"))
            {
                securityAttribute_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);
            }

            if (values.Contains("DESCRIPTION"))
            {
                description = (string)values["DESCRIPTION"];
            }
			
			// XmlTraverser needs the owner document set before Get turns the node into the
			// dictionary that SecurityAttribute.Init reads.
			if(this.values.Contains("SECURITYATTRIBUTE"))
			{
				XmlNode saNode = (XmlNode)this.values["SECURITYATTRIBUTE"];
				XmlTraverser xmlTrav = new XmlTraverser();
				xmlTrav.XDocument=saNode.OwnerDocument;
				IDictionary dict = xmlTrav.Get(saNode);
				this.securityAttribute = new SecurityAttribute();
				this.securityAttribute.Init(dict);
			}
		}
	}
}
