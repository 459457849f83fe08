/*
 * Holds one link between a user and a security attribute with three access levels: an inherited
 * level with its explanation, an override level and a cumulative level. InternalInit reads the ids
 * and levels from the values dictionary, then builds the nested User and SecurityAttribute from
 * XML nodes under the USER and SECURITYATTRIBUTE keys when they are present. Description and Image
 * read through to the nested SecurityAttribute. The IAccountSecurityAttribute members treat the
 * user as the account, so user and group links can be handled through one interface.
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
	/// Summary description for SecurityAttribute_Users.
	/// </summary>
	public class SecurityAttribute_Users : DataItem, IAccountSecurityAttribute, IUserAccessLevel
	{
		NullableInt32 securityAttribute_users_id;
		NullableInt32 user_id;
		NullableInt32 securityAttribute_id;

		NullableString inheritedAccessLevel;
		NullableString overrideAccessLevel;
		NullableString cumulativeAccessLevel;
		NullableString inheritedAccessLevelExplanation;

		User user;


		SecurityAttribute securityAttribute;
		DataItem profile = null;

		AssociatedWithProfile hasProfileAssociation = AssociatedWithProfile.unknown;

		public SecurityAttribute_Users()
		{
		}
 
		public NullableInt32 SecurityAttribute_Users_id
		{
			get { return securityAttribute_users_id; }
			set { securityAttribute_users_id = value; }
		}  	
		public NullableInt32 User_id
		{
			get { return user_id; }
			set { user_id = value; }
		}  		
		public NullableInt32 SecurityAttribute_id
		{
			get { return securityAttribute_id; }
			set { securityAttribute_id = value; }
		}  		
		/// <summary>
		/// Read-only: the inherited level and its explanation change only when InternalInit runs
		/// again.
		/// </summary>
		public NullableString InheritedAccessLevel
		{
			get { return inheritedAccessLevel; }
		}  		
		public NullableString OverrideAccessLevel
		{
			get { return overrideAccessLevel; }
			set { overrideAccessLevel =  value; }
		}  		
		public string OverrideAccessLevelStr
		{
			get
			{
				if (!overrideAccessLevel.IsNull)
				return overrideAccessLevel.Value;
				return "";
			}
			set
			{
				overrideAccessLevel =(NullableString) value;
			}
		}  		
		public NullableString CumulativeAccessLevel
		{
			get { return cumulativeAccessLevel; }
			set { cumulativeAccessLevel =  value; }
		}  		
		public NullableString InheritedAccessLevelExplanation
		{
			get { return inheritedAccessLevelExplanation; }
		}  		
		/// <summary>
		/// The AccessLevel seen through IUserAccessLevel is the override level, so writing it also
		/// changes OverrideAccessLevel.
		/// </summary>
		public NullableString AccessLevel
		{
			get { return overrideAccessLevel; }
			set { overrideAccessLevel = value; }
		}  

		public User User
		{
			get 
			{
				return user;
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
		/// Builds a new Bitmap from the embedded toggle.jpg resource on every read.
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


			// A null id string converts to 0 through Convert.ToInt32.
			securityAttribute_users_id  = Convert.ToInt32((string)values["SECURITYATTRIBUTE_USERS_ID"]);
			securityAttribute_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);
			user_id = Convert.ToInt32((string)values["USER_ID"]);

			// Unlike the group link, no default is put in here, so any of the four levels may stay
			// null.
			inheritedAccessLevel = (string)values["INHERITEDACCESSLEVEL"];
			overrideAccessLevel = (string)values["OVERRIDEACCESSLEVEL"];

			cumulativeAccessLevel = (string)values["CUMULATIVEACCESSLEVEL"];

			inheritedAccessLevelExplanation = (string)values["INHERITEDACCESSLEVELEXPLANATION"];




			// Without a USER node, User stays null and AccountDescription returns an empty string.
			if (values.Contains("USER"))
			{
				XmlNode node = (XmlNode)values["USER"];

				Caldalix.XmlTraverser xt =  new 	Caldalix.XmlTraverser();
				xt.XDocument = node.OwnerDocument;

				IDictionary nodeValues = xt.Get(node);
				user = new User();
				user.Init(nodeValues);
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

		public NullableInt32 SecurityAttribute_Account_id
		{
			get	{ return this.securityAttribute_users_id; }
			set { this.securityAttribute_users_id = value; }
		}


		public NullableInt32 Account_id
		{
			get	{ return this.user_id;}
		}
		
		/// <summary>
		/// The account description is the user's name, where the group link uses the group's
		/// description.
		/// </summary>
		public NullableString AccountDescription
		{
			get
			{
				if (this.user != null)
					return this.user.UserName;

				return (NullableString) "";
			}
		}

		public AssociatedWithProfile HasProfileAssociation
		{
			get{return this.hasProfileAssociation;}
			set{this.hasProfileAssociation = value;}
		}
		#endregion

		#region IAccountSecurityAttribute Members


		/// <summary>
		/// Returns the link's attribute id, the same value as SecurityAttribute_id.
		/// </summary>
		public NullableInt32 Attribute_id
		{
			get
			{
				return this.securityAttribute_id;
			}
		}

		#endregion
	}
}
