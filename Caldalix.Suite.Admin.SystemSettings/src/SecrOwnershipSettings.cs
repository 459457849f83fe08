/*
 * Holds two secretariat ownership flags, loading them from and saving them to the system settings
 * server. Get reads each named setting as a nullable string and converts it to a nullable boolean.
 * Put turns both flags back into nullable strings and writes them under the same names.
 */
using NullableTypes;
using System.Collections.Generic;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SecrOwnershipSettings
	{
		/// <summary>
		/// Keys are the server's setting names, and every stored value is a NullableBoolean.
		/// </summary>
		private readonly IDictionary<string, INullable> values;

		public SecrOwnershipSettings()
		{
			values = new Dictionary<string, INullable>();
		}

		public NullableBoolean EntityOwnershipLimitTo100Percent
		{
			// The dictionary starts empty, so reading before Get or the setter throws
			// KeyNotFoundException.
			get { return (NullableBoolean) values["LIMIT SECRETARIAT ENTITY OWNERSHIP TO 100%"]; }
			set { values["LIMIT SECRETARIAT ENTITY OWNERSHIP TO 100%"] = value; }
		}

		public NullableBoolean EntityOwnershipLimitToOneRecord
		{
			get { return (NullableBoolean) values["LIMIT OWNERSHIP TO ONE RECORD PER OWNER COMPANY"]; }
			set { values["LIMIT OWNERSHIP TO ONE RECORD PER OWNER COMPANY"] = value; }
		}

		public void Get()
		{
			Caldalix.Suite.Data.SystemSettingServer server = new Caldalix.Suite.Data.SystemSettingServer();
			EntityOwnershipLimitTo100Percent = ZenvitiaUtil.ToBoolean((NullableString) server.Get("LIMIT SECRETARIAT ENTITY OWNERSHIP TO 100%"));
			EntityOwnershipLimitToOneRecord = ZenvitiaUtil.ToBoolean((NullableString) server.Get("LIMIT OWNERSHIP TO ONE RECORD PER OWNER COMPANY"));
		}

		public void Put()
		{
			// Both properties are read here, so both must be loaded or assigned first.
			Caldalix.Suite.Data.SystemSettingServer server = new Caldalix.Suite.Data.SystemSettingServer();
			server.Put("LIMIT SECRETARIAT ENTITY OWNERSHIP TO 100%", EntityOwnershipLimitTo100Percent.ToNullableString());
			server.Put("LIMIT OWNERSHIP TO ONE RECORD PER OWNER COMPANY", EntityOwnershipLimitToOneRecord.ToNullableString());
		}
	}
}
