/*
 * Checks that a tab's view profile setting is stored only while it overrides something, through
 * the Dates tab's view settings on the Matters module. Clearing every value of Litigation View
 * must delete its row (profile 2). Hiding Standard View must store Hidden "T" (profile 1).
 */
using System.Collections.Generic;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using NullableTypes;
using Xunit;

namespace Caldalix.Suite.Admin.Tab.Tests
{
	/// <summary>The rules and branches the Modules/Tabs jobs rest on.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		/// <summary>
		/// Each test instance signs in again.
		/// </summary>
		public RuleTests(ServerFixture server)
		{
			TabScreen.SignIn(server);
		}

		[Fact]
		public void ATabsViewSettingIsStoredOnlyWhileItOverridesSomething()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabBrowser tabs = TabScreen.Find<TabBrowser>(screen.Page);
				TabScreen.SelectRow(tabs, 1);
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					Caldalix.Suite.Admin.Tab.SingleTabViewConfigBrowser views = TabScreen.Find<Caldalix.Suite.Admin.Tab.SingleTabViewConfigBrowser>(form);
					List<string> profiles = TabScreen.Column(views.Data, "Description");
					// The stored setting of Litigation View is cleared; Standard View's empty one is hidden now.
					ViewProfile_Tabs litigation = (ViewProfile_Tabs)views.Data[profiles.IndexOf("Litigation View")];
					litigation.Caption = "";
					// A Null position, together with an empty caption, leaves the row nothing to
					// override.
					litigation.Position = NullableInt32.Null;
					((ViewProfile_Tabs)views.Data[profiles.IndexOf("Standard View")]).Hidden = "T";
					TabScreen.Press(views, "SaveButton");
				}))
					TabScreen.Press(tabs, "ConfigureButton");
				Assert.Empty(TabScreen.Unexpected);
			}
			// Reads run after the screen is disposed, so they see only what the save stored.
			Assert.Empty(TabScreen.Rows(AdminTemplates.GetViewProfile_TabsTemplate(), "viewProfile_id$eq$2$tab_id$eq$2"));
			Assert.Equal("T", ((ViewProfile_Tabs)TabScreen.Rows(AdminTemplates.GetViewProfile_TabsTemplate(), "viewProfile_id$eq$1$tab_id$eq$2")[0]).Hidden.Value);
		}
	}
}
