/*
 * Lists, creates, edits, deletes and configures the tabs of one module for an admin grid. InitUI
 * loads the list through GetTabs, which flattens top-level dockable tabs and their children and
 * grandchildren into one list, then wires the browser's edit, new, delete and configure events to
 * handlers here. Edits and new tabs go through a modal details form that works on a trimmed clone.
 * A save writes the clone through DataFactory and publishes tab_baseinfo_changed, which this same
 * manager consumes after the dialog closes to decide whether to reload the browser; a delete
 * always reloads.
 */
using System;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;

namespace Caldalix.Suite.Admin.Tab
{
    using Tab = Caldalix.Suite.Data.Tab;

    public class TabManager : SMItemManager
    {
        Program program;
        /// <summary>
        /// Scopes every tab query and supplies the module id given to new tabs and the module name
        /// used in breadcrumbs.
        /// </summary>
        Module module;
        /// <summary>
        /// Stays null until InitUI runs; RefreshListData checks for null, so NewTab can run without
        /// a list to reload.
        /// </summary>
        private TabBrowser tabBrowser;

        public TabManager(Program program, Module module)
        {
            this.program = program;
            this.module = module;

            //Subscribe events
            UIObject.GetInstance().EventService.Subscribe("tab_baseinfo_changed", this, false);
            UIObject.GetInstance().EventService.Subscribe("tabview_baseinfo_changed", this, false);
        }

        /// <summary>
        /// Undoes the constructor's two subscriptions, but only when the object is finalized, not
        /// at a fixed point in the program.
        /// </summary>
        ~TabManager()
        {
            //Unsubscribe events
            UIObject.GetInstance().EventService.Unsubscribe("tab_baseinfo_changed", this);
            UIObject.GetInstance().EventService.Unsubscribe("tabview_baseinfo_changed", this);
        }

        /// <summary>
        /// Loads the data before attaching the four browser events, so no handler runs against an
        /// empty browser during setup.
        /// </summary>
        public AdminGridBrowser InitUI()
        {
            IExtBindingList tabs = GetTabs();
            this.tabBrowser = new TabBrowser();
            tabBrowser.CurrentModule = module;
            tabBrowser.Data=tabs;
            tabBrowser.OnEdit += new EventHandler<EditEventArgs>(EditTab);
            tabBrowser.OnNew += new EventHandler<NewEventArgs>(NewTab);
            tabBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteTab);
            tabBrowser.OnConfigure += new EventHandler<DataItemEventArgs>(ConfigureTab);
            return tabBrowser;
        }

        /****
         * Get all tabs for the current module
         ****/
        private IExtBindingList GetTabs()
        { 
            DataFactory fac=new DataFactory();
            fac.CreateDummyItem = false;
            IDictionary<string, string> options = new Dictionary<string, string>();
            // The first query asks for top-level dockable tabs only; children are fetched per row
            // below by parentTab_id.
            options.Add("module_id", module.Module_id.Value.ToString());
            options.Add("nochildtabs", "true");
            options.Add("type_cd", "Dockable");
            
            Tab parentTab;
            int parentTabId;
            IExtBindingList tabs = fac.GetItems(AdminTemplates.GetTabTemplate(), options, true);
            // Rows are inserted into the list being walked, so the index is advanced past them at
            // the end of each pass.
            for (int i = 0; i < tabs.Count; i++)
            {
                //Get parent tab Id
                parentTab = (Tab)tabs[i];
                parentTabId = parentTab.Tab_id.Value;

                //Get all child tabs of the parentTab tab
                DataFactory fac2 = new DataFactory();
                fac2.CreateDummyItem = false;
                IDictionary<string, string> options2 = new Dictionary<string, string>();
                options2.Add("module_id",module.Module_id.ToString());
                options2.Add("parentTab_id", parentTabId.ToString());
                IExtBindingList parentTabs = fac2.GetItems(AdminTemplates.GetTabTemplate(), options2, true);
                parentTabs.AllowNew = false;
                // Counts every row inserted under this parent: the children now, each child's
                // grandchildren at the inner count below.
                int insertedCount = parentTabs.Count;
                for (int j = 0; j < parentTabs.Count; j++)
                {
                    //add child tab 
                    Tab childTab = (Tab)parentTabs[j];
                    childTab.ParentTab = parentTab;
                    // Inserting each child at i+1 pushes earlier children down, so children appear
                    // in reverse query order. Each child is still followed directly by its own
                    // grandchildren.
                    tabs.Insert(i + 1, childTab);
                    string childTab_cap = (childTab.Caption.IsNull ? "" : childTab.Caption.Value);
                    // An empty caption stays empty; otherwise, for example, "Main" and "Sales"
                    // become "Main-Sales".
                    childTab.Caption = (childTab_cap == "" ? (NullableString)"" : parentTab.Caption + "-" + childTab_cap);
                    string childTab_desc = (childTab.Description.IsNull ? "" : childTab.Description.Value);
                    // The four-space indent shows the first nesting level in the description
                    // column.
                    childTab.Description=(childTab_desc==""? "":"    "+childTab_desc);
                    //Get grandchildTabs
                    DataFactory fac3 = new DataFactory();
                    fac3.CreateDummyItem = false;
                    IDictionary<string, string> options3 = new Dictionary<string, string>();
                    options3.Add("module_id", module.Module_id.ToString());
                    options3.Add("parentTab_id", childTab.Tab_id.Value.ToString());
                    IExtBindingList grandchildTabs = fac3.GetItems(AdminTemplates.GetTabTemplate(), options3, true);
                    grandchildTabs.AllowNew = false;
                    insertedCount += grandchildTabs.Count;
                    for (int k = 0; k < grandchildTabs.Count; k++)
                    {
                        Tab grandchildTab = (Tab)grandchildTabs[k];
                        grandchildTab.ParentTab = childTab;
                        // Slot i+2 is directly after the child inserted in this pass, so
                        // grandchildren stay under their own child, also in reverse order.
                        tabs.Insert(i + 1 + 1, grandchildTab);
                        string grandchildTab_cap=(grandchildTab.Caption.IsNull ? "" : grandchildTab.Caption.Value);
                        // This uses the child's caption after it was already combined, giving
                        // "Main-Sales-East".
                        grandchildTab.Caption = (grandchildTab_cap == "" ? (NullableString)"" : childTab.Caption + "-" + grandchildTab_cap);
                        string grandchildTab_desc =(grandchildTab.Description.IsNull ? "" : grandchildTab.Description.Value);
                        // Eight spaces mark the second nesting level.
                        grandchildTab.Description = (grandchildTab_desc == "" ? "" : "        " + grandchildTab_desc);
                        
                    }
                }
                // Example: a parent at 0 with two children, one of them having three
                // grandchildren, gives insertedCount 5. i becomes 5, and the loop's i++ reaches
                // the next top-level tab at 6.
                i += insertedCount;
            }
            return tabs;
        }

        private void EditTab(object sender, EditEventArgs e)
        {
            DataItem param = (DataItem)e.Data;
            Tab tab;
            // Rows that are not Tab objects open no form.
            if (param is Tab)
            {
                tab = (Tab)param;
                InvokeDetailsForm(ref tab);
            }
        }

        /// <summary>
        /// A null parentTab creates a top-level tab; otherwise the new tab is linked to the parent
        /// and takes its id.
        /// </summary>
        public Tab NewTab(Tab parentTab)
        {
            DataFactory fac = new DataFactory();
            Tab tab = (Tab)fac.CreateItem(AdminTemplates.GetTabTemplate());
            // The module check comes after the item is created, so CreateItem still runs when it
            // fails.
            if (module == null)
                throw new Exception("Operation failed: The currentModule property has not been initialized.");
            tab.Module_id = module.Module_id.Value;
            if (parentTab != null) 
            {
                tab.ParentTab = parentTab;
                tab.ParentTab_id = tab.ParentTab.Tab_id;
            }
            tab.Type_cd = "Dockable";
            tab.IsAdhocTab = "T";
            // Every tab created here gets this same fixed GuidString.
            tab.GuidString = "{E91141FF-9579-4341-9BD6-CF15F0C939C3}";
            InvokeDetailsForm(ref tab);
            // The returned object is the clone the form edited, whether or not it was saved.
            return tab;
        }

        private void NewTab(object sender, NewEventArgs e)
        {
            // The browser must raise OnNew with a TabEventArgs; any other subtype makes this cast
            // throw.
            TabEventArgs param=(TabEventArgs)e;
            NewTab(param.Tab);
        }

        /// <summary>
        /// Delete a tab
        /// </summary>
        /// <param name="sender">Send object</param>
        /// <param name="e">Event args containing the tab that needs to be deleted</param>
        private void DeleteTab(object sender, Caldalix.Suite.Admin.DeleteEventArgs e)
        {
            Tab param = (Tab)e.Data;
            DataFactory fac = new DataFactory();
            // Deleting publishes no event, so the reload is forced rather than left to the event
            // check.
            fac.DeleteItem(AdminTemplates.GetTabTemplate(), param.Tab_id.ToString());
            RefreshListData(true);
        }

        /// <summary>
        /// Invokes the tab form where users can edit the details about a tab
        /// </summary>
        /// <param name="tab"></param>
        private void InvokeDetailsForm(ref Tab tab)
        {
            // A tab with no caption yet shows "New tab" in the breadcrumb.
            UIObject.GetInstance().BreadCrumbTrail = "Tab » " + (tab.Caption.IsNull ? "New tab" : tab.Caption.Value);
            DetailsForm parentForm = new DetailsForm();
            parentForm.Text = "Tab Information";
            TabEditor page = new TabEditor();
            // The form edits a clone, so the list's own item is not the object the editor changes.
            Tab tabClient = tab.CloneFromProperties();
            if (!tabClient.Caption.IsNull)
            {
                tabClient.Caption = tabClient.Caption.Value.Trim();
            }
            if (!tabClient.Description.IsNull)
            {
                tabClient.Description = tabClient.Description.Value.Trim();
            }
            tabClient.AcceptChanges();
            page.Data = tabClient;

            page.OnSave += new EventHandler<SaveEventArgs>(SaveTab);
            page.OnValidate += new EventHandler<ValidateEventArgs>(ValidateTab); 
            page.Module = this.module;

            parentForm.AddTab(page);
            // This blocks until the form closes; ValidateTab and SaveTab run while it is open.
            parentForm.ShowDialog();
            // The caller gets the edited copy, which carries the id a save gave it.
            tab = tabClient;
            // With false, the list reloads only if a tab_baseinfo_changed event is pending, such
            // as the one SaveTab publishes.
            RefreshListData(false);
        }

        private void ValidateTab(object sender, ValidateEventArgs e)
        {
            // Throws before the cast when the data is not a Tab.
            Exceptions.ThrowIfDifferentType(e.Data, typeof(Tab));
            Tab lookupItem = (Tab)e.Data;

            // Validation requires both caption and description, while SaveTab checks only the
            // caption.
            if (lookupItem.Caption.IsNull || lookupItem.Caption.IsEmpty 
                || lookupItem.Description.IsNull || lookupItem.Description.IsEmpty)
            {
                ZenvitiaMessageBox.ShowDialog("Enter a description and caption for the tab.");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// With forceRefresh true, the || short-circuits, so GetAndClearEventData is not called.
        /// Any pending event stays and makes the next unforced refresh reload again.
        /// </summary>
        private void RefreshListData(bool forceRefresh)
        {
            //If we are not sure, check the event service if anyone changed data
            // Without a browser (NewTab called from another module, such as User Fields) there is no list to reload.
            if (tabBrowser != null && (forceRefresh || UIObject.GetInstance().EventService.GetAndClearEventData("tab_baseinfo_changed", this) != null)) 
            {
                tabBrowser.Data = GetTabs();
            }
        }

        private void SaveTab(object sender, SaveEventArgs e)
        {
            object param = e.Data;
            if (param is Tab)
            {
                Tab tab = (Tab)param;
                // Cancels the save and returns before anything is written or published.
                if (tab.Caption.IsNull || tab.Caption.IsEmpty)
                {
                    ZenvitiaMessageBox.Show("Enter a caption for the tab.");
                    e.Cancel = true;
                    return;
                }

                DataFactory fac = new DataFactory();
                if (tab.ParentTab != null) //If the ParentTab object is populated, do not update
                {
                    tab.ParentTab = null;
                }
                fac.UpdateItem(AdminTemplates.GetTabTemplate(), (Tab)param );
                UIObject.GetInstance().EventService.Publish("tab_baseinfo_changed", param); //Indicate other subscribers that the data changed
                Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
            }
            return;
        }

        /// <summary>
        /// Reads the cumulative view configuration for one tab in the current program through the
        /// named query cumulativesingletabviewconfig. The returned list refuses new rows.
        /// </summary>
        private IExtBindingList GetTabViewConfigData(Tab tab)
        {
            DataFactory fac = new DataFactory();
            IDictionary<string, string> options = new Dictionary<string, string>();
            options.Add("application", program.ProgramName.Value);
            options.Add("tab_id", tab.Tab_id.Value.ToString());
            fac.CreateDummyItem = false;
            IExtBindingList retVal = fac.GetItems(AdminTemplates.GetViewProfile_TabsTemplate(), "cumulativesingletabviewconfig", options, null, true);
            retVal.AllowNew = false; //Force allownew false
            return retVal;
        }

        private void ConfigureTab(object sender, DataItemEventArgs e)
        {
            UIObject uiObj = UIObject.GetInstance();
            // Builds the breadcrumb as program » module » tab caption. Caption.Value is read
            // directly, so the tab needs a caption here.
            uiObj.BreadCrumbTrail = program.ProgramName.Value + " » " + module.Name.Value
                + " » " + ((Tab)e.DataItem).Caption.Value;
            // The configuration manager builds its own form, which is shown modally.
            SingleTabConfigManager singleTabConfig = new SingleTabConfigManager(program, module, (Tab)e.DataItem);
            DetailsForm parentForm = singleTabConfig.InitUI();
            parentForm.ShowDialog();
        }
    }
}
