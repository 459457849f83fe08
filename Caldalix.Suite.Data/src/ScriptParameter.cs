/*
 * Holds one named script parameter whose value is stored only as text. StringValue reads and
 * writes that text directly, while IntValue, DoubleValue, DateValue and BoolValue parse it on each
 * read and format it on each write. Null or empty text reads as null through every typed accessor.
 */
using System;
using System.Globalization;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// One named script parameter. The value is kept as text; IntValue, DoubleValue, DateValue and
	/// BoolValue read and write the same text in the form the Type names.
	/// </summary>
	public class ScriptParameter
	{
		/// <summary>
		/// Kinds of parameter that Type may name; the typed accessors below never check Type
		/// against them.
		/// </summary>
		public const string type_str = "string";
		public const string type_int = "int";
		public const string type_float = "float";
		public const string type_date = "date";
		public const string type_bool = "bool";
		public const string type_proxy = "proxy";
		public const string type_lhint = "lhint";

		private NullableString name;
		private NullableString descName;
		private NullableString type;
		private NullableString lookups;
		private NullableString parameterValue;

		public ScriptParameter()
		{
		}

		public NullableString Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The label shown for the parameter.
		/// </summary>
		public NullableString DescName
		{
			get { return descName; }
			set { descName = value; }
		}

		public NullableString Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// The choices offered for the value, separated by '$'.
		/// </summary>
		public NullableString Lookups
		{
			get { return lookups; }
			set { lookups = value; }
		}

		/// <summary>
		/// Read-only; the text is written through StringValue or one of the typed setters.
		/// </summary>
		public NullableString ParameterValue
		{
			get { return parameterValue; }
		}

		public NullableString StringValue
		{
			get { return parameterValue; }
			set { parameterValue = value; }
		}

		public NullableInt32 IntValue
		{
			get
			{
				if (parameterValue.IsNull || parameterValue.IsEmpty)
					return NullableInt32.Null;
				// Text that does not parse throws from Convert rather than reading as null, so
				// "abc" throws while "12" reads 12.
				return new NullableInt32(Convert.ToInt32(parameterValue.Value, CultureInfo.InvariantCulture));
			}
			set { parameterValue = value.IsNull ? NullableString.Null : new NullableString(value.Value.ToString(CultureInfo.InvariantCulture)); }
		}

		public NullableDouble DoubleValue
		{
			get
			{
				if (parameterValue.IsNull || parameterValue.IsEmpty)
					return NullableDouble.Null;
				// Reading and writing both use the invariant culture, so 2.5 is stored as "2.5"
				// and parses back the same on any machine locale.
				return new NullableDouble(Convert.ToDouble(parameterValue.Value, CultureInfo.InvariantCulture));
			}
			set { parameterValue = value.IsNull ? NullableString.Null : new NullableString(value.Value.ToString(CultureInfo.InvariantCulture)); }
		}

		public NullableDateTime DateValue
		{
			get
			{
				if (parameterValue.IsNull || parameterValue.IsEmpty)
					return NullableDateTime.Null;
				return new NullableDateTime(Convert.ToDateTime(parameterValue.Value, CultureInfo.InvariantCulture));
			}
			set { parameterValue = value.IsNull ? NullableString.Null : new NullableString(value.Value.ToString(CultureInfo.InvariantCulture)); }
		}

		public NullableBoolean BoolValue
		{
			get
			{
				if (parameterValue.IsNull || parameterValue.IsEmpty)
					return NullableBoolean.Null;
				// Any text other than "true", in any case, reads false: "TRUE" gives true, while
				// "yes" or "1" gives false.
				return new NullableBoolean(parameterValue.Value.ToLower() == "true");
			}
			// Always writes lower case, which the getter above reads back unchanged.
			set { parameterValue = value.IsNull ? NullableString.Null : new NullableString(value.IsTrue ? "true" : "false"); }
		}
	}
}
