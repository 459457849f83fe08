namespace Caldalix
{
	/// <summary>
	/// An object whose properties can be read and written by name.
	/// </summary>
	public interface IProperty
	{
	}
}
