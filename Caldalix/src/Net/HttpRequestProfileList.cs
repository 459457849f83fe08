/*
 * Collects profiled requests for XML serialization, together with a server URL and database name
 * set through write-only properties.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Caldalix.Net
{
	/// <summary>
	/// Summary description for HttpRequestProfileList.
	/// </summary>
	public class HttpRequestProfileList : IRequestProfileList
	{
		public HttpRequestProfile[] RequestProfiles;
		public string ServerUrl;
		public string Database;

		public HttpRequestProfileList()
		{
		}


		#region IRequestProfileList Members

		public void Init(System.Collections.Generic.ICollection<IRequestProfile> profiles)
		{
			if ( profiles == null )
            {
				return;
			}

			// The cast throws InvalidCastException if any profile is not an HttpRequestProfile; a
			// null collection leaves RequestProfiles unchanged.
			RequestProfiles = profiles.Cast<HttpRequestProfile>().ToArray();
		}

		public string RequestServerUrl
		{
			set
			{
				ServerUrl = value; 
			}
		}

		public string RequestDatabase
		{
			set
			{
				Database = value; 
			}
		}

		#endregion
	}
}
