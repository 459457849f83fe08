/*
 * Data item for a stored dynamic filter. InternalInit copies the ID, description, key string,
 * change author and last-change time from the inherited values dictionary into nullable fields,
 * and any key absent from the dictionary leaves its field at its default.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;

using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for DynamicFilter.
	/// </summary>
	public class DynamicFilter: DataItem
	{
		private NullableInt32 dynamicFilter_ID;
		private NullableString description;
		private NullableString keyString;
		private NullableString changeBy;
		private NullableDateTime lastChange;

		#region Constructors
		public DynamicFilter()
		{
		}
		#endregion

		#region Properties
		public NullableInt32 DynamicFilter_ID{get{return dynamicFilter_ID;} set{dynamicFilter_ID = value;}}
		public NullableString Description{get{return description;} set{description = value;}}
		public NullableString KeyString{get{return keyString;} set{keyString = value;}} 
		public NullableString ChangeBy{get{return changeBy;} set{changeBy = value;}}
		public NullableDateTime LastChange{get{return lastChange;} set{lastChange = value;}} 
		#endregion
  
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
			// A null dictionary leaves every field untouched.
			if (values == null)
				return;
			// Convert.ToInt32 takes the raw value, so a number and numeric text both work here.
			if (values.Contains("DYNAMICFILTER_ID"))
				dynamicFilter_ID = Convert.ToInt32(values["DYNAMICFILTER_ID"]);
			if (values.Contains("DESCRIPTION"))
				description = (string)	values["DESCRIPTION"];
			if(values.Contains("KEYSTRING"))
				keyString = (string)	values["KEYSTRING"];
			if(values.Contains("CHANGEBY"))
				changeBy = new NullableString((string) values["CHANGEBY"]);
			// LASTCHANGE must be text that Convert.ToDateTime can parse under the current culture;
			// a value that isn't a string fails the cast.
			if(values.Contains("LASTCHANGE"))
				lastChange =  new NullableDateTime(Convert.ToDateTime((string) values["LASTCHANGE"])); 

		}
		#endregion

  
	}
}
