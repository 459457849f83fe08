/*
 * Captures one connector request for profiling: Init copies the connector's URL, server-side
 * object and compression flag, stores the given request ID, and turns the connector's original
 * parameters into name/value pairs that XML serialization can write.
 */
using System.Xml.Serialization;
using Caldalix;

namespace Caldalix.Net
{
	/// <summary>
	/// See comments in IRequestProfile.cs
	/// </summary>
	public class HttpRequestProfile : IRequestProfile
	{
		public string ServerUrl;
		public string ServerSideObject;
		public string ServerCommand;
		public HttpServerParam[] ServerParams;
		public int Request_ID;
		public bool Compress;
		public long ResponseLength;

		public HttpRequestProfile()
		{
		}

		public void Init(IConnector connector, int Request_ID)
		{
			this.ServerUrl = connector.ServerUrl;
			this.ServerSideObject = connector.ServerSideObject;
			this.Request_ID = Request_ID;
			this.Compress = connector.Compress;

			// copy parameters
			if ( connector.ServerParams != null ) 
			{
				System.Collections.Generic.IDictionary<string, string> original  = connector.OriginalParams;
				this.ServerParams = new HttpServerParam[original.Count];

				int arrIndex = 0;
				foreach (var key in original.Keys)
				{
					var httpParam = new HttpServerParam{ParamName = key, ParamValue = original[key] };
					this.ServerParams[arrIndex++] = httpParam;
				}
			}
		}
	}
}
