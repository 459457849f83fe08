/*
 * Checks the admin frame's shared rules with xUnit on real Windows Forms objects: template lookup
 * by a record's type, a tab change on a docklet disposed mid-change, when an editor may close, how
 * its save button runs validate, save and save-complete, a declined close, and report password
 * decryption. Message boxes are answered by Person, which has to be armed before the call that
 * opens them.
 */
using System;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Xunit;

// The screens are Windows Forms on the test thread, and Person answers the message box that is open:
// one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Caldalix.Tests
{
	/// <summary>
	/// The rules the frame's jobs rest on: which template a record has, when an editor may close or
	/// save, and the report password encryption.
	/// </summary>
	public class FrameRuleTests
	{
		[Fact]
		public void SelectedTemplateIsFoundByTheItemsExactType()
		{
			// Lookup goes by the item's type: a Group yields the template with DataItemType Group
			// and key field Groups_id, and a HomePageMessage is expected to yield null.
			DataTemplate template = AdminTemplates.GetSelectedTemplate(new Group());

			Assert.Equal(typeof(Group), template.DataItemType);
			Assert.Equal("Groups_id", template.KeyField);
			Assert.Null(AdminTemplates.GetSelectedTemplate(new HomePageMessage()));
		}

		static Group CleanGroup(string description)
		{
			Group group = new Group();
			group.Description = description;
			// AcceptChanges makes the assigned description the saved state, so the group counts as
			// not dirty until it is edited again.
			group.AcceptChanges();
			return group;
		}

		[Fact]
		public void ATabChangeIsNotAnnouncedOnceItsModuleWasClosed()
		{
			using (Form host = new Form())
			{
				ModuleMainDocklet docklet = new ModuleMainDocklet();
				host.Controls.Add(docklet);
				docklet.AddPage(new AdminPage());
				AdminPage second = new AdminPage();
				// Its first showing waits on the server, and a click that opens another module gets through.
				second.VisibleChanged += delegate { if (second.Visible) docklet.Dispose(); };
				docklet.AddPage(second);
				host.Show();
				// Selecting index 1 shows the second page, whose VisibleChanged handler disposes
				// the docklet during the change; any exception from announcing the change
				// afterwards fails the test before the assert.
				Person.Field<TabControl>(docklet, "PageTabs").SelectedIndex = 1;
				Assert.True(docklet.IsDisposed);
			}
		}

		[Fact]
		public void EditorBlocksClosingOnlyWhileItsDataItemIsDirty()
		{
			Group group = CleanGroup("Before");
			GroupEditor editor = new GroupEditor();
			editor.Data = group;
			Assert.True(editor.CanClose);

			group.Description = "After";
			Assert.False(editor.CanClose);

			editor.Data = "not a data item";
			Assert.True(editor.CanClose);
		}

		[Fact]
		public void FailedValidationSkipsTheSaveAndACancelledSaveKeepsTheOldId()
		{
			using (DetailsForm form = new DetailsForm())
			{
				GroupEditor editor = new GroupEditor();
				form.AddTab(editor);
				form.AddTab(new GroupEditor());
				form.Show();
				Label status = Person.Field<Label>(form, "StatusLabel");
				bool cancelValidation = true;
				int saves = 0, completions = 0;
				editor.Data = CleanGroup("Group");
				editor.OnValidate += delegate(object sender, ValidateEventArgs e) { e.Cancel = cancelValidation; };
				editor.OnSave += delegate(object sender, SaveEventArgs e) { saves++; e.Id = 42; e.Cancel = true; e.Status = "Name in use."; };
				editor.OnSaveComplete += delegate { completions++; };

				// With validation cancelled, the save handler must not run and save-complete must
				// not fire.
				editor.ClickSave();
				Assert.Equal(0, saves);
				Assert.Equal(0, completions);
				Assert.Equal("Validation failed!", status.Text);

				cancelValidation = false;
				// Now the save runs once and save-complete still fires once, but the handler
				// cancelled, so its Id of 42 is not taken and SavedId stays 0.
				editor.ClickSave();
				Assert.Equal(1, saves);
				Assert.Equal(1, completions);
				Assert.Equal(0, editor.SavedId);
				Assert.Equal("Name in use", status.Text);
			}
		}

		[Fact]
		public void DetailsFormClosesWithoutSavingWhenTheUserDeclines()
		{
			Group group = CleanGroup("Kept");
			GroupEditor editor = new GroupEditor();
			editor.Data = group;
			int saves = 0;
			editor.OnSave += delegate { saves++; };
			DetailsForm form = new DetailsForm();
			form.AddTab(editor);
			form.Show();
			group.Description = "Dropped";

			// The answer is armed before Close because the Windows Forms timer only fires from the
			// message loop while the question box is open.
			Person.Answers(DialogResult.No);
			form.Close();

			Assert.False(form.Visible);
			Assert.Equal(0, saves);
			Assert.Equal("Kept", group.Description.Value);
		}

		[Fact]
		public void ReportPasswordDecryptsWithOrWithoutTheEncodedPasswordHash()
		{
			const string key = "BO_ENCRYPTION_KEY_PLACEHOLDER";
			string hashed = NORLANIACryptRC4SHA1.EncryptString("report-pass", key);
			string unencoded = NORLANIACryptRC4SHA1.EncryptString("report-pass", key, PKCryptPasswordHashAlgorithm.Unencoded);

			// decrypt is given neither the key nor a hash mode, so one call must read strings made
			// with the default password hash and with Unencoded.
			Assert.Equal("report-pass", BusinessObjectHelper.decrypt(hashed));
			Assert.Equal("report-pass", BusinessObjectHelper.decrypt(unencoded));
		}
	}
}
