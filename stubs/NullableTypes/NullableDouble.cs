// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;
using System.Globalization;

namespace NullableTypes
{
	/// <summary>A double or null.</summary>
	[Serializable]
	public struct NullableDouble : INullable, IComparable
	{
		private readonly double value;
		private readonly bool notNull;

		public static readonly NullableDouble Null = new NullableDouble();

		public NullableDouble(double value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		public double Value
		{
			get
			{
				if (!notNull) throw new NullableNullValueException();
				return value;
			}
		}

		public static implicit operator NullableDouble(double x) { return new NullableDouble(x); }

		public NullableString ToNullableString()
		{
			return IsNull ? NullableString.Null : new NullableString(value.ToString(CultureInfo.CurrentCulture));
		}

		public int CompareTo(object value)
		{
			if (!(value is NullableDouble)) throw new ArgumentException("Value is not a NullableDouble.");
			NullableDouble other = (NullableDouble)value;
			if (IsNull) return other.IsNull ? 0 : -1;
			if (other.IsNull) return 1;
			return this.value.CompareTo(other.value);
		}

		public override bool Equals(object value)
		{
			if (!(value is NullableDouble)) return false;
			NullableDouble other = (NullableDouble)value;
			return other.notNull == notNull && other.value.Equals(this.value);
		}

		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }

		public override string ToString() { return IsNull ? "Null" : value.ToString(CultureInfo.CurrentCulture); }
	}
}
