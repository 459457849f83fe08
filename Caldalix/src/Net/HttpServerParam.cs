namespace Caldalix.Net
{
	/// <summary>
	/// This is used for xml serialization
	/// </summary>
	public class HttpServerParam
	{
		public string ParamName;
		public string ParamValue;

		public HttpServerParam()
		{
		}
	}
}
