using System;
using System.Linq;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
    // Summary:
    //   Stores general settings that are shared amongst all Suite users, using the system settings store.
    public class SuiteGeneralSettings
    {
        // Summary:
        //   An optional folder that will be used as the root for client files.
        private NullableString customFolderRoot;
        // Summary:
        //   The key used for custom map display.
        private NullableString customGoogleMapKey;
        // Summary:
        //   Whether full text search is enabled.
        private NullableBoolean enableSearch;
        // Summary:
        //   The full text search index storage mode.
        private NullableString indexStorageLocation;
        // Summary:
        //   The directory that stores the full text search index.
        private NullableString indexStoragePath;
        // Summary:
        //   Whether full text search stores the content.
        private NullableBoolean enableStoreIndex;

        // Summary:
        //   Gets or sets the Custom Folder Root
        public NullableString CustomFolderRoot { get { return customFolderRoot; } set { customFolderRoot = value; } }
        // Summary:
        //   Gets or sets the Custom Google Map Key
        public NullableString CustomGoogleMapKey { get { return customGoogleMapKey; } set { customGoogleMapKey = value; } }
        // Summary:
        //   Gets or sets the Full Text Search - Enabled indicator
        public NullableBoolean EnableSearch { get { return enableSearch; } set { enableSearch = value; } }
        // Summary:
        //   Gets or sets the Full Text Search - Index Storage Mode
        public NullableString IndexStorageLocation { get { return indexStorageLocation; } set { indexStorageLocation = value; } }
        // Summary:
        //   Gets or sets the Full Text Search - Index Store Directory
        public NullableString IndexStoragePath { get { return indexStoragePath; } set { indexStoragePath = value; } }
        // Summary:
        //   Gets or sets the Full Text Search - Store Contents indicator
        public NullableBoolean EnableStoreIndex { get { return enableStoreIndex; } set { enableStoreIndex = value; } }


        // Summary:
        //   Construct a new SuiteGeneralSettings
        public SuiteGeneralSettings()
        {
        }

        // Summary:
        //   Reads the General Settings from the system settings store and updates the
        //   current object.
        public void Get()
        {
            // Each call opens its own SystemSettingServer, so Get and Put are independent round
            // trips and nothing is cached between them.
            SystemSettingServer systemSetting = new SystemSettingServer();

            // Get replaces every field with the stored value, so any unsaved changes on this
            // object are lost.
            customFolderRoot = (NullableString)systemSetting.Get("CUSTOM FOLDER ROOT");
            customGoogleMapKey = (NullableString)systemSetting.Get("CUSTOM GOOGLE MAP KEY");
            // The store holds only strings, so the flag is read back through
            // ZenvitiaUtil.ToBoolean; Put writes it with ToNullableString, and the two must stay
            // in step or the value will not survive a save and reload.
            enableSearch = ZenvitiaUtil.ToBoolean((NullableString)systemSetting.Get("FULL TEXT SEARCH - ENABLED"));
            indexStorageLocation = (NullableString)systemSetting.Get("FULL TEXT SEARCH - INDEX STORAGE MODE");
            indexStoragePath = (NullableString)systemSetting.Get("FULL TEXT SEARCH - INDEX STORE DIRECTORY");
            enableStoreIndex = ZenvitiaUtil.ToBoolean((NullableString)systemSetting.Get("FULL TEXT SEARCH - STORE CONTENT"));

        }

        // Summary:
        //   Saves the current object state to the system settings store.
        public void Put()
        {
            // Put writes every setting, including unchanged and null ones, so a partly filled
            // object overwrites stored values for all six keys.
            SystemSettingServer systemSetting = new SystemSettingServer();

            // These key strings must match the ones used in Get exactly; a change in either place
            // silently splits a setting into two entries.
            systemSetting.Put("CUSTOM FOLDER ROOT", CustomFolderRoot);
            systemSetting.Put("CUSTOM GOOGLE MAP KEY", CustomGoogleMapKey);
            // Same conversion as in Get, in reverse: the boolean is stored as a string.
            systemSetting.Put("FULL TEXT SEARCH - ENABLED", EnableSearch.ToNullableString());
            systemSetting.Put("FULL TEXT SEARCH - INDEX STORAGE MODE", IndexStorageLocation);
            systemSetting.Put("FULL TEXT SEARCH - INDEX STORE DIRECTORY", IndexStoragePath);
            systemSetting.Put("FULL TEXT SEARCH - STORE CONTENT", EnableStoreIndex.ToNullableString());
        }
    }
}
