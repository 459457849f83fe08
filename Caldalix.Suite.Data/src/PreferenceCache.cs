using System.Collections;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Manages temporary preference caching on client side.
    /// </summary>
    internal class PreferenceCache
    {
        #region Private Static Members
        /// <summary>
        /// Joins the key parts; an item name that itself contains this sequence could produce the
        /// same key as a different item, user and module.
        /// </summary>
        private const string separator = "@#@";
        /// <summary>
        /// Static and unsynchronized, so lazy creation and store access assume one thread.
        /// </summary>
        private static PreferenceCache cache;
        private static Hashtable store;
        #endregion

        /// <summary>
        /// Private constructor to assure only one running instance is private at
        /// any time.
        /// </summary>
        private PreferenceCache()
        {
            // The store is static, so each new instance would replace it with an empty table.
            store = new Hashtable();
        }

        /// <summary>
        /// Returns an instance of PreferenceCache singleton class.
        /// </summary>
        /// <returns>An instance of PreferenceCache.</returns>
        internal static PreferenceCache GetInstance() 
	    {
	        if (cache==null)
	        {
	            cache = new PreferenceCache();
	        }
	        return cache;
	    }

        /// <summary>
        /// Constructs cache key from preference item name, user id and module id.
        /// </summary>
        /// <param name="name">Name of the preference item (NOT case sensitive).</param>
        /// <param name="user_id">ID of a user on who behalf we are asking 
        /// a preference (0 if the preference is not user dependant).</param>
        /// <param name="module_id">ID of a module prefereces are stored to (0 if not applicable).</param>
        /// <returns>Cache key.</returns>
        private string GetKey(string name, int user_id, int module_id)
        {
            // Ids of 0 or less leave an empty part in the key, so each id keeps its own position.
            // The name is used exactly as given, so lookup is case sensitive here.
            string key = name;

            if (user_id > 0)
            {
                key = key + separator + user_id;
            }
            else
            {
                key = key + separator;
            }

            if (module_id > 0)
            {
                key = key + separator + module_id;
            }
            else
            {
                key = key + separator;
            }

            return key;
        }

        /// <summary>
        /// Retrieves a requested preference from cache.
        /// </summary>
        /// <param name="name">Name of the preference item (NOT case sensitive).</param>
        /// <param name="user_id">ID of a user on who behalf we are asking 
        /// a preference (0 if the preference is not user dependant).</param>
        /// <param name="module_id">ID of a module prefereces are stored to (0 if not applicable).</param>
        /// <returns>Requested preference, null if the preference is not in cache yet.</returns>
        internal Preference GetPreference(string name, int user_id, int module_id)
        {
            string key = GetKey(name, user_id, module_id);

            if (store.ContainsKey(key))
            {
                return (Preference)store[key];
            } 
          
            return null;
        }

        /// <summary>
        /// Puts a preference object to the cache.
        /// </summary>
        /// <param name="preference">Preference object to be cached?</param>
        internal void PutPreference(Preference preference)
        {
            // A null user id maps to 0, matching CreatePreference, which leaves the user unset for
            // ids of 0 or less.
            int user_id = (preference.User_id.IsNull) ? 0 : preference.User_id.Value;
    
            // Item and Module_id must be non-null; reading .Value on a null NullableTypes value
            // throws.
            string key = GetKey(preference.Item.Value, user_id, preference.Module_id.Value);

            // Replaces any earlier entry, so the newest value read or written wins.
            if (store.ContainsKey(key))
            {
                store.Remove(key);
            }
            store.Add(key, preference);
        }
    }
}
