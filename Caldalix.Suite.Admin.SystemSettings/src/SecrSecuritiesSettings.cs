using System.Collections.Generic;
using System.Windows.Forms;
using NullableTypes;
using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SecrSecuritiesSettings
	{
		// the key is SettingID (string)
		// the value is the value of the setting
		readonly IDictionary<string, INullable> values;

		public SecrSecuritiesSettings ()
		{
			values = new Dictionary<string, INullable>() ;
		}

		public NullableBoolean DisableTransactionHistoryCalculator {
			// Reading before Get has stored the setting throws KeyNotFoundException, because the
			// constructor leaves the dictionary empty.
			get {return (NullableBoolean) values["DISABLE SECURITIES TRANSACTION HISTORY AUTO-CALCULATION"];}
			set {values["DISABLE SECURITIES TRANSACTION HISTORY AUTO-CALCULATION"] = value;}
		}

		public void Get ()
		{
			SystemSettingServer server = new SystemSettingServer() ;
			// The stored text is cast to NullableString and converted by ZenvitiaUtil.ToBoolean, so an
			// unset setting can arrive here as a null boolean.
			DisableTransactionHistoryCalculator = ZenvitiaUtil.ToBoolean((NullableString) server.Get("DISABLE SECURITIES TRANSACTION HISTORY AUTO-CALCULATION")) ;
		}

		public void Put ()
		{
			SystemSettingServer server = new SystemSettingServer() ;
			// Writes under the same setting ID that Get reads, as the string form of the nullable
			// value.
			server.Put("DISABLE SECURITIES TRANSACTION HISTORY AUTO-CALCULATION", DisableTransactionHistoryCalculator.ToNullableString()) ;
		}
	}
}
