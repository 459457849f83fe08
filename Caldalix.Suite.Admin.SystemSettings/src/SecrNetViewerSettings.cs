/*
 * Loads three viewer settings from the system settings store with Get and writes them back with
 * Put, creating a new SystemSettingServer for each call. Between those calls it keeps the values
 * in a dictionary keyed by the same setting names. The enabled flag is converted from text on load
 * and back to text on save.
 */
using System.Collections.Generic;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SecrNetViewerSettings
    {
        /// <summary>
        /// Every property getter indexes this dictionary directly, so reading a property before Get
        /// or its setter has stored that key throws KeyNotFoundException.
        /// </summary>
        readonly IDictionary<string, INullable> values;
        public SecrNetViewerSettings()
        {
            values = new Dictionary<string, INullable>();
        }
        public NullableBoolean NetViewerEnabled
        {
            get
            {
                return (NullableBoolean)values["NETVIEWER ENABLED"];
            }
            set
            {
                values["NETVIEWER ENABLED"] = value;
            }
        }
        public NullableString NetViewerPath
        {
            get
            {
                return (NullableString)values["NETVIEWER PATH"];
            }
            set
            {
                values["NETVIEWER PATH"] = value;
            }
        }
        public NullableString NetViewerUrl
        {
            get
            {
                return (NullableString)values["NETVIEWER URL"];
            }
            set
            {
                values["NETVIEWER URL"] = value;
            }
        }
        public void Get()
        {
            var server = new SystemSettingServer();
            // The stored flag is read as a NullableString and converted to a boolean, matching the
            // ToNullableString conversion in Put.
            NetViewerEnabled = ZenvitiaUtil.ToBoolean((NullableString)server.Get("NETVIEWER ENABLED"));
            NetViewerPath = (NullableString)server.Get("NETVIEWER PATH");
            NetViewerUrl = (NullableString)server.Get("NETVIEWER URL");
        }
        public void Put()
        {
            var server = new SystemSettingServer();
            server.Put("NETVIEWER ENABLED", NetViewerEnabled.ToNullableString());
            server.Put("NETVIEWER PATH", NetViewerPath);
            server.Put("NETVIEWER URL", NetViewerUrl);
        }
    }
}
