/*
 * Loads and saves the document storage location and path through SystemSettingServer, holding both
 * in a dictionary keyed by the setting names. Get reads both settings and falls back to the
 * Database location when no location is stored. Put writes back whatever the properties hold.
 * StorageLocation is a closed set of two values, each pairing a display text with the text stored
 * as the setting.
 */
using System.Collections.Generic;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SuiteDocumentStorageSettings
    {
        /// <summary>
        /// Keys match the names passed to SystemSettingServer, so each property reads and writes
        /// the same entry that Get and Put use.
        /// </summary>
        private readonly IDictionary<string, INullable> values;

        public SuiteDocumentStorageSettings()
        {
            this.values = new Dictionary<string, INullable>();
        }

        public NullableString DocumentStorageLocation
        {
            // The dictionary indexer throws KeyNotFoundException if this is read before Get or the
            // setter has stored the key.
            get { return (NullableString)this.values["DARWIN - DOCUMENT STORAGE LOCATION"]; }
            set { this.values["DARWIN - DOCUMENT STORAGE LOCATION"] = value; }
        }

        public NullableString DocumentStoragePath
        {
            get { return (NullableString)this.values["DARWIN - DOCUMENT STORAGE PATH"]; }
            set { this.values["DARWIN - DOCUMENT STORAGE PATH"] = value; }
        }

        public void Get()
        {
            var ss = new SystemSettingServer();
            this.DocumentStorageLocation = (NullableString)ss.Get("DARWIN - DOCUMENT STORAGE LOCATION");
            // When no location is stored, this sets it to "DATABASE", so after Get the location is
            // never null; the path keeps whatever was loaded, null included.
            if (this.DocumentStorageLocation.IsNull)
            {
                this.DocumentStorageLocation = SuiteDocumentStorageSettings.StorageLocation.Database.ValueText;
            }
            this.DocumentStoragePath = (NullableString)ss.Get("DARWIN - DOCUMENT STORAGE PATH");
        }

        public void Put()
        {
            var ss = new SystemSettingServer();
            ss.Put("DARWIN - DOCUMENT STORAGE LOCATION", this.DocumentStorageLocation);
            ss.Put("DARWIN - DOCUMENT STORAGE PATH", this.DocumentStoragePath);
        }

        /// <summary>
        /// The constructor is private, so Database and FileServer are the only instances and can be
        /// compared by reference.
        /// </summary>
        public class StorageLocation
        {
            public static readonly StorageLocation Database = new StorageLocation("Database", "DATABASE");
            public static readonly StorageLocation FileServer = new StorageLocation("File server", "FILESERVER");

            private readonly string displayText;
            private readonly NullableString valueText;

            public static SuiteDocumentStorageSettings.StorageLocation[] GetAll()
            {
                // A new array is built on each call, so changes a caller makes to it do not reach
                // later calls.
                var result = new SuiteDocumentStorageSettings.StorageLocation[2];
                result[0] = SuiteDocumentStorageSettings.StorageLocation.Database;
                result[1] = SuiteDocumentStorageSettings.StorageLocation.FileServer;
                return result;
            }

            private StorageLocation(string displayText, NullableString valueText)
            {
                this.displayText = displayText;
                this.valueText = valueText;
            }

            public string DisplayText
            {
                get { return this.displayText; }
            }

            public NullableString ValueText
            {
                get { return this.valueText; }
            }

            public override string ToString()
            {
                return this.displayText;
            }
        }
    }
}
