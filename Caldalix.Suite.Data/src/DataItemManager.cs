using System;
using System.ComponentModel;

namespace Caldalix.Suite.Data
{
	public class DataItemManager
	{
		protected DataItem item;
		protected DataTemplate dataTemplate;

		public DataItemManager() {}


		public DataItem DataItem
		{
			get{ return item; }
			set{ item = value; }
		}
		public DataTemplate DataTemplate
		{
			get{ return dataTemplate; }
			set{ dataTemplate = value; }
		}

		/// <summary>
		/// Gets a value from the DataItem.
		/// </summary>
		/// <param name="property">Name of the DataItem</param>
		/// <returns></returns>
		public virtual object GetValue(string property)
		{
			// Looks up public properties by exact, case-sensitive name, so the getter methods on
			// LkupEntity are not found.
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
			PropertyDescriptor prop = properties[property];

			if(prop == null)
				throw new Exception("DataItemManager - GetValue() failed : Could not " +
					"find property " + property + ".  Property names are case sensitive.");

			return prop.GetValue(item);
		}

		/// <summary>
		/// Sets a value of the DataItem.
		/// </summary>
		/// <param name="property">DataItem property you want to select to set the value to.</param>
		/// <param name="value">The value you want to set on the DataItem.</param>
		public virtual void SetValue(string property, object value)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
			PropertyDescriptor prop = properties[property];

			if(prop == null)
				throw new Exception("DataItemManager - GetValue() failed : Could not " +
					"find property " + property + ".  Property names are case sensitive.");

			prop.SetValue(item, value);
		}

		public void SetKeyValue(object value)
		{
			// Does nothing, without an error, when no template or key field is set.
			if(dataTemplate != null &&
				dataTemplate.KeyField != null)
			{
				SetValue(dataTemplate.KeyField, value);
			}
		}
	}
}
