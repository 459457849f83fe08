/*
 * Loads the tab tree of a rule profile for one module into a flat list and shows it in a tab-rule
 * browser. On that browser's refresh event, it loads, caches and shows the field rules of the
 * chosen tab. InitUI must run first: it fills the tab list once and wires the browser event to
 * RefreshColumnRuleList, which reads each tab's column list through GetColumnViews and its per-tab
 * cache. Sub-managers are kept per tab in a table, and TabViews and ColumnViews gather the rows of
 * this manager and, recursively, of each cached sub-manager. Lookup categories are read once in
 * the constructor and handed to every field browser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Suite;
namespace Caldalix.Suite.Admin.RuleProfile {
    public class MultiTabRuleConfigManager : SMItemManager {
        Caldalix.Suite.Data.RuleProfile profile;
        Program program;
        Module module;
        /// <summary>
        /// Null for a top-level manager and set only by the four-argument constructor; it decides
        /// whether GetTabViews asks for this tab's children or passes the nochildtabs flag.
        /// </summary>
        Tab parentTab;

        /// <summary>
        /// Null until the first InitUI fills it from GetTabViews; later calls reuse the same rows.
        /// </summary>
        IExtBindingList myTabViews = null;
        /// <summary>
        /// Column rule lists cached by int tab id, filled by GetColumnViews.
        /// </summary>
        Hashtable myColumnViews;
        /// <summary>
        /// Sub-managers keyed by the NullableInt32 id of their parent tab, created on demand by
        /// RefreshSubTabRuleList.
        /// </summary>
        Hashtable mySubTabManagers;
        MultiTabRuleConfigBrowser tabRuleBrowser;
        IExtBindingList categories;

        public MultiTabRuleConfigManager(Caldalix.Suite.Data.RuleProfile profile, Program program, Module module) {
            this.profile = profile;
            this.program = program;
            this.module = module;
            mySubTabManagers = new Hashtable();
            myColumnViews = new Hashtable();
            // Read once per manager and passed to each field browser made in
            // RefreshColumnRuleList.
            categories = GetLookupCategories();
        }

        /// <summary>
        /// The lookup categories a field's rule settings offer.
        /// </summary>
        public static IExtBindingList GetLookupCategories() {
            DataFactory factory = new DataFactory();
            IExtBindingList categories = factory.GetItems(AdminTemplates.GetLookupCodeCategoryTemplate(), false);
            LookupCodeCategory emptyCategory = (LookupCodeCategory)factory.CreateItem(AdminTemplates.GetLookupCodeCategoryTemplate());
            emptyCategory.LookupCodeCategory_ID = NullableTypes.NullableInt32.Null;
            emptyCategory.CategoryName = string.Empty;
            // The blank entry at index 0, with a null id and an empty name, puts a no-category
            // choice ahead of the stored categories.
            categories.Insert(0, emptyCategory);
            return categories;
        }

        /// <summary>
        /// Chains to the three-argument constructor, so the caches and categories exist before the
        /// parent tab is stored.
        /// </summary>
        public MultiTabRuleConfigManager(Caldalix.Suite.Data.RuleProfile profile, Program program, Module module, Tab parentTab) : this(profile, program, module) {
            this.parentTab = parentTab;
        }

        public IAdminPage InitUI() {
            if (myTabViews == null) {
                myTabViews = (IExtBindingList)GetTabViews();
            }

            //Add * to the orginal tab caption if the tab is adhoc one ; and it is the first time creation.
            for (int i = 0; i < myTabViews.Count; i++) {
                RuleProfile_Tabs item = (RuleProfile_Tabs)myTabViews[i];
                if (!item.Tab.IsAdhocTab.IsNull) {
                    if (item.Tab.IsAdhocTab.Value == "T") {
                        // Built from OriginalTabCaption rather than the current caption, so
                        // running InitUI again does not add a second star.
                        item.DefaultTabCaption = item.OriginalTabCaption + "*";
                    }
                }
                // Rows whose profile id is -1, the value GetTabViews sends for a profile without
                // an id, copy their position from the tab itself.
                if (item.RuleProfile_id == -1) {
                    item.Position = item.Tab.Position;
                }
                // Commits the caption and position changes above as the row's current state.
                item.AcceptChanges();
            }

            // The browser is made once and reused, so later calls only rebind its data, module and
            // parent tab.
            if (tabRuleBrowser == null) {
                tabRuleBrowser = new MultiTabRuleConfigBrowser();
            }
            tabRuleBrowser.Data = myTabViews;
            tabRuleBrowser.CurrentModule = module;
            tabRuleBrowser.ParentTab = parentTab;
            // bind the event handler
            tabRuleBrowser.OnRefreshColumnRuleList -= new EventHandler<RefreshColumnRuleListEventArgs>(RefreshColumnRuleList);
            tabRuleBrowser.OnRefreshColumnRuleList += new EventHandler<RefreshColumnRuleListEventArgs>(RefreshColumnRuleList);

            return tabRuleBrowser;
        }

        public IExtBindingList TabViews {
            get {
                // The returned list holds the rows of myTabViews. Rows from every cached sub-manager
                // are appended to it.
                IExtBindingList result = myTabViews;
                // With no sub-managers, myTabViews itself is returned, so callers see the live
                // rows; otherwise a new list is built, so sub-manager rows are not added to this
                // manager's own list.
                if (result != null && mySubTabManagers != null && mySubTabManagers.Count > 0) {
                    result = new BindingList();
                    IEnumerator ownItr = myTabViews.GetEnumerator();
                    while (ownItr.MoveNext()) {
                        result.Add(ownItr.Current);
                    }
                }
                if (mySubTabManagers != null) {
                    // Recurses through each sub-manager's TabViews, so nested sub-managers are
                    // included; Hashtable key order sets the order of the groups.
                    IEnumerator itr = mySubTabManagers.Keys.GetEnumerator();
                    while (itr.MoveNext()) {
                        MultiTabRuleConfigManager subManager = (MultiTabRuleConfigManager)mySubTabManagers[itr.Current];
                        IExtBindingList subResult = subManager.TabViews;
                        if (subResult != null) {
                            IEnumerator subItr = subResult.GetEnumerator();
                            while (subItr.MoveNext()) {
                                result.Add(subItr.Current);
                            }
                        }
                    }
                }
                return result;
            }
        }

        public IExtBindingList ColumnViews {
            get {
                // Always a new list, so callers get an empty list rather than null when nothing is
                // cached.
                IExtBindingList result = new BindingList();

                // Adds every list cached by GetColumnViews in Hashtable key order, then the rows
                // of each sub-manager, recursively.
                IEnumerator itr = myColumnViews.Keys.GetEnumerator();
                while (itr.MoveNext()) {
                    IExtBindingList subListView = (IExtBindingList)myColumnViews[itr.Current];
                    IEnumerator subItr = subListView.GetEnumerator();
                    while (subItr.MoveNext()) {
                        result.Add(subItr.Current);
                    }
                }
                if (mySubTabManagers != null) {
                    IEnumerator itr1 = mySubTabManagers.Keys.GetEnumerator();
                    while (itr1.MoveNext()) {
                        MultiTabRuleConfigManager subManager = (MultiTabRuleConfigManager)mySubTabManagers[itr1.Current];
                        IExtBindingList subResult = subManager.ColumnViews;
                        if (subResult != null) {
                            IEnumerator subItr1 = subResult.GetEnumerator();
                            while (subItr1.MoveNext()) {
                                result.Add(subItr1.Current);
                            }
                        }
                    }
                }
                return result;
            }
        }

        private IList GetTabViews() {
            // A profile with a null id is queried as -1.
            int userProfileId = ((profile.RuleProfile_id.IsNull) ? -1 : (int)profile.RuleProfile_id);
            int moduleId = (int)module.Module_id;

            // populate dictionary for getting the maximum dataset in two levels
            DataFactory factory = new DataFactory();
            factory.CreateDummyItem = false;
            Dictionary<string, string> bindParms = new Dictionary<string, string>();
            bindParms.Add("ruleProfile_id", userProfileId.ToString());
            bindParms.Add("module_id", moduleId.ToString());
            if (parentTab != null) {
                bindParms.Add("parentTab_id", parentTab.Tab_id.Value.ToString());
            }
            else {
                bindParms.Add("nochildtabs", "true");
            }
            IExtBindingList topLevelTabList = factory.GetItems(AdminTemplates.GetRuleProfile_TabsTemplate(), "cumulativetabrule", bindParms, null, true);

            topLevelTabList.AllowNew = false;
            // Each top-level row gets its second- and third-level tabs inserted directly after it,
            // so the list reads as a flattened tree.
            for (int i = 0; i < topLevelTabList.Count; i++) {
                RuleProfile_Tabs olditem = (RuleProfile_Tabs)topLevelTabList[i];
                int tab_id = (int)olditem.Tab_id;
                DataFactory factory1 = new DataFactory();
                factory1.CreateDummyItem = false;
                Dictionary<string, string> bindParms1 = new Dictionary<string, string>();
                bindParms1.Add("ruleProfile_id", userProfileId.ToString());
                bindParms1.Add("module_id", moduleId.ToString());
                bindParms1.Add("parentTab_id", tab_id.ToString());
                IExtBindingList secondLevelTabList = factory1.GetItems(AdminTemplates.GetRuleProfile_TabsTemplate(), "cumulativetabrule", bindParms1, null, true);
                secondLevelTabList.AllowNew = false;
                int thirdLevelTotal = 0;
                // Every child is inserted at i + 1, so second-level rows end up in reverse order
                // right after their parent, and each one's third-level rows go in at i + 2, just
                // after it. With tabs [A, B], where A has A1 and A2 and A1 has A1a: A1 gives [A,
                // A1, B], A1a gives [A, A1, A1a, B], and A2 gives [A, A2, A1, A1a, B].
                for (int j = 0; j < secondLevelTabList.Count; j++) {
                    //insert the result set into the existing list
                    topLevelTabList.Insert(i + 1, secondLevelTabList[j]);

                    //remove the tab ruleProfile description for subtabitems
                    string currTabCaption = (!((RuleProfile_Tabs)secondLevelTabList[j]).Tab.Caption.IsNull) ? ((RuleProfile_Tabs)secondLevelTabList[j]).Tab.Caption.Value : "";
                    ((RuleProfile_Tabs)secondLevelTabList[j]).Tab.Caption = (currTabCaption == "") ? "" : olditem.OriginalTabCaption + "-" + currTabCaption;

                    // Captions and descriptions of child rows are prefixed with the top-level
                    // tab's original caption and a hyphen, so child Totals under A reads A-Totals;
                    // null or empty values become empty strings.
                    string currTabDescription = (!((RuleProfile_Tabs)secondLevelTabList[j]).Tab.Description.IsNull) ? ((RuleProfile_Tabs)secondLevelTabList[j]).Tab.Description.Value : "";
                    ((RuleProfile_Tabs)secondLevelTabList[j]).Tab.Description = (currTabDescription == "") ? "" : olditem.OriginalTabCaption + "-" + currTabDescription;
                    ((RuleProfile_Tabs)secondLevelTabList[j]).AcceptChanges();
                    //go nexted
                    DataFactory factory2 = new DataFactory();
                    // The third-level query uses the second-level row's tab id as the parent.
                    factory2.CreateDummyItem = false;
                    Dictionary<string, string> bindParms2 = new Dictionary<string, string>();
                    bindParms2.Add("ruleProfile_id", userProfileId.ToString());
                    bindParms2.Add("module_id", moduleId.ToString());
                    bindParms2.Add("parentTab_id", ((RuleProfile_Tabs)secondLevelTabList[j]).Tab_id.ToString());
                    IExtBindingList thirdLevelTabList = factory2.GetItems(AdminTemplates.GetRuleProfile_TabsTemplate(), "cumulativetabrule", bindParms2, null, true);
                    thirdLevelTabList.AllowNew = false;
                    for (int k = 0; k < thirdLevelTabList.Count; k++) {
                        //insert the result set into the existing list
                        topLevelTabList.Insert(i + 1 + 1, thirdLevelTabList[k]);
                        //remove the tab ruleProfile description for subtabitems
                        string currTabCaption1 = (!((RuleProfile_Tabs)thirdLevelTabList[k]).Tab.Caption.IsNull) ? ((RuleProfile_Tabs)thirdLevelTabList[k]).Tab.Caption.Value : "";
                        ((RuleProfile_Tabs)thirdLevelTabList[k]).Tab.Caption = (currTabCaption1 == "") ? "" : olditem.OriginalTabCaption + "-" + currTabCaption1;
                        // Third-level rows are also prefixed with the top-level caption, not with
                        // the caption of their second-level parent.
                        string currTabDescription1 = (!((RuleProfile_Tabs)thirdLevelTabList[k]).Tab.Description.IsNull) ? ((RuleProfile_Tabs)thirdLevelTabList[k]).Tab.Description.Value : "";
                        ((RuleProfile_Tabs)thirdLevelTabList[k]).Tab.Description = (currTabDescription1 == "") ? "" : olditem.OriginalTabCaption + "-" + currTabDescription1;
                        ((RuleProfile_Tabs)thirdLevelTabList[k]).AcceptChanges();
                    }
                    // In the example, thirdLevelTotal ends at 1 after two second-level rows, so i
                    // jumps by 3 to A1a's index and the loop's increment lands on B.
                    thirdLevelTotal += thirdLevelTabList.Count;
                }

                //skip the inserted second and third level rows
                i += secondLevelTabList.Count + thirdLevelTotal;
            }
            return topLevelTabList;
        }

        private void RefreshSubTabRuleList(object sender, RefreshSubTabRuleListEventArgs e) {
            Tab currentTab = e.CurrentTab;
            // Nothing is loaded when the event carries no tab.
            if (currentTab == null) return;

            UIObject uiObject = UIObject.GetInstance();
            uiObject.BreadCrumbTrail = (program.ProgramName.Value + " » " + module.Name.Value + " » " + currentTab.Caption.Value + " » Sub tabs");

            // load the sub tabview information
            MultiTabRuleConfigManager subManager = null;
            NullableTypes.NullableInt32 tabId = currentTab.Tab_id;
            // A tab's sub-manager is reused on later visits, keeping its loaded tab and column
            // lists.
            if (mySubTabManagers.ContainsKey(tabId)) {
                subManager = (MultiTabRuleConfigManager)mySubTabManagers[tabId];
            }
            else {
                // Takes the profile from the event args, not this manager's profile, with the
                // chosen tab as its parent.
                subManager = new MultiTabRuleConfigManager(e.RuleProfile, program, module, currentTab);
                mySubTabManagers.Add(tabId, subManager);
            }

            IAdminPage page = subManager.InitUI();
            // A tab browser gets the column dock site and is initialised before it is docked into
            // the event's dock site.
            if (page is MultiTabRuleConfigBrowser) {
                ((MultiTabRuleConfigBrowser)page).ColumnViewDockSite = e.ColumnViewDockSite;
                ((MultiTabRuleConfigBrowser)page).InitTab();
            }
            page.Display.Parent = e.DockSite;
            page.Display.Dock = DockStyle.Fill;
        }

        private IExtBindingList GetColumnViews(int tab_id) {
            // does the view exist?
            if (myColumnViews.ContainsKey(tab_id)) {
                return (IExtBindingList)myColumnViews[tab_id];
            }

            int userProfileId = ((profile.RuleProfile_id.IsNull) ? -1 : (int)profile.RuleProfile_id);
            int moduleId = (int)module.Module_id;

            DataFactory factory = new DataFactory();
            factory.CreateDummyItem = false;
            Dictionary<string, string> bindParms = new Dictionary<string, string>();
            bindParms.Add("ruleProfile_id", userProfileId.ToString());
            bindParms.Add("tab_id", tab_id.ToString());
            // A null program name is sent as an empty application value.
            bindParms.Add("application", program.ProgramName.IsNull ? "" : program.ProgramName.Value);
            IExtBindingList columnList = factory.GetItems(AdminTemplates.GetRuleProfileColumnTemplate(), "cumulativecolumnrule", bindParms, null, true);

            columnList.AllowNew = false;

            // Sorts ascending by the DefaultCaption property of RuleProfileColumn before caching.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(typeof(RuleProfileColumn)).Find("DefaultCaption", true);
            columnList.ApplySort(prop, ListSortDirection.Ascending);
            myColumnViews.Add(tab_id, columnList);
            return columnList;
        }

        private bool ShowCalendarInfo() {
            // True only for module ids 50 and 1; RefreshColumnRuleList uses it to show or hide the
            // calendar buttons.
            if ((int)module.Module_id == 50 || (int)module.Module_id == 1) return true;
            else return false;
        }

        private void RefreshColumnRuleList(object sender, RefreshColumnRuleListEventArgs e) {
            // The tab browser stays disabled while the field browser is built, and the finally
            // block re-enables it even when loading throws.
            tabRuleBrowser.Enabled = false;
            try {
                Tab tab = e.CurrentTab;
                UIObject uiObject = UIObject.GetInstance();
                uiObject.BreadCrumbTrail = (module.Name.Value + " » " + ((tab.Caption.IsNull) ? "" : tab.Caption.Value.Trim()) + " » Fields");

                Control dockSite = e.DockSite;
                // A new field browser is made on each refresh, while its column data comes from
                // the per-tab cache.
                MultiColumnRuleConfigBrowser fRuleBrowser = new MultiColumnRuleConfigBrowser();
                fRuleBrowser.LookupCategories = categories;
                fRuleBrowser.Data = GetColumnViews((int)tab.Tab_id);
                // An empty column list hides every button; otherwise the calendar buttons follow
                // ShowCalendarInfo.
                if (fRuleBrowser.Data == null || fRuleBrowser.Data.Count == 0) {
                    fRuleBrowser.ShowHideButtons(false);
                    fRuleBrowser.ShowHideCalendarButtons(false);
                }
                else {
                    fRuleBrowser.ShowHideButtons(true);
                    fRuleBrowser.ShowHideCalendarButtons(ShowCalendarInfo());
                }
                // Add '*' for custom fields
                for (int i = 0; i < fRuleBrowser.Data.Count; i++) {
                    RuleProfileColumn item = (RuleProfileColumn)fRuleBrowser.Data[i];
                    if (item.ColumnName.IsNull || item.ColumnName.IsEmpty) continue;
                    int n;
                    // A ColumnName that parses as an integer, such as 1024, gets a star on its
                    // original caption; a name such as Amount does not, and null or empty names
                    // are skipped.
                    bool isNum = int.TryParse(item.ColumnName.Value, out n);
                    if (isNum) {
                        string origCaption = (item.OriginalDefaultCaption.IsNull) ? "" : item.OriginalDefaultCaption.Value;
                        item.DisplayCaption = origCaption + '*';
                        item.AcceptChanges();
                    }
                }
                // Each new field browser gets its own subscription, routing its calendar pushes to
                // browser_EditCalendarPush.
                fRuleBrowser.EditCalendarPush += new EventHandler<EditEventArgs>(browser_EditCalendarPush);
                fRuleBrowser.Parent = dockSite;
                fRuleBrowser.Dock = DockStyle.Fill;
            }
            catch (Exception exc) {
                throw exc;
            }
            finally {
                tabRuleBrowser.Enabled = true;
            }
        }

        private void browser_EditCalendarPush(object sender, EditEventArgs e) {
            // A new push manager is made per event from this manager's program and module and
            // receives the sender and args unchanged.
            RuleConfigCalendarPushManager manager = new RuleConfigCalendarPushManager(program, module);
            manager.Configure(sender, e);
        }
    }
}
