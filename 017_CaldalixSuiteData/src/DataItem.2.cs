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
	public class DataItem : IProperty
	{
		private DataItemManager manager;
		protected IDictionary values;

		// These properties are not defined by the schema, therefore NullableTypes does not come into play.
		private bool isNew, isChanged, isDeleted; // Used for change management
		private XmlTraverser sourceTraverser;
		private string timeStamp; // Used for Optimistic Concurrency
		private string xmlClassName; // Used to match with Server Domain Class

		public DataItem() {}


		/// <summary>
		/// Returns a hashtable of all field values.
		/// </summary>
		public IDictionary Values
		{
			get { return values; }
			set { values = value;}
		}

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
		/// Returns the original XML used to generate this data item.
		/// </summary>
		public XmlTraverser SourceTraverser
		{
			get{ return sourceTraverser;}
			set{ sourceTraverser = value;}
		}

		public string TimeStamp
		{
			get{ return timeStamp;}
			set{ timeStamp = value;}
		}

		public string XmlClassName
		{
			get{ return xmlClassName;}
			set{ xmlClassName = value;}
		}

		public DataItemManager Manager
		{
			get{ return manager;}
			set{ manager = value;}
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
		/// Resets the IsNew, IsChanged, and IsDeleted bit fields.
		/// </summary>
		public void AcceptChanges()
		{
			isNew = isChanged = isDeleted = false;
		}

		/// <summary>
		/// Initializes each DataItem property from the values already assigned to this item.
		/// </summary>
		public void Init()
		{
			Init(values);
		}

		/// <summary>
		/// Initializes each field with a specified value.
		/// </summary>
		/// <param name="row">Dictionary containing the row</param>
		public void Init(IDictionary row)
		{
			// Replaces the stored row and resets the change flags before the subclass reads its
			// fields.
			this.values = row;
			isNew = isChanged = isDeleted = false;
			InternalInit();
		}

		/// <summary>
		/// Initializes each DataItem property with the needed row values.
		/// </summary>
		protected virtual void InternalInit() {}
		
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
