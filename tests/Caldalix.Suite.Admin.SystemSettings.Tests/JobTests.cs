/*
 * Runs the System Settings jobs as xUnit facts in the shared server collection. Each fact builds a
 * SettingsScreen around a settings manager's tree or a single page, opens editors by type or by
 * name, changes their bound data or plays their boxes, then saves or calls a handler by name. It
 * checks the status line, a reload of the data, or the data a second screen reads. A fact that
 * writes in one using block and checks in a later one needs the first screen to have saved before
 * it is disposed. Messages answers the message boxes a press raises, and its list of texts is what
 * several facts assert on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using NullableTypes;
using Xunit;

namespace Caldalix.Suite.Admin.SystemSettings.Tests
{
	/// <summary>
	/// The jobs of the System Settings button against the server stand-in, each through the
	/// module's own classes as SystemSettingsManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// xUnit makes a new instance of the class for every fact, so this sign-in runs before each
		/// one with the fixture the collection shares.
		/// </summary>
		public JobTests(ServerFixture server)
		{
			SettingsScreen.SignIn(server);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonLaunchesTheThreeSettingsTrees()
		{
			// The host is initialized before the plugin configurator is asked for the module's
			// section, which is looked up by the module's full type name.
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(SystemSettingsModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.SystemSettings", section.Assembly);
			// The section's Name, a comma and the Assembly asserted above make the type string,
			// e.g. "<Name>,Caldalix.Suite.Admin.SystemSettings". The module is created from that
			// string, not with new.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(ZenvitiaType.GetType(section.Name + "," + section.Assembly));
			Assert.True(module.IsAvailable);
			Assert.Equal("System Settings", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((SystemSettingsModule)module).Icon);

			using (SettingsScreen screen = new SettingsScreen())
			{
				// Launch must report success. DoEvents lets the docklet finish building its tabs
				// before they are counted and checked in the order suite, EC, Secr.
				Assert.True(((ISMToolBarObject)module).Launch(screen.Dock));
				Application.DoEvents();
				TabControl tabs = SettingsScreen.Field<TabControl>(SettingsScreen.Find<ModuleMainDocklet>(screen.Dock), "PageTabs");
				Assert.Equal(3, tabs.TabPages.Count);
				Assert.NotNull(SettingsScreen.Find<SuiteSettingsBrowser>(tabs.TabPages[0]));
				Assert.NotNull(SettingsScreen.Find<ECSettingsBrowser>(tabs.TabPages[1]));
				Assert.NotNull(SettingsScreen.Find<SecrSettingsBrowser>(tabs.TabPages[2]));
				// The suite tree is shown first, so its pages are loaded at once.
				Assert.NotEmpty(SettingsScreen.SubPages(SettingsScreen.Find<SuiteSettingsBrowser>(tabs.TabPages[0])));
			}
		}

		[Fact]
		public void EachSuiteSettingsEditorSavesWhatItShowsAndLoadsItBack()
		{
			// Each row holds the editor's type name, the settings property and the value in its
			// nullable wrapper type. The check below compares ToString forms, so (NullableInt32)5
			// matches a reloaded value that prints "5".
			object[][] edits =
			{
				new object[] { "SuiteEmailSettingsEditor", "SmtpServerAddress", (NullableString)"smtp.example.test" },
				new object[] { "SuiteCurrencySettingsEditor", "BaseCurrency", (NullableString)"EUR" },
				new object[] { "SuiteDocumentAssemblySettingsEditor", "HotDocsServerUrl", (NullableString)"http://hotdocs.example.test/" },
				new object[] { "SuiteBusinessObjectsSettingsEditor", "BOServer", (NullableString)"bo.example.test" },
				new object[] { "SuiteDocumentIndexingSettingsEditor", "IndexStoragePath", (NullableString)"/var/index" },
				new object[] { "SuiteOfficeLinkSettingsEditor", "OutlookPluginEnabled", (NullableBoolean)true },
				new object[] { "SuiteDuplicateNameCheckingSettingsEditor", "EntityDuplicateCheckLegalNameChars", (NullableInt32)5 },
			};
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				AdminTreePage tree = SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock);
				foreach (object[] edit in edits)
				{
					// Opened by type name, not by type. Data is the settings object the editor is
					// bound to.
					AdminEditor editor = (AdminEditor)SettingsScreen.Open(tree, (string)edit[0]);
					object settings = editor.Data;
					// The value is set on the data object itself, not typed into a box, so the row
					// tests saving and loading rather than the editor's bindings.
					SettingsScreen.Set(settings, (string)edit[1], edit[2]);

					SettingsScreen.Save(editor);

					// The value is compared with the one Reload gives for the saved object, not
					// with the object still in the editor, so only a value that reached storage
					// passes.
					Assert.Equal(edit[2].ToString(), SettingsScreen.Get(SettingsScreen.Reload(settings), (string)edit[1]).ToString());
				}
			}
		}

		[Fact]
		public void TheDateAndTimeEditorOffersTheServersTimeZones()
		{
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteDateAndTimeSettingsEditor editor = SettingsScreen.Open<SuiteDateAndTimeSettingsEditor>(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock));
				// availableTimeZones is a field of the editor, read through Field. It must be
				// filled and must hold SuiteTimeZone items.
				IList zones = SettingsScreen.Field<IList>(editor, "availableTimeZones");
				Assert.NotEmpty(zones);
				Assert.IsType<SuiteTimeZone>(zones[0]);
			}
		}

		[Fact]
		public void TheFolderChecksLookAtTheFolderOnTheServersMachine()
		{
			// A Guid in "N" form (32 hex digits, no dashes) gives a folder name that does not
			// exist yet, so the first check below must not succeed.
			string folder = Path.Combine(Path.GetTempPath(), "caldalix-storage-" + Guid.NewGuid().ToString("N"));
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteSettingsBrowser tree = SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock);
				SuiteDocumentStorageSettingsEditor storage = SettingsScreen.Open<SuiteDocumentStorageSettingsEditor>(tree);
				((SuiteDocumentStorageSettings)storage.Data).DocumentStoragePath = folder;
				SettingsScreen.Call(storage, "OnVerifyDocumentStoragePath", EventArgs.Empty);
				// Only the success text is ruled out; the failure wording is not fixed here.
				Assert.NotEqual("The path was successfully verified.", screen.Status);

				// The folder is created only now and removed in finally, so it is gone even when
				// an assertion fails. Directory.Delete without the recursive flag needs it to be
				// empty.
				Directory.CreateDirectory(folder);
				try
				{
					SettingsScreen.Call(storage, "OnVerifyDocumentStoragePath", EventArgs.Empty);
					Assert.Equal("The path was successfully verified.", screen.Status);

					// The general, report repository and index checks use the same verified status
					// text; each editor is opened from the same tree.
					SuiteGeneralSettingsEditor general = SettingsScreen.Open<SuiteGeneralSettingsEditor>(tree);
					((SuiteGeneralSettings)general.Data).CustomFolderRoot = folder;
					SettingsScreen.Call(general, "OnVerify", EventArgs.Empty);
					Assert.Equal("The path was successfully verified.", screen.Status);

					SuiteBWLSettingsEditor bwl = SettingsScreen.Open<SuiteBWLSettingsEditor>(tree);
					((SuiteBWLSettings)bwl.Data).ReportRepository = folder;
					SettingsScreen.Call(bwl, "OnVerifyReportRepositoryPath", EventArgs.Empty);
					Assert.Equal("The path was successfully verified.", screen.Status);

					SuiteDocumentIndexingSettingsEditor indexing = SettingsScreen.Open<SuiteDocumentIndexingSettingsEditor>(tree);
					((SuiteDocumentIndexingSettings)indexing.Data).IndexStoragePath = folder + "-missing";
					SettingsScreen.Call(indexing, "OnVerifyIndexStoragePath", EventArgs.Empty);
					Assert.Equal("The index search storage path could not be verified.", screen.Status);
				}
				finally
				{
					Directory.Delete(folder);
				}
			}
		}

		[Fact]
		public void TheDictionaryIsThereOnceTheDataRootIsVerifiedAndKeepsTheWordsSaved()
		{
			// The dictionary page is opened only after the data root is set to the temp path and
			// verified, and it must then report the custom dictionary as found.
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteSettingsBrowser tree = SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock);
				SuiteGeneralSettingsEditor general = SettingsScreen.Open<SuiteGeneralSettingsEditor>(tree);
				((SuiteGeneralSettings)general.Data).CustomFolderRoot = Path.GetTempPath();
				SettingsScreen.Call(general, "OnVerify", EventArgs.Empty);
				SuiteDictionarySettingsDocklet docklet = SettingsScreen.Open<SuiteDictionarySettingsDocklet>(tree);
				Assert.True(((SuiteDictionarySettings)docklet.Data).CustomDictionaryFound);
				// Two words added and saved, then one deleted and saved, as the user does it.
				SettingsScreen.Field<TextBox>(docklet, "addWordText").Text = "Galsator Norlania";
				SettingsScreen.Field<Button>(docklet, "addWord").PerformClick();
				SettingsScreen.Save(docklet);
				SettingsScreen.Field<ListBox>(docklet, "wordsList").SelectedItem = "Norlania";
				// Deleting a word raises a confirmation, which is answered Yes through Messages.
				Messages(SettingsScreen.Field<Button>(docklet, "deleteWord").PerformClick, DialogResult.Yes);
				SettingsScreen.Save(docklet);
			}
			// A new screen with a new manager reads the dictionary back, so the check sees what
			// was saved, not the first docklet's objects.
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteDictionarySettingsDocklet docklet = SettingsScreen.Open<SuiteDictionarySettingsDocklet>(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock));
				Assert.Equal("Caldalix Galsator", ((SuiteDictionarySettings)docklet.Data).CustomWordsToString);
			}
		}

		/// <summary>Presses a button and answers the message boxes it shows with OK (or the answer given); returns their texts.</summary>
		static List<string> Messages(Action press, DialogResult answer = DialogResult.OK)
		{
			// Collects the text of each dialog answered while press runs.
			List<string> seen = new List<string>();
			// The driver lives only in this using block, so only the dialogs raised during press
			// are answered.
			using (new DialogDriver(form =>
			{
				// The screen's host form and details forms are passed over. Any other form is
				// treated as a message box: its text is kept, the answer is set and the form
				// closed.
				if (form is SettingsScreen.HostForm || form is DetailsForm)
					return false;
				seen.Add(DialogDriver.TextOf(form));
				form.DialogResult = answer;
				form.Close();
				return true;
			}))
			{
				press();
			}
			return seen;
		}

		[Fact]
		public void TheBusinessObjectsTestAsksTheServerWhichCannotReachBusinessObjects()
		{
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				AdminEditor editor = (AdminEditor)SettingsScreen.Open(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock), "SuiteBusinessObjectsSettingsEditor");
				SettingsScreen.Find<TextBox>(editor, "urlContextText").Text = "http://bo.example.test/";
				SettingsScreen.Find<TextBox>(editor, "serverText").Text = "bo-cms";
				Button test = SettingsScreen.Find<Button>(editor, "testButton");

				// Messages(...)[0] is the first box the press raised. With no box the index
				// throws, so the fact fails either way.
				Assert.Contains("Please input a Business Objects User Name and Password.", Messages(test.PerformClick)[0]);

				// The first press lacks the user name and password and is refused with a prompt.
				// With both filled, the second press gets as far as reporting that the server
				// can't be reached.
				SettingsScreen.Find<TextBox>(editor, "userNameText").Text = "boadmin";
				SettingsScreen.Find<TextBox>(editor, "passwordText").Text = "secret";
				Assert.Contains("can't reach the Business Objects server", Messages(test.PerformClick)[0]);
			}
		}

		[Fact]
		public void TheCalendarIntegrationTestAsksTheServerToReachTheCalendarLink()
		{
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteCalendarIntegrationSettingsEditor editor = SettingsScreen.Open<SuiteCalendarIntegrationSettingsEditor>(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock));
				// CalendarLinkMicrosoftExchange is a static field of a non-public nested type, so
				// it is read through reflection and picked in typeCombo as the user would pick it.
				object exchange = typeof(SuiteCalendarIntegrationSettingsEditor).GetNestedType("CalendarIntegrationType", System.Reflection.BindingFlags.NonPublic)
					.GetField("CalendarLinkMicrosoftExchange").GetValue(null);
				SettingsScreen.Field<ComboBox>(editor, "typeCombo").SelectedItem = exchange;
				SuiteCalendarIntegrationSettings settings = (SuiteCalendarIntegrationSettings)editor.Data;
				settings.CalendarLinkUrl = "http://calendar.example.test/";
				settings.CalendarLinkExchangeServerUrl = "https://exchange.example.test/ews";
				settings.CalendarLinkExchangeServerUser = "service";
				settings.CalendarLinkExchangeServerPassword = "secret";
				// The password is also typed into both boxes, the password and its confirmation,
				// besides being set on the data.
				SettingsScreen.Field<TextBox>(editor, "exchangeServerPasswordText").Text = "secret";
				SettingsScreen.Field<TextBox>(editor, "exchangeServerPasswordConfirmationText").Text = "secret";

				List<string> messages = Messages(SettingsScreen.Field<Button>(editor, "testCalendarLinkConnectionButton").PerformClick);
				Assert.Contains("can't reach the calendar server", messages[0]);
			}
		}

		[Fact]
		public void TheECTreeSavesItsSettingsAndItsMatterNumberRules()
		{
			ECSettingsManager manager = new ECSettingsManager();
			using (SettingsScreen screen = new SettingsScreen(manager.Initialize()))
			{
				// The rule is built from the template, so it has the fields the factory gives a
				// new item, before it is saved through the manager.
				AutoMatterNumber rule = (AutoMatterNumber)new DataFactory().CreateItem(AdminTemplates.GetAutoMatterNumberTemplate());
				rule.Type_Cat = 38;
				rule.Type_CD = "Litigation";
				rule.UsePrefix = "T";
				rule.Prefix = "LIT";
				rule.PrefixSeparator = "-";
				rule.Sequence = 7;
				rule.LastNumber = 7;
				rule.ZeroFill = "T";
				rule.ZeroFillSize = 4;
				manager.Save(rule);
				// Sequence and LastNumber are both 7, so the preview "LIT-0007" is the prefix
				// "LIT", the separator "-" and 7 zero-filled to ZeroFillSize 4 ("0007").
				Assert.Equal("LIT-0007", manager.GenerateMatterNumberPreview(ECMatterNumbersSettings.GenerationStyle.ByMatterType, rule));

				// Rules are read back with matterNumberGenerationStyle "1", and the saved rule is
				// found by its type code.
				IList rules = new DataFactory().GetItems(AdminTemplates.GetAutoMatterNumberTemplate(), new Dictionary<string, string> { { "matterNumberGenerationStyle", "1" } }, true);
				AutoMatterNumber saved = null;
				foreach (AutoMatterNumber item in rules)
					if (item.Type_CD.ToString() == "Litigation")
						saved = item;
				Assert.NotNull(saved);
				manager.Delete(saved);
				// After the delete the same filter must return nothing, so the Litigation rule
				// must be the only one stored under it.
				Assert.Empty(new DataFactory().GetItems(AdminTemplates.GetAutoMatterNumberTemplate(), new Dictionary<string, string> { { "matterNumberGenerationStyle", "1" } }, false));

				ECSettingsBrowser tree = SettingsScreen.Find<ECSettingsBrowser>(screen.Dock);
				ECInvoiceSettingsEditor invoice = SettingsScreen.Open<ECInvoiceSettingsEditor>(tree);
				((ECInvoiceSettings)invoice.Data).AutoLoadApprovers = true;
				SettingsScreen.Save(invoice);
				Assert.True(((ECInvoiceSettings)SettingsScreen.Reload(invoice.Data)).AutoLoadApprovers.IsTrue);

				ECGeneralSettingsEditor general = SettingsScreen.Open<ECGeneralSettingsEditor>(tree);
				((ECGeneralSettings)general.Data).UsePrimaryContactInfo = true;
				SettingsScreen.Save(general);
				Assert.True(((ECGeneralSettings)SettingsScreen.Reload(general.Data)).UsePrimaryContactInfo.IsTrue);

				List<string> pages = new List<string>();
				foreach (IAdminPage page in SettingsScreen.SubPages(SettingsScreen.Find<ECSettingsBrowser>(screen.Dock)))
					pages.Add(page.GetType().Name);
				// The EC tree's pages in the order the tree holds them. The home page message
				// editor appears here too, though it is a Suite type.
				Assert.Equal(new[] { "SuiteHomePageMessageSettingsEditor", "ECGeneralSettingsEditor", "ECMatterNumbersSettingsEditor",
					"EbillingSettingsDocklet", "CorridorSettingsDocklet", "ECInvoiceSettingsEditor", "ECMLHMainPanel" }, pages);
			}
		}

		[Fact]
		public void TheLegalHoldPageSyncsTheTickedMatterTypes()
		{
			// The legal hold panel is hosted on its own, with no settings tree around it.
			using (SettingsScreen screen = new SettingsScreen(new ECMLHMainPanel()))
			{
				ECLegalHoldSyncMatterTypes matterTypes = SettingsScreen.Find<ECLegalHoldSyncMatterTypes>(screen.Dock);
				// Both clicked in the grid, as the user does; the synced rows are then locked.
				DataGridView grid = SettingsScreen.Field<DataGridView>(matterTypes, "GridViewMT");
				// Rows 0 and 1 of column 3 are clicked. CurrentCell is set first so the content
				// click lands on the current cell, and EndEdit commits the last tick before
				// SaveData runs.
				for (int i = 0; i < 2; i++)
				{
					grid.CurrentCell = grid.Rows[i].Cells[3];
					SettingsScreen.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(3, i));
				}
				grid.EndEdit();
				SettingsScreen.Call(matterTypes, "SaveData");
				Assert.Equal("Data synced.", screen.Status);
				// After the sync both ticked cells are read-only.
				Assert.True(grid.Rows[0].Cells[3].ReadOnly && grid.Rows[1].Cells[3].ReadOnly);
			}
			// A new panel must read both rows back as synced.
			using (SettingsScreen screen = new SettingsScreen(new ECMLHMainPanel()))
			{
				ECLegalHoldSyncMatterTypes matterTypes = SettingsScreen.Find<ECLegalHoldSyncMatterTypes>(screen.Dock);
				IList rows = (IList)SettingsScreen.Field<DataGridView>(matterTypes, "GridViewMT").DataSource;
				Assert.Equal(2, rows.Count);
				Assert.True(((LhLookupCodes)rows[0]).SyncToLH && ((LhLookupCodes)rows[1]).SyncToLH);
			}
		}

		[Fact]
		public void TheLegalHoldPageSyncsTheTickedPeopleStatusesAndPlayerRoles()
		{
			using (SettingsScreen screen = new SettingsScreen(new ECMLHMainPanel()))
			{
				ECLegalHoldSyncPeopleStatus statuses = SettingsScreen.Find<ECLegalHoldSyncPeopleStatus>(screen.Dock);
				((LhLookupCodes)((IList)SettingsScreen.Field<DataGridView>(statuses, "GridViewPS").DataSource)[1]).SyncToLH = true;
				// The second people status is ticked on the data object directly, while the player
				// role below is ticked through its grid cell.
				SettingsScreen.Call(statuses, "SaveData");
				Assert.Equal("Data synced.", screen.Status);
				ECLegalHoldSyncPlayerRoles roles = SettingsScreen.Find<ECLegalHoldSyncPlayerRoles>(screen.Dock);
				// Ticked in the grid, as the user does (its rows are sorted by player type).
				DataGridView grid = SettingsScreen.Field<DataGridView>(roles, "GridViewPR");
				// The cell is found by column name. Row 0 is the first row in player-type order,
				// which the read-back expects to be "Lead Counsel".
				grid.Rows[0].Cells["syncToLHDataGridViewCheckBoxColumn1"].Value = true;
				SettingsScreen.Call(roles, "SaveData");
				Assert.Equal("Data synced.", screen.Status);
			}
			using (SettingsScreen screen = new SettingsScreen(new ECMLHMainPanel()))
			{
				IList statuses = (IList)SettingsScreen.Field<DataGridView>(SettingsScreen.Find<ECLegalHoldSyncPeopleStatus>(screen.Dock), "GridViewPS").DataSource;
				// Only the ticked status is synced. Its MapStatus must read back as "F".
				Assert.Equal(new[] { false, true }, new[] { ((LhLookupCodes)statuses[0]).SyncToLH, ((LhLookupCodes)statuses[1]).SyncToLH });
				Assert.Equal("F", ((LhLookupCodes)statuses[1]).MapStatus.ToString());
				IList roles = (IList)SettingsScreen.Field<DataGridView>(SettingsScreen.Find<ECLegalHoldSyncPlayerRoles>(screen.Dock), "GridViewPR").DataSource;
				Assert.Equal("Lead Counsel", ((LhLookupCodes)roles[0]).CodeName.ToString());
				Assert.True(((LhLookupCodes)roles[0]).SyncToLH);
			}
		}

		[Fact]
		public void TheEBillingAndCorridorSettingsAreSavedAndReadBack()
		{
			// Settings are saved through one manager and read through a new one ("again"), so the
			// checks see stored values, not the first manager's objects.
			ECSettingsManager manager = new ECSettingsManager();
			using (SettingsScreen screen = new SettingsScreen(manager.Initialize()))
			{
				ECSettingsBrowser tree = SettingsScreen.Find<ECSettingsBrowser>(screen.Dock);
				EbillingSettingsDocklet ebilling = SettingsScreen.Open<EbillingSettingsDocklet>(tree);
				((EbillingSettings)ebilling.Data).OutgoingMessageHost = "smtp.ebilling.test";
				((EbillingSettings)ebilling.Data).EBillingProxySettings.Host = "proxy.ebilling.test";
				SettingsScreen.Save(ebilling);

				CorridorSettingsDocklet corridor = SettingsScreen.Open<CorridorSettingsDocklet>(tree);
				((CorridorSettings)corridor.Data).WebsiteURL = "https://corridor.example.test/";
				((CorridorSettings)corridor.Data).ClientUser = "collab-user";
				((CorridorSettings)corridor.Data).CorridorProxySettings.Port = "3128";
				SettingsScreen.Save(corridor);
			}

			ECSettingsManager again = new ECSettingsManager();
			using (SettingsScreen screen = new SettingsScreen(again.Initialize()))
			{
				ECSettingsBrowser tree = SettingsScreen.Find<ECSettingsBrowser>(screen.Dock);
				EbillingSettings ebilling = (EbillingSettings)SettingsScreen.Open<EbillingSettingsDocklet>(tree).Data;
				Assert.Equal("smtp.ebilling.test", ebilling.OutgoingMessageHost.ToString());
				Assert.Equal("proxy.ebilling.test", ebilling.EBillingProxySettings.Host.ToString());
				CorridorSettings corridor = (CorridorSettings)SettingsScreen.Open<CorridorSettingsDocklet>(tree).Data;
				Assert.Equal("https://corridor.example.test/", corridor.WebsiteURL.ToString());
				Assert.Equal("collab-user", corridor.ClientUser.ToString());
				Assert.Equal("3128", corridor.CorridorProxySettings.Port.ToString());
			}
		}

		[Fact]
		public void TheSecrTreeSavesItsHomePageMessageOwnershipSecuritiesAndNetViewerSettings()
		{
			using (SettingsScreen screen = new SettingsScreen(new SecrSettingsManager().Initialize()))
			{
				SecrSettingsBrowser tree = SettingsScreen.Find<SecrSettingsBrowser>(screen.Dock);
				SuiteHomePageMessageSettingsEditor message = SettingsScreen.Open<SuiteHomePageMessageSettingsEditor>(tree);
				((HomePageMessage)message.Data).Message = "Quarterly filings are due.";
				SettingsScreen.Save(message);
				// The saved message is read straight from storage with program_id "2", and the
				// first item returned must hold the new text.
				IList saved = new DataFactory().GetItems(AdminTemplates.GetHomePageMessageTemplate(), new Dictionary<string, string> { { "program_id", "2" } }, false);
				Assert.Equal("Quarterly filings are due.", ((HomePageMessage)saved[0]).Message.ToString());

				SecrOwnershipSettingsEditor ownership = SettingsScreen.Open<SecrOwnershipSettingsEditor>(tree);
				((SecrOwnershipSettings)ownership.Data).EntityOwnershipLimitTo100Percent = true;
				SettingsScreen.Save(ownership);
				Assert.True(((SecrOwnershipSettings)SettingsScreen.Reload(ownership.Data)).EntityOwnershipLimitTo100Percent.IsTrue);

				SecrSecuritiesSettingsEditor securities = SettingsScreen.Open<SecrSecuritiesSettingsEditor>(tree);
				((SecrSecuritiesSettings)securities.Data).DisableTransactionHistoryCalculator = true;
				SettingsScreen.Save(securities);
				Assert.True(((SecrSecuritiesSettings)SettingsScreen.Reload(securities.Data)).DisableTransactionHistoryCalculator.IsTrue);

				SecrNetViewerSettingsEditor editor = SettingsScreen.Open<SecrNetViewerSettingsEditor>(tree);
				SecrNetViewerSettings settings = (SecrNetViewerSettings)editor.Data;
				settings.NetViewerUrl = "http://netviewer.example.test/";
				SettingsScreen.Save(editor);

				Assert.Equal("http://netviewer.example.test/", ((SecrNetViewerSettings)SettingsScreen.Reload(settings)).NetViewerUrl.ToString());
			}
		}

		[Fact]
		public void TheCorridorConfigurationShowsTheServiceRefusalAndLeavesTheCompanyNotActivated()
		{
			// The Corridor wizard is created and filled on its own, without a settings screen
			// around it.
			using (CorridorConfiguration wizard = new CorridorConfiguration())
			{
				wizard.MyCompanyName = "Caldalix Holdings";
				wizard.TaxID = "12-3456789";
				wizard.EmailAddress = "admin@example.test";
				// connectButton_Click is called by name with the wizard as sender. The first
				// message must report the connection problem, and the company must stay not
				// activated.
				List<string> messages = Messages(() => SettingsScreen.Call(wizard, "connectButton_Click", wizard, EventArgs.Empty));
				Assert.Contains("There was a problem connecting to the Corridor service.", messages[0]);
				Assert.False(wizard.CompanyActivated);
			}
		}

		[Fact]
		public void ThePeopleSearchFindsPeopleByTheBeginningOfTheirName()
		{
			ECSettingsManager manager = new ECSettingsManager();
			PeopleSearchBrowser browser = new PeopleSearchBrowser();
			// The browser's Search event is routed to the manager's handler by name, so OnSearch
			// below runs the manager's search.
			browser.Search += (s, e) => SettingsScreen.Call(manager, "MasterApproverBrowser_OnSearch", s, e);
			using (SettingsScreen screen = new SettingsScreen(browser))
			{
				SettingsScreen.Field<ZenvitiaHintTextBox>(browser, "searchText").Text = "love";
				SettingsScreen.Call(browser, "OnSearch", EventArgs.Empty);
				// "love" must find exactly one person, Lovelace, so the lower-case text matches
				// the start of that last name.
				Assert.Equal("Lovelace", ((Caldalix.Suite.Data.Person)Assert.Single(browser.Data)).LastName.ToString());

				SettingsScreen.Field<ZenvitiaHintTextBox>(browser, "searchText").Text = "Zz";
				SettingsScreen.Call(browser, "OnSearch", EventArgs.Empty);
				// "Zz" matches no name, and the browser's data must then be empty.
				Assert.Empty(browser.Data);
			}
		}
	}
}
