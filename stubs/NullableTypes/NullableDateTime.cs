// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;
using System.Globalization;

namespace NullableTypes
{
	/// <summary>A DateTime or null.</summary>
	[Serializable]
	public struct NullableDateTime : INullable, IComparable
	{
		private readonly DateTime value;
		private readonly bool notNull;

		public static readonly NullableDateTime Null = new NullableDateTime();

		public NullableDateTime(DateTime value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		public DateTime Value
		{
			get
			{
				if (!notNull) throw new NullableNullValueException();
				return value;
			}
		}

		public static NullableDateTime Parse(string s) { return new NullableDateTime(DateTime.Parse(s, CultureInfo.CurrentCulture)); }

		public static implicit operator NullableDateTime(DateTime x) { return new NullableDateTime(x); }

		// `NullableDateTime x = null` makes a null NullableDateTime.
		public static implicit operator NullableDateTime(DateTime? x) { return x.HasValue ? new NullableDateTime(x.Value) : Null; }

		public int CompareTo(object value)
		{
			if (!(value is NullableDateTime)) throw new ArgumentException("Value is not a NullableDateTime.");
			NullableDateTime other = (NullableDateTime)value;
			if (IsNull) return other.IsNull ? 0 : -1;
			if (other.IsNull) return 1;
			return this.value.CompareTo(other.value);
		}

		public override bool Equals(object value)
		{
			if (!(value is NullableDateTime)) return false;
			NullableDateTime other = (NullableDateTime)value;
			return other.notNull == notNull && other.value == this.value;
		}

		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }

		public override string ToString() { return IsNull ? "Null" : value.ToString(CultureInfo.CurrentCulture); }
	}
}
