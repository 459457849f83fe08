// Stand-in for the NullableTypes library (no package registry serves it): only the members this project calls.
namespace NullableTypes
{
	/// <summary>A value that may hold nothing; every Nullable* type implements it.</summary>
	public interface INullable
	{
		bool IsNull { get; }
	}
}
