/*
 * Checks that the Rules Engine module will not launch while the data root folder setting is empty.
 * The setting is blanked on the server and restored in a finally block.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.RulesEngine.Tests
{
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			RulesScreen.SignIn(server);
		}

		[Fact]
		public void TheModuleIsNotLaunchedWithoutADataRootFolder()
		{
			SystemSettingServer settings = new SystemSettingServer();
			string root = settings.Get("CUSTOM FOLDER ROOT");
			settings.Put("CUSTOM FOLDER ROOT", "");
			try
			{
				List<string> told = new List<string>();
				bool launched;
				// Handles only forms whose runtime type name is MessageBoxForm: it records their
				// text and closes them.
				using (new DialogDriver(delegate(Form f)
				{
					if (f.GetType().Name != "MessageBoxForm")
						return false;
					told.Add(DialogDriver.TextOf(f));
					f.Close();
					return true;
				}))
					launched = ((ISMToolBarObject)new RulesEngineModule()).Launch(new Panel());
				Assert.False(launched);
				Assert.Contains("Please set your data root folder under System Settings prior to using the Rules Engine.", told[0]);
			}
			finally
			{
				settings.Put("CUSTOM FOLDER ROOT", root);
			}
		}
	}
}
