/*
 * Wraps one object and reads or writes its public properties by name through reflection, looking
 * each name up on the object's runtime type at every call. Reads return null for a missing or null
 * name. Writes report failures only through message boxes, and only when IgnoreErrors is false.
 */
using System;
using System.Reflection;
using System.Windows.Forms;


namespace Caldalix.Reflection
{
	public class ReflectionService
	{
		private Object source;
		/// <summary>
		/// Defaults to true, so SetValue drops every failure silently unless a caller turns errors
		/// on.
		/// </summary>
		private bool ignoreErrors = true;

		public ReflectionService(Object source)
		{
			this.source = source;
		}
	
		public bool IgnoreErrors
		{
			get{return ignoreErrors;}
			set{ignoreErrors = value;}
		}

		public Type GetType(string property)
		{
			PropertyInfo pInfo = GetInfo(property);
			if (pInfo == null)
				return null;
			return pInfo.PropertyType;
		}

		public Object GetValue(string property)
		{
			PropertyInfo pInfo = GetInfo(property);
			if (pInfo == null)
				return null;

			// Unlike SetValue, exceptions thrown by the lookup or by the property getter propagate
			// to the caller here.
			return pInfo.GetValue(source, null);
		}

		// the actual stuff in this stays the same when when you inherit the class
		public void SetValue(string property, Object oValue)
		{
			try
			{
				Type tt = source.GetType();
				if (property == null)
				{
					if (ignoreErrors == false)
						MessageBox.Show("ReflectionService.SetValue() failed : property variable not initialized.");
					return;
				}
				PropertyInfo pInfo = tt.GetProperty(property);
				if (pInfo == null)
				{
					if (ignoreErrors == false)
						MessageBox.Show("ReflectionService.SetValue() failed : PropertyInfo object not found for property " + property + ".");
					return;
				}
				// Any exception from the setter, such as one raised for a value of the wrong type,
				// lands in the catch below.
				pInfo.SetValue(source, oValue, null);
			}
			catch(Exception e)
			{
				if (ignoreErrors == false)
					MessageBox.Show("ReflectionService.SetValue() failed for property " + property + " : " + e.Message);
			}
		}

		private PropertyInfo GetInfo(string property)
		{
			Type tt = source.GetType();
			if (property == null)
				return null;
			PropertyInfo pInfo = tt.GetProperty(property);
			return pInfo;
		}

		public PropertyInfo[] GetPropertyList()
		{
			return source.GetType().GetProperties();
		}

	}
}
