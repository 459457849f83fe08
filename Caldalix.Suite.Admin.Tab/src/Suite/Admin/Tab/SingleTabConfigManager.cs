/*
 * Builds and drives the admin form for configuring one tab: its view profiles, rule profiles,
 * linked output reports, output documents and widgets, plus a separate browser over the tab's
 * columns. Each section follows the same path: a Refresh method loads a cumulative list through
 * DataFactory using the tab id and the program name or program id, the browser is bound to that
 * list, and the browser's save event turns the user's changes into one ChangeRequest sent to the
 * admin servlet. The program, module and tab given to the constructor are the shared state that
 * the queries read. InitUI creates the browsers the handlers refresh and bookmarks this manager,
 * so it must run before any handler or the column screens that build on that bookmark. Profile
 * edits are detected through data posted under "tabview_baseinfo_changed", which each instance
 * subscribes to when it is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Admin.RuleProfile;

namespace Caldalix.Suite.Admin.Tab
{
    public class SingleTabConfigManager : SMItemManager
	{
		/// <summary>
		/// Fixed context for every query; most queries read tab.Tab_id.Value, so the tab must
		/// already carry an id.
		/// </summary>
		private Caldalix.Suite.Data.Program program;
		private Caldalix.Suite.Data.Module module;
		private Caldalix.Suite.Data.Tab tab;

		private SingleTabViewConfigBrowser tabViewConfigBrowser;
		/// <summary>
		/// Replaced by RefreshTabViewConfigData on each reload, so the browser has to be given the
		/// new list afterwards.
		/// </summary>
		private Caldalix.IExtBindingList tabViewConfigData;

		private SingleTabRuleConfigBrowser tabRuleConfigBrowser;
		private Caldalix.IExtBindingList tabRuleConfigData;

		private SingleTabOutputConfigBrowser outputTabBrowser;
		private SingleTabOutputDocumentConfigBrowser outputDocumentTabBrowser;
		private Caldalix.IExtBindingList outputDocumentTabData;

		private SingleTabWidgetConfigBrowser widgetTabBrowser;
		/// <summary>
		/// Belongs to outputTabBrowser, not the widget browser declared just above it.
		/// </summary>
		private Caldalix.IExtBindingList outputTabData;
		private Caldalix.IExtBindingList widgetTabData;

        public SingleTabConfigManager(Caldalix.Suite.Data.Program program, Caldalix.Suite.Data.Module module, Caldalix.Suite.Data.Tab tab)
		{
			this.program = program;
			this.module = module;
			this.tab = tab;

            // The New and Edit profile handlers read and clear the data posted under this name for
            // this instance, which is how they learn that a profile dialog changed something.
            UIObject.GetInstance().EventService.Subscribe("tabview_baseinfo_changed", this, false);
		}

		/// <summary>
		/// Runs only when the garbage collector finalizes the object, so the bookmark and
		/// subscription stay registered until then.
		/// </summary>
		~SingleTabConfigManager()
		{
			UIObject.GetInstance().RemoveBookmark(this);
            UIObject.GetInstance().EventService.Unsubscribe("tabview_baseinfo_changed", this);
		}

		/// <summary>
		/// Adds five tabs in this order: view profiles, rule profiles, output reports, output
		/// documents, widgets. Each browser is kept in a field so the save and edit handlers can
		/// rebind it after a reload.
		/// </summary>
		public DetailsForm InitUI()
		{
			DetailsForm df = new DetailsForm();

			df.Text = "Tab Configuration";

			 
			tabViewConfigBrowser = new SingleTabViewConfigBrowser();
			// Must run before the assignment below, since it is what fills tabViewConfigData.
			RefreshTabViewConfigData();
			tabViewConfigBrowser.Data = tabViewConfigData;
			tabViewConfigBrowser.OnNew += new  EventHandler<NewEventArgs>(NewViewProfile);
			tabViewConfigBrowser.OnEdit += new EventHandler<EditEventArgs>(EditViewProfile);
			tabViewConfigBrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveViewProfiles);

			df.AddTab(tabViewConfigBrowser);


			tabRuleConfigBrowser = new SingleTabRuleConfigBrowser();
			RefreshTabRuleConfigData();
			tabRuleConfigBrowser.Data = tabRuleConfigData;
			tabRuleConfigBrowser.OnNew += new  EventHandler<NewEventArgs>(NewRuleProfile);
			tabRuleConfigBrowser.OnEdit += new EventHandler<EditEventArgs>(EditRuleProfile);
			tabRuleConfigBrowser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveRuleProfiles);

			df.AddTab(tabRuleConfigBrowser);


			#region Output Tabs

			outputTabBrowser = new SingleTabOutputConfigBrowser();
			outputTabBrowser.OnSave += new EventHandler<SaveEventArgs>(SaveOutputTabs);
			// AddItem fires per row and decides whether the row starts in the included or excluded
			// list.
			outputTabBrowser.AddItem += new  EventHandler<AddItemEventArgs>(outputTabBrowser_OnAddItem);
			RefreshOutputTabsConfigData();
			// RootData is the tab the listed reports are linked to; DataList is the full
			// cumulative list.
			outputTabBrowser.RootData = this.tab;
			outputTabBrowser.DataList = this.outputTabData;
			df.AddTab(outputTabBrowser);

			#endregion

			#region Output Document Tabs

			this.outputDocumentTabBrowser = new SingleTabOutputDocumentConfigBrowser();
			outputDocumentTabBrowser.OnSave += new EventHandler<SaveEventArgs>(SaveOutputDocumentTabs);
			outputDocumentTabBrowser.AddItem += new  EventHandler<AddItemEventArgs>(outputDocumentTabBrowser_OnAddItem);
			RefreshOutputDocumentTabsConfigData();
            outputDocumentTabBrowser.RootData = this.tab;
			outputDocumentTabBrowser.DataList = this.outputDocumentTabData;
			df.AddTab(outputDocumentTabBrowser);

			#endregion

			#region Widget Tabs

			widgetTabBrowser = new SingleTabWidgetConfigBrowser();
			widgetTabBrowser.OnSave += new EventHandler<SaveEventArgs>(SaveWidgetTabs);
			widgetTabBrowser.AddItem += new  EventHandler<AddItemEventArgs>(widgetTabBrowser_OnAddItem);
			RefreshWidgetTabsConfigData();
            widgetTabBrowser.RootData = this.tab;
			widgetTabBrowser.DataList = this.widgetTabData;
			df.AddTab(widgetTabBrowser);

			#endregion

			// Records the current breadcrumb for this manager; InitAvailableColumnsUI and
			// ConfigureTabColumn append to the bookmarked trail.
			UIObject.GetInstance().BookmarkTrail(this);

			return df;
		}

		/// <summary>
		/// Sets the breadcrumb to the bookmarked trail plus " » Fields", loads the tab's columns by
		/// tab id and program name without a dummy row, and sorts them by DisplayName ascending.
		/// </summary>
		public AdminGridBrowser InitAvailableColumnsUI()
		{
			UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + "Fields";

			ColumnBrowser br = new ColumnBrowser();
			br.Tab = tab;

			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;

			IDictionary<string, string> colArgsHash = new Dictionary<string, string>();
			colArgsHash.Add("tab_id", this.tab.Tab_id.Value.ToString());
			colArgsHash.Add("application", this.program.ProgramName.Value);

			IExtBindingList data = factory.GetItems(AdminTemplates.GetTabColumnTemplate(), colArgsHash, false);

			//sort
			System.ComponentModel.PropertyDescriptor sortProp = System.ComponentModel.TypeDescriptor.GetProperties(typeof(TabColumn)).Find("DisplayName", true);
			data.ApplySort(sortProp , System.ComponentModel.ListSortDirection.Ascending);

			br.Data = data;
      
            // With no columns the browser's buttons are hidden, since there is nothing to act on.
            if (data == null || data.Count == 0)
            {
                br.ShowButtons(false);
            }
            else
            {
                br.ShowButtons(true);
            }
            
			// Configuring a column opens that column's own details dialog.
			br.OnConfigure += new EventHandler<DataItemEventArgs>(ConfigureTabColumn);

			return br;
		}


		#region outputTabBrowser Events

		/// <summary>
		/// A row is shown as included only when it already has a stored link id. For example, id 57
		/// starts included, while a null id or -1 starts excluded.
		/// </summary>
		void outputTabBrowser_OnAddItem(object sender, AddItemEventArgs e)
		{
			OutputTabs ot = (OutputTabs)e.Data;
			if (ot.OutputModulesTabs_id.IsNull || ot.OutputModulesTabs_id.Value == -1)
			{
				e.Included = false;
			}
			else
			{
				e.Included = true;
			}
		}

		void outputDocumentTabBrowser_OnAddItem(object sender, AddItemEventArgs e)
		{
			OutputDocumentTabs odt = (OutputDocumentTabs)e.Data;
			if (odt.OutputDocumentModulesTabs_id.IsNull || odt.OutputDocumentModulesTabs_id.Value == -1)
			{
				e.Included = false;
			}
			else
			{
				e.Included = true;
			}
		}

		/// <summary>
		/// Loads every output report that could be linked to this tab. A module without a program
		/// id sends an empty program_id instead of leaving the key out. AllowNew is false so the
		/// browser cannot add rows of its own.
		/// </summary>
		private void RefreshOutputTabsConfigData()
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> applicationArgsHash = new Dictionary<string, string>();
			applicationArgsHash.Add("tab_id", tab.Tab_id.Value.ToString());
			if (!module.Program_id.IsNull)
			{
				applicationArgsHash.Add("program_id", module.Program_id.Value.ToString());
			}
			else
			{
				applicationArgsHash.Add("program_id", "");
			}
			factory.CreateDummyItem = false;
			outputTabData = factory.GetItems(AdminTemplates.GetOutputTabsTemplate(),
						 "cumulativeoutputreportsfortab", applicationArgsHash, null, true);
			outputTabData.AllowNew = false;
		}

		private void RefreshOutputDocumentTabsConfigData()
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> applicationArgsHash = new Dictionary<string, string>();
			applicationArgsHash.Add("tab_id", tab.Tab_id.Value.ToString());
			if (!module.Program_id.IsNull)
			{
				applicationArgsHash.Add("program_id", module.Program_id.Value.ToString());
			}
			else
			{
				applicationArgsHash.Add("program_id", "");
			}
			factory.CreateDummyItem = false;
			outputDocumentTabData = factory.GetItems(AdminTemplates.GetOutputDocumentTabsTemplate(),
						 "cumulativeoutputdocumentsfortab", applicationArgsHash, null, true);
			outputDocumentTabData.AllowNew = false;
		}

		/// <summary>
		/// Builds one request. Rows newly moved into the included list get this tab's id and an
		/// Update. Rows with a stored id that were moved out get a Delete. Rows whose state did not
		/// change send nothing. The list is then reloaded and rebound so saved rows carry their new
		/// ids and are no longer counted as newly included.
		/// </summary>
		private void SaveOutputTabs(object sender, SaveEventArgs se)
		{
			IList includedItems = GetNewlyIncludedItems();
			IList excludedItems = GetNewlyExcludedItems();
			DataTemplate template = AdminTemplates.GetOutputTabsTemplate();
			ChangeRequest request = new ChangeRequest();
			DataFactory dataFactory = new DataFactory();

			// Trace: row A with id -1 moved to included is sent as Update with Tab_id set; row B
			// with id 12 moved to excluded is sent as Delete; row C with id 9 still included sends
			// nothing.
			foreach (OutputTabs dataItem in includedItems)
			{
				dataItem.Tab_id = tab.Tab_id;
				request.AddRequest(dataItem, ChangeRequest_Type.Update);
			}

			foreach (OutputTabs dataItem in excludedItems)
			{
				request.AddRequest(dataItem, ChangeRequest_Type.Delete);
			}
			dataFactory.ChangeItems(request, "com.norlania.servlets.AdminServlet", null);

			RefreshOutputTabsConfigData();
			outputTabBrowser.DataList = outputTabData;
		}

		/// <summary>
		/// Same included and excluded handling as SaveOutputTabs, applied to output documents and
		/// keyed on OutputDocumentModulesTabs_id.
		/// </summary>
		private void SaveOutputDocumentTabs(object sender, SaveEventArgs se)
		{
			IList includedItems = GetNewlyIncludedDocumentItems();
			IList excludedItems = GetNewlyExcludedDocumentItems();
			DataTemplate template = AdminTemplates.GetOutputDocumentTabsTemplate();
			ChangeRequest request = new ChangeRequest();
			DataFactory dataFactory = new DataFactory();

			foreach (OutputDocumentTabs dataItem in includedItems)
			{
				dataItem.Tab_id = tab.Tab_id;
				request.AddRequest(dataItem, ChangeRequest_Type.Update);
			}

			foreach (OutputDocumentTabs dataItem in excludedItems)
			{
				request.AddRequest(dataItem, ChangeRequest_Type.Delete);
			}
			dataFactory.ChangeItems(request, "com.norlania.servlets.AdminServlet", null);

			RefreshOutputDocumentTabsConfigData();
			outputDocumentTabBrowser.DataList = outputDocumentTabData;
		}

		private IList GetNewlyExcludedItems()
		{
			IList items = new ArrayList();
			foreach (OutputTabs ot in outputTabBrowser.ExcludedList)
			{
				// Only rows with an OutputModulesTabs_id other than -1 exist on the server, so only they can be
				// deleted. An unlinked row that was moved out of the included list sends nothing.
				if (!ot.OutputModulesTabs_id.IsNull && ot.OutputModulesTabs_id.Value != -1)
				{
					items.Add(ot);
				}
			}
			return items;
		}

		private IList GetNewlyIncludedItems()
		{
			IList items = new ArrayList();
			foreach (OutputTabs ot in outputTabBrowser.IncludedList)
			{
				// A null or -1 OutputModulesTabs_id marks a report that is not yet linked to this tab,
				// so only those rows from the included list produce Create requests. Rows that
				// already have a stored id are left alone.
				if (ot.OutputModulesTabs_id.IsNull || ot.OutputModulesTabs_id.Value == -1)
				{
					items.Add(ot);
				}
			}
			return items;
		}

		/// <summary>
		/// Same rule as GetNewlyExcludedItems: only rows with a stored document link id, other than
		/// -1, are returned for deletion.
		/// </summary>
		private IList GetNewlyExcludedDocumentItems()
		{
			IList items = new ArrayList();
			foreach (OutputDocumentTabs odt in outputDocumentTabBrowser.ExcludedList)
			{
				if (!odt.OutputDocumentModulesTabs_id.IsNull && odt.OutputDocumentModulesTabs_id.Value != -1)
				{
					items.Add(odt);
				}
			}
			return items;
		}

		/// <summary>
		/// Same rule as GetNewlyIncludedItems: only document rows without a stored link id, null or
		/// -1, are returned.
		/// </summary>
		private IList GetNewlyIncludedDocumentItems()
		{
			IList items = new ArrayList();
			foreach (OutputDocumentTabs odt in outputDocumentTabBrowser.IncludedList)
			{
				if (odt.OutputDocumentModulesTabs_id.IsNull || odt.OutputDocumentModulesTabs_id.Value == -1)
				{
					items.Add(odt);
				}
			}
			return items;
		}
		#endregion

		#region widgetTabBrowser Events
		/// <summary>
		/// Same starting rule as the output browsers, keyed on Widget_Tabs_id: a null or -1 id
		/// starts excluded.
		/// </summary>
		void widgetTabBrowser_OnAddItem(object sender, AddItemEventArgs e)
		{
			WidgetTabs wt = (WidgetTabs)e.Data;
			if (wt.Widget_Tabs_id.IsNull || wt.Widget_Tabs_id.Value == -1)
			{
				e.Included = false;
			}
			else
			{
				e.Included = true;
			}
		}
		/// <summary>
		/// Queries by tab id with typeFilter "Tab" and, unlike the output queries, sends no program
		/// id.
		/// </summary>
		private void RefreshWidgetTabsConfigData()
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> applicationArgsHash = new Dictionary<string, string>();
			applicationArgsHash.Add("tab_id", tab.Tab_id.Value.ToString());
			applicationArgsHash.Add("typeFilter", "Tab");
			factory.CreateDummyItem = false;
			widgetTabData = factory.GetItems(AdminTemplates.GetWidgetTabsTemplate(),
						 "cumulativewidgetsfortab", applicationArgsHash, null, true);
			widgetTabData.AllowNew = false;
		}
		/// <summary>
		/// Same pattern as SaveOutputTabs: newly included widgets get this tab's id and an Update,
		/// newly excluded stored links get a Delete, then the list is reloaded and rebound.
		/// </summary>
		private void SaveWidgetTabs(object sender, SaveEventArgs se)
		{
			IList includedItems = GetNewlyIncludedWidgetItems();
			IList excludedItems = GetNewlyExcludedWidgetItems();
			DataTemplate template = AdminTemplates.GetWidgetTabsTemplate();
			ChangeRequest request = new ChangeRequest();
			DataFactory dataFactory = new DataFactory();

			foreach (WidgetTabs dataItem in includedItems)
			{
				dataItem.Tab_id = tab.Tab_id;
				request.AddRequest(dataItem, ChangeRequest_Type.Update);
			}

			foreach (WidgetTabs dataItem in excludedItems)
			{
				request.AddRequest(dataItem, ChangeRequest_Type.Delete);
			}
			dataFactory.ChangeItems(request, "com.norlania.servlets.AdminServlet", null);

			RefreshWidgetTabsConfigData();
			widgetTabBrowser.DataList = widgetTabData;
		}

		/// <summary>
		/// Returns excluded widget rows that have a stored Widget_Tabs_id other than -1; only those
		/// can be deleted.
		/// </summary>
		private IList GetNewlyExcludedWidgetItems()
		{
			IList items = new ArrayList();
			foreach (WidgetTabs wt in widgetTabBrowser.ExcludedList)
			{
				if (!wt.Widget_Tabs_id.IsNull && wt.Widget_Tabs_id.Value != -1)
				{
					items.Add(wt);
				}
			}
			return items;
		}

		/// <summary>
		/// Returns included widget rows whose Widget_Tabs_id is null or -1, the ones not yet linked
		/// to this tab.
		/// </summary>
		private IList GetNewlyIncludedWidgetItems()
		{
			IList items = new ArrayList();
			foreach (WidgetTabs wt in widgetTabBrowser.IncludedList)
			{
				if (wt.Widget_Tabs_id.IsNull || wt.Widget_Tabs_id.Value == -1)
				{
					items.Add(wt);
				}
			}
			return items;
		}
		#endregion

		#region Tab View Profile Config Tab Events

		/// <summary>
		/// Keyed by program name and tab id.
		/// </summary>
		private void RefreshTabViewConfigData()
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> applicationArgsHash = new Dictionary<string, string>();
			applicationArgsHash.Add("application", this.program.ProgramName.Value);
			applicationArgsHash.Add("tab_id", tab.Tab_id.Value.ToString());
			factory.CreateDummyItem = false;
			tabViewConfigData = factory.GetItems(AdminTemplates.GetViewProfile_TabsTemplate(),
						 "cumulativesingletabviewconfig", applicationArgsHash, null, true);
			tabViewConfigData.AllowNew = false;
		}

		/// <summary>
		/// Also sends the tab's own Module_id, so the tab must carry a module id as well as a tab
		/// id.
		/// </summary>
		private void RefreshTabRuleConfigData()
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> applicationArgsHash = new Dictionary<string, string>();
			applicationArgsHash.Add("application", this.program.ProgramName.Value);
			applicationArgsHash.Add("tab_id", tab.Tab_id.Value.ToString());
			applicationArgsHash.Add("module_id", tab.Module_id.Value.ToString());
			factory.CreateDummyItem = false;
			tabRuleConfigData = factory.GetItems(AdminTemplates.GetRuleProfile_TabsTemplate(),
						 "cumulativesingletabruleconfig", applicationArgsHash, null, true);
			tabRuleConfigData.AllowNew = false;
		}

		/// <summary>
		/// With no selection, shows a message and stops. Otherwise opens the view profile editor
		/// for the row's ViewProfile_id. When that call returns, event data posted under
		/// "tabview_baseinfo_changed" means something changed, so the list is reloaded and rebound.
		/// Rows of any other type are ignored.
		/// </summary>
		private void EditViewProfile(object sender, EditEventArgs e)
		{
			DataItem dataItem = (DataItem)e.Data;
			if (dataItem == null)
			{
			    ZenvitiaMessageBox.Show("Please select an item to edit.");
				return;
			}

			if (dataItem is ViewProfile_Tabs)
			{
				ViewProfile_Tabs entity = (ViewProfile_Tabs)dataItem;
				ViewProfileManager viewProfileManager = new ViewProfileManager(null);
				viewProfileManager.EditViewProfile(entity.ViewProfile_id);
				// Reading also clears the data, so one change triggers at most one reload.
				object obj = UIObject.GetInstance().EventService.GetAndClearEventData("tabview_baseinfo_changed", this);
                if (null != obj)
                {
                    RefreshTabViewConfigData();
                    // Guards the case where InitUI has not built the browser.
                    if (null != tabViewConfigBrowser)
                    {
                        tabViewConfigBrowser.Data = tabViewConfigData;
                    }
                }
                
			}
		}

		/// <summary>
		/// Same change check as EditViewProfile, after the new-profile flow returns.
		/// </summary>
		private void NewViewProfile(object sender, NewEventArgs e)
		{
			ViewProfileManager viewProfileManager = new ViewProfileManager(null);
			viewProfileManager.NewViewProfile();
			object obj = UIObject.GetInstance().EventService.GetAndClearEventData("tabview_baseinfo_changed", this);
            if (null != obj)
            {
                RefreshTabViewConfigData();
                if (null != tabViewConfigBrowser)
                {
                    tabViewConfigBrowser.Data = tabViewConfigData;
                }
            }
		}

		/// <summary>
		/// Walks tabViewConfigData rather than the event's list, so the browser's edits must be in
		/// that bound list. Returns without a request when the list is empty. Unlike the output
		/// saves, nothing is reloaded afterwards.
		/// </summary>
		private void SaveViewProfiles(object sender, SaveAllEventArgs e)
		{
			IList dataList = (IList)e.Data;
			if (tabViewConfigData == null || tabViewConfigData.Count == 0)
				return;

			DataFactory factory = new DataFactory();
			ChangeRequest request = new ChangeRequest();
			foreach (ViewProfile_Tabs entity in tabViewConfigData)
			{
				// A row with ReadOnly and Hidden unset or "F", no Caption and no Position holds
				// only defaults. For example, ReadOnly "T" gives an Update. An all-default row
				// with id 31 gives a Delete. An all-default row with no id sends nothing.
				if ((entity.ReadOnly.IsNull || entity.ReadOnly.IsEmpty || entity.ReadOnly.Value == "F")
					&& (entity.Hidden.IsNull || entity.Hidden.IsEmpty || entity.Hidden.Value == "F")
					&& (entity.Caption.IsNull || entity.Caption.IsEmpty)
					&& entity.Position.IsNull)
				{
					//no reason to have an empty default entry
					if (!entity.ViewProfile_Tabs_id.IsNull)
					{
						request.AddRequest(entity, ChangeRequest_Type.Delete);
					}
				}
				else
				{
					request.AddRequest(entity, ChangeRequest_Type.Update);
				}
			}
			factory.ChangeItems(request, "com.norlania.servlets.AdminServlet");
		}

		/// <summary>
		/// Same flow as EditViewProfile for rule profiles: message on no selection, edit by
		/// RuleProfile_id, then reload and rebind only if change data was posted.
		/// </summary>
		private void EditRuleProfile(object sender, EditEventArgs e)
		{
			DataItem dataItem = (DataItem)e.Data;
			if (dataItem == null)
			{
				ZenvitiaMessageBox.Show("Please select an item to edit.");
				return;
			}

			if (dataItem is RuleProfile_Tabs)
			{
				RuleProfile_Tabs entity = (RuleProfile_Tabs)dataItem;
				RuleProfileManager ruleProfileManager = new RuleProfileManager(null);
				ruleProfileManager.EditRuleProfile(entity.RuleProfile_id);
				object obj = UIObject.GetInstance().EventService.GetAndClearEventData("tabview_baseinfo_changed", this);
				if (null != obj)
				{
					RefreshTabRuleConfigData();
					if (null != tabRuleConfigBrowser)
					{
						tabRuleConfigBrowser.Data = tabRuleConfigData;
					}
				}

			}
		}

		/// <summary>
		/// Passes this manager's module to the new rule profile flow, then uses the same change
		/// check as the other profile handlers.
		/// </summary>
		private void NewRuleProfile(object sender, NewEventArgs e)
		{
			RuleProfileManager ruleProfileManager = new RuleProfileManager(null);
			ruleProfileManager.NewRuleProfile(module);
			object obj = UIObject.GetInstance().EventService.GetAndClearEventData("tabview_baseinfo_changed", this);
			if (null != obj)
			{
				RefreshTabRuleConfigData();
				if (null != tabRuleConfigBrowser)
				{
					tabRuleConfigBrowser.Data = tabRuleConfigData;
				}
			}
		}

		/// <summary>
		/// Same default-row rule as SaveViewProfiles. All-default rows are deleted only when they
		/// have a RuleProfile_Tabs_id; every other row is sent as an Update.
		/// </summary>
		private void SaveRuleProfiles(object sender, SaveAllEventArgs e)
		{
			IList dataList = (IList)e.Data;
			if (tabRuleConfigData == null || tabRuleConfigData.Count == 0)
				return;

			DataFactory factory = new DataFactory();
			ChangeRequest request = new ChangeRequest();
			foreach (RuleProfile_Tabs entity in tabRuleConfigData)
			{
				if ((entity.ReadOnly.IsNull || entity.ReadOnly.IsEmpty || entity.ReadOnly.Value == "F")
					&& (entity.Hidden.IsNull || entity.Hidden.IsEmpty || entity.Hidden.Value == "F")
					&& (entity.Caption.IsNull || entity.Caption.IsEmpty)
					&& entity.Position.IsNull)
				{
					//no reason to have an empty default entry
					if (!entity.RuleProfile_Tabs_id.IsNull)
					{
						request.AddRequest(entity, ChangeRequest_Type.Delete);
					}
				}
				else
				{
					request.AddRequest(entity, ChangeRequest_Type.Update);
				}

			}
			factory.ChangeItems(request, "com.norlania.servlets.AdminServlet");
		}
		#endregion

		#region Available column Events

		/// <summary>
		/// The cast requires the browser to raise ConfigureTabColumnEventArgs. The breadcrumb
		/// becomes the bookmarked trail plus the column's display name. The child manager receives
		/// the tab carried by the event, not this manager's tab field, and its form is shown as a
		/// modal dialog.
		/// </summary>
		private void ConfigureTabColumn(object sender, DataItemEventArgs e)
		{
			ConfigureTabColumnEventArgs ctce = (ConfigureTabColumnEventArgs)e;

			UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + ((TabColumn)ctce.DataItem).DisplayName.Value;
			SingleColumnConfigManager tabColumnConfigManager = new SingleColumnConfigManager(program, module, ctce.Tab, (TabColumn)ctce.DataItem);
			DetailsForm df = tabColumnConfigManager.InitUI();			
			df.ShowDialog();
		}


		#endregion
	}
}
