/*
 * Runs System Settings rules against the server that ServerFixture supplies. Each test either
 * reads and writes a settings object directly, or shows a settings page in a SettingsScreen and
 * drives it. Private handlers are reached through reflection helpers, and DialogDriver callbacks
 * answer any window the page opens. Each test then checks the page and what the server stored. The
 * shared xUnit collection keeps these tests from running in parallel with the others that use the
 * same data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using NullableTypes;
using Xunit;

namespace Caldalix.Suite.Admin.SystemSettings.Tests
{
	/// <summary>
	/// The rules and branches the System Settings jobs rest on, against the server stand-in.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test signs in again, and SignIn fails
		/// the test if silent authentication is refused.
		/// </summary>
		public RuleTests(ServerFixture server)
		{
			SettingsScreen.SignIn(server);
		}

		[Fact]
		public void MatterNumberGenerationIsStoredAsOnOnlyForAStyleOtherThanNone()
		{
			ECMatterNumbersSettings settings = new ECMatterNumbersSettings();
			settings.Get();
			settings.MatterNumberGenerationType = (int)ECMatterNumbersSettings.GenerationStyle.None;
			settings.Put();
			// Style None must store the "AUTO MATNUM GENERATION" flag as false, read back as a
			// NullableString and converted by ZenvitiaUtil.ToBoolean.
			Assert.False(ZenvitiaUtil.ToBoolean((NullableString)new SystemSettingServer().Get("AUTO MATNUM GENERATION")).IsTrue);

			settings.MatterNumberGenerationType = (int)ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup;
			settings.MatterNumberGenerationSequence = 42;
			settings.Put();
			// A fresh instance is read with Get, so the asserts check stored values rather than
			// the ones just set in memory.
			ECMatterNumbersSettings reread = new ECMatterNumbersSettings();
			reread.Get();
			Assert.True(ZenvitiaUtil.ToBoolean((NullableString)new SystemSettingServer().Get("AUTO MATNUM GENERATION")).IsTrue);
			// ByLogicalGroup is stored as 2, the same value the next test filters rules on.
			Assert.Equal(2, reread.MatterNumberGenerationType.Value);
			Assert.Equal(42, reread.MatterNumberGenerationSequence.Value);
		}

		[Fact]
		public void ANewMatterNumberRuleTakesTheChosenKeyAndStartsAtOne()
		{
			ECSettingsManager manager = new ECSettingsManager();
			// The screen hosts the page from manager.Initialize(); the DialogDriver must exist
			// before Show, because the details form opens during that call.
			using (SettingsScreen screen = new SettingsScreen(manager.Initialize()))
			using (new DialogDriver(form =>
			{
				// Returning false leaves every window that is not the details form to other
				// handlers.
				if (!(form is DetailsForm))
					return false;
				ECMatterNumbersSettingsDetailEditor editor = SettingsScreen.Find<ECMatterNumbersSettingsDetailEditor>(form);
				ComboBox keys = SettingsScreen.Find<ComboBox>(editor, "keyCombo");
				// The first key of keyCombo is expected to be the logical group 1 entry, "Legal
				// Department", as asserted below.
				keys.SelectedIndex = 0;
				SettingsScreen.Save(editor);
				return true;
			}))
			{
				manager.Show(ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup);
			}

			AutoMatterNumber saved = null;
			// Reads the stored rules of style 2 and keeps the last one; saved stays null if none
			// exists, which the next assert catches.
			foreach (AutoMatterNumber item in new DataFactory().GetItems(AdminTemplates.GetAutoMatterNumberTemplate(), new Dictionary<string, string> { { "matterNumberGenerationStyle", "2" } }, true))
				saved = item;
			Assert.NotNull(saved);
			Assert.Equal(1, saved.LogicalGroup_ID.Value);
			Assert.Equal("Legal Department", saved.Key.Value);
			// A new rule starts with both Sequence and LastNumber at 1.
			Assert.Equal(1, saved.Sequence.Value);
			Assert.Equal(1, saved.LastNumber.Value);
			// Deletes the rule so the stored rules match what they were before the test.
			manager.Delete(saved);
		}

		[Fact]
		public void ADictionaryWordIsOneRunOfLettersAndDigitsNotAlreadyListed()
		{
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteDictionarySettingsDocklet docklet = SettingsScreen.Open<SuiteDictionarySettingsDocklet>(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock));
				ListBox words = SettingsScreen.Field<ListBox>(docklet, "wordsList");
				// Pre-lists "Galsator" so the duplicate branch can be reached.
				words.Items.Add("Galsator");

				Caldalix.UI.PropertyChangingEventArgs e = new Caldalix.UI.PropertyChangingEventArgs("two words");
				// ParseWord is called by reflection with the docklet as sender; a refusal shows as
				// Cancel set and Message filled in on the event args.
				SettingsScreen.Call(docklet, "ParseWord", docklet, e);
				Assert.True(e.Cancel);
				Assert.Equal("Please enter a valid word", e.Message);

				e = new Caldalix.UI.PropertyChangingEventArgs("Galsator");
				SettingsScreen.Call(docklet, "ParseWord", docklet, e);
				Assert.True(e.Cancel);
				Assert.Equal("This word already exists in the list.", e.Message);

				e = new Caldalix.UI.PropertyChangingEventArgs("Caldalix2");
				SettingsScreen.Call(docklet, "ParseWord", docklet, e);
				// "Caldalix2" is one run of letters and digits and is not listed, so it passes.
				Assert.False(e.Cancel);
			}
		}

		[Fact]
		public void OfficeLinkSettingsAreNotSavedWhenTheAttachmentWarningExceedsTheUploadSize()
		{
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteOfficeLinkSettingsEditor editor = SettingsScreen.Open<SuiteOfficeLinkSettingsEditor>(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock));
				SuiteOfficeLinkSettings settings = (SuiteOfficeLinkSettings)editor.Data;
				settings.DocMaxSize = 10;
				// A warning of 20 exceeds the upload size of 10, which should block the save.
				settings.AttachMaxSize = 20;

				List<string> seen = new List<string>();
				using (new DialogDriver(form =>
				{
					if (!(form is Caldalix.UI.ZenvitiaMessageBox))
						return false;
					// Keeps each message box text and answers it OK so the save can return.
					seen.Add(DialogDriver.TextOf(form));
					form.DialogResult = DialogResult.OK;
					form.Close();
					return true;
				}))
				{
					SettingsScreen.Save(editor);
				}

				Assert.Contains("Attachment Size Warning should be less or equal to the Document Size Upload", seen[0]);
				Assert.Equal("Attachment Size Warning should be less or equal to the Document Size Upload", screen.Status);
				// The reloaded copy comes from the server, so a value other than "20" shows the
				// refused setting was never stored.
				Assert.NotEqual("20", ((SuiteOfficeLinkSettings)SettingsScreen.Reload(settings)).AttachMaxSize.ToString());
			}
		}

		[Fact]
		public void AZeroCountForEntityPartialMatchingKeepsTheCurrentCount()
		{
			using (SettingsScreen screen = new SettingsScreen(new SuiteSettingsManager().Initialize()))
			{
				SuiteDuplicateNameCheckingSettingsEditor editor = SettingsScreen.Open<SuiteDuplicateNameCheckingSettingsEditor>(SettingsScreen.Find<SuiteSettingsBrowser>(screen.Dock));
				SuiteDuplicateNameCheckingSettings settings = (SuiteDuplicateNameCheckingSettings)editor.Data;
				// Remembers the current count and link text so the zero entry can be shown to
				// change neither.
				int count = settings.EntityDuplicateCheckLegalNameChars.Value;
				LinkLabel link = SettingsScreen.Field<LinkLabel>(editor, "entityPartialLink");
				string text = link.Text;

				using (new DialogDriver(form =>
				{
					if (!(form is Caldalix.UI.InputBox))
						return false;
					SettingsScreen.Field<TextBox>(form, "valueText").Text = "0";
					SettingsScreen.Field<Button>(form, "okButton").PerformClick();
					return true;
				}))
				{
					// Calls the link handler directly, which opens the InputBox that the driver
					// fills with "0" and confirms.
					SettingsScreen.Call(editor, "entityPartialLink_LinkClicked", link, new LinkLabelLinkClickedEventArgs(null));
				}

				Assert.Equal(count, settings.EntityDuplicateCheckLegalNameChars.Value);
				Assert.Equal(text, link.Text);
			}
		}
	}
}
