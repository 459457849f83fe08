using System;
using System.Xml.XPath;
using System.Windows.Forms;
using System.ComponentModel;

using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary description for EventConstants.
	/// </summary>
	public class EventConstants
	{
		// subscribers also defined in LogicalGroupClasses

		/// <summary>
		/// When the membership in a Group of Users changes ( user may have moved Users from one secuirty group to another
		/// user may have add Users from ldap groups)
		/// but the actual membership of a Group have not been changed yet.
		/// </summary>
		/// <remarks>This event is published by ucUserMembershipMaintenance.</remarks>
		//subscribers: ucUserCollector, ucSecurityAttributeMaintenance, ucUserMembershipMaintenance, ucVisuallyBuildMembershipMaintenance
		public const string user_membership_changed = "user_membership_changed";

		/// <summary>
		/// When the basic User properties have changed, but user has not taken action to save these changes yet.
		/// </summary>
		/// <remarks>This event is published by ucAccessProfileMaintenance.</remarks>
		public const string user_baseinfo_changed = "user_baseinfo_changed";

		/// <summary>
		/// When the security attributes of the user have change, but
		/// the actual changes have not be to stored yet.
		/// </summary>
		/// <remarks>Published by the ucPropertyMaintenance</remarks>
		///<remarks>Subscribers: ucUserCollector and ucAccessProfileMaintenance</remarks>
		public const string user_securityattributes_changed = "user_securityattributes_changed";

		/// <summary>
		/// When the membership in a Group of Users changes ( user may have moved Users from one secuirty group to another
		/// user may have add Users from ldap groups)
		/// but the actual membership of a Group have not been changed yet.
		/// </summary>
		/// <remarks>This event is published by ucGroupMembershipMaintenance.</remarks>
		public const string group_membership_changed = "group_membership_changed";

		/// <summary>
		/// When the Group basic Group properties have changed, but user has not taken action to save these changes yet.
		/// </summary>
		/// <remarks>This event is published by ucGroupProfileMaintenance.</remarks>
		public const string group_baseinfo_changed = "group_baseinfo_changed";

		/// <summary>
		/// When the security attributes of the user have change, but
		/// the actual changes have not be to stored yet.
		/// </summary>
		/// <remarks>Published by the ucPropertyMaintenance</remarks>
		///<remarks>Subscribers: ucGroupCollector and ucGroupProfileMaintenance</remarks>
		public const string group_securityattributes_changed = "group_securityattributes_changed";

		/// <summary>
		/// When the viewable attributes (displayed on a Users Profile and in Users search results) of a Group have change, but
		/// the actual changes have not be to stored yet.
		/// </summary>
		/// <remarks>Published by the ucProfilePropertiesMaintenance</remarks>
		///<remarks>Subscribers: ucGroupCollector</remarks>
		public const string group_viewprofile_changed = "group_viewprofile_changed";

		// Acouunt and AccoutAttributes
		/// <summary>
		/// When the associates between Accounts and Security Attributes have changed.
		/// </summary>
		/// <remarks>This event is published by ucAccountAttributeMaintenance.</remarks>
		///<remarks>Subscribers: ucAccountCollector, ucPropertyMaintenance, ucPlanbusidataProperties</remarks>
		public const string account_attribute_association_changed = "account_attribute_association_changed";


		// profile properties collector
		/// <summary>Changed to properties when they will show up in profiles</summary>
		public const string profile_properties_changed = "profile_properties_changed";


		// logicla group
		public const string logicalgroup_changed = "logicalgroup_changed";

		/// <summary>When group of user's homepage is changed</summary>
		// Subscriber: ucProfileview
		public const string homepagelockdown_changed = "homepagelockdown_changed";

		/// <summary>When Worldviewsite changed.</summary>
		public const string worldviewsite_changed = "worldviewsite_changed";
	}

	/// <summary>
	/// Summary description for CumulativeAccessCalculatorEventArgs.
	/// </summary>
	public class CumulativeAccessCalculatorEventArgs : EventArgs
	{
		/// <summary>
		/// The access level is kept as text and holds null until it is set; nothing here parses or
		/// checks its format.
		/// </summary>
		private string cumulativeAccessLevel;

		public string CumulativeAccessLevel
		{
			get { return cumulativeAccessLevel; }
			set { cumulativeAccessLevel = value; }
		}
		/// <summary>
		/// Constructor for CumulativeAccessCalculatorEventArgs.
		/// </summary>
		public CumulativeAccessCalculatorEventArgs() 
		{
		}
	}

	/// <summary>
	/// Pairs the access profile with the table access entry that is now selected. Both properties
	/// are settable and may be null, for example when nothing is selected.
	/// </summary>
	public class TableSelectionChangedEventArgs : EventArgs
	{
		private DatabaseAccessProfile profile;
		private TableAccess currentTableAccess;

		public DatabaseAccessProfile Profile
		{
			get { return profile; }
			set { profile = value; }
		}

		public TableAccess CurrentTableAccess
		{
			get { return currentTableAccess; }
			set { currentTableAccess = value; }
		}
	}

	/// <summary>
	/// Carries the list of profiles that listeners should rebind to. It is left null until the
	/// raiser sets it, so handlers should check it before binding.
	/// </summary>
	public class RefreshProfilesEventArgs : EventArgs
	{
		private IBindingList profiles;

		public IBindingList Profiles
		{
			get { return profiles; }
			set { profiles = value; }
		}
	}

	/// <summary>
	/// Handlers fill in ConfigComplete and Data so the raiser can read the result once the event
	/// returns. ConfigComplete starts as false until a handler sets it.
	/// </summary>
	public class QueryConfigCompleteEventArgs : EventArgs 
	{
		private bool configComplete;

		/// <summary>
		/// Kept as object so any handler can return a result of its own type; readers must cast it.
		/// </summary>
		private object data;

		public bool ConfigComplete 
		{
			get 
			{
				return configComplete;
			}
			set 
			{
				configComplete = value;
			}
		}

		public object Data 
		{
			get 
			{
				return data;
			}
			set 
			{
				data = value;
			}
		}

	}

	/// <summary>
	/// Carries the newly created security attribute. The field is readonly and set only by the
	/// constructor, which does not check it for null.
	/// </summary>
	public class NewSecurityAttributeEventArgs : NewEventArgs
	{
		public readonly SecurityAttribute SecurityAttribute;

		public NewSecurityAttributeEventArgs(SecurityAttribute securityAttribute)
		{
			this.SecurityAttribute = securityAttribute;
		}
	}

	public class SelectCarryEventArgs : EventArgs
	{

		/// <summary>
		/// Readonly fields are fixed in the constructor, so one instance can be passed to every
		/// subscriber without any of them changing what the others see.
		/// </summary>
		public readonly NullableInt32 DatabaseAccessProfile_id;

		public readonly DataItem Data;

		public readonly NullableString TableName;

		public readonly object Value;

		/// <summary>
		/// Tablename, profile id and value must be supplied; data is not checked, so subscribers
		/// must allow it to be null. Validation runs before any field is set, so a failed check
		/// leaves no partly built instance behind.
		/// </summary>
		public SelectCarryEventArgs(NullableString tableName, NullableInt32 databaseAccessProfile_id, object value, DataItem data)
		{
			Exceptions.ThrowIfNull(tableName, "tableName");
			Exceptions.ThrowIfNull(databaseAccessProfile_id, "databaseAccessProfile_id");
			Exceptions.ThrowIfNull(value, "value");

			this.TableName = tableName;
			this.Value = value;
			this.DatabaseAccessProfile_id = databaseAccessProfile_id;
			this.Data = data;
		}
	}
}
