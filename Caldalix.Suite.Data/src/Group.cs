using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using NullableTypes;
using Caldalix.Suite;
using System.ComponentModel;
using System.Security.Policy;
using System.Text.RegularExpressions;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Group fills itself from server XML; besides its own columns it carries a template user,
	/// which is not a member but is used when members are assigned to the group.
	/// </summary>
	public class Group : DataItem
	{
		#region private attributes
		private NullableInt32 groups_id;
		private NullableString description;
		private User templateUser;
		private NullableInt32 templateUser_id;
		private NullableString templateUserDisplayName;
		private NullableInt32 templatePrecedence;
		private NullableString templateUserUserName;
		private NullableString templateUserLoginName;

		#endregion

        #region Constructors
        
		public Group()
		{
            
		}
		
		#endregion

		#region public properties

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

        // this is the id of the user who is the "template user". See the TemplateUser property.

		public NullableInt32 TemplateUser_Id
		{
			get
			{
				return templateUser_id;
			}
			set
			{
				templateUser_id = value;
			}
		}

        // the value here is the value of the template user id that is used for sorting the results that
        // get back after doing member assignment.

		public NullableInt32 TemplatePrecedence
		{
			get
			{
				return templatePrecedence;
			}
			set
			{
				templatePrecedence = value;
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

        [ExcludeFromSnapshotAttribute]
		public User TemplateUser
		{
			get
			{
				return templateUser;
			}
			set
			{
				templateUser = value;
			}
		}

        [ExcludeFromSnapshotAttribute]
		public NullableString TemplateUserUserName
		{
			get
			{
				return templateUserUserName;
			}
			set
			{
				templateUserUserName = value;
			}
		}

        [ExcludeFromSnapshotAttribute]
		public NullableString TemplateUserLoginName
		{
			get
			{
				return templateUserLoginName;
			}
			set
			{
				templateUserLoginName = value;
			}
		}


        [ExcludeFromSnapshotAttribute]
        public NullableString TemplateUserDisplayName
		{
			get
			{
                // With no template user loaded this returns an empty string rather than null, so
                // bound grids always get a value.
                if (templateUser != null)
                    return templateUser.DisplayName;
                else
                    return (NullableString)"";
			}
		}
        
		#endregion
	
		#region public methods
		
		public override void Init(IDictionary values)
		{
            base.Init(values);

            // A null or empty dictionary leaves every field at its previous value; base.Init has
            // already run.
            if (values == null || values.Count == 0)
                return;

			// A missing GROUPS_ID becomes -1, not null, so callers can tell "not supplied" from a
			// real id.
			groups_id = values.Contains("GROUPS_ID") ? new NullableInt32(Convert.ToInt32(values["GROUPS_ID"])) : new NullableInt32(-1);
			if (values.Contains("DESCRIPTION"))
                description = new NullableString((string)values["DESCRIPTION"]);

            //
            // 1. the template user_id, which defines a user who is not actually part of the group, but will be used
            //    when the user asks to assign members to this group. when this group is given as the destination
            //    group for an add of trades or a transfer, then all of the templates from the group members (there
            //    might be more than one group member) will be used to gather match records, and the result will
            //    sorted by which template user has the lowest precedence (with higher number -> lower precedence).
            //    
            // 2. as part of this we will create a User object to hold all the data related to this user.
            //
            // 3. the "xxxxUserName" properties are to support data binding to this table. they will be null
            //    when this object is used in other apps because the properties themselves are not a part of the
            //    save set when saving this object. such as for any property with ExcludeFromSnapshot as an
            //    attribute.
            //    
            //

            if (values.Contains("TEMPLATEUSER_ID"))
            {
                templateUser_id = new NullableInt32(Convert.ToInt32(values["TEMPLATEUSER_ID"]));
            }

            // The nested TEMPLATEUSER element is read through its own traverser on the same
            // document and turned into a full User.
            if (values.Contains("TEMPLATEUSER"))
            {
                XmlNode xn = (XmlNode)values["TEMPLATEUSER"];
                XmlTraverser x = new XmlTraverser();
                x.XDocument = xn.OwnerDocument;
                IDictionary res = x.Get(xn);

                templateUser = new User();
                templateUser.Init(res);
                // The login and user names are copied here because those properties are excluded
                // from the snapshot and would otherwise stay null for binding.
                this.TemplateUserLoginName = templateUser.LoginName;
                this.TemplateUserUserName = templateUser.UserName;
            }
		}
		#endregion
	}
}
