/*
 * Holds one display text and value pair for a parameter's values list, each copied from the
 * dictionary only when its key is present.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TaskParameterItem.
	/// </summary>
	public class TaskParameterItem : DataItem
	{
		NullableString displayText;
		NullableString valueText;

		public TaskParameterItem()
		{
		}
		public NullableString DisplayText
		{
			get{return displayText;}
			set{displayText = value;}
		}
		public NullableString ValueText
		{
			get{return valueText;}
			set{valueText = value;}
		}
		protected override void InternalInit()
		{
			// A null dictionary leaves both fields unchanged.
			if(values == null)
				return;
			if(values.Contains("DISPLAYTEXT"))
				displayText = (string)values["DISPLAYTEXT"];
			if(values.Contains("VALUETEXT"))
				valueText = (string)values["VALUETEXT"];
		}
	}
}
