/*
 * Runs the client login: it makes sure connection settings exist, shows a LoginForm and answers
 * that form's events by fetching the database list, probing for preauthentication and logging in.
 * After a successful form login, it saves platform, database and, if a system setting allows, the
 * login and encrypted password to the registry. It then loads security access levels, applies date
 * and time formats, checks versions against the server and raises AuthenticationSucceeded.
 * SilentAuthenticate and AuthenticateFromRegistry reach the login without the form. Settings and
 * credentials are shared through the SessionState singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using Caldalix.Suite.Net;
using Caldalix;
using Microsoft.Win32;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Caldalix.Suite.Authentication
{
    /// <summary>
    /// Summary description for Authenticator.
    /// </summary>
    public class Authenticator : IAuthenticator
    {
        /// <summary>
        /// Set from the login form on each login click; a non-null document selects the SAML login
        /// path instead of the name and password login.
        /// </summary>
        public XmlDocument xmlLogin;

        private string applicationName;
        private string applicationCaption;

        private string loginName;
        private string password;
        private DatabasePlatform platform;
        private string database;

        /// <summary>
        /// When null, SaveCredentialsToRegistry stops after writing the database key and leaves any
        /// stored login untouched.
        /// </summary>
        private IPreferenceServer preferenceServer;
        /// <summary>
        /// Queried after login for the setting that decides whether login name and password may be
        /// cached; it is read only when PreferenceServer is set.
        /// </summary>
        private ISystemSettingServer systemSettingServer;

        /// <summary>
        /// Created with the authenticator; its Settings become the session's connection settings
        /// before any login request is sent.
        /// </summary>
        private HttpConnectionManager conMan;
        /// <summary>
        /// Handed to each LoginManager just before LoginUser or SamlLoginUser runs.
        /// </summary>
        private AppCredentialsFactory credentialsFactory;

        /// <summary>
        /// Only one login form is kept: Authenticate closes an earlier one before creating the
        /// next, and the event handlers read from this instance.
        /// </summary>
        private LoginForm loginForm;


        /// <summary>
        /// Defaults to credentials of type SuiteAppCredentials.
        /// </summary>
        public Authenticator()
            : this(new AppCredentialsFactory(typeof(SuiteAppCredentials)))
        {
        }

        public Authenticator(AppCredentialsFactory credFactory)
        {
            this.credentialsFactory = credFactory;
            this.conMan = new HttpConnectionManager();
        }

        /// <summary>
        /// Raised only at the end of a successful login from the form, after the version check;
        /// silent and registry logins do not raise it.
        /// </summary>
        public event EventHandler AuthenticationSucceeded;

        public HttpConnectionManager ConnectionManager
        {
            get
            {
                return this.conMan;
            }
        }

        public string ApplicationName
        {
            set
            {
                this.applicationName = value;
            }
        }
        public string ApplicationCaption
        {
            set
            {
                this.applicationCaption = value;
            }
        }

        /// <summary>
        /// LoginName and Password are write-only and read only by SilentAuthenticate; the form
        /// login takes them from the form instead.
        /// </summary>
        public string LoginName
        {
            set
            {
                this.loginName = value;
            }
        }

        public DatabasePlatform Platform
        {
            set
            {
                this.platform = value;
            }
        }

        public string Database
        {
            set
            {
                this.database = value;
            }
        }

        public string Password
        {
            set
            {
                this.password = value;
            }
        }

        public IPreferenceServer PreferenceServer
        {
            get
            {
                return this.preferenceServer;
            }
            set
            {
                this.preferenceServer = value;
            }
        }

        public ISystemSettingServer SystemSettingServer
        {
            get
            {
                return this.systemSettingServer;
            }
            set
            {
                this.systemSettingServer = value;
            }
        }

        public void Authenticate()
        {
            this.Authenticate(null);
        }

        /// <summary>
        /// show login dialog to get the user account and password info.
        /// </summary>
        public void Authenticate(ISplashForm splashForm)
        {
            // Loops until the connection manager reports initialized settings, closing the splash
            // screen before each settings dialog. Cancelling that dialog exits the application.
            while (!this.conMan.SettingsInitialized)
            {
                if (splashForm != null)
                {
                    splashForm.Close();
                }
                if (!this.conMan.ShowSettings())
                {
                    Application.Exit();
                    return;
                }
            }

            // Must be set before the form opens, because the server-URL and database handlers read
            // these settings from SessionState.
            SessionState.GetInstance().ConnectionSettings = this.conMan.Settings;

            // The platform and database last saved to the registry are passed to the new form;
            // both stay null when the registry key is absent.
            string dbNameReg = null;
            string platformReg = null;
            RegistryKey regKey = Registry.CurrentUser;
            RegistryKey dbKey = regKey.OpenSubKey(SuiteConstants.ZENVITIA_REG_DATABASE);
            if (dbKey != null)
            {
                platformReg = (string)dbKey.GetValue("platform");
                dbNameReg = (string)dbKey.GetValue("database");
            }

            // if the login form has already been set to open
            // then close it and then reopen it again just because...
            if (this.loginForm != null)
            {
                this.loginForm.Close();
            }

            // The form's events drive the rest of the process; loginForm_LoginClicked performs the
            // login and all post-login steps.
            this.loginForm = new LoginForm(this.conMan,
                platformReg, dbNameReg, this.applicationName);
            this.loginForm.Text = this.applicationCaption;
            this.loginForm.LoginClicked += new EventHandler(this.loginForm_LoginClicked);
            this.loginForm.ServerUrlChanged += new EventHandler(this.loginForm_ServerUrlChanged);
            this.loginForm.DatabaseChanged += new EventHandler(this.loginForm_DatabaseChanged);
            this.loginForm.WebLoginClicked += new EventHandler(this.loginForm_WebLoginClicked);
            this.loginForm.SettingsChanged += new EventHandler(this.loginForm_SettingsChanged);

            if (splashForm != null)
            {
                splashForm.Close();
            }

            // The connection manager holds the form only while the modal dialog is open; the
            // finally block clears it even if ShowDialog throws.
            conMan.LoginForm = loginForm;

            try
            {
                loginForm.ShowDialog();
            }
            finally
            {
                conMan.LoginForm = null;
            }
        }

        private void loginForm_CancelClicked(object sender, EventArgs e)
        {
            Application.Exit();
        }

        // fetch database info from web login page and
        // give the info to the login form.
        private void loginForm_WebLoginClicked(object sender, EventArgs e)
        {
            bool databasesHidden;
            DatabaseInfo[] databases;

            // Any failure while fetching databases is swallowed and reported to the form as no
            // databases, not hidden.
            try
            {
                databases = this.GetDatabases(this.conMan.Settings, out databasesHidden);
            }
            catch (Exception)
            {
                databases = null;
                databasesHidden = false;
            }

            // BeginInvoke queues UpdateDatabaseInfo on the form's UI thread, so the controls are
            // updated there whichever thread raised the event.
            this.loginForm.BeginInvoke(
                        new UpdateDatabaseInfoDelegate(this.UpdateDatabaseInfo),
                        new object[] { databasesHidden, databases });

        }

        /// <summary>
        /// Sets both the DatabasesHidden property and the databasesHiddenFlag field to the same
        /// value before loading the list; a null list is passed through as is.
        /// </summary>
        private void UpdateDatabaseInfo(bool databasesHidden, DatabaseInfo[] databases)
        {
            loginForm.DatabasesHidden = databasesHidden;
            loginForm.databasesHiddenFlag = databasesHidden;
            loginForm.SetDatabases(databases);
        }


        /// <summary>
        /// Saves connection settings that were checked by user in the Options form
        /// to the registry.
        /// </summary>
        private void loginForm_SettingsChanged(object sender, EventArgs e)
        {
            // Passes false to the connection manager's SaveSettings each time the form reports
            // changed settings.
            this.conMan.SaveSettings(false);
        }

        /// <summary>
        /// log in with the user account and password info from the login dialog.
        /// </summary>
        private void loginForm_LoginClicked(object sender, EventArgs e)
        {
            // Runs the login only while the form reports fewer than three attempts; otherwise the
            // application exits at the end of this method.
            if (this.loginForm.Attempts < 3)
            {
                bool resetPassword = false, resetFlag = false;

                try
                {
                    // Login and cancel buttons stay disabled for the whole attempt and are
                    // re-enabled on failure or on an exception, which is rethrown.
                    loginForm.loginButtonEnabled = false;
                    loginForm.cancelButtonEnabled = false;

                    LoginManager loginManager = new LoginManager();
                    loginManager.LoginName = this.loginForm.LoginName;
                    loginManager.Password = this.loginForm.Password;
                    loginManager.Database = this.loginForm.Database;
                    loginManager.Platform = this.loginForm.Platform;
                    // Debug mode is on when the Control key is held at the moment of the click.
                    loginManager.Debug = Control.ModifierKeys == Keys.Control;
                    loginManager.ApplicationName = this.applicationName;

                    xmlLogin = loginForm.XmlLogin;

                    bool preauthenticated;
                    bool isAuthenticated;

                    // The login calls run inside a PropertyRollback scope over
                    // Application.UseWaitCursor set to true, with Application.DoEvents passed in;
                    // the scope is disposed as soon as the login returns.
                    using (new PropertyRollback(typeof(Application), "UseWaitCursor", true, new MethodInvoker(Application.DoEvents)))
                    {
                        // A form whose Preauthenticated flag was set through
                        // UpdatePreauthenticated skips the login request; otherwise a SAML
                        // document from the form takes precedence over name and password.
                        preauthenticated = loginForm.Preauthenticated;
                        isAuthenticated = preauthenticated;
                        if (!isAuthenticated)
                        {
                            if (xmlLogin != null)
                            {
                                isAuthenticated = LoginSaml(loginManager, xmlLogin);
                            }
                            else
                            {
                                isAuthenticated = Login(loginManager);
                            }
                        }
                    }

                    if (isAuthenticated)
                    {
                        this.loginForm.Close();

                        // Password expiry is checked only after a real login, since for a
                        // preauthenticated user no LoginManager login ran.
                        if (!preauthenticated)  // check for password reset
                        {
                            resetPassword = loginManager.ResetPassword;
                            // A server-forced reset skips the question. Otherwise a non-negative
                            // ExpiryIn, for example 5, asks whether to reset now, and Yes sets
                            // resetFlag.
                            if ((loginManager.ExpiryIn >= 0) && (!resetPassword))
                            {
                                DialogResult result = MessageBox.Show("Your password will expire in " + loginManager.ExpiryIn + " days.  Do you want to reset your password now?", "Confirmation", MessageBoxButtons.YesNo);

                                if (result == DialogResult.Yes)
                                {
                                    resetFlag = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed attempt exits the application once the form reports more than
                        // two attempts; otherwise the buttons come back for another try.
                        if (this.loginForm.Attempts > 2)
                        {
                            Application.Exit();
                        }

                        loginForm.loginButtonEnabled = true;
                        loginForm.cancelButtonEnabled = true;

                        return;
                    }
                }
                catch (Exception ex)
                {
                    loginForm.loginButtonEnabled = true;
                    loginForm.cancelButtonEnabled = true;
                    throw ex;
                }

                // If the user cancels a forced reset, the application ends; the outcome of an
                // optional reset is ignored.
                if (resetPassword)
                {
                    bool success = ResetPassword(true);
                    if (!success)
                    {
                        Application.Exit();
                        return;
                    }
                }
                else if (resetFlag)
                {
                    ResetPassword(false);
                }

                // main cleanup after login
                this.CompleteAuthentication();

                //Call method to get security attribute levels.  This will
                //determine which toolbar buttons get turned on/off and others
                this.InitSecurityAttributeAccessLevels();

                //Set Date and Time Format for the client
                XmlTraverser appSettingsTraverser = AppHelper.SetAppDateTimeFormat();

                // APPVERSION comes from the same settings response that was fetched for the date
                // and time formats.
                IDictionary traverser = appSettingsTraverser.Get("APPVERSION");

                string myVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                while (myVersion.Split('.').Length > 2)
                    myVersion = myVersion.Substring(0, myVersion.LastIndexOf('.'));
                Regex versionRegex = new Regex(@"\d+\.\d+\.\d+\.\d+");

                Match match = null;
                if (traverser != null)
                {
                    if (traverser.Contains("STRINGVALUE"))
                    {
                        string serverVersion = (string)traverser["STRINGVALUE"];
                        versionRegex = new Regex(@"\d+\.\d+\.\d+\.\d+");
                        match = versionRegex.Match(serverVersion);
                    }
                }
                // If APPVERSION, its STRINGVALUE or a four-part number in it is missing, this is
                // also reported as a mismatch, with no server version shown.
                if (match != null && match.Length > 0)
                {

                    string verString = match.Value;
                    while (verString.Split('.').Length > 2)
                        verString = verString.Substring(0, verString.LastIndexOf('.'));
                    if (!verString.StartsWith(myVersion))
                    {
                        MessageBox.Show("There is a version mismatch between your software (" + myVersion + ") and the server (" + verString + "). Please contact your system administrator.", "Version Mismatch", MessageBoxButtons.OK);
                    }
                }
                else
                {
                    MessageBox.Show("There is a version mismatch between your software (" + myVersion + ") and the server. Please contact your system administrator.", "Version Mismatch", MessageBoxButtons.OK);
                }
                // Raised after the mismatch dialogs, which only warn and do not stop the login.
                this.OnAuthenticationSucceeded(EventArgs.Empty);
                return;
            }
            // Reached when the attempt limit had already been hit on entry.
            Application.Exit();
        }

        /// <summary>
        /// rebuild the database list for display on login dialog -
        /// build and return database listing.
        /// </summary>
        private void loginForm_ServerUrlChanged(object sender, EventArgs e)
        {
            bool databasesHidden;
            DatabaseInfo[] databases;

            try
            {
                // Unlike the web-login handler, this reads the connection settings stored in
                // SessionState rather than the connection manager's own.
                databases = this.GetDatabases(SessionState.GetInstance().ConnectionSettings, out databasesHidden);
            }
            catch (Exception)
            {
                databases = null;
                databasesHidden = false;
            }

            // Update Form
            this.loginForm.BeginInvoke(
                new UpdateDatabaseInfoDelegate(this.UpdateDatabaseInfo),
                new object[] { databasesHidden, databases });
        }

        /// <summary>
        /// if the user selects a new database, then call the login checker to see
        /// if the user can be preauthenticated or not
        /// </summary>
        private void loginForm_DatabaseChanged(object sender, EventArgs e)
        {
            // Tries an empty login name and password against the chosen database. Success means
            // the user is preauthenticated, and the form's ShowUserInfo is turned off.
            bool preauthenticatedFlag = false;

            // need to have database and platform to preauth
            if (this.loginForm.Database != null && this.loginForm.Database.Length > 0 &&
                this.loginForm.Platform != null)
            {
                LoginManager loginManager = new LoginManager(SessionState.GetInstance().ConnectionSettings, false);
                loginManager.LoginName = "";
                loginManager.Password = "";
                loginManager.StatusUpdater = this.loginForm;

                // Also records the chosen platform and database on the authenticator itself.
                this.platform = this.loginForm.Platform;
                this.database = this.loginForm.Database;

                loginManager.Platform = this.platform;
                loginManager.Database = this.database;
                loginManager.ApplicationName = this.applicationName;

                preauthenticatedFlag = this.Login(loginManager);
            }

            // The result is applied on the form's UI thread; false is sent there too when no
            // database or platform is chosen.
            loginForm.BeginInvoke(
                new UpdatePreauthenticatedDelegate(this.UpdatePreauthenticated),
                new object[] { preauthenticatedFlag });

        }

        private void UpdatePreauthenticated(bool preauthenticated)
        {
            try
            {
                this.loginForm.Preauthenticated = preauthenticated;
                this.loginForm.ShowUserInfo = !preauthenticated;
            }
            catch (Exception)
            {
                // If setting Preauthenticated throws, the user fields are shown so name and
                // password can still be entered.
                loginForm.ShowUserInfo = true;
            }
        }

        /// <summary>
        /// This one is the API one, for when the app is setup already with
        /// authentication info.
        /// </summary>
        public bool SilentAuthenticate(string database, DatabasePlatform platform,
            string loginName, string password)
        {
            // Goes through the property setters, so these values stay on the authenticator for
            // later parameterless calls.
            this.Database = database;
            this.Platform = platform;
            this.LoginName = loginName;
            this.Password = password;

            return this.SilentAuthenticate();
        }

        /// <summary>
        /// This one is the API one, for when the app is setup already with
        /// authentication info. 
        /// </summary>
        public bool SilentAuthenticate()
        {
            // Uses the connection manager's current settings without opening the settings dialog.
            // A successful login is saved to the registry, but AuthenticationSucceeded is not
            // raised and none of the form's other post-login steps run.
            SessionState.GetInstance().ConnectionSettings = this.conMan.Settings;

            LoginManager loginManager = new LoginManager();
            loginManager.LoginName = this.loginName;
            loginManager.Password = this.password;
            loginManager.Platform = this.platform;
            loginManager.Database = this.database;
            loginManager.ApplicationName = this.applicationName;

            bool retVal = this.Login(loginManager);
            if (retVal) this.CompleteAuthentication();
            return retVal;
        }

        /// <summary>
        /// This will check and see if any auth info was saved off in the registry.
        /// If it was, it will call the login logic.
        /// </summary>
        public void AuthenticateFromRegistry()
        {
            // Each missing piece, whether local connection settings, the auth or database registry
            // key, or a stored login name, falls back to the interactive Authenticate.
            RegistryKey regKey = Registry.CurrentUser;

            //Attempt to load an instance from the local connection settings from the registry.
            HttpConnectionManager localConnectionManager = new HttpConnectionManager();
            //If it doesn't exist, authenticate normally.
            if (!localConnectionManager.SettingsInitialized)
            {
                this.Authenticate();
                return;
            }

            //populate the local HttpConnectionSettings with the local defaults
            SessionState.GetInstance().ConnectionSettings = localConnectionManager.Settings;

            //find the correct registry keys
            RegistryKey authKey = regKey.OpenSubKey(SuiteConstants.ZENVITIA_REG_AUTH);
            //if they don't exist, log the user in normally.
            if (authKey == null)
            {
                this.Authenticate();
                return;
            }

            RegistryKey dbKey = regKey.OpenSubKey(SuiteConstants.ZENVITIA_REG_DATABASE);
            //if they don't exist, log the user in normally.
            if (dbKey == null)
            {
                this.Authenticate();
                return;
            }

            // get the login name
            string loginName = (string)authKey.GetValue("login");

            //if it doesn't exist, log the user in normally.
            if (loginName == null)
            {
                this.Authenticate();
                return;
            }

            LoginManager loginManager = new LoginManager();
            loginManager.LoginName = loginName;
            // get the (encrypted) password
            string password = (string)authKey.GetValue("password");
            // The stored value goes through DecryptPassword and is sent with IsHashedPassword set,
            // matching SaveCredentialsToRegistry, which stores an encrypted hash.
            string hashedPassword = ZenvitiaUtil.DecryptPassword(password, null);
            loginManager.Password = hashedPassword;
            loginManager.IsHashedPassword = (true);

            // get the platform
            if (DatabasePlatform.Oracle.ValueText.Equals((string)dbKey.GetValue("platform"),
                StringComparison.InvariantCultureIgnoreCase))
            {
                // Only a registry platform equal to Oracle's value text, ignoring case, selects
                // Oracle; any other value or a missing one selects SqlServer.
                loginManager.Platform = DatabasePlatform.Oracle;
            }
            else
            {
                loginManager.Platform = DatabasePlatform.SqlServer;
            }
            // get the database name
            loginManager.Database = (string) dbKey.GetValue("database");

            loginManager.ApplicationName = this.applicationName;

            // Keys are closed before the login request, and a failed login falls back to the
            // interactive form.
            dbKey.Close();
            authKey.Close();
            regKey.Close();

            // call login - returns false if it fails
            bool retVal = this.Login(loginManager);
            if (!retVal) this.Authenticate();
            else this.CompleteAuthentication();
        }

        // account validation api
        public void ValidatePassword(string user, string pwd)
        {
            // A null password counts as empty. The password is trimmed and lowercased, then
            // combined with a fresh nonce into an MD5 digest, so only the user and digest are
            // sent.
            if (pwd == null) { pwd = ""; }
            pwd = pwd.Trim().ToLower();
            string nonce = NetUtil.GetNonce();
            string digest = ZenvitiaUtil.GetMD5Hash(nonce, pwd);
            ServerLogicExecutor response = new ServerLogicExecutor();
            response.ServerSideObject = "com.norlania.servlets.AdminServlet";
            response.ServerCommand = "authchallengevalidation";
            response.AddServerParam("user", user);
            response.AddServerParam("digest", digest);
            response.Execute();
            // The outcome is left to ProcessServerStatus; the method itself returns nothing.
            response.ProcessServerStatus();
        }

        // this will call the actual server's login business logic
        private bool Login(LoginManager loginManager)
        {
            // Both login helpers attach the credentials factory right before delegating to the
            // LoginManager.
            loginManager.CredentialsFactory = this.credentialsFactory;
            return loginManager.LoginUser();
        }

        // this will call the actual server's login business logic
        private bool LoginSaml(LoginManager loginManager, XmlDocument xmlLogin)
        {
            loginManager.CredentialsFactory = this.credentialsFactory;
            return loginManager.SamlLoginUser(xmlLogin);
        }

        private void CompleteAuthentication()
        {
            // save auth info to the registry
            this.SaveCredentialsToRegistry();
        }

        // save creds to reg where URL already exists.
        private void SaveCredentialsToRegistry()
        {
            RegistryKey regKey = null;

            try
            {
                regKey = Registry.CurrentUser;

                // init user values
                RegistryKey dbKey = regKey.CreateSubKey(SuiteConstants.ZENVITIA_REG_DATABASE);
                // The key is created if absent, then reopened writable for the two values.
                dbKey = regKey.OpenSubKey(SuiteConstants.ZENVITIA_REG_DATABASE,
                    true);
                // Values come from the credentials the login stored in SessionState, not from the
                // form.
                dbKey.SetValue("platform", SessionState.GetInstance().AppCredentials.DatabasePlatform);
                dbKey.SetValue("database", SessionState.GetInstance().AppCredentials.DatabaseIdentifier);

                dbKey.Close();

                // handle authentication info
                if (this.preferenceServer == null) return;

                // Only the exact string TRUE keeps cached login data; any other value, including
                // null, deletes the auth key if it exists.
                string allowSave = this.systemSettingServer.Get("Allow Chameleon to cache login information");

                // don't allow saving of authentication info
                if (allowSave != "TRUE")
                {
                    regKey.DeleteSubKey(SuiteConstants.ZENVITIA_REG_AUTH, false);
                    return;
                }

                // user wants to save settings
                RegistryKey authKey = regKey.CreateSubKey(SuiteConstants.ZENVITIA_REG_AUTH);
                authKey = regKey.OpenSubKey(SuiteConstants.ZENVITIA_REG_AUTH,
                    true);

                // save login name
                authKey.SetValue("login", SessionState.GetInstance().AppCredentials.LoginName);

                // A plain password is hashed with the fixed token before encryption, so the
                // encrypted value stored is a hash and not the password as typed; an already
                // hashed password is encrypted as is.
                string pswrd = SessionState.GetInstance().AppCredentials.Password;

               if(!SessionState.GetInstance().AppCredentials.IsHashedPassword)
                   pswrd = this.getHashedPassword(SessionState.GetInstance().AppCredentials.Password, "<password-hash-token>");

                string encryptedpassword = ZenvitiaUtil.EncryptPassword(pswrd,
                    null);

                // save encrypted password
                if (encryptedpassword == null)
                {
                    // A null encryption result removes any stored password, ignoring a missing
                    // value, so AuthenticateFromRegistry cannot pick up an older one.
                    try
                    {
                        authKey.DeleteValue("password");
                    }
                    catch (Exception)
                    { }  // value not found - ignore

                }
                else
                {
                    authKey.SetValue("password",
                        encryptedpassword);
                }

                authKey.Close();
            }
            finally
            {
                // Closing the CurrentUser root here also covers the early returns.
                if (regKey != null)
                {
                    regKey.Close();
                }
            }
        }

        private string getHashedPassword(string password, string token)
        {
            return ZenvitiaUtil.GetMD5Hash(password, token);

        }

        private DatabaseInfo[] GetDatabases(Caldalix.Net.HttpConnectionSettings settings, out bool hidden)
        {
            // Returns null with hidden set when the server answers DATABASES HIDDEN, and null
            // after a ServerLogicException, which is traced as handled. It also returns null after
            // a message box when the list is empty; otherwise it returns one DatabaseInfo per
            // DATABASEINFO entry.
            hidden = false;
            // Uses the settings passed in rather than the session's, with the login form as status
            // updater.
            ServerLogicExecutor retVal = new ServerLogicExecutor(false, null, settings);
            retVal.ServerSideObject = "com.norlania.servlets.AdminServlet";
            retVal.StatusUpdater = this.loginForm;

            // setup params
            retVal.AddServerParam("cmd", "getdatabases");
            retVal.AddServerParam("forceNoXsl", "true");
            retVal.AddServerParam("app", this.applicationName);

            // try to get
            try
            {
                retVal.Execute();
            }
                
            catch (ServerLogicException ex)
            {
                TraceUtil.TraceException(ex, true);
                return null;
            }

            XmlTraverser traverser = new XmlTraverser(retVal.ResponseAsXmlDocument());
            // The hidden marker is checked as a simple value before the response is parsed again
            // as a list of entries.
            if (traverser.GetSimpleStringValue("DATABASEINFO") == "DATABASES HIDDEN")
            {
                hidden = true;
                return null;
            }

            traverser = new XmlTraverser(retVal.ResponseAsXmlDocument());
            System.Collections.Generic.ICollection<System.Collections.IDictionary> dbCollection =
                traverser.GetAll("DATABASEINFO");

            DatabaseInfo[] databases = null;
            if (dbCollection != null)
            {
                databases = new DatabaseInfo[dbCollection.Count];
                int index = 0;
                foreach (System.Collections.IDictionary dic in dbCollection)
                {
                    // Keys and values are converted to strings in a new dictionary handed to
                    // DatabaseInfo.
                    IDictionary<string, string> dictionary = new Dictionary<string, string>();
                    foreach (System.Collections.DictionaryEntry entry in dic)
                    {
                        dictionary.Add(entry.Key.ToString(), entry.Value.ToString());
                    }
                    databases[index++] = new DatabaseInfo(dictionary);
                }
            }

            if (databases == null || databases.Length == 0)
            {
                MessageBox.Show("There are no databases available on the Java server" +
                    ".  Please contact your System Administrator for assistance.");
                return null;
            }
            return databases;
        }

        // return true if passwords are fully reset - false if cancelled
        private bool ResetPassword(bool force)
        {
            // Repeats the reset dialog until the server answers SUCCESS.ROW with TRUE; each
            // failure shows the server's APPERROR.ROW text and reopens the dialog. Cancelling
            // returns false and, when force is true, also calls Application.Exit.
            bool success = false;
            while (!success)
            {
                PasswordResetForm passwordResetForm = new PasswordResetForm();
                DialogResult dialogResult = passwordResetForm.ShowDialog();

                if (dialogResult != DialogResult.OK)
                {
                    if (force)
                    {
                        Application.Exit();
                    }
                    return(false);
                }

                ServerLogicExecutor retVal;
                using (new PropertyRollback(typeof(Application), "UseWaitCursor", true, new MethodInvoker(Application.DoEvents)))
                {
                    retVal = new ServerLogicExecutor();
                    retVal.ServerSideObject = "com.norlania.servlets.AdminServlet";
                    retVal.AddServerParam("cmd", "changepassword");
                    retVal.AddServerParam("OldPassword", passwordResetForm.PasswordOld);
                    retVal.AddServerParam("NewPassword", passwordResetForm.PasswordNew);
                    // The new password is sent both as NewPassword and as VerifyPassword.
                    retVal.AddServerParam("VerifyPassword", passwordResetForm.PasswordNew);
                    retVal.AddServerParam("subcmd", "ChangeIt");

                    retVal.Execute();
                }

                XmlTraverser traverser = new XmlTraverser(retVal.ResponseAsXmlDocument());
                string success1 = traverser.GetSimpleStringValue("SUCCESS.ROW");

                if (success1 == "TRUE")
                    break;
                else
                {
                    string errorMsg = traverser.GetSimpleStringValue("APPERROR.ROW");
                    MessageBox.Show(errorMsg);
                }
            }
            return (true);
        }


        /// <summary>
        /// Method calls AdminServlet to get the SecurityAttributes that the user has access to
        /// and what the access level is.  Builds a hashtable of this data and stores it
        /// the SessionState.
        /// </summary>
        private void InitSecurityAttributeAccessLevels()
        {
            ServerLogicExecutor response;
            string name, value;

            // Runs after CompleteAuthentication and stores into the session credentials set by the
            // login.
            response = new ServerLogicExecutor();
            response.ServerSideObject = "com.norlania.servlets.AdminServlet";
            response.AddServerParam("cmd", "getsecurityattributeaccess");
            response.Execute();

            XmlTraverser responseTraverser = new XmlTraverser(response.ResponseAsXmlDocument());

            System.Collections.Generic.ICollection<System.Collections.IDictionary> securityAttributeTraverser =
                responseTraverser.GetAll("SECURITYATTRIBUTEACCESS");
            if (securityAttributeTraverser == null)
                return;
            // Each SECURITYATTRIBUTEACCESS row adds one attribute, allowed only when VALUE is
            // ALLOW in any letter case; a missing NAME or VALUE counts as empty, so the attribute
            // is denied.
            foreach (System.Collections.IDictionary traverser in securityAttributeTraverser)
            {
                name = "";
                value = "";
                if (traverser.Contains("NAME"))
                    name = (string)traverser["NAME"];
                if (traverser.Contains("VALUE"))
                    value = (string)traverser["VALUE"];

                SessionState.GetInstance().AppCredentials.AddSecurityAttribute(name, value.ToUpper() == "ALLOW");
            }
        }

        #region Nested type: UpdateDatabaseInfoDelegate

        /// <summary>
        /// Used with BeginInvoke to move database list updates onto the form's thread.
        /// </summary>
        private delegate void UpdateDatabaseInfoDelegate(bool databasesHidden, DatabaseInfo[] databases);

        #endregion

        #region Nested type: UpdatePreauthenticatedDelegate

        private delegate void UpdatePreauthenticatedDelegate(bool preauthenticated);

        #endregion

        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        protected virtual void OnAuthenticationSucceeded(EventArgs e) {
            if (this.AuthenticationSucceeded != null) {
                this.AuthenticationSucceeded(this, e);
            }
        }
    }
}
