/*
 * Drives the Rules Engine admin module through its real screens: each test signs in on the shared
 * server fixture, opens the module through RulesScreen or builds a profile manager directly for
 * imports, plays the user on the details form a button opens, then reads the records back from the
 * server to check what was written. A DialogDriver delegate from RulesScreen.Edit or Answer is
 * created in a using block before the button press or import call, so it is in place when the form
 * or message box appears during that call. The tests share server records in one xUnit collection,
 * which does not run them in parallel. Several tests rely on seeded names such as "Overdue
 * Matters", and some delete seeded records for good.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.RulesEngine.Tests
{
	/// <summary>
	/// The jobs of the Rules Engine button against the server stand-in, each through the module's
	/// own classes as RulesEngineManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this sign-in runs before every test in the
		/// class.
		/// </summary>
		public JobTests(ServerFixture server)
		{
			RulesScreen.SignIn(server);
		}

		/// <summary>
		/// Reads every stored alert profile through RulesScreen.Stored, not the browser's bound
		/// list, and returns the first one whose name matches exactly. It returns null when none
		/// matches, which the tests use to prove a delete reached the server.
		/// </summary>
		private static AlertProfile StoredAlert(string name)
		{
			foreach (AlertProfile p in RulesScreen.Stored(AdminTemplates.GetAlertProfileTemplate()))
				if (p.Name.Value == name)
					return p;
			return null;
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensEveryPageWithItsRecords()
		{
			// The host is initialized before the plugin section is read, and the lookup below
			// depends on that order.
			new HostManager().Initialize();
			// The section is keyed by the module's full type name under the suite's plugin list.
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(RulesEngineModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.RulesEngine", section.Assembly);
			// Joins Name and Assembly into an assembly-qualified type name. Passing true to
			// Type.GetType makes a bad plugin entry throw here instead of returning null.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("Rules Engine", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			// Constructing RulesScreen launches the module into a dock panel, and disposing it at
			// the end of the using block closes the screen.
			using (RulesScreen screen = new RulesScreen())
			{
				// Records no other test deletes.
				Assert.Contains("Overdue Matters", RulesScreen.Names(screen.Page<AlertProfileBrowser>()));
				Assert.Contains("Matter Name Required", RulesScreen.Names(screen.Page<AuditRuleBrowser>()));
				Assert.Contains("Matter Approval", RulesScreen.Names(screen.Page<WorkflowBrowser>()));
				Assert.Contains("Duplicate Invoice", RulesScreen.Names(screen.Page<InvAuditRuleBrowser>()));
			}
		}

		[Fact]
		public void AnAlertProfileIsDisabledSavedAndDeleted()
		{
			using (RulesScreen screen = new RulesScreen())
			{
				// Page finds the browser the module docked, and Select makes a record current by
				// setting the CurrencyManager position of the browser's list.
				AlertProfileBrowser browser = screen.Page<AlertProfileBrowser>();
				RulesScreen.Select(browser, "Overdue Matters");
				// This checks the starting state, so the later assertions show the edit changed
				// it.
				Assert.False(StoredAlert("Overdue Matters").isRuleDisabled());
				using (RulesScreen.Edit(delegate(DetailsForm form, AlertProfileEditor editor)
				{
					Assert.Equal("Alert Profile Information", form.Text);
					// Ticks the editor's disable box and saves while the form is still open. The
					// form is then closed, which lets the press return.
					RulesScreen.Field<CheckBox>(editor, "RuleDisableCheckbox").Checked = true;
					RulesScreen.Save(editor);
					form.Close();
				}))
					RulesScreen.Press(browser, "EditButton");
				// The disable flag is stored as the text "disabled=true" in AdminParameters, and
				// isRuleDisabled reads that text back.
				Assert.Equal("disabled=true", StoredAlert("Overdue Matters").AdminParameters.Value);
				Assert.True(StoredAlert("Overdue Matters").isRuleDisabled());

				RulesScreen.Select(browser, "New Entity");
				// The delete is checked both on the server, where the record is null, and in the
				// browser's own list.
				RulesScreen.Press(browser, "DeleteButton");
				Assert.Null(StoredAlert("New Entity"));
				Assert.DoesNotContain("New Entity", RulesScreen.Names(browser));
			}
		}

		[Fact]
		public void TheUsersOfAnAlertProfileAreSavedAndTheFormClosesWithoutAsking()
		{
			using (RulesScreen screen = new RulesScreen())
			{
				AlertProfileBrowser browser = screen.Page<AlertProfileBrowser>();
				RulesScreen.Select(browser, "Overdue Matters");
				List<string> asked = new List<string>();
				// Answer records the text of any message box and answers OK. An empty list
				// afterwards shows the form closed without any prompt.
				using (RulesScreen.Answer(asked))
				using (RulesScreen.Edit(delegate(DetailsForm form, UserProfileEditor editor)
				{
					// The user ticks both channels of every user, last in the System column.
					RulesScreen.Show(editor);
					// Sets the current cell to row 0, column 2, the System column named in the
					// comment above, so Save runs with that cell current.
					RulesScreen.Field<DataGrid>(editor, "UserGrid").CurrentCell = new DataGridCell(0, 2);
					foreach (AlertProfile_User user in editor.UserProfiles)
						user.BoolEmailAlert = user.BoolSystemAlert = true;
					RulesScreen.Save(editor);
					// CanClose is checked right after Save, while the form is still open.
					Assert.True(editor.CanClose);
					// BeginInvoke queues Close on the form's message loop, so the form closes
					// after this delegate returns rather than inside it.
					form.BeginInvoke((MethodInvoker)form.Close);
				}))
					RulesScreen.Press(browser, "EditButton");
				Assert.Empty(asked);
				// A new manager for the stored profile re-reads its users from the server instead
				// of reusing the editor's list.
				AlertUserProfileManager users = new AlertUserProfileManager(StoredAlert("Overdue Matters"));
				users.RefreshProfiles();
				// Each flag comes back as text. Joining the two flags checks both at once: email
				// "T" and system "F" would give "TF" and fail.
				foreach (AlertProfile_User user in RulesScreen.Field<IExtBindingList>(users, "userProfiles"))
					Assert.Equal("TT", user.EmailAlert.Value + user.SystemAlert.Value);
			}
		}

		[Fact]
		public void TheAlertConfigurationRefusesAnEmptyFromAddress()
		{
			using (RulesScreen screen = new RulesScreen())
			{
				List<string> asked = new List<string>();
				using (RulesScreen.Answer(asked))
				using (RulesScreen.Edit(delegate(DetailsForm form, ConfigEditor editor)
				{
					((AlertConfiguration)editor.Data).EmailFromAddress = "";
					// Save with an empty From address raises a message box, which Answer records
					// and dismisses with OK.
					RulesScreen.Save(editor);
					form.Close();
				}))
					RulesScreen.Press(screen.Page<AlertProfileBrowser>(), "SetupButton");
				Assert.Contains("The 'From' address must have a value.", asked[0]);
				// The server setting still holds its earlier value, so the refused save wrote
				// nothing.
				Assert.Equal("alerts@example.com", new SystemSettingServer().Get("From Address for Email Alerts"));
			}
		}

		/// <summary>
		/// Works for any record type that has a public Name property of type NullableString. The
		/// reflection or the cast throws if the type has no such property.
		/// </summary>
		private static DataItem Stored(DataTemplate template, string name)
		{
			foreach (DataItem item in RulesScreen.Stored(template))
				if (((NullableTypes.NullableString)item.GetType().GetProperty("Name").GetValue(item, null)).Value == name)
					return item;
			return null;
		}

		/// <summary>Types the table of an imported script into the box beside "Table:", as the user does.</summary>
		private static void TypeTable(Control editor, string name)
		{
			// Finds the text box the way a user would, by its place on screen beside the label.
			// For a label 60 by 20 pixels, the point is (80, 10) in the label's own coordinates,
			// 20 pixels past its right edge at half its height.
			Control table = RulesScreen.Field<Control>(editor, "LabelTable");
			Point at = table.PointToScreen(new Point(table.Width + 20, table.Height / 2));
			Control box = editor;
			// Each step converts the screen point into that control's client coordinates and takes
			// its visible child there. The loop stops when no child is left, so box ends as the
			// deepest control under the point.
			for (Control c = editor; c != null; c = c.GetChildAtPoint(c.PointToClient(at), GetChildAtPointSkip.Invisible))
				box = c;
			// If a layout change moves the box away from that point, the test fails here rather
			// than typing into the wrong control.
			Assert.IsType<ZenvitiaTextBox>(box);
			box.Text = name;
			// Leaving the box hands the text to the record.
			box.DataBindings[0].WriteValue();
		}

		[Fact]
		public void ARuleFromARuleListIsImportedAsANewAlertProfileOnceItsTableIsGiven()
		{
			AlertProfileManager manager = new AlertProfileManager();
			// The manager's UI is set up before ImportProfile, which opens the editor for the new
			// profile.
			manager.InitUI();
			// Only CLASSNAME is given. The expected profile name "LateInvoice" is the part after
			// the last dot of "com.example.rules.LateInvoice".
			Hashtable rule = new Hashtable();
			rule["CLASSNAME"] = "com.example.rules.LateInvoice";
			AlertProfile added;
			using (RulesScreen.Edit(delegate(DetailsForm form, AlertProfileEditor editor)
			{
				Assert.Equal("New alert profile", RulesScreen.Field<Label>(editor, "HeaderLabel").Text);
				TypeTable(editor, "INVOICE");
				RulesScreen.Save(editor);
			}))
				added = manager.ImportProfile(new XmlScriptData(rule, "rules.xml"));
			Assert.Equal("LateInvoice", added.Name.Value);
			AlertProfile stored = (AlertProfile)Stored(AdminTemplates.GetAlertProfileTemplate(), "LateInvoice");
			Assert.Equal("INVOICE", stored.TableName.Value);
			// A new import is stored enabled, as the text "disabled=false".
			Assert.Equal("disabled=false", stored.AdminParameters.Value);
		}

		[Fact]
		public void AWorkflowScriptWithoutATableIsImportedWithTheTableTyped()
		{
			// WorkflowEditor gives the table label a Location of its own (97, 225).
			WorkflowProfileManager manager = new WorkflowProfileManager();
			// Same steps as the alert import, but through the workflow manager and its own editor
			// layout. TypeTable finds the box by position, so it works with that layout too.
			manager.InitUI();
			Hashtable rule = new Hashtable();
			rule["CLASSNAME"] = "com.example.rules.RouteInvoice";
			using (RulesScreen.Edit(delegate(DetailsForm form, WorkflowEditor editor)
			{
				TypeTable(editor, "INVOICE");
				RulesScreen.Save(editor);
			}))
				manager.ImportProfile(new XmlScriptData(rule, "rules.xml"));
			// The stored workflow is found by the name taken from the class name, and its table
			// must be the one typed in.
			Assert.Equal("INVOICE", ((WorkflowProfile)Stored(AdminTemplates.GetWorkflowProfileTemplate(), "RouteInvoice")).TableName.Value);
		}

		[Fact]
		public void AnAlertsParametersAreSavedAsGivenABlankOneAsEmpty()
		{
			// A parameter described "Email" is the alert's own, not the system's e-mail base URL.
			AlertProfileManager manager = new AlertProfileManager();
			manager.InitUI();
			// Builds a new alert profile from the template, not yet stored, and fills in its name
			// and table by hand.
			AlertProfile profile = (AlertProfile)new DataFactory().CreateItem(AdminTemplates.GetAlertProfileTemplate());
			profile.Name = "Stale Invoices";
			profile.TableName = "INVOICE";
			ScriptParameter recipient = new ScriptParameter();
			recipient.Name = "recipient";
			recipient.DescName = "Email";
			recipient.Type = ScriptParameter.type_str;
			recipient.StringValue = "ops@example.test";
			ScriptParameter days = new ScriptParameter();
			days.Name = "days";
			days.DescName = "Days overdue";
			// No value is set for days, so it reaches the save blank.
			days.Type = ScriptParameter.type_int;
			// The order the parameters are added is the order they appear in the stored text.
			profile.ParametersCollection.Add(recipient);
			profile.ParametersCollection.Add(days);
			using (RulesScreen.Edit(delegate(DetailsForm form, AlertProfileEditor editor)
			{
				RulesScreen.Save(editor);
				form.Close();
			}))
				RulesScreen.Call(manager, "InvokeDetailsForm", profile, true);
			// Each parameter is stored as name=value, joined by Extension.param_sep. The blank int
			// becomes "days=" with nothing after the equals sign.
			Assert.Equal("recipient=ops@example.test" + Extension.param_sep + "days=", StoredAlert("Stale Invoices").Parameters.Value);
		}

		[Fact]
		public void ARuleWithoutANameIsRefusedAndTheListStaysWhole()
		{
			// A stored nameless profile crashed the program on Edit (AlertProfileManager reads Name.Value).
			AlertProfileManager manager = new AlertProfileManager();
			manager.InitUI();
			Hashtable rule = new Hashtable();
			// The class name ends in a dot, so the part after it, and with it the profile's name,
			// is empty.
			rule["CLASSNAME"] = "com.example.rules.";
			// The count taken before the import is what the list must still hold afterwards.
			int count = RulesScreen.Stored(AdminTemplates.GetAlertProfileTemplate()).Count;
			string status = null;
			using (RulesScreen.Edit(delegate(DetailsForm form, AlertProfileEditor editor)
			{
				RulesScreen.Save(editor);
				// The delegate reads the status label of the form's status docklet after the
				// refused save, before it closes the form.
				status = RulesScreen.Field<Label>(RulesScreen.Field<StatusDocklet>(form, "statusDocklet"), "StatusLabel").Text;
				form.Close();
			}))
				Assert.Null(manager.ImportProfile(new XmlScriptData(rule, "rules.xml")));
			Assert.Equal("Problem saving data: Cannot insert the value NULL into column NAME, table ALERTPROFILE", status);
			Assert.Equal(count, RulesScreen.Stored(AdminTemplates.GetAlertProfileTemplate()).Count);
		}

		[Fact]
		public void AValidationRuleIsDisabledSavedAndDeleted()
		{
			DataTemplate template = AdminTemplates.GetAuditRuleProfileTemplate();
			using (RulesScreen screen = new RulesScreen())
			{
				AuditRuleBrowser browser = screen.Page<AuditRuleBrowser>();
				RulesScreen.Select(browser, "Entity Code Unique");
				using (RulesScreen.Edit(delegate(DetailsForm form, AuditRuleEditor editor)
				{
					RulesScreen.Field<CheckBox>(editor, "RuleDisableCheckbox").Checked = true;
					RulesScreen.Save(editor);
				}))
					RulesScreen.Press(browser, "EditButton");
				// An audit rule keeps its disable flag in AdminParameters as "disabled=true", the
				// same text alert profiles use.
				Assert.Equal("disabled=true", ((AuditRuleProfile)Stored(template, "Entity Code Unique")).AdminParameters.Value);

				// The record is still current from the Select above, so Delete removes the record
				// that was just edited.
				RulesScreen.Press(browser, "DeleteButton");
				Assert.Null(Stored(template, "Entity Code Unique"));
				Assert.DoesNotContain("Entity Code Unique", RulesScreen.Names(browser));
			}
		}

		[Fact]
		public void AWorkflowIsDisabledSavedAndDeleted()
		{
			DataTemplate template = AdminTemplates.GetWorkflowProfileTemplate();
			using (RulesScreen screen = new RulesScreen())
			{
				WorkflowBrowser browser = screen.Page<WorkflowBrowser>();
				RulesScreen.Select(browser, "Matter Closing");
				using (RulesScreen.Edit(delegate(DetailsForm form, WorkflowEditor editor)
				{
					RulesScreen.Field<CheckBox>(editor, "RuleDisableCheckbox").Checked = true;
					RulesScreen.Save(editor);
				}))
					RulesScreen.Press(browser, "EditButton");
				WorkflowProfile stored = (WorkflowProfile)Stored(template, "Matter Closing");
				// Workflow admin parameters are read one key at a time through
				// AdminParametersCollection.Get.
				Assert.Equal("true", stored.AdminParametersCollection.Get("disabled").ParameterValue.Value);
				// The seeded rule order "2" survives the disable edit.
				Assert.Equal("2", stored.AdminParametersCollection.Get("ruleOrder").ParameterValue.Value);

				RulesScreen.Press(browser, "DeleteButton");
				Assert.Null(Stored(template, "Matter Closing"));
				Assert.DoesNotContain("Matter Closing", RulesScreen.Names(browser));
			}
		}

		[Fact]
		public void AnInvoiceAuditRuleIsOpenedFromTheServerSavedAndDeleted()
		{
			DataTemplate template = AdminTemplates.GetScriptJobTemplate();
			using (RulesScreen screen = new RulesScreen())
			{
				InvAuditRuleBrowser browser = screen.Page<InvAuditRuleBrowser>();
				RulesScreen.Select(browser, "Rate Check");
				using (RulesScreen.Edit(delegate(DetailsForm form, InvAuditRuleEditor editor)
				{
					// The seeded execution level starts as "Rejection".
					Assert.Equal("Rejection", ((ScriptJob)editor.Data).ExecutionLevelStr.Value);
					RulesScreen.Field<ComboBox>(editor, "ExecCombo").SelectedItem = "Warning";
					((ScriptJob)editor.Data).ExecutionLevelStr = "Warning";
					RulesScreen.Save(editor);
				}))
					RulesScreen.Press(browser, "EditButton");
				// The stored numeric level for "Warning" is 2.
				Assert.Equal(2, ((ScriptJob)Stored(template, "Rate Check")).ExecutionLevel.Value);

				RulesScreen.Press(browser, "DeleteButton");
				Assert.Null(Stored(template, "Rate Check"));
				Assert.DoesNotContain("Rate Check", RulesScreen.Names(browser));
			}
		}

		/// <summary>
		/// Reads the stored ruleOrder of the named workflow. It throws if no workflow has that
		/// name.
		/// </summary>
		private static string RuleOrder(string name)
		{
			return ((WorkflowProfile)Stored(AdminTemplates.GetWorkflowProfileTemplate(), name)).AdminParametersCollection.Get("ruleOrder").ParameterValue.Value;
		}

		[Fact]
		public void AWorkflowIsMovedUpInTheOrderOfItsTable()
		{
			using (RulesScreen screen = new RulesScreen())
			{
				WorkflowBrowser browser = screen.Page<WorkflowBrowser>();
				RulesScreen.Select(browser, "Entity Review");
				using (RulesScreen.Edit(delegate(DetailsForm form, WorkflowOrderEditor editor)
				{
					DataGridView grid = editor.zenvitiaDataGridView1;
					// Two rows are expected in the order editor's grid.
					Assert.Equal(2, grid.Rows.Count);
					grid.ClearSelection();
					// Selects the second row alone and presses up, which makes that row the first.
					grid.Rows[1].Selected = true;
					RulesScreen.Field<Button>(editor, "upButton").PerformClick();
					RulesScreen.Save(editor);
				}))
					RulesScreen.Press(browser, "ConfigureButton");
				// After the save, "Entity Review" holds order 1 and "Entity Intake" holds order 2.
				Assert.Equal("1", RuleOrder("Entity Review"));
				Assert.Equal("2", RuleOrder("Entity Intake"));
			}
		}

	}
}
