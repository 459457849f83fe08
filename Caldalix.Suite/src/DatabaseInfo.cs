/*
 * Holds one database entry read from a key/value map: its DBNUM id, its display name, and whether
 * ISORACLE equals "T".
 */
using System.Collections.Generic;
using System.Collections;

namespace Caldalix.Suite
{
    public class DatabaseInfo
    {
        private string uniqueId;
        private string displayName;
        private bool isOracle;

        public DatabaseInfo(IDictionary<string, string> ht)
        {
            // A null map leaves the strings null and IsOracle false. A map lacking any of the
            // three keys throws on lookup.
            if (ht == null) return;

            uniqueId = ht["DBNUM"];
            displayName = ht["DISPLAYNAME"];

            string info = ht["ISORACLE"];
            isOracle = info == "T";
        }

        public string UniqueId
        {
            get {
                return uniqueId;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public bool IsOracle
        {
            get
            {
                return isOracle;
            }
        }

    }
}
