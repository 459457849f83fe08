using System;
using System.Collections;
using Caldalix; // For IProperty
using NullableTypes;


namespace Caldalix.Suite.Data
{
	/// <summary>
	/// DataItem objects are used to store one row of data.  They can be generated
	/// using several methods, all of which are in the DataFactory class.
	/// </summary>
	public partial class DataItem : IProperty
	{
		// These properties are not defined by the schema, therefore NullableTypes does not come into play.
		private bool isNew, isChanged, isDeleted; // Used for change management

		/// <summary>
		/// Returns true if the row was initially "new."
		/// </summary>
		public bool IsNew
		{
			get { return isNew; }
		}
		
		/// <summary>
		/// Returns true if the row was initially "deleted."
		/// </summary>
		public bool IsDeleted
		{
			get { return isDeleted; }
		}
		
		/// <summary>
		/// Returns true if the row was initially "changed."
		/// </summary>
		public bool IsChanged
		{
			get { return isChanged; }
		}

		/// <summary>
		/// Throws if Manager, its template or the key value is null.
		/// </summary>
		public internal_IdTracker GetId()
		{
			// create object to store the Id
			internal_IdTracker keyId = new internal_IdTracker();

			// populate the object with id from the template
			keyId.Id = GetValue(this.Manager.DataTemplate.KeyField).ToString();

			return keyId;
		}

		/// <summary>
		/// Gets a value from the DataItem.
		/// </summary>
		/// <param name="propName">Name of the DataItem property</param>
		/// <returns></returns>
		public virtual object GetValue(String propName)
		{
			return manager.GetValue(propName);
		}

		/// <summary>
		/// Sets a value of the DataItem.
		/// </summary>
		/// <param name="propName">DataItem property you want to select to set the value to.</param>
		/// <param name="value">The value you want to set on the DataItem.</param>
		public virtual void SetValue(string propName, Object value)
		{
			manager.SetValue(propName, value);
		}

		/// <summary>
		/// Internal Id class used to internally return an Id from a dataitem.  
		/// </summary>
		public class internal_IdTracker
		{
			/// <summary>
			/// stores the Id as a string
			/// </summary>
			public string Id;
		}
	}
}
