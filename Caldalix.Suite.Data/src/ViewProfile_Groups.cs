/*
 * Links a view profile to a group, holding both IDs plus the related Group and ViewProfile.
 * InternalInit builds those objects through XmlTraverser when nested GROUPS or VIEWPROFILE nodes
 * are present.
 */
namespace Caldalix.Suite.Data
{
	using System;
	using System.Data.SqlTypes;
	using System.Collections;
	using System.Xml;
	using Caldalix;

	public class ViewProfile_Groups : DataItem 
	{

		private NullableTypes.NullableInt32 viewProfile_groups_id;
		private NullableTypes.NullableInt32 groups_id;
		private NullableTypes.NullableInt32 viewProfile_id;

		private Group groups;
		private ViewProfile viewProfile;
		public ViewProfile_Groups()
		{
		}
		public NullableTypes.NullableInt32 ViewProfile_Groups_id{get{return viewProfile_groups_id;}set{viewProfile_groups_id=value;}}
		public NullableTypes.NullableInt32 Groups_id{get{return groups_id;}set{groups_id=value;}}
		public NullableTypes.NullableInt32 ViewProfile_id{get{return viewProfile_id;}set{viewProfile_id = value;}}
		public Group Group{get{return groups;}set{groups=value;}}
		public ViewProfile ViewProfile{get{return viewProfile;}set{viewProfile=value;}}
		public NullableTypes.NullableString Description
		{
			get
			{
				// Unwraps the description so that a null value reads as "", and an absent
				// ViewProfile also gives "".
				if(viewProfile!=null)
					return viewProfile.Description.IsNull ? "" : viewProfile.Description.Value;
				return "";
			}
		}
		public NullableTypes.NullableString GroupDescription
		{
			get
			{
				// Returns the group's Description as is, or "" when no Group is set.
				if(groups!=null)
					return groups.Description;
				return "";
			}
		}

		protected override void InternalInit()
		{
			base.InternalInit();

			// The three IDs are read without Contains: a missing key reads as null for a Hashtable
			// and converts to 0, while non-numeric text throws FormatException.
			viewProfile_groups_id = Convert.ToInt32((string) values["VIEWPROFILE_GROUPS_ID"]);
			viewProfile_id = Convert.ToInt32((string) values["VIEWPROFILE_ID"]);
			groups_id = Convert.ToInt32((string) values["GROUPS_ID"]);
            
			if(values.Contains("GROUPS"))
			{
				XmlNode node = (XmlNode) values["GROUPS"];
				XmlTraverser xTrav = new XmlTraverser();
				xTrav.XDocument = node.OwnerDocument;
				IDictionary groupValues = xTrav.Get(node);

				// Replaces any Group set earlier through the Group property.
				groups = new Group();
				groups.Init(groupValues);
			}
			if(values.Contains("VIEWPROFILE"))
			{
				XmlNode node = (XmlNode) values["VIEWPROFILE"];
				XmlTraverser xTrav = new XmlTraverser();
				xTrav.XDocument = node.OwnerDocument;
				IDictionary viewProfileValues = xTrav.Get(node);

				viewProfile = new ViewProfile();
				viewProfile.Init(viewProfileValues);
			}
		}//InitInternal()
	}//EndClass
}//End Namespace
