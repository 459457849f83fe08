/*
 * Opens a dialog with two grids for one field of a tab, holding its view settings and its rule
 * settings across profiles. InitUI loads each grid from the server with the tab id, program name
 * and column name. It wires Save on both grids to one handler that writes every row back. Calendar
 * push edits open a fresh manager for the program and module. ConfigureAdhocField builds a field
 * from a user field profile and runs the same path.
 */
using System;
using System.Collections.Generic;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Tab
{
	/// <summary>
	/// The settings of one field of a tab: its view configuration (ViewProfileColumn rows) and its
	/// rule configuration (RuleProfileColumn rows) across the profiles, each saved as a whole.
	/// </summary>
	public class SingleColumnConfigManager
	{
		private Caldalix.Suite.Data.Program program;
		private Caldalix.Suite.Data.Module module;
		private Caldalix.Suite.Data.Tab tab;
		private TabColumn column;

		private SingleColumnViewConfigBrowser columnViewConfigBrowser;
		private SingleColumnRuleConfigBrowser columnRuleConfigBrowser;

		public SingleColumnConfigManager(Caldalix.Suite.Data.Program program, Caldalix.Suite.Data.Module module, Caldalix.Suite.Data.Tab tab, TabColumn column)
		{
			this.program = program;
			this.module = module;
			this.tab = tab;
			this.column = column;
		}

		/// <summary>
		/// Each call creates new browsers and reloads both lists; the returned form is left for the
		/// caller to show.
		/// </summary>
		public DetailsForm InitUI()
		{
			DetailsForm df = new DetailsForm();
			df.Text = "Field Configuration";

			columnViewConfigBrowser = new SingleColumnViewConfigBrowser();
			columnViewConfigBrowser.Data = GetColumnData(AdminTemplates.GetViewProfileColumnTemplate(), "cumulativecolumnview");
			columnViewConfigBrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveColumnConfig);
			columnViewConfigBrowser.EditCalendarPush += new EventHandler<EditEventArgs>(EditViewCalendarPush);
			df.AddTab(columnViewConfigBrowser);

			columnRuleConfigBrowser = new SingleColumnRuleConfigBrowser();
			columnRuleConfigBrowser.LookupCategories = MultiTabRuleConfigManager.GetLookupCategories();
			columnRuleConfigBrowser.Data = GetColumnData(AdminTemplates.GetRuleProfileColumnTemplate(), "cumulativecolumnrule");
			columnRuleConfigBrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveColumnConfig);
			columnRuleConfigBrowser.EditCalendarPush += new EventHandler<EditEventArgs>(EditRuleCalendarPush);
			df.AddTab(columnRuleConfigBrowser);

			return df;
		}

		/// <summary>
		/// Opens the settings of an ad hoc field (a user field profile): the field of its tab whose column
		/// name is the profile's id.
		/// </summary>
		public static void ConfigureAdhocField(UserFieldProfile field)
		{
			TabColumn column = new TabColumn();
			// The column name is the profile id as text, so id 12 becomes column "12".
			column.ColumnName = field.UserFieldProfile_id.Value.ToString();
			column.DisplayName = field.Description;
			Caldalix.Suite.Data.Program program = field.RelatedModule.Program;
			// A new Program replaces a missing one, because GetColumnData reads
			// program.ProgramName and would otherwise hit a null reference.
			if (program == null)
			{
				program = new Caldalix.Suite.Data.Program();
			}
			SingleColumnConfigManager manager = new SingleColumnConfigManager(program, field.RelatedModule, field.RelatedTab, column);
			manager.InitUI().ShowDialog();
		}

		private IExtBindingList GetColumnData(DataTemplate template, string command)
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IDictionary<string, string> args = new Dictionary<string, string>();
			// Tab_id is read directly, so the tab must have an id; null program and column names
			// are sent as empty strings below.
			args.Add("tab_id", tab.Tab_id.Value.ToString());
			args.Add("application", program.ProgramName.IsNull ? "" : program.ProgramName.Value);
			args.Add("columnName", column.ColumnName.IsNull ? "" : column.ColumnName.Value);
			IExtBindingList data = factory.GetItems(template, command, args, null, true);
			// No rows can be added in the grid; it holds only the rows the server returned.
			data.AllowNew = false;
			return data;
		}

		private void EditViewCalendarPush(object sender, EditEventArgs e)
		{
			// A new calendar push manager is built for each edit, from the program and module
			// given to this manager.
			new ViewConfigCalendarPushManager(program, module).Configure(sender, e);
		}

		private void EditRuleCalendarPush(object sender, EditEventArgs e)
		{
			new RuleConfigCalendarPushManager(program, module).Configure(sender, e);
		}

		/// <summary>
		/// Sends every row of the grid as an Update in one change request.
		/// </summary>
		private void SaveColumnConfig(object sender, SaveAllEventArgs e)
		{
			// Both grids share this handler; every row is sent as an Update, changed or not, and
			// all rows go in one request.
			ChangeRequest request = new ChangeRequest();
			foreach (DataItem item in e.Data)
			{
				request.AddRequest(item, ChangeRequest_Type.Update);
			}
			new DataFactory().ChangeItems(request, "com.norlania.servlets.AdminServlet");
		}
	}
}
