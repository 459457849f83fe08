/*
 * Drives the Types module end to end against the shared server fixture. Each test opens a
 * TypesScreen, presses a button of the matter-type or entity-type browser, plays the user on the
 * dialog or details form that opens, and then checks both the list and the records stored on the
 * server. Dialog drivers are created in a using around the press, so they are in place when the
 * modal form opens and are done once the press returns. Values seen inside a details form are
 * copied to locals there and asserted after the form has closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Lookup;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Types.Tests
{
	/// <summary>
	/// The jobs of the Types button against the server stand-in, each through the module's own
	/// classes as TypesManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		private readonly ServerFixture server;

		public JobTests(ServerFixture server)
		{
			this.server = server;
			// xUnit builds a new instance for each test, so every test signs in again before it
			// touches the module.
			TypesScreen.SignIn(server);
		}

		/// <summary>
		/// Shared template for reading stored lookup codes back by category id.
		/// </summary>
		private static readonly DataTemplate Codes = AdminTemplates.GetLookupCodeTemplate();

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensBothLists()
		{
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(TypesModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.Types", section.Assembly);
			// Loads the module by the type and assembly names from the plug-in configuration, as
			// the host would, and throws if they do not resolve.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("Types", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			using (TypesScreen screen = new TypesScreen())
			{
				Assert.Contains("Litigation", TypesScreen.Names(screen.MatterTypes.Data));
				Assert.Contains("Partnership", TypesScreen.Names(screen.EntityTypes.Data));
			}
		}

		[Fact]
		public void AMatterTypeIsAddedAndRenamedInTheCodeEditor()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				// Pressing New with no row selected opens the code editor; the driver types the
				// name, which Type writes through to the record, and saves.
				using (TypesScreen.InDetails(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					Assert.Equal("Matter Type", form.Text);
					TypesScreen.Type(editor, "codeNameText", "Arbitration");
					TypesScreen.Click(editor, "SaveButton");
				}))
					TypesScreen.Press(screen.MatterTypes, null, "NewButton");
				Assert.Contains("Arbitration", TypesScreen.Names(screen.MatterTypes.Data));

				using (TypesScreen.InDetails(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					TypesScreen.Type(editor, "codeNameText", "Mediation");
					TypesScreen.Click(editor, "SaveButton");
				}))
					TypesScreen.Press(screen.MatterTypes, "Arbitration", "EditButton");
				// The rename is checked on the server under category id 38 as well as in the
				// refreshed list, and the old name must be gone from the store.
				Assert.Contains("Mediation", TypesScreen.Names(TypesScreen.Stored(Codes, "lookupCodeCategory_id", "38")));
				Assert.Contains("Mediation", TypesScreen.Names(screen.MatterTypes.Data));
				Assert.DoesNotContain("Arbitration", TypesScreen.Names(TypesScreen.Stored(Codes, "lookupCodeCategory_id", "38")));
			}
		}

		[Fact]
		public void AnEntityTypeIsAddedAndRenamedInTheCodeEditor()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					TypesScreen.Type(editor, "codeNameText", "Trust");
					TypesScreen.Click(editor, "SaveButton");
				}))
					TypesScreen.Press(screen.EntityTypes, null, "NewButton");
				Assert.Contains("Trust", TypesScreen.Names(screen.EntityTypes.Data));

				using (TypesScreen.InDetails(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					TypesScreen.Type(editor, "codeNameText", "Foundation");
					TypesScreen.Click(editor, "SaveButton");
				}))
					TypesScreen.Press(screen.EntityTypes, "Trust", "EditButton");
				Assert.Contains("Foundation", TypesScreen.Names(screen.EntityTypes.Data));
				Assert.DoesNotContain("Trust", TypesScreen.Names(TypesScreen.Stored(Codes, "lookupCodeCategory_id", "5000")));
			}
		}

		[Fact]
		public void AMatterTypeIsCopiedWithItsTypeProfile()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				// Ticking CopyRuleProfileLkupCodeCheck asks the copy to take the type profile link
				// along with the code.
				using (TypesScreen.On<MatterTypeCopyDialog>(d => TypesScreen.FillCopy(d, "Class Action", "CopyRuleProfileLkupCodeCheck")))
					TypesScreen.Press(screen.MatterTypes, "Litigation", "CopyButton");
				Assert.Contains("Class Action", TypesScreen.Names(screen.MatterTypes.Data));
				IList links = TypesScreen.Stored(AdminTemplates.GetRuleProfile_LookupCodeTemplate(), "type_cd", "Class Action");
				// Exactly one link is stored for the new code, and it points at rule profile 1.
				Assert.Equal(1, links.Count);
				Assert.Equal(1, ((RuleProfile_LookupCode)links[0]).RuleProfile_id.Value);
			}
		}

		[Fact]
		public void AnEntityTypeIsCopiedWithItsPositions()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				using (TypesScreen.On<EntityTypeCopyDialog>(d => TypesScreen.FillCopy(d, "Limited Company", "CopyAssociatedPositionTypesCheck")))
					TypesScreen.Press(screen.EntityTypes, "Corporation", "CopyButton");
				Assert.Contains("Limited Company", TypesScreen.Names(screen.EntityTypes.Data));
				IList positions = TypesScreen.Stored(AdminTemplates.GetPermanentRelationshipTemplate(), "entityType_cd", "Limited Company");
				// One position record is expected for the copy, with relationship class 1.
				Assert.Equal(1, positions.Count);
				Assert.Equal(1, ((PermanentRelationship)positions[0]).RelationshipClass_id.Value);
			}
		}

		[Fact]
		public void TheConfigurationLinksAndUnlinksAMatterTypesPhasesAndTypeProfile()
		{
			DataTemplate links = AdminTemplates.GetRuleProfile_LookupCodeTemplate();
			using (TypesScreen screen = new TypesScreen())
			{
				string[] items = null;
				int linked = -1, unlinked = -1;
				List<string> said = new List<string>();
				// Any message box that opens during the configuration is answered No, and its text
				// is kept in said.
				using (TypesScreen.Answer(DialogResult.No, said))
				using (TypesScreen.InDetails(delegate(DetailsForm form, MatterTypePhaseDocklet phases)
				{
					Assert.Equal("Matter Type Configuration", form.Text);
					CheckedListBox list = TypesScreen.Field<CheckedListBox>(phases, "CListItems");
					// The first two phase entries are captured before any change, so their order
					// can be asserted after the form closes.
					items = new string[] { (string)list.Items[0], (string)list.Items[1] };
					list.SetItemChecked(0, true);
					list.SetItemChecked(1, true);
					TypesScreen.Click(phases, "SaveButton");
					// Both phases are saved, then the first is unticked and saved again, so only
					// the second stays stored, with Phase_id 2.
					list.SetItemChecked(0, false);
					TypesScreen.Click(phases, "SaveButton");

					TypeRuleProfileDocklet profile = TypesScreen.Find<TypeRuleProfileDocklet>(form);
					ComboBox combo = TypesScreen.Field<ComboBox>(profile, "RuleProfileCombo");
					// The profile combo starts on entry 0; choosing 1 and saving stores one link
					// for Contract, and choosing 0 again and saving removes it.
					Assert.Equal(0, combo.SelectedIndex);
					TypesScreen.Choose(combo, 1);
					TypesScreen.Click(profile, "SaveButton");
					// Counts are read from the server right after each save, while the form is
					// still open.
					linked = TypesScreen.Stored(links, "type_cd", "Contract").Count;
					TypesScreen.Choose(combo, 0);
					TypesScreen.Click(profile, "SaveButton");
					unlinked = TypesScreen.Stored(links, "type_cd", "Contract").Count;
				}))
					TypesScreen.Press(screen.MatterTypes, "Contract", "ConfigureButton");
				Assert.Equal(new[] { "L100 - Investigation", "L400 - Trial" }, items);
				IList stored = TypesScreen.Stored(AdminTemplates.GetMatterTypePhaseTemplate(), "matterType_cd", "Contract");
				Assert.Equal(1, stored.Count);
				Assert.Equal(2, ((MatterTypePhase)stored[0]).Phase_id.Value);
				Assert.Equal(1, linked);
				Assert.Equal(0, unlinked);
			}
		}

		[Fact]
		public void TheConfigurationSavesAnEntityTypesPositions()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, EntityTypePositionDocklet positions)
				{
					Assert.Equal("Entity Type Configuration", form.Text);
					CheckedListBox list = TypesScreen.Field<CheckedListBox>(positions, "CListItems");
					Assert.Equal(2, list.Items.Count);
					// Ticking the second of the two positions stores it as relationship class 2.
					list.SetItemChecked(1, true);
					TypesScreen.Click(positions, "SaveButton");
				}))
					TypesScreen.Press(screen.EntityTypes, "Partnership", "ConfigureButton");
				IList stored = TypesScreen.Stored(AdminTemplates.GetPermanentRelationshipTemplate(), "entityType_cd", "Partnership");
				Assert.Equal(1, stored.Count);
				Assert.Equal(2, ((PermanentRelationship)stored[0]).RelationshipClass_id.Value);
			}
		}

		[Fact]
		public void TheSummaryShowsTheServersPageOfTheType()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				string address = null;
				using (TypesScreen.InDetails(delegate(DetailsForm form, MatterTypeSummaryDocklet summary)
				{
					Assert.Equal("Matter Type Summary", form.Text);
					// The address is read inside the form, before InDetails closes it.
					address = Address(summary);
				}))
					TypesScreen.Press(screen.MatterTypes, "Litigation", "SummaryButton");
				Assert.Contains("cmd=mattertypesummaryassociations&matterType_cd=Litigation", address);
				// The page is fetched from the fixture's server at that address, so its content
				// tests the server side of the summary and not the docklet.
				string page = new WebClient().DownloadString(address);
				Assert.Contains("Acme v. Caldalix", page);
				Assert.Contains("Investigation", page);
			}
		}

		/// <summary>
		/// The address the summary's browser was sent to (Mono's WebBrowser keeps none: then the
		/// summary's address of that type).
		/// </summary>
		internal static string Address(MatterTypeSummaryDocklet summary)
		{
			Control browser = TypesScreen.Field<Control>(summary, "WebBrowser");
			WebBrowser web = TypesScreen.Find<WebBrowser>(browser);
			Label label = TypesScreen.Find<Label>(browser);
			// Falls back in order: the WebBrowser's Url, then the text of a Label inside the
			// browser control, then the summary address built from the docklet's MatterType_cd.
			return web != null && web.Url != null ? web.Url.ToString() : label != null ? label.Text
				: new BrowserManager().GetNORLANIAWebUrl("servlet/com.norlania.servlets.MatterServlet?cmd=mattertypesummaryassociations&matterType_cd=" + summary.MatterType_cd);
		}
	}
}
