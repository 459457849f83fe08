/*
 * Routes module-specific data requests to application helpers listed in a registry of type names.
 * The first request creates one instance of each registered type and keeps it. Each request then
 * asks the helpers in turn whether they own the module id and forwards the call to the first that
 * does. When none claims the module, the call returns null or does nothing.
 */
using System;
using System.Collections;

namespace Caldalix.Suite.Data
{
	public class SuiteDataHelper : SuiteHelper, IAppDataHelper
	{

		private Hashtable registry;
		private ArrayList helpers;

		public SuiteDataHelper() :base()
		{
			registry = new Hashtable();

			registry.Add("eCounsel","Caldalix.Classes.eCounsel.eCounselAppHelper,Caldalix.Classes.eCounsel");
		}


		/// <summary>
		/// Always false, so this class claims no module itself.
		/// </summary>
		public bool IsMyModule(int module_id)
		{
			return false;
		}

		public string GetListServerCommand(int moduleId, string tableName)
		{
			IAppDataHelper appHelper = getAppDataHelper(moduleId);
			if (appHelper != null)
				return appHelper.GetListServerCommand(moduleId, tableName);

			return null;
		}


		public bool HasRuleBasedSupport(Module module)
		{
			if (module==null)
				return false;

			return false;
		}

		public void InitExecutor(Caldalix.Net.IServerLogicExecutor executor, int module_id)
		{
			IAppDataHelper appHelper = getAppDataHelper(module_id);
			if (appHelper != null)
			     appHelper.InitExecutor(executor, module_id);
		}

		public void InitTabListCommand(Caldalix.Net.IServerLogicExecutor executor, int module_id)
		{
			IAppDataHelper appHelper = getAppDataHelper(module_id);
			if (appHelper != null)
				appHelper.InitTabListCommand(executor, module_id);
		}
		public string GetServerSideObject(int moduleId)
		{
			IAppDataHelper appHelper = getAppDataHelper(moduleId);
			if (appHelper != null)
				return appHelper.GetServerSideObject(moduleId);

			return null;
		}

		/// <summary>
		/// Walks the helpers in list order, and the first one that claims the module wins; that
		/// order follows the Hashtable's key order.
		/// </summary>
		private IAppDataHelper getAppDataHelper(int moduleId)
		{
			initHelpers();

			IEnumerator enumerator  = helpers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				IAppDataHelper appHelper = (IAppDataHelper)enumerator.Current;
				if (appHelper.IsMyModule(moduleId))
					return appHelper;
			}
			return null;
		}

		private void initHelpers()
		{
			if (helpers == null)
				helpers = new ArrayList();

			// A non-empty list means the helpers are already built; an empty registry leaves the
			// list empty, so this loop runs again on every call.
			if (helpers.Count > 0)
				return;


			IEnumerator enumerator = registry.Keys.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string key = (string)enumerator.Current;
				string helperClass = (string)registry[key];

				Type type = ZenvitiaType.GetType(helperClass);
				IAppDataHelper appHelper = (IAppDataHelper) Activator.CreateInstance(type);

				helpers.Add(appHelper);
			}
		}

	
	}
}
