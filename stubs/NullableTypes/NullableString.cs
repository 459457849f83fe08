// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;
using System.Globalization;

namespace NullableTypes
{
	/// <summary>A string or null. A null string given to it makes a null NullableString.</summary>
	[Serializable]
	public struct NullableString : INullable, IComparable
	{
		private readonly string value;

		public static readonly NullableString Null = new NullableString();
		public static readonly NullableString Empty = new NullableString("");

		public NullableString(string value)
		{
			this.value = value;
		}

		public bool IsNull { get { return value == null; } }
		public bool IsNotNull { get { return value != null; } }
		public bool IsEmpty { get { return value != null && value.Length == 0; } }

		public string Value
		{
			get
			{
				if (value == null) throw new NullableNullValueException();
				return value;
			}
		}

		public int Length { get { return Value.Length; } }

		public static NullableString Parse(string s) { return new NullableString(s); }

		public static implicit operator NullableString(string x) { return new NullableString(x); }
		public static explicit operator string(NullableString x) { return x.value; }

		// Joins two strings; null when either side is null. The result is a plain string, which
		// converts back to a NullableString and also stands where a string is wanted.
		public static string operator +(NullableString x, NullableString y)
		{
			if (x.IsNull || y.IsNull) return null;
			return x.value + y.value;
		}

		public static NullableBoolean operator ==(NullableString x, NullableString y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(string.Equals(x.value, y.value));
		}

		public static NullableBoolean operator !=(NullableString x, NullableString y)
		{
			return !(x == y);
		}

		// Compared with a plain string; compared with a null string it tells whether this is null,
		// as `x == null` / `x != null` read.
		public static NullableBoolean operator ==(NullableString x, string y)
		{
			if (y == null) return new NullableBoolean(x.IsNull);
			return x == new NullableString(y);
		}

		public static NullableBoolean operator !=(NullableString x, string y)
		{
			return !(x == y);
		}

		/// <summary>The number this string holds, or nullValue when it is null or empty.</summary>
		public NullableInt32 ToInt32(NullableInt32 nullValue)
		{
			if (IsNull || value.Length == 0) return nullValue;
			return ToNullableInt32();
		}

		public NullableInt32 ToNullableInt32()
		{
			return IsNull ? NullableInt32.Null : new NullableInt32(int.Parse(value, CultureInfo.CurrentCulture));
		}

		public NullableDouble ToNullableDouble()
		{
			return IsNull ? NullableDouble.Null : new NullableDouble(double.Parse(value, CultureInfo.CurrentCulture));
		}

		public NullableBoolean ToBoolean()
		{
			if (IsNull) return NullableBoolean.Null;
			bool b;
			if (bool.TryParse(value.Trim(), out b)) return new NullableBoolean(b);
			return new NullableBoolean(int.Parse(value, CultureInfo.InvariantCulture) != 0);
		}

		public int CompareTo(object value)
		{
			if (!(value is NullableString)) throw new ArgumentException("Value is not a NullableString.");
			NullableString other = (NullableString)value;
			if (IsNull) return other.IsNull ? 0 : -1;
			if (other.IsNull) return 1;
			return string.Compare(this.value, other.value, StringComparison.CurrentCulture);
		}

		// Callers also ask x.Equals("T") with a plain string.
		public override bool Equals(object value)
		{
			if (value is string) return string.Equals(this.value, (string)value);
			if (!(value is NullableString)) return false;
			return string.Equals(this.value, ((NullableString)value).value);
		}

		public override int GetHashCode() { return value == null ? 0 : value.GetHashCode(); }

		public override string ToString() { return IsNull ? "Null" : value; }
	}
}
