/*
 * Administers rule profiles, which the screens call Type Profiles, inside an admin module, by
 * coordinating a program/module browser, a profile list, editor dialogs and a per-module cache of
 * tab and column rule managers. Choosing a module in the program/module browser either shows a
 * profile list (modules 1 and 50) or an editor bound directly to one profile. List actions open
 * modal dialogs or call the data factory and the server, then publish "tabrule_baseinfo_changed"
 * and reload the list. Tab and column edits live in the tabRules cache until a save sends them
 * with the profile, prunes rows left at their defaults and empties the cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NullableTypes;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile {

  public class RuleProfileManager : SMModuleManager {
    // FIELDS
    DataTemplate rpTemplate;
    DataTemplate moduleTemplate;
    /// <summary>
    /// Created once, the first time module 1 or 50 is selected, then reused for later selections
    /// and for reloads after copy, delete or a closed dialog.
    /// </summary>
    RuleProfileBrowser rpBrowser;
    Program_ModuleBrowser programModuleBrowser;
    /// <summary>
    /// Assigned only when a module other than 1 or 50 is selected; a new editor replaces it on each
    /// such selection.
    /// </summary>
    RuleProfileEditor rpEditor;
    /// <summary>
    /// Maps a module id to its MultiTabRuleConfigManager, so unsaved tab and column edits survive
    /// repeated refreshes of the tab list; emptied when a details dialog opens and after a save.
    /// </summary>
    Hashtable tabRules;
    /// <summary>
    /// Set when the server reports Select access denied on the profile source; no shown code clears
    /// it again, so later views also stay marked as data not available.
    /// </summary>
    bool profileSelectDenied = false;

    // CONSTRUCTORS
    public RuleProfileManager(RuleProfileModule module): base(module) {
      rpTemplate = AdminTemplates.GetRuleProfileTemplate();
      moduleTemplate = AdminTemplates.GetModuleTemplate();
      tabRules = new Hashtable();
      UIObject.GetInstance().EventService.Subscribe("tabrule_baseinfo_changed", this, false);
    }
    /// <summary>
    /// Removes the event subscription made in the constructor once the manager is finalized.
    /// </summary>
    ~RuleProfileManager() {
      UIObject.GetInstance().EventService.Unsubscribe("tabrule_baseinfo_changed", this);
    }
    // METHODS
    protected override void AddPages() {     
      programModuleBrowser = new Program_ModuleBrowser();
      programModuleBrowser.SelectedModuleChanged += new EventHandler<RefreshTabListEventArgs>(programModuleBrowser_SelectedModuleChanged);
      programModuleBrowser.SelectedModuleChanging += new EventHandler<CheckForTabListChangesEventArgs>(programModuleBrowser_SelectedModuleChanging);
      // Loads profiles for all modules, because no module is selected yet.
      programModuleBrowser.RuleProfiles = GetRuleProfiles();
      mainDocklet.AddPage(programModuleBrowser);      
    }

    #region Eventhandlers for RuleProfileBrowser
    void SummaryRoleProfile(object sender, DataItemEventArgs e) {
      Exceptions.ThrowIfDifferentType(e.DataItem, typeof(Data.RuleProfile));
      Data.RuleProfile ruleprofile = (Data.RuleProfile)e.DataItem;

      // Ids that are null or below 1 mean the profile has not been stored yet, so the server has
      // no summary for it.
      if (ruleprofile.RuleProfile_id.IsNull || ruleprofile.RuleProfile_id.Value < 1) {
        ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
        return;
      }
      string desc = (ruleprofile.Description.IsNull ? "" : ruleprofile.Description.Value);
      
      UIObject.GetInstance().BreadCrumbTrail = "Type Profile » " + (ruleprofile.RuleProfile_id.IsNull ? "New Type Profile" : desc);


      // create the summary form
      DetailsForm form = new DetailsForm();
      form.Text = "Type Profile Summary";
      // create the summary screen
      RuleProfileSummaryDocklet summary = new RuleProfileSummaryDocklet();
      summary.RuleProfile_id = ruleprofile.RuleProfile_id.Value;
      form.AddTab(summary);
      form.ShowDialog();
    }

    /// <summary>
    /// Copies the selected profile on the server with a new description, optionally taking its
    /// columns and tabs along, then reloads the list for the current module.
    /// </summary>
    void CopyRuleProfile(object sender, CopyEventArgs e) {
      object data = e.Data;
      if (data == null) {
        ZenvitiaMessageBox.Show("Select a type profile to copy.");   
        return;
      }

      if (data is Suite.Data.RuleProfile) {

        Suite.Data.RuleProfile rp = (Suite.Data.RuleProfile)data;
        if (rp == null) {
          ZenvitiaMessageBox.Show("Select a type profile to copy.");
          return;
        }
        RuleProfileCopyDialog form = new RuleProfileCopyDialog();
        // Cancelling the dialog also cancels the copy event, so the browser can see that nothing
        // was copied.
        if (form.ShowDialog() != DialogResult.OK) {
          e.Cancel = true;
          return;
        }
        Net.ServerLogicExecutor executor = new Caldalix.Suite.Net.ServerLogicExecutor();
        executor.ServerCommand = "ruleprofilecopy";
        executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
        executor.AddServerParam("ruleProfile_id", rp.RuleProfile_id.Value.ToString());
        executor.AddServerParam("newDescription", form.Description);
        executor.AddServerParam("copyRuleProfileColumns", form.CopyRuleProfileColumns.ToString().ToLower());// called ToLower() because java expect true and false all in lower case.
        executor.AddServerParam("copyRuleProfileTabs", form.CopyRuleProfileTabs.ToString().ToLower());

        executor.Execute();
        // Checks the server status of the copy before any refresh runs.
        executor.ProcessServerStatus();
        UIObject.GetInstance().EventService.Publish("tabrule_baseinfo_changed", true);
        if (rpBrowser != null)
          rpBrowser.Data = GetRuleProfiles(programModuleBrowser.SelectedModule);
        SessionState.GetInstance().SessionDataChanged = true;
      }
    }
    #endregion


    #region CRUD methods
    /// <summary>
    /// With a null module no criteria are sent and all profiles come back; otherwise the filter is
    /// the module id, e.g. module 50 gives filterByModule_id = "50".
    /// </summary>
    public IExtBindingList GetRuleProfiles(Module module) {
      DataFactory factory = new DataFactory();
      IDictionary<string, string> criteria = null;
      if (module != null) {
        criteria = new Dictionary<string, string>();
        criteria.Add("filterByModule_id", module.Module_id.ToString());
      }
      IExtBindingList retArray = factory.GetItems(rpTemplate, criteria, true);
      // Checked after the query, so profileSelectDenied reflects the result of the request just
      // made.
      if (factory.IsAccessDenied(rpTemplate.Source.ToUpper(), "Select"))
        profileSelectDenied = true;
      return retArray;
    }
    public IExtBindingList GetRuleProfiles() {
      return GetRuleProfiles(null);
    }

    /// <summary>
    /// Returns a fixed list of the two modules that have type-specific profiles, ids 1 and 50, each
    /// with its program; these ids match the cases in InvokeDetailsForm and
    /// programModuleBrowser_SelectedModuleChanged.
    /// </summary>
    public IList GetAllTypedModules() {
      IList retval = new System.Collections.ArrayList();
      Module m = new Module();
      m.Name = "Matter";
      m.Module_id = 1;
      Program program = new Program();
      program.Program_id = 1;
      program.ProgramName = "eCounsel";
      m.Program = program;
      retval.Add(m);

      Module m1 = new Module();
      m1.Name = "Secretariat Entity";
      m1.Module_id = 50;
      Program program1 = new Program();
      program1.ProgramName = "Secretariat";
      program1.Program_id = 2;
      m1.Program = program1;
      retval.Add(m1);
      return retval;
    }

    /// <summary>
    /// Creates the new profile for whichever module is selected in the program/module browser.
    /// </summary>
    public void NewRuleProfile(object sender, NewEventArgs e) {
      NewRuleProfile(programModuleBrowser.SelectedModule);
    }

    /// <summary>
    /// Needs a non-null module that has a Program, because both are read to preset the new
    /// profile's module and program fields.
    /// </summary>
    public Data.RuleProfile NewRuleProfile(Data.Module module) {
      DataFactory factory = new DataFactory();
      Data.RuleProfile rp = (Data.RuleProfile)factory.CreateItem(rpTemplate);
      rp.Description = "<New Profile>";
      rp.Module = module;
      rp.Module_id = module.Module_id;
      rp.Program = module.Program;
      rp.Program_id = module.Program.Program_id;
      // Accepts the preset values as the item's current state before the editor opens.
      rp.AcceptChanges();
      InvokeDetailsForm(rp);
      return rp;
    }

    public void EditRuleProfile(object sender, EditEventArgs e) {
      Data.RuleProfile rp = (Data.RuleProfile)e.Data;
      EditRuleProfile(rp);
    }

    public void EditRuleProfile(NullableInt32 ruleProfile_id) {
      if (ruleProfile_id.IsNull) {
        ZenvitiaMessageBox.Show("Please select a profile to edit.");
        return;
      }
      DataFactory factory = new DataFactory();
      // The filter is built as field, condition and value joined by "$"; for id 12 it reads
      // "ruleProfile_id$" + SearchCondition.equals + "$12".
      Data.RuleProfile rp = (Data.RuleProfile)factory.GetItem(AdminTemplates.GetRuleProfileTemplate(), null, "ruleProfile_id$" + SearchCondition.equals + "$" + ruleProfile_id.Value.ToString(), true);
      EditRuleProfile(rp); 
    }

    public void EditRuleProfile(Data.RuleProfile rp) {
      InvokeDetailsForm(rp);
    }

    /// <summary>
    /// Opens the modal profile dialog and blocks until it closes, then reloads the list if a save,
    /// copy or delete published a change while the dialog was open.
    /// </summary>
    private void InvokeDetailsForm(Data.RuleProfile rp) {
      // Clears cached tab managers so that edits dropped in an earlier dialog do not carry over
      // into this profile.
      tabRules.Clear();
      string desc = (rp.Description.IsNull ? "" : rp.Description.Value);
      UIObject.GetInstance().BreadCrumbTrail = "Type Profile » " + (rp.RuleProfile_id.IsNull ? "New Type Profile" : desc);
      DetailsForm form = new DetailsForm();
      form.Text = "Type Profile";
      // This local editor is a different variable from the rpEditor field and does not assign it.
      RuleProfileEditor rpEditor = CreateRuleProfileEditor();
      rpEditor.Data = rp;
      form.AddTab(rpEditor);
      // A profile that has not been stored yet gets only the editor tab; the type tab is added
      // only for stored profiles of module 1 or 50.
      if (rp.RuleProfile_id.IsNull) {
        rpEditor.IsNewItem = true;
      } else {
          if(rp.Module_id.Value == 1 || rp.Module_id.Value== 50 ){
            RuleProfileTypeManager rptManager = new RuleProfileTypeManager(rp);
            IAdminPage page = rptManager.InitUI();
            form.AddTab(page);
          }
      }
      form.ShowDialog();
      // Reads and resets the flag in one step, so a single change triggers one reload.
      if (UIObject.GetInstance().EventService.GetAndClearEventData("tabrule_baseinfo_changed", this) != null)
      {
         if (rpBrowser != null)
            rpBrowser.Data = GetRuleProfiles(programModuleBrowser.SelectedModule);
      }
    }

    private RuleProfileEditor CreateRuleProfileEditor() {
      RuleProfileEditor rpEditor = new RuleProfileEditor();
      rpEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      rpEditor.OnRefreshTabRuleList += new EventHandler<RefreshTabRuleListEventArgs>(RefreshTabList);
      rpEditor.OnSave += new EventHandler<SaveEventArgs>(SaveRuleProfile);
      rpEditor.OnDisplaySummary += new EventHandler<DataItemEventArgs>(rpEditor_OnDisplaySummary);
      return rpEditor;
    }

    /// <summary>
    /// Runs the same steps as SummaryRoleProfile, for the summary button of the editor.
    /// </summary>
    void rpEditor_OnDisplaySummary(object sender, DataItemEventArgs e) {
      Exceptions.ThrowIfDifferentType(e.DataItem, typeof(Data.RuleProfile));
      Data.RuleProfile ruleprofile = (Data.RuleProfile)e.DataItem;

      if (ruleprofile.RuleProfile_id.IsNull || ruleprofile.RuleProfile_id.Value < 1) {
        ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
        return;
      }
      string desc = (ruleprofile.Description.IsNull ? "" : ruleprofile.Description.Value);
      UIObject.GetInstance().BreadCrumbTrail = "Type Profile » " + (ruleprofile.RuleProfile_id.IsNull ? "New Type Profile" : desc);


      // create the summary form
      DetailsForm form = new DetailsForm();
      form.Text = "Type Profile Summary";
      // create the summary screen
      RuleProfileSummaryDocklet summary = new RuleProfileSummaryDocklet();
      summary.RuleProfile_id = ruleprofile.RuleProfile_id.Value;
      form.AddTab(summary);
      form.ShowDialog();
    }

    /// <summary>
    /// Places the tab rule configuration page for the event's module into the given dock site,
    /// reusing that module's cached manager if one exists.
    /// </summary>
    void RefreshTabList(object sender, RefreshTabRuleListEventArgs e) {
      Data.RuleProfile rp = e.RuleProfile;
      Data.Module mod = e.CurrentModule;
      // Without a module there is nothing to configure, so the dock site is left untouched.
      if (mod == null)
        return;

      MultiTabRuleConfigManager tabConfigManager = null;
      // The first refresh for a module builds a manager from the event's profile, program and
      // module; later refreshes reuse it even if the event carries a different profile.
      if (tabRules.ContainsKey(mod.Module_id)) {
        tabConfigManager = (MultiTabRuleConfigManager)tabRules[mod.Module_id];
      } else {
        tabConfigManager = new MultiTabRuleConfigManager(rp, e.CurrentProgram, e.CurrentModule);
        tabRules.Add(mod.Module_id, tabConfigManager);
      }
      IAdminPage configPage = tabConfigManager.InitUI();
      // Browser pages also need the column view dock site, which has to be set before InitTab
      // runs.
      if (configPage is MultiTabRuleConfigBrowser) {
        ((MultiTabRuleConfigBrowser)configPage).ColumnViewDockSite = e.ColumnViewDockSite;
        ((MultiTabRuleConfigBrowser)configPage).InitTab();
      }
      configPage.Display.Parent = e.DockSite;
      configPage.Display.Dock = System.Windows.Forms.DockStyle.Fill;
    }

    /// <summary>
    /// Saves the profile together with the tab and column rows cached for its own module, rejecting
    /// an empty description first.
    /// </summary>
    void SaveRuleProfile(object sender, SaveEventArgs e) {
      object data = e.Data;
      if (data is Data.RuleProfile) {
        Data.RuleProfile rp = (Data.RuleProfile)data;
        if (rp.Description.IsNull || rp.Description.Value == "") {
          ZenvitiaMessageBox.Show("Enter a description for the Type Profile record.");
          e.Cancel = true;
          return;
        }
        DataFactory factory = new DataFactory();
        ChangeRequest request = new ChangeRequest();

        // Rebuilds the tab and column lists from scratch, so only rows kept by the loop below are
        // sent with the profile.
        rp.TabView = new BindingList();
        rp.ColumnView = new BindingList();
        foreach (var item in tabRules.Keys) {
          // Rows cached under other modules are ignored by this save.
          if (((NullableInt32)item).Value == rp.Module_id.Value) {
            MultiTabRuleConfigManager config = (MultiTabRuleConfigManager)tabRules[item];
            IExtBindingList tabViews = config.TabViews;
            foreach (RuleProfile_Tabs tabView in tabViews) {
              // A tab row counts as default when it has no caption and no position, and Hidden and
              // ReadOnly are each null, empty or "F"; such a row is not saved.
              if (tabView.Caption.IsNull || tabView.Caption.IsEmpty)
                if (tabView.Position.IsNull)
                  if (tabView.Hidden.IsNull || tabView.Hidden.IsEmpty || tabView.Hidden.Value == "F")
                    if (tabView.ReadOnly.IsNull || tabView.ReadOnly.IsEmpty || tabView.ReadOnly.Value == "F") {
                      // A default row that already has an id is stored on the server, so a delete
                      // is queued; one without an id is simply dropped.
                      if (!tabView.RuleProfile_Tabs_id.IsNull)
                        request.AddRequest(tabView, ChangeRequest_Type.Delete);
                      continue;
                    }
              rp.TabView.Add(tabView);
            }

            IExtBindingList columnViews = config.ColumnViews;
            foreach (RuleProfileColumn column in columnViews) {
              // A column counts as default when caption, hint and default value are empty, each
              // flag is null, empty or "F", and there is no lookup category above 0.
              if (column.Caption.IsNull || column.Caption.IsEmpty)
                if (column.Hint.IsNull || column.Hint.IsEmpty)
                  if (column.Hidden.IsNull || column.Hidden.IsEmpty || column.Hidden.Value == "F")
                    if (column.ReadOnly.IsNull || column.ReadOnly.IsEmpty || column.ReadOnly.Value == "F")
                      if (column.Required.IsNull || column.Required.IsEmpty || column.Required.Value == "F")
                        if (column.DefaultValue.IsNull || column.DefaultValue.IsEmpty)
                          if (column.HasDefaultValue.IsNull || column.HasDefaultValue.IsEmpty || column.HasDefaultValue.Value == "F")
                            if (column.LookupCategory.IsNull || column.LookupCategory.Value <= 0) {
                              // For example, a column with id 7, no caption and Hidden "F" in
                              // every other respect is queued for delete instead of being sent
                              // again.
                              if (!column.RuleProfileColumn_id.IsNull)
                                request.AddRequest(column, ChangeRequest_Type.Delete);
                              continue;
                            }
              rp.ColumnView.Add(column);
            }
          }
        }
        // The profile update is queued after the deletes and everything goes to the server as one
        // change request.
        request.AddRequest(rp, ChangeRequest_Type.Update);
        factory.ChangeItems(request, "com.norlania.servlets.AdminServlet", null);
        request.AcceptChanges();
        tabRules.Clear();
        // Reads the profile id after the change request has been sent and accepted.
        e.Id = rp.RuleProfile_id.Value;
        UIObject.GetInstance().EventService.Publish("tabrule_baseinfo_changed", true);      
        SessionState.GetInstance().SessionDataChanged = true;
        SessionState.GetInstance().SessionDataChanged = true;
      }
    }

    void DeleteRuleProfile(object sender, DeleteEventArgs e) {
      DataItem item = (DataItem)e.Data;
      if (item is Data.RuleProfile) {
        Data.RuleProfile rp = (Data.RuleProfile)item;
        // Only a SystemRequired value of exactly "T" blocks deletion; null or any other value
        // allows it.
        if (rp.SystemRequired.IsNull == false) { 
          if (rp.SystemRequired.Value == "T") {
            Caldalix.UI.ZenvitiaMessageBox.ShowDialog("A system required profile cannot be deleted.");
            return;
          }
        }
        DataFactory factory = new DataFactory();
        // Deletes by stored id, which must be non-null for Value to be read.
        factory.DeleteItem(AdminTemplates.GetRuleProfileTemplate(), rp.RuleProfile_id.Value.ToString(), null);
        UIObject.GetInstance().EventService.Publish("tabrule_baseinfo_changed", true);
        if (rpBrowser != null)
          rpBrowser.Data = GetRuleProfiles(programModuleBrowser.SelectedModule);
        SessionState.GetInstance().SessionDataChanged = true;
      }      
    } 
    #endregion

    

    #region Event Handlers from Program_ModuleBrowser

    /// <summary>
    /// Swaps the content of the dock site for the newly selected module: a profile list for modules
    /// 1 and 50, otherwise an editor for one profile.
    /// </summary>
    void programModuleBrowser_SelectedModuleChanged(object sender, RefreshTabListEventArgs e) {
      e.DockSite.Controls.Clear();
      if (e.CurrentModule == null)
        return;
      switch (e.CurrentModule.Module_id.Value) {
        case 1:
        case 50:
          if (rpBrowser == null) {
            rpBrowser = new RuleProfileBrowser();
            rpBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            rpBrowser.OnEdit += new EventHandler<EditEventArgs>(EditRuleProfile);
            rpBrowser.OnNew += new EventHandler<NewEventArgs>(NewRuleProfile);
            rpBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteRuleProfile);
            rpBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyRuleProfile);
            rpBrowser.OnSummary += new EventHandler<DataItemEventArgs>(SummaryRoleProfile);
          }
          rpBrowser.Modules = GetAllTypedModules();

          rpBrowser.Data = GetRuleProfiles(e.CurrentModule);
          if (profileSelectDenied)
          {
             rpBrowser.SetDataNotAvailable(true);
          }
          rpBrowser.Parent = e.DockSite;
          break;
        default:
          rpEditor = CreateRuleProfileEditor();
          if (profileSelectDenied)
          {
             rpEditor.SetDataNotAvailable(true);
          }
          // Binds the profile whose program matches the selected program; when several match, the
          // last one wins, and when none match the editor keeps no data.
          foreach (Data.RuleProfile rp in GetRuleProfiles(e.CurrentModule)) {
            if (rp.Program.Program_id == programModuleBrowser.SelectedProgram.Program_id) {
              rpEditor.Data = rp;
            }
          }
          rpEditor.Parent = e.DockSite;
          break;
      }
    }

    /// <summary>
    /// Blocks the module change while any cached tab or column row in any module has unsaved edits.
    /// </summary>
    void programModuleBrowser_SelectedModuleChanging(object sender, CheckForTabListChangesEventArgs e) {
      // The default is to allow the change; any dirty row below switches it to cancel.
      e.Cancel = false;
      if (e.CurrentModule == null)
        return;
      int moduleID = e.CurrentModule.Module_id.Value;
      foreach (object key in tabRules.Keys) {
        MultiTabRuleConfigManager tabManager = (MultiTabRuleConfigManager)tabRules[key];
        IExtBindingList tabViews = tabManager.TabViews;
        foreach (RuleProfile_Tabs tabView in tabViews) {
          if (tabView.IsDirty())
            e.Cancel = true;
        }
        IExtBindingList columnViews = tabManager.ColumnViews;
        foreach (RuleProfileColumn column in columnViews) {
          if (column.IsDirty())
            e.Cancel = true;
        }
      }
    }
    #endregion
 
  }
}
