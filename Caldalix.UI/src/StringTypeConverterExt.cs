using System;
using System.ComponentModel;
using System.Globalization;
using NullableTypes;

namespace Caldalix.UI
{
	/// <summary>
	/// Converts the text typed into a grid cell into the nullable type the cell holds: empty text
	/// becomes Null, any other text a NullableString, or a NullableInt32 read in the given
	/// culture.
	/// </summary>
	internal class StringTypeConverterExt : StringConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(NullableString) || destinationType == typeof(NullableInt32))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(NullableString))
			{
				string text = value as string;
				if (text == null || text.Length == 0)
				{
					return NullableString.Null;
				}
				return new NullableString(text);
			}
			if (destinationType == typeof(NullableInt32))
			{
				string text = value as string;
				if (text == null || text.Trim().Length == 0)
				{
					return NullableInt32.Null;
				}
				return new NullableInt32(int.Parse(text, NumberStyles.Integer, culture == null ? CultureInfo.CurrentCulture : culture));
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
