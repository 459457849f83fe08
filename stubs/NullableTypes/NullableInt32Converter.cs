// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;
using System.ComponentModel;
using System.Globalization;

namespace NullableTypes
{
	/// <summary>Turns the text typed into a grid cell into a NullableInt32: empty text is Null.</summary>
	public class NullableInt32Converter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			return text.Trim().Length == 0 ? NullableInt32.Null : new NullableInt32(int.Parse(text, culture));
		}
	}
}
