using System.Collections;
using System.Collections.Generic;
using System.Net;
using Caldalix.Net;

namespace Caldalix.Suite.Net { 
	/// <summary>
	/// SessionState is a singleton class that will hold state information
	/// about a particular Application and Session.
	/// </summary>
	public class SessionState
	{
		// An instance of SessionState that we will work with.
		static SessionState sessionState;

		private string applicationName;
		
		/// <summary>
		/// Null or empty means the executor fetches a token name on its next request.
		/// </summary>
		private string tokenName;
		
		// Hold connection-wide parameters.
		private IDictionary<string, string> serverConnectionSessionParams;
		
		private AppCredentials appCredentials;
		
		private CookieContainer sessionCookie;
		
		private IAppHelper appHelper;
		
		/// <summary>
		/// Default settings for executors built without explicit ones. Each executor reads this
		/// value when it is constructed.
		/// </summary>
		private HttpConnectionSettings connectionSettings;
		
		/// <summary>
		/// This property is used to track the changed session data. If it is set true,
		/// it will ignore the cached data and load the data latest from the server.
		/// </summary>
		private bool sessiondatachanged;
		
		/*
		 * Default constructor, it is always private for singleton implementation.
		 */
		private SessionState(){
			serverConnectionSessionParams = new Dictionary<string, string>();
			sessiondatachanged = false;
		}
		
		/// <summary>
		/// Created on first use and kept for the life of the process. Every executor reads its
		/// session parameters, token name and default connection settings from this one instance.
		/// </summary>
		public static SessionState GetInstance(){
			if(sessionState == null){
				sessionState = new SessionState();
			}
			return sessionState;
		}
		
		public string ApplicationName{
			set{ applicationName = value; }
			get{ return applicationName; }
		}
		
		public string TokenName {
			set{ tokenName = value; }
			get{ return tokenName; }
		}
		
		/*
		 * Get and set ConnectionSettings
		 */
		public HttpConnectionSettings ConnectionSettings
		{
			set{ connectionSettings = value; }
			get{ return connectionSettings; }
		}
		
		/*
		 * Get and set application credentials
		 */
		public AppCredentials AppCredentials{
			set{ appCredentials = value; }
			get{ return appCredentials; }
		}
		
		public void AddServerSessionParam(string param, string paramValue)
		{
			
			// make sure we take out the old one if it exists
			serverConnectionSessionParams.Remove(param);
			serverConnectionSessionParams.Add(param, paramValue);
		}
		
		/// <summary>
		/// The live dictionary, not a copy. The executor hands it to the connector, so later
		/// additions reach every later request.
		/// </summary>
		public IDictionary<string, string> ServerSessionParams{
			get{ return serverConnectionSessionParams; }
		}
		
		public CookieContainer SessionCookie{
			get{ return sessionCookie; }
			set{ sessionCookie = value; }
		}
		
		public IAppHelper AppHelper{
			get{ return appHelper; }
			set{ appHelper = value; }
		}
		
		public bool SessionDataChanged{
			get{ return sessiondatachanged; }
			set{ sessiondatachanged = value; }
		}
		
	}
	
}
