/*
 * Data item linking a security attribute group to a widget access profile. InternalInit runs the
 * base step and then reads the three IDs from the values dictionary.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SecurityAttribute_Groups_WP.
	/// </summary>
	public class SecurityAttribute_Groups_WP:  DataItem
	{
		private NullableInt32 securityAttribute_groups_wp_id;
		private NullableInt32 securityAttribute_groups_id;
		private NullableInt32 widgetAccessProfile_id;
		#region Constructor
		public SecurityAttribute_Groups_WP()
		{
		}
		#endregion
   
		#region Properties
		public NullableInt32 SecurityAttribute_Groups_WP_id{get{return securityAttribute_groups_wp_id;} set{securityAttribute_groups_wp_id = value;}}
		public NullableInt32 SecurityAttribute_Groups_id{get{return securityAttribute_groups_id;} set{securityAttribute_groups_id = value;}}
		public NullableInt32 WidgetAccessProfile_id{get{return widgetAccessProfile_id;} set{widgetAccessProfile_id = value;}}
		#endregion
        
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
			base.InternalInit();

			// No key is checked with Contains: each value is cast to string and converted
			// directly, so a non-string value throws, and a null value becomes 0 through
			// Convert.ToInt32.
			securityAttribute_groups_wp_id = (NullableInt32) Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_WP_ID"]);
			widgetAccessProfile_id = (NullableInt32) Convert.ToInt32((string) values["WIDGETACCESSPROFILE_ID"]);
			securityAttribute_groups_id = (NullableInt32) Convert.ToInt32((string) values["SECURITYATTRIBUTE_GROUPS_ID"]);
		}
		#endregion
	}
}
