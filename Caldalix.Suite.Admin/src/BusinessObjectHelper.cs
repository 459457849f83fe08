using System;
using System.Collections.Generic;
using System.Text;

using NullableTypes;

using Caldalix.Net;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// This class includes methods which help with calling of server methods
    /// related with Business Objects Reports.
    /// 
    /// These methods were written to include all methods used through the
    /// Admin module related specifically to Business Objects Reports.
    /// 
    /// </summary>
    public class BusinessObjectHelper
    {
        /// <summary>
        ///  Summary: This variable indicates that the proxy server was used to
        ///  connect to the Internet.
        /// </summary>
        public static bool UseProxy;
        /// <summary>
        /// Summary: This variable indicates the proxy server IP address or
        /// server name.
        /// </summary>
        public static string ProxyServer;
        /// <summary>
        /// Summary: This variable indicates the proxy server port used to connect 
        /// to the Internet.
        /// </summary>
        public static string ProxyPort;
        /// <summary>
        /// Summary:This variable indicates if the proxy server requires
        /// authentification.
        /// </summary>
        public static bool NeedProxyAuth;
        /// <summary>
        /// Summary: Proxy server authentification type: basic, digest, ntlm, negotiation
        /// </summary>
        public static string ProxyAuthType;
        /// <summary>
        /// Summary: This variable indicates the proxy server user name.
        /// </summary>
        public static string ProxyUser;
        /// <summary>
        /// Summary: This variable indicates the proxy server user password.
        /// </summary>
        public static string ProxyPassword;
        /// <summary>
        /// Summary: This variable indicates the proxy server user domain.
        /// </summary>
        public static string ProxyDomain;

        //---------------------------------------------------------------
        /// <summary>
        /// This method asks the server for the release version of the
        /// Business Objects Web Application.
        /// </summary>
        /// <param name="reportWebAppUrl">The URL of the Business Objects Web Application.</param>
        public static string getBOWebAppURLBOVersion(string reportWebAppUrl)
        {
            string returnValue = "";
            try
            {
                IDictionary<string, string> args = new Dictionary<string, string>();
                args.Add("forceNoXsl", "true");
                args.Add("reportWebAppUrl", urlEncode(reportWebAppUrl));
                XmlTraverser queryTraverser =
                    ServerLogicExecutor.ExecCommand("com.norlania.servlets.BOServlet", "checkboversion",
                    args, true);
                BOVersionInfo boVersionInfo = new BOVersionInfo();
                // XPath is set before Init so that Init reads the BOVERSIONINFO element of the
                // reply. Every reply object in this file is set up in the same order.
                boVersionInfo.XPath = "BOVERSIONINFO";
                boVersionInfo.Init(queryTraverser);
                // The version is read before the error check, but any non-empty ErrorMessage
                // discards it by throwing, so callers get either a version or an exception.
                returnValue = (string)boVersionInfo.BoReleaseVersion;
                NullableString errorMessage = boVersionInfo.ErrorMessage;
                // A null message and an empty message both count as no error.
                if (!errorMessage.IsNull && !errorMessage.IsEmpty)
                {
                    throw new Exception(errorMessage.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnValue;
        }

        /// <summary>
        /// This method checks if the report user name specified for a user profile is already
        /// specified for another user profile.
        /// </summary>
        /// <param name="reportUserName">The report user name typed when configuring the user to see if already exists.</param>
        /// <param name="userId">The if of the current user profile.</param>
        public static BOLoginInfo isReportUserNameUnique(string reportUserName, string userId)
        {
            // A null or blank name sends no request and returns a BOLoginInfo that was never
            // initialized from a reply.
            BOLoginInfo returnValue = new BOLoginInfo();
            if (
                reportUserName != null &&
                reportUserName.Trim().Length > 0
            )
            {
                IDictionary<string, string> args = new Dictionary<string, string>();
                args.Add("forceNoXsl", "true");
                // The name is trimmed before sending, so " abc " and "abc" are checked as the same
                // name; userId is passed as given.
                args.Add("reportUserName", reportUserName.Trim());
                args.Add("userId", userId);
                XmlTraverser queryTraverser =
                    ServerLogicExecutor.ExecCommand("com.norlania.servlets.BOServlet", "testbousernameunique",
                    args, true);
                returnValue.XPath = "BOLOGIN";
                returnValue.Init(queryTraverser);
            }
            return returnValue;
        }

        /// <summary>
        /// This method tests the user name and password specified for 
        /// Business Objects in the <code>Admin</code> module.
        /// </summary>
        /// <param name="reportWebAppUrl">The URL of the Business Objects Web Application.</param>
        /// <param name="userName">The user name used for Business Objects.</param>
        /// <param name="password">The password for the specified user name.</param>
        /// <param name="serverName">The name of the SOAP Proxy Bridge Server.</param>
        /// <param name="boVersion"> The major internal version of Business Objects CMS.</param>
        public static string doBOWebAppLoginCheck(string reportWebAppUrl, string userName, string password,
            string serverName, string rootBoDirectory, string boVersion)
        {
            string returnMessage = "";
            try
            {
                IDictionary<string, string> args = new Dictionary<string, string>();
                args.Add("forceNoXsl", "true");
                args.Add("reportWebAppUrl", urlEncode(reportWebAppUrl));
                // User name, password, server name and version are encrypted and Base64 encoded
                // before urlEncode. The web application URL and the root directory are sent
                // without encryption.
                string encUserName = urlEncode(encryptAndEncode(userName));
                string encPassword = urlEncode(encryptAndEncode(password));
                string encServerName = urlEncode(encryptAndEncode(serverName));
                string encBoVersion = urlEncode(encryptAndEncode(boVersion));
                args.Add("bo_username", encUserName);
                args.Add("bo_password", encPassword);
                args.Add("bo_server", encServerName);
                args.Add("bo_rootdirectory", urlEncode(rootBoDirectory));
                args.Add("bo_version", encBoVersion);

                XmlTraverser queryTraverser =
                    ServerLogicExecutor.ExecCommand("com.norlania.servlets.BOServlet", "testbosuitemanlogin",
                    args, true);
                BOLoginInfo boLoginInfo = new BOLoginInfo();
                boLoginInfo.XPath = "BOLOGIN";
                boLoginInfo.Init(queryTraverser);
                // The reply flag is compared as the text "true". Any other value, including a
                // missing one, makes the method return the login error message instead, so callers
                // must test the result against "true".
                returnMessage = (string)boLoginInfo.IsLoginSuccessful;
                if (!"true".Equals(returnMessage))
                {
                    returnMessage = (string)boLoginInfo.LoginErrorMessage;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnMessage;
        }

        /// <summary>
        /// This method tests the user name and password specified for 
        /// Business Objects in the <code>Admin</code> module.
        /// </summary>
        /// <param name="reportWebAppUrl">The URL of the Business Objects Web Application.</param>
        /// <param name="userName">The user name used for Business Objects.</param>
        /// <param name="password">The password for the specified user name.</param>
        /// <param name="serverName">The name of the SOAP Proxy Bridge Server.</param>
        /// <param name="boVersion"> The major internal version of Business Objects CMS.</param>
        public static string doBOWebAppLoginCheckOD(string reportWebAppUrl, string userName, string password,
            string serverName, string rootBoDirectory, string boVersion, string OpenDocumentURL)
        {
            string returnMessage = "";
            try
            {
                IDictionary<string, string> args = new Dictionary<string, string>();
                args.Add("forceNoXsl", "true");
                args.Add("reportWebAppUrl", urlEncode(reportWebAppUrl));
                string encUserName = urlEncode(encryptAndEncode(userName));
                string encPassword = urlEncode(encryptAndEncode(password));
                string encServerName = urlEncode(encryptAndEncode(serverName));
                string encBoVersion = urlEncode(encryptAndEncode(boVersion));
                args.Add("bo_username", encUserName);
                args.Add("bo_password", encPassword);
                args.Add("bo_server", encServerName);
                args.Add("bo_rootdirectory", urlEncode(rootBoDirectory));
                args.Add("bo_version", encBoVersion);
                // This uses the same testbosuitemanlogin command as doBOWebAppLoginCheck; the
                // OpenDocument URL is the only extra argument.
                args.Add("bo_openDocumentUrl", urlEncode(OpenDocumentURL));

                XmlTraverser queryTraverser =
                    ServerLogicExecutor.ExecCommand("com.norlania.servlets.BOServlet", "testbosuitemanlogin",
                    args, true);
                BOLoginInfo boLoginInfo = new BOLoginInfo();
                boLoginInfo.XPath = "BOLOGIN";
                boLoginInfo.Init(queryTraverser);
                returnMessage = (string)boLoginInfo.IsLoginSuccessful;
                if (!"true".Equals(returnMessage))
                {
                    returnMessage = (string)boLoginInfo.LoginErrorMessage;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return returnMessage;
        }
        /// <summary>
        /// This method gets called to initialize the settings of
        /// a server http connection.
        /// </summary>
        /// <param name="thisUrl">The URL to call the server.</param>
        private static HttpConnectionSettings getHttpConnectionSettings(string thisUrl)
        {
            // The URL is used exactly as given, with no HTTP authentication or proxy; setProxyInfo
            // layers the proxy details on afterwards.
            HttpConnectionSettings settings = new HttpConnectionSettings();
            settings.Url = thisUrl;
            settings.NeedHttpAuth = false;
            settings.NeedProxyAuth = false;
            settings.UseProxy = false;
            settings.isURLAlreadyComplete = true;
            return settings;
        }
        /// <summary>
        /// This method is meant to load the proxy server settings.
        /// It does nothing because our Suite does not support Proxy
        /// servers and Authentification for proxy servers yet.
        /// </summary>
        private static void initProxyInformation()
        {
        }

        /// <summary>
        /// This method sets the proxy server settings to the Server logic executor.
        /// </summary>
        /// <param name="settings"></param>
        private static HttpConnectionSettings setProxyInfo(HttpConnectionSettings settings)
        {
            // The static proxy fields are read at call time, so they must be assigned before
            // getServerLogicExecutor is called. Settings built earlier keep the old values.
            settings.NeedProxyAuth = NeedProxyAuth;
            settings.ProxyAuthType = ProxyAuthType;
            settings.ProxyDomain = ProxyDomain;
            settings.ProxyPassword = ProxyPassword;
            settings.ProxyPort = ProxyPort;
            settings.ProxyServer = ProxyServer;
            settings.ProxyUser = ProxyUser;
            return settings;
        }

        /// <summary>
        /// This method is used to initialize the ServerLogicExecutor.
        /// </summary>
        /// <param name="thisUrl">The URL used to call the server</param>
        public static IServerLogicExecutor getServerLogicExecutor(string thisUrl)
        {
            // Base settings come first and the proxy overlay second; setProxyInfo changes and
            // returns the same object.
            HttpConnectionSettings settings = getHttpConnectionSettings(thisUrl);
            settings = setProxyInfo(settings);
            IServerLogicExecutor serverLogic = new ServerLogicExecutor(false, null, settings);
            return serverLogic;
        }
        /// <summary>
        /// This function is called to enode a URL string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string urlEncode(string value)
        {
            return value;
        }

        /// <summary>
        /// This method encryptes and encodes a string.
        /// The encrypted value is converted to base 64 so that it can be
        /// transmitted over the network as plain text.
        /// </summary>
        /// <param name="value">The string to encode and encrypt.</param>
        /// <returns>The ecrypted string.</returns>
        /// 
        public static string encryptAndEncode(string value)
        {
            // The cipher text is turned into UTF-8 bytes and then into Base64 so it can travel as
            // plain text. Base64 writes 4 characters for every 3 bytes, so 6 bytes become 8
            // characters.
            value = NORLANIACryptRC4SHA1.EncryptString(value, "ENCODE_KEY_PLACEHOLDER", PKCryptPasswordHashAlgorithm.Unencoded);
            value = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
            return value;
        }
        /// <summary>
        /// This method decrypts a string encrypted with the report encryption key,
        /// with or without an encoded password hash.
        /// </summary>
        /// <param name="initialEncryptedValue"></param>
        /// <returns>The decoded original string.</returns>
        public static string decrypt(string initialEncryptedValue)
        {
            // The input is taken as cipher text, and no Base64 decoding happens here. The first
            // attempt uses the default hash mode. Re-encrypting the result and comparing it with
            // the input shows whether that mode was right, and on a mismatch the value is
            // decrypted again in Unencoded mode.
            string result = Caldalix.NORLANIACryptRC4SHA1.DecryptString(initialEncryptedValue, "BO_ENCRYPTION_KEY_PLACEHOLDER");
            string encryptExtra = Caldalix.NORLANIACryptRC4SHA1.EncryptString(result, "BO_ENCRYPTION_KEY_PLACEHOLDER");
            if (!encryptExtra.Equals(initialEncryptedValue))
            {
                result = Caldalix.NORLANIACryptRC4SHA1.DecryptString(initialEncryptedValue, "BO_ENCRYPTION_KEY_PLACEHOLDER", PKCryptPasswordHashAlgorithm.Unencoded);
            }
            return result;
        }
    }
}
