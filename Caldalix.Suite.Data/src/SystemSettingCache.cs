/*
 * Keeps one store of SystemSetting objects for the whole process, keyed by item name and module id
 * and created once by the static constructor.
 */
using System;
using System.Collections.Generic;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Implements a singleton cache from the database of system settings
	/// </summary>
	class SystemSettingCache
	{
		static readonly SystemSettingCache instance;
		private const string separator = "@#@";

		readonly System.Collections.Generic.IDictionary<string, SystemSetting> store;

		static SystemSettingCache()
		{
			instance = new SystemSettingCache();
		}

		public static SystemSettingCache Instance
		{
			get
			{
				return instance;
			}
		}

		private SystemSettingCache()
		{
			store = new Dictionary<string, SystemSetting>();
		}

		private string GetKey(string item, int module_id)
		{
			string s = item;
			if (module_id > 0)
				s = s + separator + Convert.ToString(module_id);

			return s;
		}

		public SystemSetting Get(string item, int module_id)
		{
			string s = GetKey(item, module_id);

			if (store.ContainsKey(s))
				return store[s];

			return null;
		}

		/// <summary>
		/// Any entry under the same key is removed first, so Put replaces it instead of throwing on
		/// a duplicate key.
		/// </summary>
		public void Put(SystemSetting systemSetting)
		{
			string s = GetKey(systemSetting.Item.Value, systemSetting.Module_ID.Value);

			if (store.ContainsKey(s))
				store.Remove(s);

			store.Add(s, systemSetting);
		}
	}
}
