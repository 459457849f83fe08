/*
 * Data item linking a security attribute user entry to a widget access profile. InternalInit runs
 * the base step first and then reads the three IDs from the values dictionary.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Users_WP.
	/// </summary>
	public class SecurityAttribute_Users_WP:  DataItem
	{
		private NullableInt32 securityAttribute_users_wp_id;
		private NullableInt32 securityAttribute_users_id;
		private NullableInt32 widgetAccessProfile_id;
		#region Constructor
		public SecurityAttribute_Users_WP()
		{
		}
		#endregion
   
		#region Properties
		public NullableInt32 SecurityAttribute_Users_WP_id{get{return securityAttribute_users_wp_id;} set{securityAttribute_users_wp_id = value;}}
		public NullableInt32 SecurityAttribute_Users_id{get{return securityAttribute_users_id;} set{securityAttribute_users_id = value;}}
		public NullableInt32 WidgetAccessProfile_id{get{return widgetAccessProfile_id;} set{widgetAccessProfile_id = value;}}
		#endregion
        
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
			base.InternalInit();

			// None of the three keys is checked first; a null value converts to 0, and a value
			// that isn't a string makes the cast throw.
			securityAttribute_users_wp_id = (NullableInt32) Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_WP_ID"]);
			widgetAccessProfile_id = (NullableInt32) Convert.ToInt32((string) values["WIDGETACCESSPROFILE_ID"]);
			securityAttribute_users_id = (NullableInt32) Convert.ToInt32((string) values["SECURITYATTRIBUTE_USERS_ID"]);
		}
		#endregion
	}
}
