/*
 * Holds four full-text search settings and moves them between its fields and the system settings
 * store. Get reads each value through a SystemSettingServer under a fixed key string, and Put
 * writes the current property values back under the same keys. Loading with Get, changing
 * properties and then calling Put therefore saves the edits. The fields are the only state the two
 * methods share.
 */
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Admin.SystemSettings {
    public class SuiteDocumentIndexingSettings {
       #region Members
        NullableBoolean enableSearch;
        /// <summary>
        /// Filled from and saved to the key "FULL TEXT SEARCH - INDEX STORAGE MODE" in both Get and
        /// Put.
        /// </summary>
        NullableString indexStorageLocation;
        NullableString indexStoragePath;
        /// <summary>
        /// Maps to the "STORE CONTENT" key, a flag kept as a string in the store.
        /// </summary>
        NullableBoolean enableStoreIndex;
	    #endregion

        #region Properties
        public NullableBoolean EnableSearch {
            get { return this.enableSearch; }
            set { this.enableSearch = value; }
        }
        public NullableString IndexStorageLocation {
            get { return this.indexStorageLocation; }
            set { this.indexStorageLocation = value; }
        }
        public NullableString IndexStoragePath {
            get { return this.indexStoragePath; }
            set { this.indexStoragePath = value; }
        }
        public NullableBoolean EnableStoreIndex {
            get { return this.enableStoreIndex; }
            set { this.enableStoreIndex = value; }
        }

        #endregion

        #region Constructors
        public SuiteDocumentIndexingSettings() { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads all four values fresh from the settings store on each call, overwriting whatever
        /// the properties held. The two flags are stored as strings and converted with
        /// ZenvitiaUtil.ToBoolean.
        /// </summary>
        public void Get() {
            // Each call creates its own server, and nothing from it is kept in the object.
            SystemSettingServer server = new SystemSettingServer();
            enableSearch = ZenvitiaUtil.ToBoolean((NullableString)server.Get("FULL TEXT SEARCH - ENABLED"));
            indexStorageLocation = (NullableString)server.Get("FULL TEXT SEARCH - INDEX STORAGE MODE");
            indexStoragePath = (NullableString)server.Get("FULL TEXT SEARCH - INDEX STORE DIRECTORY");
            enableStoreIndex = ZenvitiaUtil.ToBoolean((NullableString)server.Get("FULL TEXT SEARCH - STORE CONTENT"));
        }

      /// <summary>
      /// Writes the values the properties hold now, so any set after Get are saved. Each key string
      /// must match the one Get reads, or the value will not load back.
      /// </summary>
      public void Put() { 
        SystemSettingServer server=new SystemSettingServer();
				// Flags are turned back into strings so they round-trip through ZenvitiaUtil.ToBoolean
				// in Get.
				server.Put("FULL TEXT SEARCH - ENABLED", EnableSearch.ToNullableString());
				// The mode and directory strings are stored as they are, with no conversion.
				server.Put("FULL TEXT SEARCH - INDEX STORAGE MODE", IndexStorageLocation);
                server.Put("FULL TEXT SEARCH - INDEX STORE DIRECTORY", IndexStoragePath);
                server.Put("FULL TEXT SEARCH - STORE CONTENT", EnableStoreIndex.ToNullableString());
			}
		#endregion
    }
}
