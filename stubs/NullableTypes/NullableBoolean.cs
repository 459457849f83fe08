// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;

namespace NullableTypes
{
	/// <summary>A bool or null. Comparisons of Nullable* values give a NullableBoolean that is null when either side is null.</summary>
	[Serializable]
	public struct NullableBoolean : INullable, IComparable
	{
		// 0 = null, 1 = false, 2 = true
		private readonly byte state;

		public static readonly NullableBoolean Null = new NullableBoolean();
		public static readonly NullableBoolean True = new NullableBoolean(true);
		public static readonly NullableBoolean False = new NullableBoolean(false);

		public NullableBoolean(bool value)
		{
			state = value ? (byte)2 : (byte)1;
		}

		public bool IsNull { get { return state == 0; } }
		public bool IsTrue { get { return state == 2; } }
		public bool IsFalse { get { return state == 1; } }

		public bool Value
		{
			get
			{
				if (IsNull) throw new NullableNullValueException();
				return state == 2;
			}
		}

		public static implicit operator NullableBoolean(bool x) { return new NullableBoolean(x); }
		// `NullableBoolean x = null` makes a null NullableBoolean.
		public static implicit operator NullableBoolean(bool? x) { return x.HasValue ? new NullableBoolean(x.Value) : Null; }
		public static explicit operator bool(NullableBoolean x) { return x.Value; }

		public static bool operator true(NullableBoolean x) { return x.IsTrue; }
		public static bool operator false(NullableBoolean x) { return x.IsFalse; }

		public static NullableBoolean operator !(NullableBoolean x)
		{
			return x.IsNull ? Null : new NullableBoolean(!x.IsTrue);
		}

		public static NullableBoolean operator &(NullableBoolean x, NullableBoolean y)
		{
			if (x.IsFalse || y.IsFalse) return False;
			if (x.IsTrue && y.IsTrue) return True;
			return Null;
		}

		public static NullableBoolean operator |(NullableBoolean x, NullableBoolean y)
		{
			if (x.IsTrue || y.IsTrue) return True;
			if (x.IsFalse && y.IsFalse) return False;
			return Null;
		}

		public static NullableBoolean operator ==(NullableBoolean x, NullableBoolean y)
		{
			if (x.IsNull || y.IsNull) return Null;
			return new NullableBoolean(x.state == y.state);
		}

		public static NullableBoolean operator !=(NullableBoolean x, NullableBoolean y)
		{
			return !(x == y);
		}

		public NullableString ToNullableString()
		{
			return IsNull ? NullableString.Null : new NullableString(Value.ToString());
		}

		public int CompareTo(object value)
		{
			if (!(value is NullableBoolean)) throw new ArgumentException("Value is not a NullableBoolean.");
			return state.CompareTo(((NullableBoolean)value).state);
		}

		public override bool Equals(object value)
		{
			if (!(value is NullableBoolean)) return false;
			return state == ((NullableBoolean)value).state;
		}

		public override int GetHashCode() { return state; }

		public override string ToString() { return IsNull ? "Null" : Value.ToString(); }
	}
}
