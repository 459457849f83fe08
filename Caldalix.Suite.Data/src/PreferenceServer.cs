using System;
using Caldalix.Suite.Data;
using Caldalix.Net;
using Caldalix.Suite.Net;
using System.Xml;
using System.Collections;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Remote object implementation of the preference server.
    /// </summary>
    public class PreferenceServer : IPreferenceServer
    {
        #region Private Members

        /// <summary>
        /// One executor is shared by every call, so parameters added in one request go through the
        /// same object as the next.
        /// </summary>
        private ServerLogicExecutor executor;
        private bool isCaseSensitive;
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PreferenceServer()
        {
            executor = new ServerLogicExecutor();
            // Preference commands go to the admin servlet.
            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
        }

        /// <summary>
        /// Whether or not we will be dealing with case sensitive preferences,
        /// or if we will convert all prefrences to upper case (the default setting is false).
        /// </summary>
        public bool IsCaseSensitive
        {
            set
            {
                isCaseSensitive = value;
            }
            get
            {
                return isCaseSensitive;
            }
        }

        /// <summary>
        /// Returns the value of the specified preference defined by name and using the currently logged in user
        /// id as a source of user information.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <returns>A value of the requested preference or NULL if the preference doesn't exist.</returns>
        public string Get(String name)
        {
            // Uses the logged-in user's id from the session and module 0.
            return Get(name, Caldalix.Suite.Net.SessionState.GetInstance().AppCredentials.UserId, 0);
        }
        
        /// <summary>
        /// Returns the value of the specified preference defined by name and using the currently logged in user
        /// id as a source of user information.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <param name="module_id">Internal preference id (>0) used by specific modules. Module id must be
        /// synchronized between the client and the server modules. Default value of module id is 0.</param>
        /// <returns>A value of the requested preference or NULL if the preference doesn't exist.</returns>
        public string Get(String name, int module_id)
        {
            return Get(name, Caldalix.Suite.Net.SessionState.GetInstance().AppCredentials.UserId, module_id);
        }
        
        /// <summary>
        /// Sets the value of the specified preference for the currently logged in user.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <param name="value">Value of the preference.</param>
        public void Put(String name, String value)
        {
            Put(name, Caldalix.Suite.Net.SessionState.GetInstance().AppCredentials.UserId, 0, value);
        }

        /// <summary>
        /// Sets the value of the specified preference for the currently logged in user.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <param name="module_id">Internal preference id (>0) used by specific modules. Module id must be
        /// synchronized between the client and the server modules. Default value of module id is 0.</param>
        /// <param name="value">Value of the preference.</param>
        public void Put(String name, int module_id, String value)
        {
            Put(name, Caldalix.Suite.Net.SessionState.GetInstance().AppCredentials.UserId, module_id, value);
        }
        
        #region "Private Helper Methods"

        /// <summary>
        /// Returns the value of the specified preference defined by name and using the specified user
        /// id as a source of user information.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <param name="user_id">Id of a user.</param>
        /// <param name="module_id">Internal preference id (>0) used by specific modules. Module id must be
        /// synchronized between the client and the server modules. Default value of module id is 0.</param>
        /// <returns>A value of the requested preference or NULL if the preference doesn't exist.</returns>
        private string Get(String name, int user_id, int module_id)
        {
            // Checks the cache first; only a miss goes to the server, and that result is cached
            // even when it has no value.
            PreferenceCache cache = PreferenceCache.GetInstance();
            Preference preference = cache.GetPreference(name, user_id, module_id);

            if (preference == null)
            {
                preference = GetFromServer(name, user_id, module_id);
                cache.PutPreference(preference);
            }

            // A missing value becomes "", so callers never get null even though the summaries say
            // NULL.
            string value = preference.PreferenceValue.IsNull ? "" : preference.PreferenceValue.Value;
            if (!isCaseSensitive)
            {
              // When not case sensitive only the returned value is upper-cased; the cached value
              // and the cache key keep their original case.
              return value.ToUpper();
            }
            else
            {
              return value;
            }
        }

        /// <summary>
        /// Queries the server to get the value of the specified preference defined by name and using the specified user
        /// id as a source of user information.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <param name="user_id">Id of a user.</param>
        /// <param name="module_id">Internal preference id (>0) used by specific modules. Module id must be
        /// synchronized between the client and the server modules. Default value of module id is 0.</param>
        /// <returns>A value of the requested preference or NULL if the preference doesn't exist.</returns>
        private Preference GetFromServer(String name, int user_id, int module_id) 
        {
            // The connection settings are copied from the session on every read.
            HttpConnectionSettings settings = new HttpConnectionSettings(SessionState.GetInstance().ConnectionSettings);

            executor.ConnectionSettings = settings;
            executor.AddServerParam("cmd", "getpreferencevalue");
            executor.AddServerParam("item", name);
            executor.AddServerParam("user_id", user_id.ToString());
            executor.AddServerParam("module_id", module_id.ToString());
            executor.Execute();


            XmlDocument doc = executor.ResponseAsXmlDocument();
            XmlTraverser xmlParser = new XmlTraverser();
            xmlParser.XDocument = doc;
            // A null result, with no PREFERENCEVALUE row, yields a preference with a null value,
            // which the caller turns into "".
            IDictionary preferenceValues= xmlParser.Get("PREFERENCEVALUE");

            string value = "";

            if (preferenceValues == null)
            {
                return new Preference(name, user_id, module_id, null);
            }         
           
            // A row without STRINGVALUE gives an empty string rather than a null value.
            if (preferenceValues.Contains("STRINGVALUE"))
            {
                value = (string)preferenceValues["STRINGVALUE"];
            }

            Preference preference = CreatePreference(name, user_id, module_id, value);
            return preference;
        }

        /// <summary>
        /// Sets the value of the specified preference using the current user id as a source of user-related info.
        /// </summary>
        /// <param name="name">Name of the preference.</param>
        /// <param name="value">Value of the preference.</param>
        /// <param name="user_id">Id of the user on who's behalf we are putting a value.</param>
        /// <param name="module_id">Internal preference id (>0) used by specific modules. Module id must be
        /// synchronized between the client and the server modules. Default value of module id is 0.</param>
        private void Put(String name, int user_id, int module_id, String value) 
        {
            executor.ConnectionSettings = new HttpConnectionSettings(SessionState.GetInstance().ConnectionSettings);
            executor.AddServerParam("cmd", "putpreferencevalue");
            executor.AddServerParam("item", name);
            executor.AddServerParam("user_id", user_id.ToString());
            executor.AddServerParam("module_id", module_id.ToString());
            // A null value is sent and cached as "", so after a put the stored value is never
            // null.
            value = value == null ? "" : value;
            executor.AddServerParam("preferenceValue", value);
            executor.Execute();
            // Checks the server's update status before the cache is touched.
            executor.ProcessUpdateStatus();

            //let's update cache
            PreferenceCache cache = PreferenceCache.GetInstance();
            cache.PutPreference (CreatePreference(name, user_id, module_id, value));
        }

        private Preference CreatePreference(string name, int user_id, int module_id, string value)
        {
            Preference preference = new Preference();
            preference.Item = new NullableString(name);
            // A user id of 0 or less leaves User_id null, so the cache key ignores the user.
            if (user_id > 0)
            {
                preference.User_id = new NullableInt32(user_id);
            }

            // Module_id is always set, even to 0 or -1, as PutPreference needs a non-null module
            // id.
            preference.Module_id = new NullableInt32(module_id);
            preference.PreferenceValue = new NullableString(value);
            return preference;
        }

        #endregion

        public void Put(string name, NullableString value)
        {
            // Passes -1 as the module id, not 0 like the string Put; GetKey leaves an empty part for
            // ids of 0 or less, so -1 and 0 produce the same cache key.
            Put(name, -1, value);
        }

        public void Put(string name, int module_id, NullableString value)
        {
            // A null NullableString becomes null here and then "" on the way to the server.
            Put(name, module_id, value.IsNull ? null : value.Value);
        }
    }
}
