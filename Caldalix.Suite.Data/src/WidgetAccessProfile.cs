/*
 * Data item for a widget access profile, holding an ID, a description, a security attribute and a
 * details list. InternalInit fills the ID and description from the values dictionary; when a
 * SECURITYATTRIBUTE XML node is present, it builds a SecurityAttribute from that node through
 * XmlTraverser. SecurityAttribute_DisplayValue then exposes that object's DisplayAs text.
 */
using System;
using System.Collections;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using System.Xml;
using System.Collections.Generic; 
using NullableTypes;
 
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for WidgetAccessProfile.
	/// </summary>
	public class WidgetAccessProfile: DataItem
	{
		private NullableInt32 widgetAccessProfile_id;
		private NullableString name;
		private NullableString description;
		/// <summary>
		/// Details is set only through its property; InternalInit leaves it alone.
		/// </summary>
		private IExtBindingList details;
		private NullableInt32 securityAttribute_id;
		private SecurityAttribute securityAttribute;
  
		#region Constructor
		public WidgetAccessProfile()
		{
		}
		#endregion
   
		#region Properties
		public NullableInt32 WidgetAccessProfile_id{get{return widgetAccessProfile_id;} set{widgetAccessProfile_id = value;}}
		public NullableString Description{get{return description;} set{description = value;}}
		public NullableInt32 SecurityAttribute_id{get{return securityAttribute_id;} set{securityAttribute_id = value;}}
		public SecurityAttribute SecurityAttribute{get{return securityAttribute;} set{securityAttribute = value;}}
		public NullableString SecurityAttribute_DisplayValue
		{
			get
			{
				// With no attribute loaded, this gives the null value rather than empty text.
				if (securityAttribute == null)
					return NullableString.Null;
				
				return securityAttribute.DisplayAs;
			}
		}
		public IExtBindingList Details{get{return details;} set{details = value;}}
		#endregion
        
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
			base.InternalInit();

			if(values.Contains("WIDGETACCESSPROFILE_ID"))
				widgetAccessProfile_id = Convert.ToInt32((string) values["WIDGETACCESSPROFILE_ID"]);
			if (values.Contains("SECURITYATTRIBUTE_ID"))
				securityAttribute_id = Convert.ToInt32((string) values["SECURITYATTRIBUTE_ID"]);
			if (values.Contains("DESCRIPTION"))
				description = (string) values["DESCRIPTION"];
			if (values.Contains("SECURITYATTRIBUTE"))
			{
				XmlNode node = (XmlNode) values["SECURITYATTRIBUTE"];
				Caldalix.XmlTraverser xmlTraverser = new Caldalix.XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary iDictionary = xmlTraverser.Get(node);
				// A fresh SecurityAttribute replaces any earlier one whenever the node is present;
				// without the node, the existing one stays.
				securityAttribute = new SecurityAttribute();
				securityAttribute.Init(iDictionary);
			}
		}
		#endregion
	}
}
