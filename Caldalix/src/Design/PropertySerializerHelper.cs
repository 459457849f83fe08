using System;
using System.Windows.Forms;
using System.ComponentModel;
using Caldalix.Reflection;


namespace Caldalix.Design
{
	public class PropertySerializerHelper
	{
		// put properties in this function that you would like to serialize even if they are the default value
		public static bool ForceSerialize(PropertyDescriptor prop)	
		{
			if (prop.Name == "Text" || prop.Name == "Location" || prop.Name == "Size") 
				return true;
			else
				return false;
		}

		// put properties in this function to ignore it based on its value
		public static bool ForceIgnoreBasedOnValue(Object  comp, PropertyDescriptor prop)
		{
			// If GetValue throws, val stays null, and the casts below then throw for the flag and
			// id properties instead of the method returning false.
			string name = prop.Name;

			Object val = null;
			try
			{
				val= prop.GetValue(comp);
			}
			catch(Exception)
			{
			}

			// Each check unboxes val to the named type, so a property with that name but another
			// type fails the cast.
			if (name == "IsAdhocConnector" && (bool) val == false) 
				return true;
			if (name == "AdhocProfile_id" && (int) val == 0) 
				return true;
			if (name == "AdhocDescription") 
			{
				if (val == null || (string) val == "")
					return true;
			}

			return false;
		}
	
	}
}
