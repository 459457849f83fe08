/*
 * Holds one output access profile with its description, security attribute and detail list.
 * InternalInit reads the id, the security attribute id and the description from the inherited
 * values dictionary. It builds a nested SecurityAttribute from the XmlNode under
 * SECURITYATTRIBUTE, and SecurityAttribute_DisplayValue reads that object's DisplayAs.
 */
using System;
using System.Collections;
using System.Xml;



using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for OutputAccessProfile
	/// </summary>
	public class OutputAccessProfile : DataItem
	{
		private NullableInt32 outputAccessProfile_id;
		private NullableString name;
		private NullableString description;

        /// <summary>
        /// Set only through the Details property; InternalInit does not load it.
        /// </summary>
        private IExtBindingList details;
        private NullableInt32 securityAttribute_id;

        private SecurityAttribute securityAttribute;
		
		public OutputAccessProfile() : base()
		{			
		}		
		
		public NullableInt32 OutputAccessProfile_id
		{
			get { return outputAccessProfile_id; }
			set{ outputAccessProfile_id = value;}
		}      
     
		public NullableString Description
		{
			get { return description; }
			set{ description = value;}
		}

        public NullableInt32 SecurityAttribute_id
        {
            get { return securityAttribute_id; }
            set { securityAttribute_id = value;}
        }

        public SecurityAttribute SecurityAttribute
        {
            get { return securityAttribute; }
            set { securityAttribute = value;}
        }

        public NullableString SecurityAttribute_DisplayValue
        {
            get
            {
                // Returns NullableString.Null when no attribute is loaded, unlike the
                // pass-throughs in OutputAccess, which return an empty string.
                if(securityAttribute == null) return NullableString.Null;
                return securityAttribute.DisplayAs;
            }
        }


        public IExtBindingList Details
        {
            get { return details; }
            set { details = value; }
        }

        //______________________________________________________________
        // Load

        protected override void InternalInit()
        {
            base.InternalInit();
            

            // Fields change only when their key is present, so absent keys keep earlier values;
            // the name field has no key here and no property.
            if (values.Contains("OUTPUTACCESSPROFILE_ID")) outputAccessProfile_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUTACCESSPROFILE_ID"]);
            if (values.Contains("SECURITYATTRIBUTE_ID")) securityAttribute_id = (NullableInt32)Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);


            if (values.Contains("DESCRIPTION")) description = (NullableString)(string)values["DESCRIPTION"];

            // The SECURITYATTRIBUTE value must be an XmlNode; its owner document backs the
            // traverser that builds the dictionary for SecurityAttribute.Init.
            if(values.Contains("SECURITYATTRIBUTE"))
            {
                XmlNode node = (XmlNode)values["SECURITYATTRIBUTE"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary values2 = traverser.Get(node);
                securityAttribute = new SecurityAttribute();
                securityAttribute.Init(values2);
            }
        }

	}
}
