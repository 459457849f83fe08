/*
 * Loads and shows one module's tab and field view settings for a view profile, as a tree of
 * managers. Each manager reads the module configuration when it is built. InitUI fetches the tab
 * views once, with child and grandchild tabs laid into the list just after their parent, and wires
 * them into a reused MultiTabViewConfigBrowser. Opening a tab's sub-tabs creates or reuses a child
 * manager keyed by tab id. Opening its fields builds a MultiColumnViewConfigBrowser over a list
 * cached per tab id. A separate substituter picks a node whose tag is a Module in a tree view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.ViewProfile
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// One node of the tab-view tree. A manager with no parentTab lists the module's tabs, and a
	/// manager with a parentTab lists the tabs under that tab.
	/// </summary>
	public class MultiTabViewConfigManager : SMItemManager
	{
		Caldalix.Suite.Data.ViewProfile profile;
		Program program;
		Module module;
		Tab parentTab;
		/// <summary>
		/// Null until the first InitUI, then fetched once and reused by later InitUI calls and by
		/// TabViews.
		/// </summary>
		IExtBindingList myTabViews;
		/// <summary>
		/// Maps an int tab id to its column-view list. GetColumnViews fills it and never removes
		/// entries, so the same list object is handed out on every later visit.
		/// </summary>
		Hashtable myColumnViews;
		/// <summary>
		/// Maps a Tab_id value to the child manager for that tab's sub-tabs. RefreshSubTabViewList
		/// fills it, and TabViews and ColumnViews walk it.
		/// </summary>
		Hashtable mySubTabManagers;
		MultiTabViewConfigBrowser tabViewBrowser;
		/// <summary>
		/// Loaded in the constructor and handed both to the browser and to the module editor
		/// dialog.
		/// </summary>
		ViewProfile_Modules moduleProfile;

		/// <summary>
		/// Both hashtables are created before InitModuleConfig, and the manager subscribes itself
		/// to "tabview_baseinfo_changed" as its last step.
		/// </summary>
		public MultiTabViewConfigManager(Caldalix.Suite.Data.ViewProfile profile, Program program, Module module)
		{
			this.profile = profile;
			this.program = program;
			this.module = module;
			mySubTabManagers = new Hashtable();
			myColumnViews = new Hashtable();
			InitModuleConfig();
			UIObject.GetInstance().EventService.Subscribe("tabview_baseinfo_changed", this, false);
		}

		~MultiTabViewConfigManager()
		{
			UIObject.GetInstance().EventService.Unsubscribe("tabview_baseinfo_changed", this);
		}

		/// <summary>
		/// The chained constructor runs first, so the module config load and the subscription
		/// happen before parentTab is set. parentTab is only read later, in InitUI and GetTabViews.
		/// </summary>
		public MultiTabViewConfigManager(Caldalix.Suite.Data.ViewProfile profile, Program program, Module module, Tab parentTab) : this(profile, program, module)
		{
			this.parentTab = parentTab;
		}

		/// <summary>
		/// Fetches the tab views on the first call only, then sets up the cached browser. An ad hoc
		/// tab, one whose IsAdhocTab is "T", with original caption "Orders" shows as "Orders*". The
		/// caption is rebuilt from OriginalTabCaption on each call, so repeated calls never stack
		/// asterisks.
		/// </summary>
		public IAdminPage InitUI()
		{
			if (myTabViews == null)
			{
				myTabViews = (IExtBindingList) GetTabViews();
			}

			for (int i = 0; i < myTabViews.Count; i ++)
			{
				ViewProfile_Tabs tabView = (ViewProfile_Tabs) myTabViews[i];
				
				if (!tabView.Tab.IsAdhocTab.IsNull && tabView.Tab.IsAdhocTab.Value == "T")
				{
					tabView.DefaultTabCaption = tabView.OriginalTabCaption + "*"; //Adhoc tab caption
				}
			}
			


			if (tabViewBrowser == null)
			{
				tabViewBrowser = new MultiTabViewConfigBrowser();
			}
			tabViewBrowser.Data = myTabViews;
			tabViewBrowser.CurrentModule = module;
			tabViewBrowser.ViewProfile = profile;
			tabViewBrowser.ParentTab = parentTab;
			tabViewBrowser.ModuleConfig = moduleProfile;

			/************************************************************
			 * Edit Module related settings
			 * **********************************************************/
			// Each handler is detached before it is attached, so calling InitUI again on a cached
			// manager keeps one of each.
			tabViewBrowser.OnEditModuleConfig -= new EventHandler(tabViewBrowser_OnEditModuleConfig);
			tabViewBrowser.OnEditModuleConfig += new EventHandler(tabViewBrowser_OnEditModuleConfig);
			// With no profile id, the module visibility label is turned off in the browser.
			if (profile.ViewProfile_id.IsNull)
			{
				tabViewBrowser.ModuleVisibilityLabelEnabled = false;
			}


			/***************************************************************
			 * refresing the tab views or column view on a subtab node
			 * *************************************************************/
			if (parentTab == null)
			{
				// Only a manager without a parentTab handles sub-tab requests. A sub-manager's own
				// InitUI leaves this event unwired.
				tabViewBrowser.OnRefreshSubTabViewList -= new EventHandler<RefreshSubTabViewListEventArgs>(RefreshSubTabViewList);
				tabViewBrowser.OnRefreshSubTabViewList += new EventHandler<RefreshSubTabViewListEventArgs>(RefreshSubTabViewList);
			}
			tabViewBrowser.OnRefreshColumnViewList -= new EventHandler<RefreshColumnViewListEventArgs>(RefreshColumnViewList);
			tabViewBrowser.OnRefreshColumnViewList += new EventHandler<RefreshColumnViewListEventArgs>(RefreshColumnViewList);
			return tabViewBrowser;
		}

		/// <summary>
		/// The handler stays detached for the whole modal dialog and is attached again after
		/// disposal, so a repeat of the event while the dialog is open does not start a second
		/// editor.
		/// </summary>
		void tabViewBrowser_OnEditModuleConfig(object sender, EventArgs e)
		{
			tabViewBrowser.OnEditModuleConfig -= new EventHandler(tabViewBrowser_OnEditModuleConfig);

			UIObject.GetInstance().BreadCrumbTrail = program.ProgramName.Value + " » " + module.Name.Value;

			DetailsForm detailsForm = new DetailsForm();
			ViewProfile_ModuleEditor moduleEditor = new ViewProfile_ModuleEditor();
			moduleEditor.Data = moduleProfile;
			// A save inside the editor is written through SaveModuleConfiguration. Only on OK does
			// the browser take the editor's Data as its module config.
			moduleEditor.OnSave += new EventHandler<SaveEventArgs>(SaveModuleConfiguration);
			detailsForm.AddTab(moduleEditor);
			detailsForm.Text = "Module Configuration";
			if (detailsForm.ShowDialog() == DialogResult.OK)
			{
				if (tabViewBrowser != null)
				{
					tabViewBrowser.ModuleConfig = (ViewProfile_Modules)moduleEditor.Data;
				}
			}
			moduleEditor.Dispose();
			detailsForm.Dispose();
			// This attaches the handler again after the dialog closes.
			tabViewBrowser.OnEditModuleConfig += new EventHandler(tabViewBrowser_OnEditModuleConfig);
		}

		/// <summary>
		/// Writes the edited module row with the modules template and marks the session data as
		/// changed.
		/// </summary>
		void SaveModuleConfiguration(object sender, SaveEventArgs e)
		{
			DataFactory factory = new DataFactory();
			factory.UpdateItem(AdminTemplates.GetViewProfile_ModulesTemplate(), (ViewProfile_Modules) e.Data, null);
			Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
		}

		/* return the tab views in this instance including only the child nodes of this node but not some of
         * its sibling node. This is for the totalView in TreeView where the siblings have their own
         * treeviews under their parent node.
         * */
		public IExtBindingList TabViews
		{
			get
			{
				// Like ColumnViews, this builds a fresh list on each read, so the sub-managers'
				// tabs are never added to myTabViews, which is null before InitUI.
				IExtBindingList list = new BindingList();
				if (myTabViews != null)
				{
					IEnumerator ownTabViews = ((IEnumerable)myTabViews).GetEnumerator();
					while (ownTabViews.MoveNext())
					{
						list.Add(ownTabViews.Current);
					}
				}

				if (mySubTabManagers != null)
				{
					IEnumerator managerReferences = mySubTabManagers.Keys.GetEnumerator();
					while (managerReferences.MoveNext())
					{
						// Each child's TabViews includes its own child managers, so the merge goes
						// as deep as the managers are nested. Hashtable key order is not fixed, so
						// the order of sub-manager rows is not fixed either.
						MultiTabViewConfigManager currentManager = (MultiTabViewConfigManager)mySubTabManagers[managerReferences.Current];
						IExtBindingList subList = currentManager.TabViews;
						if (subList != null)
						{
							IEnumerator tabViews = ((IEnumerable)subList).GetEnumerator();
							while (tabViews.MoveNext())
							{
								list.Add(tabViews.Current);
							}
						}
					}
				}
				return list;
			}
		}

		/* return the column views in this instance including only the child nodes of this node but not some of
         * its sibling node. This is for the totalView in TreeView where the siblings have their own
         * treeviews under their parent node.
         * */
		public IExtBindingList ColumnViews
		{
			get
			{
				// This builds a fresh list on each read. It merges the cached field lists of
				// every tab this node has opened with those of its sub-tab managers.
				IExtBindingList list = new BindingList();

				// The constructor always creates this table, so no null check is made here, unlike
				// for mySubTabManagers.
				IEnumerator references = myColumnViews.Keys.GetEnumerator();
				while (references.MoveNext())
				{
					IExtBindingList currentList = (IExtBindingList)myColumnViews[references.Current];
					IEnumerator columnViews = ((IEnumerable)currentList).GetEnumerator();
					while (columnViews.MoveNext())
					{
						list.Add(columnViews.Current);
					}
				}

				if (mySubTabManagers != null)
				{
					IEnumerator managerReferences = mySubTabManagers.Keys.GetEnumerator();
					while (managerReferences.MoveNext())
					{
						MultiTabViewConfigManager currentManager = (MultiTabViewConfigManager)mySubTabManagers[managerReferences.Current];
						IExtBindingList subList = currentManager.ColumnViews;
						if (subList != null)
						{
							IEnumerator columnViews = ((IEnumerable)subList).GetEnumerator();
							while (columnViews.MoveNext())
							{
								list.Add(columnViews.Current);
							}
						}
					}
				}

				return list;
			}
		}

		/// <summary>
		/// A profile without an id is queried as -1. A top-level manager asks for "nochildtabs",
		/// and a sub-manager asks for the rows under its parentTab. Trace: parent P at index 0 has
		/// children A and B, and A has grandchild a1. A goes to index 1 and a1 to index 2, giving
		/// P,A,a1. Then B goes to index 1, giving P,B,A,a1. With subChildTotal 1, i becomes
		/// 0+2+1=3, and the loop's increment moves to index 4, the next queried row.
		/// </summary>
		System.Collections.IList GetTabViews()
		{
			int viewProfileId;
			if (!profile.ViewProfile_id.IsNull)
			{
				viewProfileId = profile.ViewProfile_id.Value;
			}
			else
			{
				viewProfileId = -1;
			}
			int moduleId = module.Module_id.Value;

			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			System.Collections.Generic.IDictionary<string, string> props = new System.Collections.Generic.Dictionary<string, string>();
			props.Add("viewProfile_id", viewProfileId.ToString());
			props.Add("module_id", moduleId.ToString());
			if (parentTab != null)
			{
				props.Add("parentTab_id", parentTab.Tab_id.Value.ToString());
			}
			else
			{
				props.Add("nochildtabs", "true");
			}

			IExtBindingList items = factory.GetItems(AdminTemplates.GetViewProfile_TabsTemplate(), "cumulativetabview", props, null, true);
			items.AllowNew = false;
			for (int i = 0; i < items.Count; i ++)
			{
				ViewProfile_Tabs tabView = (ViewProfile_Tabs) items[i];
				int tab_id = tabView.Tab_id.Value;

				DataFactory df = new DataFactory();
				df.CreateDummyItem = false;
				System.Collections.Generic.IDictionary<string, string> childtabprops = new System.Collections.Generic.Dictionary<string, string>();
				childtabprops.Add("viewProfile_id", viewProfileId.ToString());
				childtabprops.Add("module_id", moduleId.ToString());
				childtabprops.Add("parentTab_id", tab_id.ToString());

				IExtBindingList childTabs = df.GetItems(AdminTemplates.GetViewProfile_TabsTemplate(), "cumulativetabview", childtabprops, null, true);
				childTabs.AllowNew = false;
				int subChildTotal = 0;

				for (int j = 0; j < childTabs.Count; j ++)
				{
					// Each child tab goes directly after its parent row, so with several children
					// they end up in reverse query order. The loop counter is moved past them and
					// their own child rows further down.
					items.Insert(i + 1, childTabs[j]);
					// A child's caption gets the parent's original caption and "-" in front, so
					// parent "Orders" and child "Lines" give "Orders-Lines". A null or empty
					// caption becomes an empty string. The description follows the same rule.
					string readOnlyCaption = ((ViewProfile_Tabs)childTabs[j]).Tab.Caption.IsNull ? "" : ((ViewProfile_Tabs)childTabs[j]).Tab.Caption.Value;
					((ViewProfile_Tabs)childTabs[j]).Tab.Caption = readOnlyCaption == "" ? (NullableString)"" : tabView.OriginalTabCaption + "-" + readOnlyCaption;
					string readOnlyDescription = ((ViewProfile_Tabs)childTabs[j]).Tab.Description.IsNull ? "" : ((ViewProfile_Tabs)childTabs[j]).Tab.Description.Value;
					((ViewProfile_Tabs)childTabs[j]).Tab.Description = readOnlyDescription == "" ? (NullableString)"" : tabView.OriginalTabCaption + "-" + readOnlyDescription;

					DataFactory subdf = new DataFactory();
					subdf.CreateDummyItem = false;
					System.Collections.Generic.IDictionary<string, string> subChildtabprops = new System.Collections.Generic.Dictionary<string, string>();
					subChildtabprops.Add("viewProfile_id", viewProfileId.ToString());
					subChildtabprops.Add("module_id", moduleId.ToString());
					subChildtabprops.Add("parentTab_id", ((ViewProfile_Tabs) childTabs[j]).Tab_id.ToString());

					IExtBindingList subChildTabs = subdf.GetItems(AdminTemplates.GetViewProfile_TabsTemplate(), "cumulativetabview", subChildtabprops, null, true);
					subChildTabs.AllowNew = false;

					for (int k = 0; k < subChildTabs.Count; k ++)
					{
						// Grandchild tabs go in at i + 2, just under the most recently inserted
						// child tab.
						items.Insert(i + 1 + 1, subChildTabs[k]);
						// Grandchildren are also prefixed with the top row's caption, not the
						// child's, so grandchild "Detail" under "Orders" then "Lines" becomes
						// "Orders-Detail".
						string readOnlyCaption2 = ((ViewProfile_Tabs)subChildTabs[k]).Tab.Caption.IsNull ? "" : ((ViewProfile_Tabs)subChildTabs[k]).Tab.Caption.Value;
						((ViewProfile_Tabs)subChildTabs[k]).Tab.Caption = readOnlyCaption2 == "" ? (NullableString)"" : tabView.OriginalTabCaption + "-" + readOnlyCaption2;
						string readOnlyDescription2 = ((ViewProfile_Tabs)subChildTabs[k]).Tab.Description.IsNull ? "" : ((ViewProfile_Tabs)subChildTabs[k]).Tab.Description.Value;
						((ViewProfile_Tabs)subChildTabs[k]).Tab.Description = readOnlyDescription2 == "" ? (NullableString)"" : tabView.OriginalTabCaption + "-" + readOnlyDescription2;

					}
					// Grandchild rows are summed over all children so that the index skip after
					// the loop passes all of them.
					subChildTotal += subChildTabs.Count;
				}

				// This skips the child and grandchild rows just inserted so they are not queried
				// again as parents.
				i = i + childTabs.Count + subChildTotal;

			}
			return items;
		}

		/// <summary>
		/// Loads the single module-configuration row for this module and profile. A null profile id
		/// is sent as the fixed value shown here, not as the -1 used by the list queries.
		/// </summary>
		void InitModuleConfig()
		{
			DataFactory factory = new DataFactory();
			System.Collections.Generic.IDictionary<string, string> props = new System.Collections.Generic.Dictionary<string, string>();
			props.Add("module_id", module.Module_id.Value.ToString());
			if (profile.ViewProfile_id.IsNull)
			{
				props.Add("viewProfile_id", "-99");
			}
			else
			{
				props.Add("viewProfile_id", profile.ViewProfile_id.Value.ToString());
			}
			moduleProfile = (ViewProfile_Modules) factory.GetItem(AdminTemplates.GetViewProfile_ModulesTemplate(), "getmoduleviewconfig", props, null, true);
		}

		#region Treeview Sunbnode support
		/// <summary>
		/// Does nothing when the event carries no tab. A child manager is built once per tab id,
		/// with the event's ViewProfile, and reused, so its fetched lists and edits last across
		/// visits.
		/// </summary>
		void RefreshSubTabViewList(object sender, RefreshSubTabViewListEventArgs e)
		{
			Tab currentTab = e.CurrentTab;
			if (currentTab == null)
			{
				return;
			}

			UIObject.GetInstance().BreadCrumbTrail = program.ProgramName.Value + " » " + module.Name.Value + " » " + currentTab.Caption.Value + " » Sub tabs";

			MultiTabViewConfigManager mgr = null;
			if (mySubTabManagers.ContainsKey(currentTab.Tab_id))
			{
				mgr = (MultiTabViewConfigManager)mySubTabManagers[currentTab.Tab_id];
			}
			else
			{
				// The four-argument constructor gives the child its parentTab, so its GetTabViews
				// asks for that tab's children.
				mgr = new MultiTabViewConfigManager(e.ViewProfile, program, module, currentTab);
				mySubTabManagers.Add(currentTab.Tab_id, mgr);
			}

			IAdminPage ap = mgr.InitUI();
			if (ap is MultiTabViewConfigBrowser)
			{
				((MultiTabViewConfigBrowser)ap).ColumnViewDockSite = e.ColumnViewDockSite;
				// The cached browser may already carry this handler from an earlier visit.
				((MultiTabViewConfigBrowser)ap).OnRefreshColumnViewList -= new EventHandler<RefreshColumnViewListEventArgs>(RefreshColumnViewList);
				((MultiTabViewConfigBrowser)ap).OnRefreshColumnViewList += new EventHandler<RefreshColumnViewListEventArgs>(RefreshColumnViewList);
				((MultiTabViewConfigBrowser)ap).InitTab();
			}
			// The page is placed in the dock site from the event and fills it.
			ap.Display.Parent = e.DockSite;
			ap.Display.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Returns the cached list when the tab id was seen before. Otherwise it queries the fields
		/// for the tab, profile and program name, with a missing profile id sent as -1, and caches
		/// the result under the id before returning it.
		/// </summary>
		IExtBindingList GetColumnViews(int tab_id)
		{
			if (myColumnViews.ContainsKey(tab_id))
			{
				return (IExtBindingList)myColumnViews[tab_id];
			}

			int viewProfileId;
			if (!profile.ViewProfile_id.IsNull)
			{
				viewProfileId = profile.ViewProfile_id.Value;
			}
			else
			{
				viewProfileId = -1;
			}

			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			System.Collections.Generic.IDictionary<string, string> props = new System.Collections.Generic.Dictionary<string, string>();
			props.Add("viewProfile_id", viewProfileId.ToString());
			props.Add("tab_id", tab_id.ToString());
			props.Add("application", program.ProgramName.Value);
			 
			IExtBindingList columnViews = factory.GetItems(AdminTemplates.GetViewProfileColumnTemplate(), "cumulativecolumnview", props, null, true);
			columnViews.AllowNew = false;
			myColumnViews.Add(tab_id, columnViews);

			return columnViews;
		}

		/// <summary>
		/// The tab browser is disabled while the field browser is built and enabled again in the
		/// finally block, even when building fails. A new MultiColumnViewConfigBrowser is made on
		/// each call, over the cached list.
		/// </summary>
		void RefreshColumnViewList(object sender, RefreshColumnViewListEventArgs e)
		{
			tabViewBrowser.Enabled = false;
			try
			{
				Tab currentTab = e.CurrentTab;
				// A null caption shows as empty in the breadcrumb, and other captions are trimmed.
				UIObject.GetInstance().BreadCrumbTrail = program.ProgramName.Value + " » " + module.Name.Value + " » " + (currentTab.Caption.IsNull ? "" : currentTab.Caption.Value.Trim()) + " » Fields";
				Control dockSite = e.DockSite;
				MultiColumnViewConfigBrowser browser = new MultiColumnViewConfigBrowser();
				browser.InitEditMaskComboBox();
				IExtBindingList columnViews = GetColumnViews(currentTab.Tab_id.Value);
				for (int i = 0; i < columnViews.Count; i ++)
				{
					ViewProfileColumn columnView = (ViewProfileColumn) columnViews[i];
					// The ad hoc flag is set again from the current tab on each visit, since the
					// cached rows keep whatever an earlier visit set.
					if (!currentTab.IsAdhocTab.IsNull && currentTab.IsAdhocTab.Value == "T")
					{
						columnView.IsAdHoc = true;
					}
					else
					{
						columnView.IsAdHoc = false;
					}
				}
				browser.Data = columnViews;
				// Buttons are shown only when the list has at least one row.
				if (columnViews == null || columnViews.Count == 0)
				{
					browser.ShowButtons(false);
				}
				else
				{
					browser.ShowButtons(true);
				}
				browser.ViewProfile = profile;
				browser.EditCalendarPush += new EventHandler<EditEventArgs>(browser_EditCalendarPush);
				browser.Parent = dockSite;
				browser.Dock = DockStyle.Fill;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				tabViewBrowser.Enabled = true;
			}

		}


		/// <summary>
		/// Makes a new calendar-push manager for each request and passes the event's sender and
		/// arguments through.
		/// </summary>
		void browser_EditCalendarPush(object sender, EditEventArgs e)
		{

			ViewConfigCalendarPushManager calendarPushEditor = new ViewConfigCalendarPushManager(program, module);
			calendarPushEditor.Configure(sender, e);
		}

		#endregion


	}

	#region SubstitueNode
	///<summary>
	///This class is for the Programs-Modules tree view in which the subnodes of each module are its sibling modules.
	///</summary>
	public class Programs_ModulesTreeViewNodeSubstituter : ITreeViewNodeSubstituter
	{

		/// <summary>
		/// The action argument is not used. A node tagged with a Module is returned as is.
		/// Otherwise the first direct child tagged with a Module is returned, and failing that the
		/// tree's current selection.
		/// </summary>
		public TreeNode Substitute(TreeNode node, TreeViewAction action)
		{
			if (node.Tag is Module)
			{
				return node;
			}

			if (node.Nodes.Count > 0)
			{
				foreach (TreeNode subNode in node.Nodes)
				{
					if (subNode.Tag is Module)
					{
						return subNode;
					}
				}
			}

			return node.TreeView.SelectedNode;
		}
	}
	#endregion
}
