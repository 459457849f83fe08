/*
 * Holds server URL, HTTP authentication and proxy settings in public fields and persists them
 * either under a caller-named key in the current user's registry hive or in a flat XML file.
 * Validate checks field combinations and shows the first problem in a message box. In the
 * registry, HttpSaveType decides which server credentials are kept: AUTH_SAVE_ALL keeps user,
 * domain and password, AUTH_SAVE_DOMAIN_USERNAME keeps user and domain, AUTH_SAVE_DOMAIN keeps
 * only the domain, and any other value keeps none. Passwords and the save-level pair pass through
 * the private Encrypt and Decrypt. XML saving and loading share one fixed element order.
 */
using System;
using Microsoft.Win32;
using System.Xml;
using System.Windows.Forms;

namespace Caldalix.Net
{
	/// <summary>
	/// Information about Http authentication and proxy server.  Includes methods to save and retrieve
	/// from Registry or XML file.
	/// </summary>
	public class HttpConnectionSettings
	{
		#region Constants

		// Registry Keys
		// values stored in "Current User" hive are hierarchical
		// Url, Server Authentication, Proxy
		private const string url_key				= "Server Url";
		
		/// <summary>
		/// Registry value names under the caller-chosen key; renaming one makes ReadFromRegistry
		/// miss values written under the old name.
		/// </summary>
		private const string server_auth_key		= "Server Requires Authentication";
		private const string server_auth_type_key	= "Server Authentication Type";
		private const string server_auth_save_key   = "Server Authentication Save";
		private const string server_user_key		= "Server User";
		private const string server_password_key		= "Server Password";
		private const string server_domain_key		= "Server Domain";

		private const string use_proxy_key			= "Use Proxy";
		private const string proxy_server_key		= "Proxy Server";
		private const string proxy_port_key			= "Proxy Port";
		private const string proxy_auth_key			= "Proxy Requires Authentication";
		private const string proxy_auth_type_key	= "Proxy Authentication Type";
		private const string proxy_user_key			= "Proxy User";
		private const string proxy_password_key		= "Proxy Password";
		private const string proxy_domain_key		= "Proxy Domain";

		// PocketPC does not support multiple levels in the registry.
		// Flat keys supported.
		private const string settings_node		= "ConnectionSettings";

		/// <summary>
		/// XML element names; LoadFromXml expects them with these exact names and in the order
		/// SaveToXml writes them.
		/// </summary>
		private const string url_node			= "ServerUrl";
		
		private const string server_auth_node	= "ServerRequiresAuthentication";
		private const string server_auth_type_node		= "ServerAuthenticationType";
		private const string server_user_node			= "ServerUser";
		private const string server_password_node		= "ServerPassword";
		private const string server_domain_node		= "ServerDomain";
		
		private const string use_proxy_node			= "UseProxy";
		private const string proxy_server_node		= "ProxyServer";
		private const string proxy_port_node			= "ProxyPort";
		private const string proxy_auth_node			= "ProxyRequiresAuthentication";
		private const string proxy_auth_type_node		= "ProxyAuthenticationType";
		private const string proxy_user_node			= "ProxyUser";
		private const string proxy_password_node		= "ProxyPassword";
		private const string proxy_domain_node		= "ProxyDomain";


		/// <summary>
		/// Credential save levels held by HttpSaveType and HttpSaveTypeLimit; ReadFromRegistry and
		/// SaveToRegistry decide per level which of user, domain and password are kept.
		/// </summary>
		public const int     AUTH_SAVE_ALL             = 3;
		public const int     AUTH_SAVE_DOMAIN_USERNAME = 2;
		public const int     AUTH_SAVE_DOMAIN          = 1;
		public const int     AUTH_SAVE_NONE            = 0;


		#endregion Constants


		#region Data Members

		//	Server authentication
		//	[0] auth user
		//	[1] auth password
		//	[2] auth domain
		//	[3] auth type
		public string Url;
		/// <summary>
		/// When true, Validate requires HttpAuthType and HttpUser, and also a domain for NTLM or
		/// Kerberos.
		/// </summary>
		public bool NeedHttpAuth;
		public string HttpAuthType;
		public string HttpUser;
		public string HttpPassword;
		public string HttpDomain;
		

		public int     HttpSaveType;           // AUTH_SAVE_NONE etc
        /// <summary>
        /// Stored together with HttpSaveType as one encrypted "type|limit" registry value; this
        /// class never compares the two.
        /// </summary>
        public int     HttpSaveTypeLimit;       // Client allowed to AUTH_SAVE_DOMAIN etc.


		//	proxy
		//	0] proxy server
		//	[1] proxy port
		//	[2] prox auth user
		//	[3] prox auth password
		//	[4] proxy auth domain
		//	[5] proxy auth type	
		public bool UseProxy;
		public string ProxyServer;
		/// <summary>
		/// Kept as text; Validate only requires it to be non-empty when a proxy is used.
		/// </summary>
		public string ProxyPort;
		public bool NeedProxyAuth;
		public string ProxyAuthType;
		public string ProxyUser;
		public string ProxyPassword;
		public string ProxyDomain;

		//	used for specifying already complete http address
		public bool isURLAlreadyComplete;
	

		#endregion Data Members


		#region Constructors

		/// <summary>
		/// Defaults to saving no credentials while allowing the client up to AUTH_SAVE_ALL.
		/// </summary>
		public HttpConnectionSettings()
		{
		    HttpSaveType = AUTH_SAVE_NONE;
			HttpSaveTypeLimit = AUTH_SAVE_ALL;

		}


		/// <summary>
		/// HttpSaveTypeLimit keeps its default of zero, which equals AUTH_SAVE_NONE.
		/// </summary>
		private HttpConnectionSettings(string url)
		{
			this.Url = url;
			HttpSaveType = AUTH_SAVE_NONE;
		}

		/// <summary>
		/// Copies the connection and credential fields one by one; the strings are shared, which is
		/// harmless because strings are immutable.
		/// </summary>
		public HttpConnectionSettings(HttpConnectionSettings original)
		{
            Url = original.Url;
			NeedHttpAuth =  original.NeedHttpAuth;
			HttpAuthType = original.HttpAuthType;
			HttpUser = original.HttpUser;
			HttpPassword = original.HttpPassword;
			HttpDomain = original.HttpDomain;
			
			HttpSaveType = original.HttpSaveType;
			HttpSaveTypeLimit = original.HttpSaveTypeLimit;

			UseProxy = original.UseProxy;
			ProxyServer = original.ProxyServer;
			ProxyPort = original.ProxyPort;
			NeedProxyAuth = original.NeedProxyAuth;
			ProxyAuthType = original.ProxyAuthType;
			ProxyUser = original.ProxyUser;
			ProxyPassword = original.ProxyPassword;
			ProxyDomain = original.ProxyDomain;
		}
	
		#endregion


		#region Public Methods
		/// <summary>
		/// Left public for backward-ompatibility.  Forms should do their own validation
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
			// Checks run in a fixed order and stop at the first failure with a single message box;
			// the proxy checks run only when the server checks have passed.
			if ( NeedHttpAuth )
			{
				if ( HttpAuthType == null || HttpAuthType == "" )
				{
					MessageBox.Show("Please specify an Http Server Authentication Type.");
					return false;
				}
				if ( HttpUser == "" )
				{
					MessageBox.Show( "Please specify a user name for http server authentication.");	
					return false;
				}
				// NTLM and Kerberos are matched case-sensitively; any other type needs no domain.
				if ( ( HttpAuthType == "NTLM" || 
					HttpAuthType == "Kerberos" ) && ( HttpDomain == null || HttpDomain == "" ) )
				{
					MessageBox.Show( "Domain name is required for NTLM and Kerberos http server authentication." );
					return false;
				}
			}

			if ( UseProxy )
			{
				if ( ProxyServer == "" || ProxyPort == "" )
				{
					MessageBox.Show( "Proxy Server address and port number are required." );	
					return false;
				}

				if ( NeedProxyAuth )
				{
					if ( ProxyAuthType == null || ProxyAuthType == "" )
					{
						MessageBox.Show("Please specify an Proxy Server Authentication Type.");
						return false;
					}
					if ( ProxyUser == "" )
					{
						MessageBox.Show( "Please specify a user name for proxy server authentication." );	
						return false;
					}
					if ( ( ProxyAuthType == "NTLM" || ProxyAuthType == "Kerberos" ) && ( ProxyDomain == null || ProxyDomain == "" ) )
					{
						MessageBox.Show( "Domain name is required for NTLM and Kerberos proxy authentication." );	
						return false;
					}
				}
			}

			return true;
		}


		#region Registry Persistence

		/// <summary>
		/// Returns with every field unchanged when the key or its Server Url value is missing or
		/// empty.
		/// </summary>
		public void ReadFromRegistry( string regKey )
		{
			RegistryKey _reg_root = Registry.CurrentUser;
			RegistryKey connection_info = _reg_root.OpenSubKey( regKey );
			if ( connection_info == null ) return;

			string url = (string) connection_info.GetValue( url_key );
			if ( url == null || url == "" ) return;

			Url = url;

			// Convert.ToBoolean parses the "True"/"False" text that SaveToRegistry stores for a
			// bool; a missing value casts to null and gives false.
			NeedHttpAuth = Convert.ToBoolean((string) connection_info.GetValue( server_auth_key ));

			HttpAuthType = (string) connection_info.GetValue( server_auth_type_key );

			if (connection_info.GetValueKind(server_auth_key) != RegistryValueKind.String)
			{
				connection_info.DeleteValue(server_auth_save_key);
			}

			// The decrypted save setting is split on '|' into save type and limit; for example
			// "3|3" sets both to AUTH_SAVE_ALL. A missing value decrypts to null and leaves the
			// constructor defaults.
			string credentialSave = Decrypt((string) connection_info.GetValue( server_auth_save_key ));
			if (credentialSave != null)
			{
                string[] savedSetting = credentialSave.Split('|');

				if ( (savedSetting.Length > 0) && (savedSetting[0].Length != 0) ) 
					HttpSaveType = Convert.ToInt16(savedSetting[0]);

				if ( (savedSetting.Length > 1) && (savedSetting[1].Length != 0) ) 
                    HttpSaveTypeLimit = Convert.ToInt16(savedSetting[1]);

			}

			// The user is loaded only for the two levels that keep it; otherwise it is set to
			// empty, as are domain and password below, which clears values from an earlier load.
			if ( HttpSaveType == AUTH_SAVE_ALL || HttpSaveType == AUTH_SAVE_DOMAIN_USERNAME )
			{
				HttpUser = (string) connection_info.GetValue( server_user_key );
			}
			else 
			{
				HttpUser = "";
			}

			if ( HttpSaveType == AUTH_SAVE_DOMAIN  || HttpSaveType == AUTH_SAVE_DOMAIN_USERNAME || HttpSaveType == AUTH_SAVE_ALL )
			{
				HttpDomain = (string) connection_info.GetValue( server_domain_key );
			}
			else
			{
				HttpDomain = "";
			}

			// A password that throws while decrypting becomes empty instead of failing the whole
			// load.
			if ( HttpSaveType == AUTH_SAVE_ALL )
			{
                try
				{
					HttpPassword = Decrypt((string) connection_info.GetValue( server_password_key )) ;
				}
				catch (System.Exception)
                {
                    HttpPassword = "";
				}
			}
			else
			{
                HttpPassword = "";
			}

			// SaveToRegistry writes Use Proxy as an int, so it is unboxed as int here; when the
			// value is absent, UseProxy keeps its current value.
			if (connection_info.GetValue( use_proxy_key ) != null ) 
			{
				UseProxy = Convert.ToBoolean( (int) connection_info.GetValue( use_proxy_key ) );
			}
			ProxyServer = (string) connection_info.GetValue( proxy_server_key );
			ProxyPort = (string) connection_info.GetValue( proxy_port_key );
			// Unlike Use Proxy, this value is stored as bool text, and it is parsed only when
			// present.
			if (connection_info.GetValue( proxy_auth_key ) != null) { NeedProxyAuth = Convert.ToBoolean( (string) connection_info.GetValue( proxy_auth_key ) ); }
			ProxyAuthType = (string) connection_info.GetValue( proxy_auth_type_key );
			ProxyUser = (string) connection_info.GetValue( proxy_user_key );
			
			// The proxy password is decrypted regardless of HttpSaveType; an error leaves it
			// empty.
			try
			{
				ProxyPassword = Decrypt((string) connection_info.GetValue( proxy_password_key ));
			}
			catch (System.Exception)
            {
                ProxyPassword = "";
			}					
			
			ProxyDomain = (string) connection_info.GetValue( proxy_domain_key );

			connection_info.Close();
		}

		/// <summary>
		/// Creates or opens the key for writing and mirrors ReadFromRegistry: server credentials
		/// are written according to the save level, and proxy fields are always written.
		/// </summary>
		public void SaveToRegistry( string regKey)
		{
			RegistryKey _reg_root = Registry.CurrentUser;
			RegistryKey connection_info = _reg_root.CreateSubKey(regKey);
			
			if ( connection_info == null ) return;

            connection_info.SetValue(url_key, Url);

            connection_info.SetValue(server_auth_key, NeedHttpAuth);
            connection_info.SetValue(server_auth_type_key, HttpAuthType);
            // Save type and limit are joined as "type|limit", for example "2|3", and encrypted so
            // that ReadFromRegistry can split them back.
            connection_info.SetValue(server_auth_save_key, Encrypt(HttpSaveType.ToString() + "|" + HttpSaveTypeLimit.ToString()));

			if ( HttpSaveType == AUTH_SAVE_ALL || HttpSaveType == AUTH_SAVE_DOMAIN_USERNAME )
			{
				connection_info.SetValue( server_user_key, HttpUser );
			}
			else
			{
				// Values this level does not keep are deleted; DeleteValue throws when the value
				// does not exist, and that exception is swallowed.
				try
				{
					connection_info.DeleteValue( server_user_key );
				}
				catch (Exception)
				{}
			}

			if ( HttpSaveType == AUTH_SAVE_DOMAIN  || HttpSaveType == AUTH_SAVE_DOMAIN_USERNAME || HttpSaveType == AUTH_SAVE_ALL )
			{
				connection_info.SetValue( server_domain_key, HttpDomain );
			}
			else
			{
				try
				{
					connection_info.DeleteValue( server_domain_key );
				}
				catch (Exception)
				{}
			}

			if ( HttpSaveType == AUTH_SAVE_ALL )
			{
				connection_info.SetValue( server_password_key, Encrypt( HttpPassword ));
			}
			else
			{
				try
				{
					connection_info.DeleteValue( server_password_key );
				}
				catch (Exception)
				{}
			}

			// Written as 0 or 1 because ReadFromRegistry casts Use Proxy to int.
			connection_info.SetValue( use_proxy_key, Convert.ToInt32( UseProxy ) );
			connection_info.SetValue( proxy_server_key, ProxyServer );
			connection_info.SetValue( proxy_port_key, ProxyPort );
			connection_info.SetValue( proxy_auth_key, NeedProxyAuth );
			connection_info.SetValue( proxy_auth_type_key, ProxyAuthType );
			connection_info.SetValue( proxy_user_key, ProxyUser );
			// Encrypt turns a null password into an empty one first, so a null password reads back
			// as empty.
			connection_info.SetValue( proxy_password_key, Encrypt( ProxyPassword ) );
			connection_info.SetValue( proxy_domain_key, ProxyDomain );

			connection_info.Close();
		}

		#endregion Registry Persistence


		#region XML Persistence

		/// <summary>
		/// Overwrites the file and writes every field, including user and both passwords, whatever
		/// HttpSaveType is; null strings become empty elements and read back as empty strings.
		/// </summary>
		public void SaveToXml( string xmlFileName )
		{
			XmlTextWriter xmlTW = new XmlTextWriter( xmlFileName, System.Text.Encoding.UTF8 );

			xmlTW.WriteStartDocument();
			xmlTW.WriteStartElement( settings_node );

			xmlTW.WriteElementString( url_node, Url );

			xmlTW.WriteElementString( server_auth_node, NeedHttpAuth.ToString() );
			xmlTW.WriteElementString( server_auth_type_node, HttpAuthType );
			xmlTW.WriteElementString( server_user_node, HttpUser );
			xmlTW.WriteElementString( server_password_node, Encrypt( HttpPassword ) ); 
			xmlTW.WriteElementString( server_domain_node, HttpDomain );

			xmlTW.WriteElementString( use_proxy_node, UseProxy.ToString() );
			xmlTW.WriteElementString( proxy_server_node, ProxyServer );
			xmlTW.WriteElementString( proxy_port_node, ProxyPort );
			xmlTW.WriteElementString( proxy_auth_node, NeedProxyAuth.ToString() );
			xmlTW.WriteElementString( proxy_auth_type_node, ProxyAuthType );
			xmlTW.WriteElementString( proxy_user_node, ProxyUser );
			xmlTW.WriteElementString( proxy_password_node, Encrypt( ProxyPassword ) );
			xmlTW.WriteElementString( proxy_domain_node, ProxyDomain );

			xmlTW.WriteEndElement();
			xmlTW.WriteEndDocument();
			xmlTW.Close();
		}

		public void LoadFromXml( string xmlFileName )
		{
			XmlTextReader xmlTR = new XmlTextReader( new System.IO.StreamReader( xmlFileName ) );
			// With a null resolver, no external resources are fetched while reading.
			xmlTR.XmlResolver = null;
			
			try
			{
				// ReadElementString checks each element name, so elements must appear in
				// SaveToXml's order; a mismatch throws and stops loading, and fields assigned
				// before it keep their new values.
				xmlTR.ReadStartElement( settings_node );

				Url = xmlTR.ReadElementString( url_node );

				NeedHttpAuth = Convert.ToBoolean( xmlTR.ReadElementString( server_auth_node ) );
				HttpAuthType = xmlTR.ReadElementString( server_auth_type_node );
				HttpUser = xmlTR.ReadElementString( server_user_node );
				HttpPassword = Decrypt( xmlTR.ReadElementString( server_password_node ) );
				HttpDomain = xmlTR.ReadElementString( server_domain_node );

				UseProxy = Convert.ToBoolean( xmlTR.ReadElementString( use_proxy_node ) );
				ProxyServer = xmlTR.ReadElementString( proxy_server_node );
				ProxyPort = xmlTR.ReadElementString( proxy_port_node );
				NeedProxyAuth = Convert.ToBoolean( xmlTR.ReadElementString( proxy_auth_node ) );
				ProxyAuthType = xmlTR.ReadElementString( proxy_auth_type_node );
				ProxyUser = xmlTR.ReadElementString( proxy_user_node );
				ProxyPassword = Decrypt( xmlTR.ReadElementString( proxy_password_node ) );
				ProxyDomain = xmlTR.ReadElementString( proxy_domain_node );
			}
			catch ( Exception ex )
			{
				// The error is shown to the user and not rethrown, so callers cannot tell a failed
				// load from a good one.
				MessageBox.Show( "Load from XML failed: This may be because the xml file is invalid. Error: " + ex.Message );
			}
			finally
			{
				xmlTR.Close();
			}
		}

		#endregion XML Persistence

		#endregion Public Methods


		#region Private Methods

		/// <summary>
		/// Appends a fixed marker before encrypting with NORLANIACryptRC4SHA1 and a constant key
		/// string, so even an empty value encrypts a non-empty string.
		/// </summary>
		private string Encrypt( string val )
		{
			// we use val for flag meaning:
			// null means we can't read record, the password record is
			// corrupted. '' means key is created but no passwor is saved
			if ( val == null ) val = "";
			
			val = val + "DENALIDARWINPAD";
			String retVal = NORLANIACryptRC4SHA1.EncryptString(val, "ENCRYPTION_KEY_PLACEHOLDER");
			return retVal;
		}

		/// <summary>
		/// Null passes through as null, meaning nothing was stored, and an empty result stays
		/// empty; otherwise everything from the first marker on is dropped, so "secret" plus the
		/// marker gives "secret". Text without the marker is returned whole.
		/// </summary>
		private string Decrypt( string val )
		{
			if ( val == null ) return null;

			String decryptedVal = NORLANIACryptRC4SHA1.DecryptString(val, "ENCRYPTION_KEY_PLACEHOLDER");
			if (decryptedVal == null || decryptedVal == "") return "";

			if (decryptedVal.IndexOf("DENALIDARWINPAD") > -1)
			{
				return decryptedVal.Substring(0, decryptedVal.IndexOf("DENALIDARWINPAD"));
			}
			else
			{
				return decryptedVal;
			}
		}

		#endregion Private Methods

	}
}
