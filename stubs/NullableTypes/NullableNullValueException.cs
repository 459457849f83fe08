// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
using System;

namespace NullableTypes
{
	/// <summary>Thrown when the value of a Nullable* that holds null is read.</summary>
	[Serializable]
	public class NullableNullValueException : InvalidOperationException
	{
		public NullableNullValueException() : base("Data is Null. This method or property cannot be called on Null values.") { }
	}
}
