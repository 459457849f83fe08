/*
 * Holds an edit-rights profile: an id, a description, a security attribute id, a nested
 * SecurityAttribute, and a Details binding list. InternalInit fills the ids and the description
 * from string values. It builds the nested SecurityAttribute from an XML node by converting that
 * node into its own values dictionary. The display properties read through that nested object, and
 * Details is set only through its property.
 */
using System;
using System.Collections;
using System.Xml;

using Caldalix;				// EntityManager, DataItem, IExtBindingList

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Description for LimitedEditRightsProfile
	/// </summary>
	public class LimitedEditRightsProfile : DataItem
	{
		private NullableTypes.NullableInt32		limitedEditRightsProfile_id;
		private NullableTypes.NullableString	name;
		private NullableTypes.NullableString	description;
 		private IExtBindingList                 details;
		private NullableTypes.NullableInt32		securityAttribute_id;

        // Display values
        private NullableTypes.NullableString    securityAttribute_description;

		// Collection items
        private SecurityAttribute               securityAttribute;

		/// <summary>
		/// Constructor.
		/// </summary>
		public LimitedEditRightsProfile():base()
		{

		}

		public NullableTypes.NullableInt32 LimitedEditRightsProfile_id
		{
			get { return this.limitedEditRightsProfile_id; }
			set { this.limitedEditRightsProfile_id = value; }
		}

		public NullableTypes.NullableString Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public NullableTypes.NullableInt32 SecurityAttribute_id
		{
			get { return this.securityAttribute_id; }
			set { this.securityAttribute_id = value; }
		}

		/// <summary>
		/// InternalInit never sets this field; it changes only through this setter.
		/// </summary>
		public NullableTypes.NullableString SecurityAttribute_description
		{
			get { return this.securityAttribute_description; }
			set { this.securityAttribute_description = value; }
		}

		public SecurityAttribute SecurityAttribute
		{
			get { return this.securityAttribute; }
			set { this.securityAttribute = value; }
		}

		/// <summary>
		/// Returns Null when no nested SecurityAttribute exists; otherwise it returns that object's
		/// DisplayAs.
		/// </summary>
		public NullableTypes.NullableString SecurityAttribute_DisplayValue
		{
			get 
			{ 
				if (this.securityAttribute == null) return NullableTypes.NullableString.Null;

				return this.securityAttribute.DisplayAs; 
			}
		}
        
		/// <summary>
		/// InternalInit does not fill this list, so it stays null until a caller assigns it.
		/// </summary>
		public IExtBindingList Details
		{
			get { return this.details; }
			set { this.details = value; }
		}

		protected override void InternalInit()
		{
			// The base class initializes first. Each field below changes only when its key is
			// present.
			base.InternalInit();

			if (values.Contains("LIMITEDEDITRIGHTSPROFILE_ID"))
            {
				this.limitedEditRightsProfile_id = (NullableTypes.NullableInt32) Convert.ToInt32((String)values["LIMITEDEDITRIGHTSPROFILE_ID"]);
            }

			if (values.Contains("SECURITYATTRIBUTE_ID"))
            {
				this.securityAttribute_id = (NullableTypes.NullableInt32) Convert.ToInt32((String)values["SECURITYATTRIBUTE_ID"]);
            }
            
			if (values.Contains("DESCRIPTION"))
			{
				this.description = (NullableTypes.NullableString)(string)values["DESCRIPTION"];
            }
            
			if (values.Contains("SECURITYATTRIBUTE"))
			{
				// The SECURITYATTRIBUTE value must be an XmlNode, not a string.
				XmlNode securityAttributeNode = (XmlNode) values["SECURITYATTRIBUTE"];

                XmlTraverser xmlTraverser = new XmlTraverser();
					
                // The traverser is given the node's owner document. Get then turns the node into a
                // values dictionary for the nested object's Init.
                xmlTraverser.XDocument = securityAttributeNode.OwnerDocument;
                IDictionary securityAttributeDictionary = xmlTraverser.Get(securityAttributeNode);
					
                // A new instance replaces any SecurityAttribute assigned earlier.
                this.securityAttribute = new SecurityAttribute();
				this.securityAttribute.Init(securityAttributeDictionary);
			}
        }
	}	
}    
