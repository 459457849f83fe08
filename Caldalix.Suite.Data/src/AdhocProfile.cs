/*
 * Describes one custom field definition read from an XML profile node: its description, data type,
 * required flag and id. Init copies the DESCRIPTION, DATATYPE, USERFIELDPROFILEID and REQUIRED
 * attributes and then calls ExtInit, an empty hook for subclasses that want to read more from the
 * node. ComputeDataType maps the DATATYPE text onto an AdhocType value. Nothing here links a
 * profile to its AdhocItem objects; callers set AdhocItem.Profile themselves.
 */
using System;
using System.Xml;
using System.Collections;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class AdhocProfile
    {
        protected NullableInt32 profile_id;
        protected NullableString description;
        protected AdhocType adhocType;
        protected bool required;
        // for determining the type of profile from configuration type_cd can be used in addition to datatype
        protected string type_cd;
        
        protected System.Xml.XmlNode profileNode;
        // if it is a tickbox, then it contains an array of strings contianing the list of possible values
        protected IList stringLookups;

        public AdhocProfile()
		{
		}

		public NullableInt32 Profile_id
		{
			get { return profile_id;}
		}

		public NullableString Description
		{
			get { return description;}
		}

		public AdhocType AdhocType
		{
            get { return adhocType; }
		}

		public bool Required
		{
			get { return required;}
		}

        public string Type_cd
        {
            get { return type_cd; }
        }

        public IList StringLookups
        {
            get { return stringLookups; }
        }

        public XmlNode ProfileNode
        {
            get { return profileNode; }
        }

        /// <summary>
        /// A null node returns at once, leaving every field at its default and profileNode null.
        /// </summary>
        public void Init(XmlNode profileNode)
        {
            if(profileNode == null)
                return;
            this.profileNode = profileNode;
            
            this.description = XmlUtil.GetAttribute(profileNode, "DESCRIPTION");
            this.adhocType = ComputeDataType(XmlUtil.GetAttribute(profileNode, "DATATYPE"));
            profile_id = XmlUtil.GetNullableInt32Attribute(profileNode, "USERFIELDPROFILEID");
            required = XmlUtil.GetBoolAttribute(profileNode, "REQUIRED");
            ExtInit(profileNode);

        }

        protected virtual void ExtInit(XmlNode profileNode)
        {
        }

        /// <summary>
        /// Compares the lowered text with fixed names, so "Number" and "NUMBER" both give Number.
        /// Null or unknown text, such as "integer" or "string " with a trailing space, gives
        /// Unknown.
        /// </summary>
        protected AdhocType ComputeDataType(string typeStr)
        {
            if(typeStr == null)
                return AdhocType.Unknown;
                    
            if(typeStr.ToLower() == "string")
                return AdhocType.String;
            else if(typeStr.ToLower() == "number")
                return AdhocType.Number;
            else if(typeStr.ToLower() == "comment")
                return AdhocType.Comment;
            else if(typeStr.ToLower() == "logical")
                return AdhocType.Bool;
            else if(typeStr.ToLower() == "lookup")
                return AdhocType.StringLookup;
            else if(typeStr.ToLower() == "multi-select")
                return AdhocType.MultiSelect;
            else if(typeStr.ToLower() == "date/time")
                return AdhocType.Date;
            else 
                return AdhocType.Unknown;
        }


    }
}
