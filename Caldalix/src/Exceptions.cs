/*
 * Argument guards that throw the standard argument exceptions when a value is null, not a named
 * value of an enum, outside an integer range, or of the wrong type. Most checks have an overload
 * that omits the parameter name and passes null in its place.
 */
using System;

namespace Caldalix
{
	/// <summary>
	/// Argument checks shared by the controls and the admin modules.
	/// </summary>
	public class Exceptions
	{
		private Exceptions() {}

		public static void ThrowIfNull(object value)
		{
			ThrowIfNull(value, null);
		}

		public static void ThrowIfNull(object value, string paramName)
		{
			if (value == null)
				throw new ArgumentNullException(paramName);
		}

		public static void ThrowIfInvalidEnumValue(int value, Type enumType)
		{
			ThrowIfInvalidEnumValue(value, null, enumType);
		}

		public static void ThrowIfInvalidEnumValue(int value, string paramName, Type enumType)
		{
			// Only values that have a name pass. A flag combination without a name of its own,
			// such as 1 | 2 when only 1 and 2 are named, throws.
			if (!Enum.IsDefined(enumType, value))
				throw new System.ComponentModel.InvalidEnumArgumentException(paramName, value, enumType);
		}

		/// <summary>
		/// Throws unless min &lt;= value &lt;= max.
		/// </summary>
		public static void ThrowIfOutOfRange(int value, int min, int max)
		{
			ThrowIfOutOfRange(value, null, min, max);
		}

		public static void ThrowIfOutOfRange(int value, string paramName, int min, int max)
		{
			// Both ends are included: with min 0 and max 9, the value 9 passes and 10 throws.
			if (value < min || value > max)
				throw new ArgumentOutOfRangeException(paramName, value, null);
		}

		/// <summary>
		/// Throws unless min &lt;= value &lt; max: the range holds its minimum, not its maximum.
		/// </summary>
		public static void ThrowIfOutOfRangeIncludeMin(int value, int min, int max)
		{
			ThrowIfOutOfRangeIncludeMin(value, null, min, max);
		}

		public static void ThrowIfOutOfRangeIncludeMin(int value, string paramName, int min, int max)
		{
			// The maximum is excluded, as for an index: with min 0 and max 3, the value 2 passes
			// and 3 throws.
			if (value < min || value >= max)
				throw new ArgumentOutOfRangeException(paramName, value, null);
		}

		public static void ThrowIfIncompatibleType(object value, Type type)
		{
			ThrowIfIncompatibleType(value, null, type);
		}

		public static void ThrowIfIncompatibleType(object value, string paramName, Type type)
		{
			// Null passes. Subclasses and implementers of type also pass.
			if (value != null && !type.IsInstanceOfType(value))
				throw new ArgumentException("The value is not of type " + type.FullName + ".", paramName);
		}

		public static void ThrowIfDifferentType(object value, Type type)
		{
			// The runtime type must equal type exactly, so a subclass instance throws. Null
			// passes.
			if (value != null && value.GetType() != type)
				throw new ArgumentException("The value is of type " + value.GetType().FullName + ", not " + type.FullName + ".");
		}
	}
}
