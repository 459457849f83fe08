/*
 * Holds one selectable value of a dynamic filter: its display text, a default flag stored as text,
 * an SQL clause and change tracking. BoolIsDefault reads and writes the flag as a boolean.
 * ImageDepictingIsDefault turns that boolean into one of two static images shared by all
 * instances. InternalInit returns early when there are no values and does not call the base
 * implementation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class DynamicFilterValue:DataItem
	{
		private NullableInt32 dynamicFilterValue_ID;
		private NullableInt32 dynamicFilter_ID;
		private NullableString displayValue;
		private NullableString isDefault;
		private NullableString sqlClause;
		private NullableString changeBy;
		private NullableDateTime lastChange;

		/// <summary>
		/// Static and shared by every instance. ImageDepictingIsDefault returns null until these
		/// are assigned.
		/// </summary>
		public static Image IsDefaultTrueImage;
		public static Image IsDefaultFalseImage;

		public DynamicFilterValue()
		{
		}

		public NullableInt32 DynamicFilterValue_ID
		{
			get { return dynamicFilterValue_ID; }
			set { dynamicFilterValue_ID = value; }
		}

		public NullableInt32 DynamicFilter_ID
		{
			get { return dynamicFilter_ID; }
			set { dynamicFilter_ID = value; }
		}

		public NullableString DisplayValue
		{
			get { return displayValue; }
			set { displayValue = value; }
		}

		public Image ImageDepictingIsDefault
		{
			get 
			{
				if(BoolIsDefault==true)
				{
					return DynamicFilterValue.IsDefaultTrueImage;
				}
				else
				{
					return DynamicFilterValue.IsDefaultFalseImage;
				}
			}
		}

		public NullableString IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}

		/// <summary>
		/// True only when the text starts with T or t: "True" and "t" give true, while "Y" or a
		/// Null flag give false, never Null. The setter keeps only the first character of the
		/// value's text, or Null for a Null input.
		/// </summary>
		public NullableBoolean BoolIsDefault
		{
			get { return (NullableBoolean)(!isDefault.IsNull && isDefault.Value.StartsWith("T",StringComparison.InvariantCultureIgnoreCase)); }
			set { isDefault = value.IsNull ? NullableString.Null : new NullableString(value.ToString().Substring(0,1)); }
		}
		public NullableString SqlClause
		{
			get { return sqlClause; }
			set { sqlClause = value; }
		}

		public NullableString ChangeBy
		{
			get { return changeBy; }
			set { changeBy = value; }
		}

		public NullableDateTime LastChange
		{
			get { return lastChange; }
			set { lastChange = value; }
		}

		/// <summary>
		/// Unlike most items here, this does not call base.InternalInit. It stops at once when
		/// values is null.
		/// </summary>
		protected override void InternalInit()
		{
			if(values==null)
			{return; }

			if (values.Contains("DYNAMICFILTERVALUE_ID"))
			{
				// Convert.ToInt32 receives the raw object without a string cast, so a boxed number
				// or a numeric string both work.
				this.dynamicFilterValue_ID = Convert.ToInt32(values["DYNAMICFILTERVALUE_ID"]);
			}

			if (values.Contains("DYNAMICFILTER_ID"))
			{
				this.dynamicFilter_ID = Convert.ToInt32(values["DYNAMICFILTER_ID"]);
			}

			if (values.Contains("DISPLAYVALUE"))
			{
				this.displayValue = (string)values["DISPLAYVALUE"];
			}

			if (values.Contains("ISDEFAULT"))
			{
				this.isDefault = (string)values["ISDEFAULT"];
			}

			if (values.Contains("SQLCLAUSE"))
			{
				this.sqlClause = (string)values["SQLCLAUSE"];
			}

			if (values.Contains("CHANGEBY"))
			{
				this.changeBy = new NullableString((string)values["CHANGEBY"]);
			}

			if (values.Contains("LASTCHANGE"))
			{
				// Convert.ToDateTime of a string parses with the current culture, so the stored
				// text must match that culture's date format.
				this.lastChange = Convert.ToDateTime((string)values["LASTCHANGE"]);
			}
		}
	}
}
