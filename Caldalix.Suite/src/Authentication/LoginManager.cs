using System;
using System.Windows.Forms;
using System.Xml;
using Caldalix;
using Caldalix.Net;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Authentication
{
	/// <summary>
	/// Signs a user in against the application server's admin servlet and, on success, sets up
	/// the session: the session parameters (APPSTAMP, JSESSIONID), the session cookie and the
	/// application credentials in SessionState.
	/// </summary>
	public class LoginManager
	{
		private const string ADMIN_SERVLET = "com.norlania.servlets.AdminServlet";

		/// <summary>
		/// The token a stored (hashed) password was hashed with; see Authenticator.getHashedPassword.
		/// </summary>
		private const string PASSWORD_HASH_TOKEN = "<password-hash-token>";

		private string loginName;
		private string password;
		private bool isHashedPassword;
		private string database;
		private DatabasePlatform platform;
		private string applicationName;
		private bool debug;

		// With explicit settings the requests go there; else to SessionState's settings.
		private HttpConnectionSettings connectionSettings;
		// False: a refused sign-in is not reported to the user (pre-authentication checks).
		private bool showMessages;

		private IStatusUpdater statusUpdater;
		private AppCredentialsFactory credentialsFactory;

		private bool resetPassword;
		private int expiryIn = -1;

		public LoginManager()
			: this(null, true)
		{
		}

		public LoginManager(HttpConnectionSettings connectionSettings, bool showMessages)
		{
			this.connectionSettings = connectionSettings;
			this.showMessages = showMessages;
			this.credentialsFactory = new AppCredentialsFactory(typeof(SuiteAppCredentials));
		}

		public string LoginName
		{
			set { this.loginName = value; }
		}

		public string Password
		{
			set { this.password = value; }
		}

		public bool IsHashedPassword
		{
			set { this.isHashedPassword = value; }
		}

		public string Database
		{
			set { this.database = value; }
		}

		public DatabasePlatform Platform
		{
			set { this.platform = value; }
		}

		public string ApplicationName
		{
			set { this.applicationName = value; }
		}

		/// <summary>
		/// When set, the server's replies to the sign-in are written to the trace.
		/// </summary>
		public bool Debug
		{
			set { this.debug = value; }
		}

		public IStatusUpdater StatusUpdater
		{
			set { this.statusUpdater = value; }
		}

		public AppCredentialsFactory CredentialsFactory
		{
			set { this.credentialsFactory = value; }
		}

		/// <summary>
		/// True when the server asks the user to set a new password before going on.
		/// </summary>
		public bool ResetPassword
		{
			get { return this.resetPassword; }
		}

		/// <summary>
		/// Days until the password expires, or -1 when the server gives no warning.
		/// </summary>
		public int ExpiryIn
		{
			get { return this.expiryIn; }
		}

		/// <summary>
		/// Signs in with the login name and password (cmd login).
		/// </summary>
		/// <returns>false if the server refused the sign-in or could not be reached.</returns>
		public bool LoginUser()
		{
			ServerLogicExecutor executor = this.CreateExecutor();
			executor.AddServerParam("cmd", "login");
			executor.AddServerParam("user", this.loginName);
			executor.AddServerParam("password", this.password);
			if (this.isHashedPassword)
			{
				executor.AddServerParam("hashed", "true");
				executor.AddServerParam("hashtoken", PASSWORD_HASH_TOKEN);
			}
			return this.ExecuteLogin(executor);
		}

		/// <summary>
		/// Signs in with the SAML response the identity provider gave (cmd samllogin).
		/// </summary>
		public bool SamlLoginUser(XmlDocument xmlLogin)
		{
			ServerLogicExecutor executor = this.CreateExecutor();
			executor.AddServerParam("cmd", "samllogin");
			executor.AddServerParam("samlresponse", xmlLogin.OuterXml);
			return this.ExecuteLogin(executor);
		}

		/// <summary>
		/// Asks the server for the identity provider's sign-in address for the database
		/// (cmd samlrequest).
		/// </summary>
		/// <returns>the address, or null when the database has no SAML sign-in.</returns>
		public string SAMLRequest(string database)
		{
			this.database = database;
			ServerLogicExecutor executor = this.CreateExecutor();
			executor.AddServerParam("cmd", "samlrequest");
			try
			{
				executor.Execute();
				XmlTraverser traverser = new XmlTraverser(executor.ResponseAsXmlDocument());
				string samlUrl = traverser.GetSimpleStringValue("SAMLURL");
				if (samlUrl == null || samlUrl.Length == 0)
				{
					return null;
				}
				return samlUrl;
			}
			catch (ServerLogicException ex)
			{
				TraceUtil.TraceException(ex, true);
				return null;
			}
		}

		private ServerLogicExecutor CreateExecutor()
		{
			ServerLogicExecutor executor = new ServerLogicExecutor(false, null, this.connectionSettings);
			executor.ServerSideObject = ADMIN_SERVLET;
			if (this.statusUpdater != null)
			{
				executor.StatusUpdater = this.statusUpdater;
			}
			if (this.database != null)
			{
				executor.AddServerParam("database", this.database);
			}
			if (this.platform != null)
			{
				executor.AddServerParam("platform", this.platform.ValueText);
			}
			if (this.applicationName != null)
			{
				executor.AddServerParam("app", this.applicationName);
			}
			return executor;
		}

		private bool ExecuteLogin(ServerLogicExecutor executor)
		{
			XmlTraverser traverser;
			try
			{
				executor.Execute();
				XmlDocument reply = executor.ResponseAsXmlDocument();
				if (this.debug)
				{
					TraceUtil.TraceMessage(reply.OuterXml, "Login");
				}
				executor.ProcessServerStatus();
				traverser = new XmlTraverser(reply);
			}
			catch (ServerLogicException ex)
			{
				TraceUtil.TraceException(ex, true);
				this.ShowError(ex.Message);
				return false;
			}

			this.InitSession(executor, traverser);
			return true;
		}

		/// <summary>
		/// Keeps what the server answered to a sign-in for the rest of the session.
		/// </summary>
		private void InitSession(ServerLogicExecutor executor, XmlTraverser traverser)
		{
			SessionState session = SessionState.GetInstance();

			string appStamp = traverser.GetSimpleStringValue("APPSTAMP");
			if (appStamp != null)
			{
				session.AddServerSessionParam("APPSTAMP", appStamp);
			}
			string sessionId = traverser.GetSimpleStringValue("JSESSIONID");
			if (sessionId != null)
			{
				session.AddServerSessionParam("JSESSIONID", sessionId);
			}
			session.SessionCookie = executor.Connector.GetSessionCookie();
			session.ApplicationName = this.applicationName;

			AppCredentials credentials = this.credentialsFactory.GetAppCredentials();
			string serverLoginName = traverser.GetSimpleStringValue("LOGINNAME");
			credentials.LoginName = serverLoginName != null ? serverLoginName : this.loginName;
			credentials.Password = this.password;
			credentials.IsHashedPassword = this.isHashedPassword;
			string serverDatabase = traverser.GetSimpleStringValue("DATABASE");
			credentials.DatabaseIdentifier = serverDatabase != null ? serverDatabase : this.database;
			credentials.DatabasePlatform = this.platform;
			string userId = traverser.GetSimpleStringValue("USER_ID");
			if (userId != null)
			{
				credentials.UserId = Convert.ToInt32(userId);
			}
			credentials.UserFullName = traverser.GetSimpleStringValue("USERNAME");
			if (executor.ConnectionSettings != null)
			{
				credentials.FormsLoginName = executor.ConnectionSettings.HttpUser;
			}
			credentials.InitCredentials(traverser);
			session.AppCredentials = credentials;

			string reset = traverser.GetSimpleStringValue("RESETPASSWORD");
			this.resetPassword = reset == "TRUE" || reset == "T";

			string expiry = traverser.GetSimpleStringValue("EXPIRYIN");
			this.expiryIn = expiry != null ? Convert.ToInt32(expiry) : -1;
		}

		private void ShowError(string message)
		{
			if (!this.showMessages)
			{
				return;
			}
			if (this.statusUpdater != null)
			{
				this.statusUpdater.ShowStatus(false, null, 100, message);
			}
			else
			{
				MessageBox.Show(message, "Login", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
