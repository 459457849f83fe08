/*
 * Holds one link between a group and a security attribute, with the group's access level for it.
 * InternalInit fills the ids and level from the values dictionary, then builds the nested Group
 * and SecurityAttribute from any XML nodes stored under the GROUPS and SECURITYATTRIBUTE keys.
 * Description and Image read through to the nested SecurityAttribute. The
 * IAccountSecurityAttribute members treat the group as the account.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Groups.
	/// </summary>
	public class SecurityAttribute_Groups : DataItem, IAccountSecurityAttribute, IGroupAccessLevel
	{
		NullableInt32 securityAttribute_groups_id;
		NullableInt32 groups_id;
		NullableInt32 securityAttribute_id;
		NullableString accessLevel;

		Group groups;
		SecurityAttribute securityAttribute;
		DataItem profile = null;

		AssociatedWithProfile hasProfileAssociation = AssociatedWithProfile.unknown;

		public SecurityAttribute_Groups()
		{
		}
 
		public NullableInt32 SecurityAttribute_Groups_id
		{
			get { return securityAttribute_groups_id; }
			set { securityAttribute_groups_id = value; }
		}  		
		public NullableInt32 Groups_id
		{
			get { return groups_id; }
			set { groups_id = value; }
		}  		
		public NullableInt32 SecurityAttribute_id
		{
			get { return securityAttribute_id; }
			set { securityAttribute_id = value; }
		}  		
		public NullableString AccessLevel
		{
			get { return accessLevel; }
			set { accessLevel =  value; }
		}  		
		/// <summary>
		/// String view of AccessLevel: a null level reads as an empty string, and the setter wraps
		/// any string back into a NullableString.
		/// </summary>
		public string AccessLevelStr
		{
			get
			{
				if (!accessLevel.IsNull)
					return accessLevel.Value;

				return "";
			}
			set
			{
				accessLevel =(NullableString) value;
			}
		}  


		public Group Group
		{
			get 
			{
				return groups;
			}
		}  

		public SecurityAttribute SecurityAttribute
		{
			get 
			{
				return securityAttribute;
			}
		}
		public NullableString Description
		{
			get 
			{
				if (securityAttribute != null)
					return securityAttribute.Description;

				return (NullableString)"";
			}
		}

		public Image Image
		{
			get
			{
				if (securityAttribute != null)
					return securityAttribute.Image;

				return null;
			}
		}

		/// <summary>
		/// Each read opens the embedded toggle.jpg resource and builds a new Bitmap from it.
		/// </summary>
		public Image ToggleImage
		{
			get 
			{ 
				Assembly assembly = Assembly.GetExecutingAssembly();
				return new Bitmap(assembly.GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg"));
			}
		}

		public DataItem Profile
		{
			get
			{
				return profile;
			}
			set
			{
				this.profile = value;
			}
		}

		protected override void InternalInit()
		{
			base.InternalInit();

			// Convert.ToInt32 turns a null string into 0, so a null id value ends up as 0.
			securityAttribute_groups_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_GROUPS_ID"]);
			securityAttribute_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);
			groups_id = Convert.ToInt32((string)values["GROUPS_ID"]);

			accessLevel = (string)values["ACCESSLEVEL"];
			// A null or empty level becomes "Unspecified", so right after InternalInit AccessLevel
			// always holds text.
			if (accessLevel.IsNull || accessLevel.IsEmpty)
			{
				accessLevel = (NullableString) "Unspecified";
			}

			// The node's owning document goes to the traverser before Get turns the node into the
			// dictionary that Group.Init reads; without this key Group stays null.
			if (values.Contains("GROUPS"))
			{
				XmlNode node = (XmlNode)values["GROUPS"];

				Caldalix.XmlTraverser xt =  new 	Caldalix.XmlTraverser();
				xt.XDocument = node.OwnerDocument;

				IDictionary nodeValues = xt.Get(node);
				groups = new Group();
				groups.Init(nodeValues);
			}

			if (values.Contains("SECURITYATTRIBUTE"))
			{
				XmlNode node = (XmlNode)values["SECURITYATTRIBUTE"];

				Caldalix.XmlTraverser xt =  new 	Caldalix.XmlTraverser();
				xt.XDocument = node.OwnerDocument;

				IDictionary nodeValues = xt.Get(node);
				securityAttribute = new SecurityAttribute();
				securityAttribute.Init(nodeValues);
			}
		}

		#region IAccountSecurityAttribute Members

		/// <summary>
		/// For a group link the account is the group, so the account id is the group id.
		/// </summary>
		public NullableInt32 Account_id
		{
			get	{ return this.groups_id;}
		}

		public NullableInt32 SecurityAttribute_Account_id
		{
			get	{ return this.securityAttribute_groups_id; }
			set { this.securityAttribute_groups_id = value; }
		}

		/// <summary>
		/// Returns an empty string when no GROUPS node was loaded.
		/// </summary>
		public NullableString AccountDescription
		{
			get
			{
				if (this.groups != null)
						return this.groups.Description;

				return (NullableString) "";
			}
		}

		public AssociatedWithProfile HasProfileAssociation
		{
			get{return this.hasProfileAssociation;}
			set{this.hasProfileAssociation = value;}
		}
		#endregion
	}
}
