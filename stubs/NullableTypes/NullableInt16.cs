// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;
using System.Globalization;

namespace NullableTypes
{
	/// <summary>A short or null.</summary>
	[Serializable]
	public struct NullableInt16 : INullable
	{
		private readonly short value;
		private readonly bool notNull;

		public NullableInt16(short value)
		{
			this.value = value;
			this.notNull = true;
		}

		public bool IsNull { get { return !notNull; } }

		public short Value
		{
			get
			{
				if (!notNull) throw new NullableNullValueException();
				return value;
			}
		}

		public static implicit operator NullableInt16(short x) { return new NullableInt16(x); }

		public static NullableBoolean operator ==(NullableInt16 x, NullableInt16 y)
		{
			if (x.IsNull || y.IsNull) return NullableBoolean.Null;
			return new NullableBoolean(x.value == y.value);
		}

		public static NullableBoolean operator !=(NullableInt16 x, NullableInt16 y) { return !(x == y); }

		public override bool Equals(object value)
		{
			if (!(value is NullableInt16)) return false;
			NullableInt16 other = (NullableInt16)value;
			return other.notNull == notNull && other.value == this.value;
		}

		public override int GetHashCode() { return notNull ? value.GetHashCode() : 0; }

		public override string ToString() { return IsNull ? "Null" : value.ToString(CultureInfo.CurrentCulture); }
	}
}
