// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;
using System.ComponentModel;
using System.Globalization;

namespace NullableTypes
{
	/// <summary>An int or null.</summary>
	[Serializable]
	[TypeConverter(typeof(NullableInt32Converter))]
	public struct NullableInt32 : INullable, IComparable
	{
		private readonly int value;
		private readonly bool notNull;

		public static readonly NullableInt32 Null = new NullableInt32();

		public NullableInt32(int value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }
		public bool IsNotNull { get { return notNull; } }

		public int Value
		{
			get
			{
				if (!notNull) throw new NullableNullValueException();
				return value;
			}
		}

		public static NullableInt32 Parse(string s) { return new NullableInt32(int.Parse(s, CultureInfo.CurrentCulture)); }

		public static implicit operator NullableInt32(int x) { return new NullableInt32(x); }
		// `NullableInt32 x = null` makes a null NullableInt32.
		public static implicit operator NullableInt32(int? x) { return x.HasValue ? new NullableInt32(x.Value) : Null; }
		public static explicit operator int(NullableInt32 x) { return x.Value; }

		public static NullableBoolean operator ==(NullableInt32 x, NullableInt32 y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(x.value == y.value);
		}

		public static NullableBoolean operator !=(NullableInt32 x, NullableInt32 y) { return !(x == y); }

		public static NullableBoolean operator <(NullableInt32 x, NullableInt32 y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(x.value < y.value);
		}

		public static NullableBoolean operator >(NullableInt32 x, NullableInt32 y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(x.value > y.value);
		}

		public static NullableBoolean operator <=(NullableInt32 x, NullableInt32 y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(x.value <= y.value);
		}

		public static NullableBoolean operator >=(NullableInt32 x, NullableInt32 y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(x.value >= y.value);
		}

		public NullableString ToNullableString()
		{
			return IsNull ? NullableString.Null : new NullableString(value.ToString(CultureInfo.CurrentCulture));
		}

		public int CompareTo(object value)
		{
			if (!(value is NullableInt32)) throw new ArgumentException("Value is not a NullableInt32.");
			NullableInt32 other = (NullableInt32)value;
			if (IsNull) return other.IsNull ? 0 : -1;
			if (other.IsNull) return 1;
			return this.value.CompareTo(other.value);
		}

		public override bool Equals(object value)
		{
			if (!(value is NullableInt32)) return false;
			NullableInt32 other = (NullableInt32)value;
			return other.notNull == notNull && other.value == this.value;
		}

		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }

		public override string ToString() { return IsNull ? "Null" : value.ToString(CultureInfo.CurrentCulture); }
	}
}
