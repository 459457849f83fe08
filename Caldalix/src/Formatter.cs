namespace Caldalix
{
	/// <summary>
	/// Abstract base class for all formatters
	/// </summary>
	public abstract class Formatter
	{
		public abstract string Format (object aObject);
		public abstract object Parse (string value);
	}
}
