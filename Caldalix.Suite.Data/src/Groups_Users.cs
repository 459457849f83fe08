/*
 * Turns one user-to-group membership row into an object that holds three ids and, when present,
 * nested User and Group objects. InternalInit reads the inherited values dictionary. Each embedded
 * USER or GROUPS XML node is turned into a dictionary by an XmlTraverser and then handed to the
 * nested object's Init. GroupDescription, UserName and ToString read through those nested objects
 * for display.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class Groups_Users : DataItem
	{
		#region private attributes
		private NullableInt32 groups_users_id;
		private NullableInt32 user_id;
		private NullableInt32 groups_id;
		private User user;
		private Group groups;
		#endregion

		#region constructors

		public Groups_Users()
		{
		}
		#endregion
		
		#region public properties
		
		public NullableInt32 Groups_Users_id
		{
			get
			{
				return groups_users_id;
			}
			set
			{
				groups_users_id = value;
			}
		}

		public NullableInt32 User_id
		{
			get
			{
				return user_id;
			}
			set
			{
				user_id = value;
			}
		}

		public NullableInt32 Groups_id
		{
			get
			{
				return groups_id;
			}
			set
			{
				groups_id = value;
			}
		}

		public User User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		public Group Group
		{
			get
			{
				return groups;
			}
			set
			{
				groups = value;
			}
		}
        
		#endregion

		#region wrap properties for explicit columns in other related tables 
		
		public NullableString GroupDescription
		{
			get
			{
				// Falls back to the default NullableString instead of dereferencing a missing
				// Group, so a bound column can still be read when no GROUPS node was supplied.
				return groups == null ? default(NullableString) :
					groups.Description;
			}
		}

		public NullableString UserName
		{
			get
			{
				return user == null ? default(NullableString) :
					user.UserName;
			}
		}
		#endregion

		protected override void InternalInit()
		{
			base.InternalInit();

			// Each key is checked first because Convert.ToInt32 on a null string returns 0, so an
			// absent id would silently become 0 instead of keeping its previous value.
			if (values.Contains("GROUPS_USERS_ID"))
				groups_users_id = (NullableInt32)Convert.ToInt32((string)values["GROUPS_USERS_ID"]);
			if (values.Contains("USER_ID"))
				user_id = (NullableInt32)Convert.ToInt32((string)values["USER_ID"]);
			if (values.Contains("GROUPS_ID"))
				groups_id = (NullableInt32)Convert.ToInt32((string)values["GROUPS_ID"]);

			if (values.Contains("USER"))
			{
				XmlNode xn = (XmlNode)values["USER"];
				XmlTraverser x = new XmlTraverser();
				// The traverser is pointed at the node's own document so that Get can read that
				// node; the dictionary it returns is what User.Init expects.
				x.XDocument = xn.OwnerDocument;
				IDictionary res = x.Get(xn);

				user = new User();
				user.Init(res);
			}

			if (values.Contains("GROUPS"))
			{
				XmlNode xn = (XmlNode)values["GROUPS"];
				XmlTraverser x = new XmlTraverser();
				x.XDocument = xn.OwnerDocument;
				IDictionary res = x.Get(xn);

				groups = new Group();
				groups.Init(res);
			}
		}

        public override string ToString()
        {
            // Goes through UserName, which yields the default value when no User was loaded.
            return this.UserName.ToString();
        }

	}
}
