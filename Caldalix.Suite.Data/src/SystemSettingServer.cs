/*
 * Reads and writes system settings through the server-side object set in the constructor, with
 * SystemSettingCache in front. Get looks in the cache first and asks the server only on a miss,
 * then caches whatever comes back. Put sends the value to the server and then stores it in the
 * cache, so the next Get for that item and module returns it without a request. The overloads
 * without a module id pass -1, which the cache keys by item name alone.
 */
using System;
using Caldalix.Net;
using Caldalix.Suite.Net;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for SystemSettingServer.
	/// </summary>

	public class SystemSettingServer : ISystemSettingServer
	{
		ServerLogicExecutor serverLogicExecutor;
		bool isCaseSensitive;

		public SystemSettingServer()
		{
			serverLogicExecutor = new ServerLogicExecutor();

			serverLogicExecutor.ServerSideObject = "com.norlania.servlets.AdminServlet";
		}


		/// <summary>
		/// Is the string of the system setting (when setting it) to be interpreted
		/// as case sensitive.
		/// </summary>
		public bool IsCaseSensitive
		{
			get{return this.isCaseSensitive;}
			set{this.isCaseSensitive = value;}
		}

		public string Get(string item, int module_id)
		{
			SystemSetting systemSetting = SystemSettingCache.Instance.Get(item, module_id);
			if (systemSetting == null)
			{
				systemSetting = GetFromServer(item, module_id);
				SystemSettingCache.Instance.Put(systemSetting);
			}

			// A null or empty value comes back as null; when IsCaseSensitive is true the value is
			// returned upper-cased.
			if (systemSetting.Value.IsNull || systemSetting.Value.IsEmpty)
				return null;

			if (isCaseSensitive)
				return systemSetting.Value.Value.ToUpper();

			return systemSetting.Value.Value;
		}

		public string Get(string item)
		{
			return Get(item, -1);
		}

		private SystemSetting GetFromServer(string item, int module_id)
		{
			// Connection settings are rebuilt from the session's settings on every call.
			serverLogicExecutor.ConnectionSettings = new HttpConnectionSettings(SessionState.GetInstance().ConnectionSettings);

			serverLogicExecutor.AddServerParam("cmd", "getsystemsettingvalue");
			serverLogicExecutor.AddServerParam("item", item);
			serverLogicExecutor.AddServerParam("module_id", Convert.ToString(module_id));
			
			serverLogicExecutor.Execute();

			Caldalix.XmlTraverser xt =  new 	Caldalix.XmlTraverser();
			xt.XDocument = serverLogicExecutor.ResponseAsXmlDocument();

			System.Collections.IDictionary values = xt.Get("VALUE");
			// A response without a VALUE element still yields a setting with a null value, which
			// Get caches, so later reads return null without asking the server again.
			if (values == null)
				return new SystemSetting(item, module_id, (string)null);

			string stringValue = null;
			if (values.Contains("STRINGVALUE"))
				stringValue = (string)values["STRINGVALUE"];

			return new SystemSetting(item, module_id, stringValue);
		}

		public void Put(string item, int module_id, string value)
		{
			serverLogicExecutor.ConnectionSettings = new HttpConnectionSettings(SessionState.GetInstance().ConnectionSettings);

			serverLogicExecutor.AddServerParam("cmd", "putsystemsettingvalue");
			serverLogicExecutor.AddServerParam("item", item);
			serverLogicExecutor.AddServerParam("module_id", Convert.ToString(module_id));
			serverLogicExecutor.AddServerParam("value", value);

			serverLogicExecutor.Execute();
			// The cache is updated only after Execute and ProcessUpdateStatus return.
			serverLogicExecutor.ProcessUpdateStatus();

			SystemSettingCache.Instance.Put(new SystemSetting(item, module_id, value));
		}

		public void Put(string item, int module_id, NullableString value)
		{
			this.Put(item, module_id, (value.IsNull == true)?null:value.Value);
		}

		public void Put(string item, string value)
		{
			Put(item, -1, value);
		}
		public void Put(string item, NullableString value)
		{
			Put(item, -1, value);
		}
	}
}
