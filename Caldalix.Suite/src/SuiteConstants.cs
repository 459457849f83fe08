using System;

namespace Caldalix.Suite
{
	/// <summary>
	/// Registry keys (under HKEY_CURRENT_USER) where the suite keeps its connection, database and
	/// sign-in settings, and the key the plug-in list is filed under in the PluginConfigurator.
	/// </summary>
	public class SuiteConstants
	{
		public const string ZENVITIA_REG_ROOT = @"Software\Caldalix Software\Chameleon";
		public const string ZENVITIA_REG_CONNECTION = ZENVITIA_REG_ROOT + @"\Connection";
		public const string ZENVITIA_REG_DATABASE = ZENVITIA_REG_ROOT + @"\Database";
		public const string ZENVITIA_REG_AUTH = ZENVITIA_REG_ROOT + @"\Authentication";

		public const string SUITE_PLUGINS = "SuitePlugins";
	}
}
