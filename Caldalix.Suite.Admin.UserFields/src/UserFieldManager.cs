/*
 * Runs the admin screen for user field profiles. AddPages builds the grid docklet, subscribes to
 * its events and loads every profile from the data layer. New, edit and copy each open a modal
 * details form. Its editor's dropdowns of modules, tabs, types, data types and lookup categories
 * are filled by the Refresh… methods and refilled when the module changes. Save writes one
 * profile, or copies the shared values onto every selected row when several were edited together.
 * The rest handles delete with confirmation and grid layout commands. The manager stores state in
 * its own fields, so AddPages must run before any handler that touches page.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;

using Caldalix;

using NullableTypes;
using Caldalix.Suite;
using Caldalix.Suite.Net;
using Caldalix.Suite.Admin.Tab;
using Caldalix.Suite.Data;
using Caldalix.Reflection;
using Caldalix.UI;

using Janus.Windows.GridEX;

namespace Caldalix.Suite.Admin.UserFields
{
    using Tab = Caldalix.Suite.Data.Tab;

    /// <summary>
    /// Module manager that links the docklet grid (page) with a per-dialog UserFieldEditor
    /// (ufEditor). Data moves from the grid's selection into the editor, back through SaveField,
    /// and then RefreshData reloads the grid.
    /// </summary>
    public class UserFieldManager : SMModuleManager
    {
        private UserFieldModule uiModule;
        /// <summary>
        /// The grid docklet, created in AddPages; nearly every handler reads its selection or
        /// highlighted row, so it must exist before they run.
        /// </summary>
        private UserFieldMainDocklet page;
        /// <summary>
        /// A new editor is made in each InvokeDetailsForm call, replacing the previous one; the
        /// Refresh… list builders and save logic read whichever editor is current.
        /// </summary>
        private UserFieldEditor   ufEditor;

        /// <summary>
        /// Templates are built once here and reused by each DataFactory call that names them.
        /// </summary>
        private DataTemplate userFieldProfileTemplate;

        private DataTemplate moduleTemplate;
        private DataTemplate tabTemplate;
        private DataTemplate tabHierarchyTemplate;
        private DataTemplate typeTemplate;
        private DataTemplate lookupCodeCategoryTemplate;

        private IExtBindingList userFieldProfileList;
        /// <summary>
        /// Property name to bool, shared across one multi-record edit: CompareSelectedRecords fills
        /// it, CreateAndPopulateUserFieldObject and UpdateEditedFields read it, and
        /// InvokeDetailsForm hands it to the editor as ControlStatus.
        /// </summary>
        private Hashtable match;
        private GridEXFieldChooser chooser;
        /// <summary>
        /// Holds the grid layout saved when grouping is suspended, so it can be reloaded when
        /// grouping resumes.
        /// </summary>
        private MemoryStream msSaveGroups;

        /// <summary>
        /// GroupContextNew resets it to -1 after the dialog closes; -1 means the tab list falls
        /// back to the editor's selected module.
        /// </summary>
        private int newFieldModule_id = -1; // module id used when creating new user field, set when grouping data is clicked in Edit User Field properties window

        /// <summary>
        /// Category ids read once at construction and used when building the type list for module
        /// id 3.
        /// </summary>
        private int ENTITY_CLASS_CAT;
        private int COURT_CAT;

        public UserFieldManager(UserFieldModule inUiModule) : base(inUiModule)
        {
            uiModule = inUiModule;

            userFieldProfileTemplate = AdminTemplates.GetUserFieldProfileTemplate();

            moduleTemplate = AdminTemplates.GetModuleTemplate();
            tabTemplate = AdminTemplates.GetTabTemplate();
            tabHierarchyTemplate = AdminTemplates.GetTabHierarchyTemplate();
            typeTemplate = AdminTemplates.GetLookupCodeTemplate();
            lookupCodeCategoryTemplate = AdminTemplates.GetLookupCodeCategoryTemplate();



            match = new Hashtable();
            msSaveGroups = new MemoryStream();

            // Both category lookups run here, before any dialog can build a type list from them.
            ENTITY_CLASS_CAT = SuiteUtil.GetCompanyTypeCategory();
            COURT_CAT = SuiteUtil.GetCourtTypeCategory();
        }

        private void ufEditor_ModuleSelected(object sender, EventArgs e)
        {
            ModuleSelectedChanged();
        }

        private void ufEditor_TabSelected(object sender, EventArgs e)
        {
            TabSelectedChanged();
        }

        private void ufEditor_TypeSelected(object sender, EventArgs e)
        {
            TypeSelectedChanged();
        }

        private void page_OnGroupContextClickNew(object sender, EventArgs e)
        {
            GroupContextNew();
        }

        private void page_OnGroupContextClickSelectHere(object sender, EventArgs e)
        {
            GroupContextSelectHere();
        }

        private void page_OnHeaderContextClickFieldChooser(object sender, EventArgs e)
        {
            HeaderContextFieldChooser();
        }

        private void page_OnHeaderContextClickColorCode(object sender, EventArgs e)
        {
            HeaderContextColorCode();
        }

        private void page_OnHeaderContextClickCollapseAll(object sender, EventArgs e)
        {
            HeaderContextCollapseAll();
        }

        private void page_OnHeaderContextClickExpandAll(object sender, EventArgs e)
        {
            HeaderContextExpandAll();
        }

        private void page_OnHeaderContextClickInvertSelection(object sender, EventArgs e)
        {
            HeaderContextInvertSelection();
        }

        private void page_OnHeaderContextClickDefaultGroups(object sender, EventArgs e)
        {
            HeaderContextDefaultGroups();
        }

        private void page_OnHeaderContextClickRemoveGroups(object sender, EventArgs e)
        {
            HeaderContextRemoveGroups();
        }

        private void page_OnHeaderContextClickSuspendGroups(object sender, EventArgs e)
        {
            HeaderContextSuspendGroups();
        }

        private void page_OnHeaderContextClickHideGroupingBox(object sender, EventArgs e)
        {
            HideGroupingBoxClicked(e);
        }

        private void page_OnHeaderContextClickHideFilterRow(object sender, EventArgs e)
        {
            HideFilterRowClicked(e);
        }

        private void page_OnHeaderContextClickSortBySelection(object sender, EventArgs e)
        {
            HeaderContextSortBySelection(e);
        }

        private void page_OnHeaderContextClickSelectAll(object sender, EventArgs e)
        {
            HeaderContextSelectAll(e);
        }


        private void page_OnCustomize(object sender, DataItemEventArgs e)
        {
            CustomizeField(e);
        }

        private void page_OnGridGroupingChanged(object sender, GroupsChangedEventArgs e)
        {
            GroupingChanged(e);
        }

        private IList RefreshRegisteredDataTypesList()
        {
            using (TraceUtil.TraceMethod())
            {
                return DataUtil.GetDataTypesList();
            }           
        }

        /// <summary>
        /// Builds the module dropdown. CreateDummyItem is turned off and one blank entry is
        /// inserted by hand, so the list has exactly one blank row at index 0.
        /// </summary>
        private IList RefreshRegisteredModulesList()
        {
            using (TraceUtil.TraceMethod())
            {
                DataFactory df = new DataFactory();
                df.CreateDummyItem = false;

                IDictionary<string, string> param = new Dictionary<string, string>();
                // Three named filters go to the data layer; one of them excludes module id 51 by
                // value.
                param.Add("installedmodulesonly", "true");
                param.Add("skipmodule_id", 51.ToString());
                param.Add("mustHaveTabs", "true");

                IExtBindingList modulesList = df.GetItems(moduleTemplate, param, false);

                // Blank module with id -1 at the top. Its id is set, not Null, so later code
                // reading Module_id.Value on it falls into the default branches.
                Module dummyModuleItem = new Module();
                dummyModuleItem.Name = "";
                dummyModuleItem.Module_id = -1;

                modulesList.Insert(0, dummyModuleItem);

                return modulesList;
            }
            
        }

        /// <summary>
        /// Builds the tab dropdown. Module filter order: when creating a new field from a grid
        /// group, the module chosen in NewField wins. Otherwise the editor's selected module
        /// applies. If neither is set, no module_id is sent.
        /// </summary>
        private IList RefreshRegisteredTabsList()
        {
            using (TraceUtil.TraceMethod())
            {
                DataFactory df = new DataFactory();
                df.CreateDummyItem = false;

                Module selectedModule = null;

                IDictionary<string, string> param = new Dictionary<string, string>();

                if (ufEditor != null)
                {
                    selectedModule = ufEditor.SelectedModule;
                }

                // SelectedNewGroups is non-null only while a new field is being made from a group
                // context, and newFieldModule_id is set only when that group included a module
                // name.
                if (page.SelectedNewGroups != null && newFieldModule_id != -1)
                {
                    param.Add("module_id", newFieldModule_id.ToString());
                }
                else if (selectedModule != null && !selectedModule.Module_id.IsNull)
                {
                    param.Add("module_id", ufEditor.SelectedModule.Module_id.ToString());
                }

                IExtBindingList tabsList = df.GetItems(tabHierarchyTemplate, param, false);

                for (int i=0; i<tabsList.Count; i++)
                {
                    Tab tempTab = (Tab)tabsList[i];
                    // Display text joins caption and description, for example caption "Main" and
                    // description "General" give "Main (General)".
                    tempTab.CaptionDescriptionDisplay = tempTab.Caption + " (" + tempTab.Description + ")";
                }

                // Blank tab with a Null id goes first so the dropdown can show no tab.
                Tab dummyTabItem = (Tab)df.CreateItem(tabTemplate);
                dummyTabItem.Caption = "";
                dummyTabItem.CaptionDescriptionDisplay = "";
                dummyTabItem.Description = "";
                dummyTabItem.Tab_id = NullableInt32.Null;

                tabsList.Insert(0, dummyTabItem);

                return tabsList;
            }

        }

        /// <summary>
        /// Lists tabs that share the selected tab's parent. With no selected tab, or no parent, it
        /// asks for parentTab_id -1. It reads ufEditor without a null check, so an editor must
        /// exist.
        /// </summary>
        private IList RefreshRegisteredSubTabsList()
        {
            using (TraceUtil.TraceMethod())
            {
                DataFactory df = new DataFactory();
                df.CreateDummyItem = false;

                Tab parentTab = ufEditor.SelectedTab;

                IDictionary<string, string> param = new Dictionary<string, string>();

                if (parentTab != null && !parentTab.ParentTab_id.IsNull)
                {
                    param.Add("parentTab_id", ufEditor.SelectedTab.ParentTab_id.ToString());
                }
                else
                {
                    param.Add("parentTab_id", "-1");
                }

                IExtBindingList tabsList = df.GetItems(tabTemplate, param, false);

                return tabsList;
            }

        }


        /// <summary>
        /// Updates whether the type box is enabled before loading the list. It passes
        /// SelectedModule straight to GetRegisteredTypesList, which dereferences it, so a module
        /// must be selected.
        /// </summary>
        private IList RefreshRegisteredTypesList()
        {
            Module selectedModule = ufEditor.SelectedModule;

            EnableDisableTypeEditBox(selectedModule);

            return GetRegisteredTypesList(selectedModule);
        }

        /// <summary>
        /// Lookup category dropdown with a blank entry (Null id) at index 0. GetLookupCatID also
        /// calls this, so each lookup fetches the categories again.
        /// </summary>
        private IList RefreshRegisteredLookupCategoryList()
        {
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;

            IExtBindingList lookupCategoriesList = df.GetItems(lookupCodeCategoryTemplate, false);

            LookupCodeCategory dummyModuleItem = (LookupCodeCategory)df.CreateItem(lookupCodeCategoryTemplate);
            dummyModuleItem.CategoryName = "";
            dummyModuleItem.LookupCodeCategory_ID = NullableTypes.NullableInt32.Null;

            lookupCategoriesList.Insert(0, dummyModuleItem);

            return lookupCategoriesList;
        }

        /// <summary>
        /// Picks the lookup category that supplies the type codes. Module ids 1, 50 and 3 each map
        /// to a category (3 uses the company category from the constructor). Every other id,
        /// including the blank module's -1, sends -1.
        /// </summary>
        private IList GetRegisteredTypesList(Module selectedModule)
        {
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;

            IDictionary<string, string> param = new Dictionary<string, string>();

            if (selectedModule.Module_id.Value == 1)
            {
                param.Add("lookupCodeCategory_id", 38.ToString());
            }
            else if (selectedModule.Module_id.Value == 50)//User Field
            {
                param.Add("lookupCodeCategory_id", 5000.ToString());
            }
            else if (selectedModule.Module_id.Value == 3)
            {
                param.Add("lookupCodeCategory_id", this.ENTITY_CLASS_CAT.ToString());
            }
            else
            {
                param.Add("lookupCodeCategory_id", "-1");
            }

            IExtBindingList typesList = df.GetItems(typeTemplate, param, false);

            // For module id 3 the list is built in layers. Company types are fetched (say 4
            // items), "- Company -" goes to index 0, and "- Court -" goes to the end (index 5).
            // The court types are then appended after it. The blank entry inserted below shifts
            // everything down by one, putting Company at 1 and Court at 6.
            if (selectedModule.Module_id.Value == 3)
            {
                LookupCode dummyCompanyItem = (LookupCode)df.CreateItem(typeTemplate);
                dummyCompanyItem.CodeName = "- Company -";

                // The header rows get negative ids so they never match a stored lookup code id.
                dummyCompanyItem.LookupCode_ID = -3;

                typesList.Insert(0, dummyCompanyItem);

                LookupCode dummyCourtItem = (LookupCode)df.CreateItem(typeTemplate);
                dummyCourtItem.CodeName = "- Court -";
                dummyCourtItem.LookupCode_ID = -9;

                typesList.Insert(typesList.Count, dummyCourtItem);

                AppendCourtTypeListToCompanyTypeList(ref typesList);
            }


            // The blank entry always goes last, at index 0, so it is the first row for every
            // module.
            LookupCode dummyTypeItem = (LookupCode)df.CreateItem(typeTemplate);
            dummyTypeItem.CodeName = "";
            dummyTypeItem.LookupCode_ID = NullableTypes.NullableInt32.Null;

            typesList.Insert(0, dummyTypeItem);

            return typesList;
        }

        /// <summary>
        /// Fetches court-category types and adds each one to the end of the given list, after the
        /// "- Court -" header placed by GetRegisteredTypesList.
        /// </summary>
        private void AppendCourtTypeListToCompanyTypeList
            (ref IExtBindingList list)
        {
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;

            IDictionary<string, string> param = new Dictionary<string, string>();
            param.Add("lookupCodeCategory_id", COURT_CAT.ToString());
            IExtBindingList extList = df.GetItems(typeTemplate, param, false);

            foreach (object v in extList)
            {
                list.Insert(list.Count, v);
            }
        }

        /// <summary>
        /// The type box is enabled only for module ids 1, 3 and 50, and only when ControlStatus is
        /// null (single-record, new or copy). During a multi edit those modules leave the box as it
        /// is. Any other module, no module or a Null id disables it.
        /// </summary>
        private void EnableDisableTypeEditBox(Module selectedModule)
        {
            if (selectedModule != null && !selectedModule.Module_id.IsNull)
            {
                if (selectedModule.Module_id.Value == 1 ||
                    selectedModule.Module_id.Value == 3 ||
                    selectedModule.Module_id.Value == 50)
                {
                    if (ufEditor.ControlStatus == null)
                    {
                        ufEditor.TypeBoxEnabled = true;
                    }
                }
                else
                {
                    ufEditor.TypeBoxEnabled = false;
                }
            }
            else
            {
                ufEditor.TypeBoxEnabled = false;
            }

        }


        /// <summary>
        /// Loads all user field profiles. This is the source for the grid in AddPages and
        /// RefreshData.
        /// </summary>
        private IExtBindingList GetUserFields()
        {
            using (TraceUtil.TraceMethod())
            {
                DataFactory df = new DataFactory();
                df.CreateDummyItem = false;

                IExtBindingList userFields;

                userFields = df.GetItems(userFieldProfileTemplate, true);

                return userFields;
            }

        }

        /// <summary>
        /// Starts a new profile. When invoked from a grid group, each grouped column value is
        /// copied onto the new item by property name. Three group keys also need their id property
        /// resolved from display text, because the grouped column holds a name rather than the id.
        /// </summary>
        private void NewField(object sender, NewEventArgs e)
        {
            using (TraceUtil.TraceMethod())
            {
                DataFactory df = new DataFactory();

                UserFieldProfile item = (UserFieldProfile)df.CreateItem(AdminTemplates.GetUserFieldProfileTemplate());

                if (page.SelectedNewGroups != null)
                {
                    ReflectionService rs = new ReflectionService(item);

                    foreach (DictionaryEntry de in page.SelectedNewGroups)
                    {
                        object value = de.Value;

                        // Plain strings are wrapped in NullableString to match the profile's
                        // property types; other values pass through unchanged.
                        if (de.Value is string)
                        {
                            value = new NullableString((string)de.Value);
                        }

                        rs.SetValue((string)de.Key, value);

                        //edit the module_id an module name to match what's selected in the grouping list
                        if ((string)de.Key == "ModuleName")
                        {
                            rs.SetValue("Module_ID", GetModuleID((string)de.Value));
                            // Stored so that RefreshRegisteredTabsList limits the editor's tabs to
                            // this module while the dialog is open.
                            newFieldModule_id = (int)GetModuleID((string)de.Value);
                        }
                        else if ((string)de.Key == "TabNameAndID")
                        {
                            // Group text has the form "Caption (Description) -id", for example
                            // "Main (General) -12". Both the id and the caption are found by
                            // rebuilding that string for each tab.
                            rs.SetValue("Tab_ID", GetTabIDFromTabNameAndID((string)de.Value));
                            rs.SetValue("TabName", GetTabNameFromTabNameAndID((string)de.Value));
                        }
                        else if ((string)de.Key == "LookupCodeCategoryName")
                        {
                            rs.SetValue("LookupCategory", GetLookupCatID((string)de.Value));
                        }
                    }
                }

                InvokeDetailsForm(item, null, 1, ZenvitiaEditType.New);
            }
        }

        /// <summary>
        /// Edits the selected rows. One row is edited directly. For several rows, a blank profile
        /// carrying only the values they all share is edited, and match is passed to the editor as
        /// ControlStatus. That non-null ControlStatus is what sends SaveField down its multi-record
        /// path.
        /// </summary>
        private void EditField(object sender, EditEventArgs e)
        {
            using (TraceUtil.TraceMethod())
            {
                object[] items = page.SelectedItems;
                if (items == null || items.Length == 0)
                {
                    e.Status = "You must select record(s) to edit";
                    e.Cancel = true;
                    return;
                }

                Hashtable lookUp = new Hashtable();

                //
                //Get the selected records as a reflection object
                //
                ReflectionService rs = new ReflectionService((UserFieldProfile)items[0]);

                CompareSelectedRecords(items, lookUp, rs);

                //if only 1 item selected return that item from the UI object
                //otherwise build a dummy item out of what all selected
                //records have in common
                //
                UserFieldProfile ufp = null;
                if (items.Length > 1)
                {
                    ufp = CreateAndPopulateUserFieldObject(lookUp, rs);
                }
                else
                {
                    ufp = (UserFieldProfile)items[0];
                }

                InvokeDetailsForm(ufp, items.Length > 1 ? match : null, items.Length, ZenvitiaEditType.Edit);
            }
        }

        /// <summary>
        /// Saves the edited profile. The single path runs when at most one row is selected or when
        /// ControlStatus is null. New and copy dialogs pass null, so they always save one item even
        /// if several grid rows are selected.
        /// </summary>
        private void SaveField(object sender, SaveEventArgs e)
        {
            using (TraceUtil.TraceMethod())
            {
                object o = e.Data;
                if (o is UserFieldProfile)
                {
                    UserFieldProfile ufp = (UserFieldProfile)o;

                    int successCount = 0;
                    int selectedCount = 0;
                    if (page.SelectedItems != null)
                    {
                        selectedCount = page.SelectedItems.Length;
                    }

                    // The entity category must be resolved first; for module id 3 failure cancels
                    // the whole save.
                    if (!PopulateEcounselEntityCat(ref ufp))
                    {
                        e.Cancel = true;
                        e.Status = "Save failed";
                        return;
                    }

                    DataFactory df = new DataFactory();

                    // Type placeholders are cleared before every write, on both paths.
                    if (selectedCount <= 1 || ufEditor.ControlStatus == null)
                    {
                        ResetType(ufp);

                        df.UpdateItem(AdminTemplates.GetUserFieldProfileTemplate(), ufp);
                        successCount++;
                        e.Status = "Successfully updated " + successCount + " of " + selectedCount + " records";
                        e.Cancel = false;
                    }
                    else
                    {
                        //multiple records selected
                        string message = null;
                        message = "You are about to update " + page.SelectedItems.Length + " records.  Are you sure you would like to proceed?";
                        if (!DoYesNoDialog(message))
                        {
                            e.Cancel = true;
                            e.Status = "Mass edit canceled";
                            return;
                        }

                        // ufp here is the blank shared-values profile built in EditField, not a
                        // grid row.
                        UserFieldProfile savedAUserField = ufp;

                        foreach (UserFieldProfile tempUfp in page.SelectedItems)
                        {
                            UpdateEditedFields(tempUfp, savedAUserField);
                            ResetType(tempUfp);
                            df.UpdateItem(AdminTemplates.GetUserFieldProfileTemplate(), tempUfp);
                            successCount++;
                        }

                        // Marks the blank profile unchanged once its values have been pushed onto
                        // the real records; the session is then flagged as having changed data.
                        savedAUserField.AcceptChanges();
                        e.Status = "Successfully updated " + successCount + " of " + selectedCount + " records";
                        e.Cancel = false;
                        SessionState.GetInstance().SessionDataChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// The "&lt;&lt;All …&gt;&gt;" type entries are stored as an empty type code; any other
        /// value, including null Type_Cd text, is left alone.
        /// </summary>
        private void ResetType(UserFieldProfile ufp)
        {

            if (ufp == null)
            {
                return;
            }

            if (ufp.Type_Cd == "<<All>>" ||
                ufp.Type_Cd == "<<All Matter Types>>" ||
                ufp.Type_Cd == "<<All Entity Types>>" ||
                ufp.Type_Cd == "<<All Invoice Types>>" ||
                ufp.Type_Cd == "<<All People Types>>")
            {
                ufp.Type_Cd = "";
            }
        }

        /// <summary>
        /// Only applies when the item's Module_ID equals 3, the entity module; every other item passes
        /// through untouched. The category comes from where the chosen type sits in the editor's
        /// list compared with the Company and Court header rows. For example, with Company at 1,
        /// Court at 6 and the chosen type at 8, the type lies past Court, so it is a court type.
        /// </summary>
        private bool PopulateEcounselEntityCat(ref UserFieldProfile ufp)
        {
            if (ufp.Module_ID != 3)
            {
                return true;
            }

            int courtHeaderPosition = ufEditor.CourtHeaderPosition;
            int companyHeaderPosition = ufEditor.CompanyHeaderPosition;
            int selectedTypeCodePosition = ufEditor.SelectedTypeCodePosition;

            // Either header missing (-1) means the positions can't be compared, so the user is
            // told and the save stops.
            if (courtHeaderPosition == -1 || companyHeaderPosition == -1)
            {
                ZenvitiaMessageBox.ShowDialog("Could not determine type category in from the User Field Editor", MessageBoxButtons.OK);
                return false;
            }

            if (courtHeaderPosition > companyHeaderPosition)
            {
                //court at the end
                if (selectedTypeCodePosition > courtHeaderPosition)
                {
                    //it's a court
                    ufp.EcounselEntityCategory = "- Court -";
                }
                else
                {
                    //it's a company
                    ufp.EcounselEntityCategory = "- Company -";
                }
            }
            else
            {
                if (selectedTypeCodePosition > companyHeaderPosition)
                {
                    //it's a company
                    ufp.EcounselEntityCategory = "- Company -";
                }
                else
                {
                    //it's a court
                    ufp.EcounselEntityCategory = "- Court -";
                }
            }

            return true;
        }

        /// <summary>
        /// Joins group captions from the given row up to the root, dropping each caption's text
        /// from "[" onward. Child "Tabs [3]" under "Admin [5]" gives "::Tabs::Admin". Each caption
        /// must contain "[".
        /// </summary>
        private string BuildUniqueCaption(GridEXRow currRow)
        {
            string uniqueCaption = "";
            string groupCaptionText = "";
            GridEXRow temp = currRow;
            while (temp != null)
            {
                groupCaptionText = temp.GroupCaption;
                groupCaptionText = groupCaptionText.Substring(0, groupCaptionText.IndexOf("[")).Trim();

                uniqueCaption = uniqueCaption + "::" + groupCaptionText;
                temp = temp.Parent;
            }

            return uniqueCaption;
        }

        /// <summary>
        /// Deletes the selected profiles after confirmation. It asks again for each profile that
        /// still has user fields. Declining part way stops the loop, keeps earlier deletions and
        /// refreshes only if at least one was deleted.
        /// </summary>
        private void DeleteField(object sender, DeleteEventArgs e)
        {
            using (TraceUtil.TraceMethod())
            {
                IList ufips = page.SelectedItems;


                // The parent group's caption path is captured before deletion so that, after
                // RefreshData rebuilds the grid, FindGroup can return to the same group.
                GridEXRow highlitedRow = page.HighlightedRow;
                GridEXRow parent = null;
                string uniqueCaption = "";
                if (highlitedRow != null)
                {
                    parent = highlitedRow.Parent;
                    if (parent != null)
                    {
                        uniqueCaption = page.BuildUniqueCaption(parent);
                    }

                }

                int successCount = 0;
                // A null selection counts as zero records.
                int selectedCount = ufips == null ? 0 : ufips.Count;

                if (ufips == null || ufips.Count < 1)
                {
                    e.Cancel = true;
                    e.Status = "You must select record(s) to delete";
                    return;
                }

                string message = null;
                message = "You are about to delete " + selectedCount + " user field profile(s).  Are you sure you would like to proceed?";
                if (!DoYesNoDialog(message))
                {
                    e.Cancel = true;
                    e.Status = "Delete canceled";
                    return;
                }

                DataFactory df = new DataFactory();
                foreach (UserFieldProfile ufp in ufips)
                {
                    //check the number of user fields for this profile
                    int userFieldCnt = GetUserFieldCount(ufp.UserFieldProfile_id);
                    // The count comes from a server call per profile, so a profile with zero user
                    // fields is deleted without a second prompt.
                    if (userFieldCnt > 0)
                    {
                        //prompt the user that this profile has user fields that will be deleted
                        message = "You are also deleting " + userFieldCnt.ToString() +
                                " user field(s) that are of type '" + ufp.Description.ToString() +
                                "' user field profile.  Are you sure you would like to proceed?";
                        if (!DoYesNoDialog(message))
                        {
                            e.Cancel = true;
                            e.Status = "Delete canceled with " +
                                successCount.ToString() + " of " +
                                selectedCount.ToString() + " deleted";

                            if (successCount > 0)
                            {
                                RefreshData();
                            }

                            return;
                        }
                    }

                    df.DeleteItem(AdminTemplates.GetUserFieldProfileTemplate(), ufp.UserFieldProfile_id.ToString());
                    successCount++;
                }

                e.Status = "Deleted " + successCount + " of " + selectedCount + " profile(s)";
                RefreshData();
                page.FindGroup(uniqueCaption);
            }

        }

        /// <summary>
        /// Copies exactly one profile. Its id is cleared for the dialog so the form treats it as a
        /// new record. If the id is still Null when the dialog returns, the original id is put back
        /// so the grid row keeps its key.
        /// </summary>
        private void CopyField(object sender, CopyEventArgs e)
        {
            using (TraceUtil.TraceMethod())
            {
                IList ufps = page.SelectedItems;
                if (ufps == null || ufps.Count != 1)
                {
                    e.Cancel = true;
                    e.Status = "You must select exactly one record to copy";
                    return;
                }

                UserFieldProfile ufp = (UserFieldProfile)ufps[0];

                NullableInt32 originalId = ufp.UserFieldProfile_id;
                ufp.UserFieldProfile_id = NullableInt32.Null;

                InvokeDetailsForm(ufp, null, 1, ZenvitiaEditType.Copy);

                if (ufp.UserFieldProfile_id.IsNull)
                {
                    ufp.UserFieldProfile_id = originalId;
                }
            }
        }

        /// <summary>
        /// prepares the popup details form for viewing all of the input parameters
        /// </summary>
        private void InvokeDetailsForm(UserFieldProfile userField,
                                        Hashtable controlStatus, int recCount,
                                        ZenvitiaEditType editType)
        {
            using (TraceUtil.TraceMethod())
            {
                // The breadcrumb uses the description, or "New Field" when it is Null.
                UIObject.GetInstance().BreadCrumbTrail = "User Field » " +
                                                            (userField.Description.IsNull ? "New Field" : userField.Description.Value);
                DetailsForm form = new DetailsForm();

                form.Text = "User Field Information";

                // Event handlers go on the new editor before its lists are loaded, so later
                // module, tab and type changes call back into this manager.
                ufEditor = new UserFieldEditor();
                ufEditor.ControlStatus = controlStatus;
                ufEditor.Data = userField;
                ufEditor.OnSave += new EventHandler<SaveEventArgs>(SaveField);
                ufEditor.ModuleSelected += new EventHandler(ufEditor_ModuleSelected);
                ufEditor.TabSelected += new EventHandler(ufEditor_TabSelected);
                ufEditor.TypeSelected += new EventHandler(ufEditor_TypeSelected);

                form.AddTab(ufEditor);

                // The lists are filled after the editor is added to the form. The tab and type
                // lists are only filled later, when a module is selected.
                ufEditor.RegisteredModules = RefreshRegisteredModulesList();
                ufEditor.RegisteredDataTypes = RefreshRegisteredDataTypesList();
                ufEditor.RegisteredLookupCategories = RefreshRegisteredLookupCategoryList();

                if (recCount > 1)
                {
                    ufEditor.IsMultiEdit = true;
                    ufEditor.MessageText = "You are editing " + recCount + " records";
                    ufEditor.MessageVisible = true;
                }
                else
                {
                    ufEditor.IsMultiEdit = false;
                    ufEditor.MessageVisible = false;
                }

                // The profile id is read before RefreshData replaces the grid list, and is then
                // used to reselect the saved row.
                if (form.ShowDialog() == DialogResult.OK)
                {
                     
                    GridEXRow highlitedRow = page.HighlightedRow;

                    // find unique id
                    NullableInt32 userFieldProfile_id = userField.UserFieldProfile_id;


                    RefreshData();
                    page.Find(userFieldProfile_id);

                }
            }
        }

        /// <summary>
        /// Asks the admin servlet how many user fields belong to the profile. A missing COUNT.ROW
        /// value gives 0; a non-numeric value makes int.Parse throw.
        /// </summary>
        private int GetUserFieldCount
                        (NullableInt32 userFieldProfile_id)
        {
            ServerLogicExecutor sle = new ServerLogicExecutor();

            sle.ServerSideObject = "com.norlania.servlets.AdminServlet";
            sle.ServerCommand = "userfieldprofileuserfieldscount";
            sle.AddServerParam("userfieldprofile_id", userFieldProfile_id.ToString());

            sle.Execute();

            XmlTraverser parser = new XmlTraverser(sle.ResponseAsXmlDocument());

            string total = parser.GetSimpleStringValue("COUNT.ROW");
            int count = 0;
            if (total != null)
            {
                count = int.Parse(total);
            }

            return count;
        }

        /// <summary>
        /// Matches by exact name against a fresh module list. No match returns -1, and so does "",
        /// which matches the blank entry whose id is -1.
        /// </summary>
        private NullableInt32 GetModuleID(string modName)
        {
            foreach (Module m in RefreshRegisteredModulesList())
            {
                if (m.Name == modName)
                {
                    return m.Module_id;
                }
            }

            return -1;
        }


        private NullableInt32 GetTabID(string tabName)
        {
            foreach (Tab t in RefreshRegisteredTabsList())
            {
                if (t.Caption == tabName)
                {
                    return t.Tab_id;
                }
            }

            return -1;
        }

        /// <summary>
        /// Scans a fresh tab list for the one whose rebuilt "Caption (Description) -id" text equals
        /// the input; -1 if none does.
        /// </summary>
        private NullableInt32 GetTabIDFromTabNameAndID(string tabNameAndID)
        {
            string temp;
            foreach (Tab t in RefreshRegisteredTabsList())
            {
                temp = t.Caption.ToString() + " (" +
                    t.Description.ToString() + ") -" +
                    t.Tab_id.ToString();

                if (temp == tabNameAndID)
                {
                    return t.Tab_id;
                }
            }

            return -1;
        }

        /// <summary>
        /// Same scan as GetTabIDFromTabNameAndID, but returns the caption, or "" when nothing
        /// matches.
        /// </summary>
        private NullableString GetTabNameFromTabNameAndID(string tabNameAndID)
        {
            string temp;
            foreach (Tab t in RefreshRegisteredTabsList())
            {
                temp = t.Caption.ToString() + " (" +
                    t.Description.ToString() + ") -" +
                    t.Tab_id.ToString();

                if (temp == tabNameAndID)
                {
                    return t.Caption;
                }
            }

            return "";
        }

        private NullableInt32 GetLookupCatID(string lookupCatName)
        {
            foreach (LookupCodeCategory c in RefreshRegisteredLookupCategoryList())
            {
                if (c.CategoryName == lookupCatName)
                {
                    return c.LookupCodeCategory_ID;
                }
            }

            return -1;
        }


        #region SMModuleManager Members

        /// <summary>
        /// Builds the page, subscribes every grid event this manager handles, and loads the first
        /// profile list. Everything else depends on page, so this must come first.
        /// </summary>
        protected override void AddPages()
        {
            using (TraceUtil.TraceMethod())
            {

                page = new UserFieldMainDocklet();
                page.OnNew += new EventHandler<NewEventArgs>(NewField);
                page.OnCopy += new EventHandler<CopyEventArgs>(CopyField);
                page.OnDelete += new EventHandler<DeleteEventArgs>(DeleteField);
                page.OnConfigure += new EventHandler<DataItemEventArgs>(page_OnCustomize);
                page.OnGridGroupingChanged += new GroupsChangedEventHandler(page_OnGridGroupingChanged);
                page.OnGroupContextClickNew += new EventHandler(page_OnGroupContextClickNew);
                page.OnGroupContextClickSelectHere += new EventHandler(page_OnGroupContextClickSelectHere);
                page.OnHeaderContextClickColorCode += new EventHandler(page_OnHeaderContextClickColorCode);
                page.OnHeaderContextClickCollapseAll += new EventHandler(page_OnHeaderContextClickCollapseAll);
                page.OnHeaderContextClickExpandAll += new EventHandler(page_OnHeaderContextClickExpandAll);
                page.OnHeaderContextClickFieldChooser += new EventHandler(page_OnHeaderContextClickFieldChooser);
                page.OnHeaderContextClickInvertSelection += new EventHandler(page_OnHeaderContextClickInvertSelection);
                page.OnHeaderContextClickDefaultGroups += new EventHandler(page_OnHeaderContextClickDefaultGroups);
                page.OnHeaderContextClickHideGroupingBox += new EventHandler(page_OnHeaderContextClickHideGroupingBox);
                page.OnHeaderContextClickHideFilterRow += new EventHandler(page_OnHeaderContextClickHideFilterRow);
                page.OnHeaderContextClickRemoveGroups += new EventHandler(page_OnHeaderContextClickRemoveGroups);
                page.OnHeaderContextClickSuspendGroups += new EventHandler(page_OnHeaderContextClickSuspendGroups);
                page.OnHeaderContextClickSortBySelection += new EventHandler(page_OnHeaderContextClickSortBySelection);
                page.OnHeaderContextClickSelectAll += new EventHandler(page_OnHeaderContextClickSelectAll);
                
                page.OnEditSelectedItems += new EventHandler<EditEventArgs>(EditField);

                userFieldProfileList = GetUserFields();
                page.UserFieldList = userFieldProfileList;

                mainDocklet.AddPage(page);
            }
        }

        /// <summary>
        /// Reloads profiles while keeping the user's grouping and layout. The layout is saved into
        /// a temporary stream only if the old list had rows, then reloaded from position 0. An
        /// empty old list just redraws the grid.
        /// </summary>
        private void RefreshData()
        {
            bool hasNoData = userFieldProfileList.Count == 0;

            //store off group settings
            MemoryStream m = new MemoryStream();

            if (!hasNoData)
            {
                page.SaveGridProperties(ref m);
            }

            userFieldProfileList = GetUserFields();
            page.UserFieldList = userFieldProfileList;


            if (!hasNoData)
            {
                //restore group settings
                m.Position = 0;
                page.LoadGridProperties(m);
            }
            else
            {
                page.RefreshGrid();
            }

            m.Close();
        }

        #endregion

        #region User control event handlers

        /// <summary>
        /// Copies each property whose match entry is true from the edited shared-values profile
        /// onto one selected record; properties marked false keep each record's own value.
        /// </summary>
        private void UpdateEditedFields(UserFieldProfile save,
                                        UserFieldProfile edited)
        {
            ReflectionService editedReflectionUfp = new ReflectionService(edited);
            ReflectionService saveReflectionUfp = new ReflectionService(save);

            foreach (DictionaryEntry de in match)
            {
                if ((bool)de.Value == true)
                {
                    saveReflectionUfp.SetValue(de.Key.ToString(), editedReflectionUfp.GetValue(de.Key.ToString()));
                }
            }
        }

        /// <summary>
        /// A module change refreshes tabs first, then types (which also sets whether the type box
        /// is enabled), then data types, so each list follows the new module.
        /// </summary>
        private void ModuleSelectedChanged()
        {
            //refresh registered tabs based on selected module
            ufEditor.RegisteredTabs = RefreshRegisteredTabsList();
            ufEditor.RegisteredTypes = RefreshRegisteredTypesList();
            ufEditor.RegisteredDataTypes = RefreshRegisteredDataTypesList();

        }

        /// <summary>
        /// Choosing the "[New Tab...]" entry opens the tab creator for the selected module's
        /// program. The tab list is then reloaded and the new tab selected.
        /// </summary>
        private void TabSelectedChanged()
        {
            if (ufEditor.SelectedTab != null &&
                ufEditor.SelectedTab.Caption == "[New Tab...]")
            {
                Tab tabTemp = new Tab();

                TabManager tabMgr = new TabManager(ufEditor.SelectedModule.Program, ufEditor.SelectedModule);
                Tab newTab = tabMgr.NewTab(null);

                ufEditor.RegisteredTabs = RefreshRegisteredTabsList();
                ufEditor.SelectedTab = newTab;

            }

        }

        /// <summary>
        /// The "- Company -" and "- Court -" header rows can't be chosen; picking either moves the
        /// selection back to position 0, the blank entry.
        /// </summary>
        private void TypeSelectedChanged()
        {
            if (ufEditor.SelectedTypeCodePosition == ufEditor.CompanyHeaderPosition ||
                ufEditor.SelectedTypeCodePosition == ufEditor.CourtHeaderPosition)
            {
                ufEditor.SelectedTypeCodePosition = 0;
            }
        }

        /// <summary>
        /// Customizing requires exactly one selected profile. More than one, or none, shows an
        /// error and returns.
        /// </summary>
        private void CustomizeField(DataItemEventArgs e)
        {
            if (page.SelectedItems != null && page.SelectedItems.Length > 1)
            {
                string message = "You may only customize one user field profile at a time.  Please change your selection to one user field profile.";
                ZenvitiaMessageBox.ShowDialog(message, "Error", MessageBoxButtons.OK);

                return;
            }
            else if (page.SelectedItems == null || page.SelectedItems.Length == 0)
            {
                string message = "Please select a user field profile to customize.";
                ZenvitiaMessageBox.ShowDialog(message, "Error", MessageBoxButtons.OK);

                return;
            }

            SingleColumnConfigManager.ConfigureAdhocField((UserFieldProfile)e.DataItem);
        }

        /// <summary>
        /// Any grouping change closes the stream that holds the layout saved by suspend.
        /// </summary>
        private void GroupingChanged(GroupsChangedEventArgs e)
        {
            msSaveGroups.Close();
        }

        /// <summary>
        /// The page flag is updated in step with the box, so the next click toggles the other way.
        /// </summary>
        private void HideGroupingBoxClicked(System.EventArgs e)
        {
            if (page.IsGroupingBoxHidden)
            {
                page.ShowGroupingBox();
                page.IsGroupingBoxHidden = false;
            }
            else
            {
                page.HideGroupingBox();
                page.IsGroupingBoxHidden = true;
            }
            
        }

        private void HideFilterRowClicked(System.EventArgs e)
        {
            if(page.IsFilterRowHidden)
            {
                page.ShowFilterRow();
                page.IsFilterRowHidden = false;
            }
            else
            {
                page.HideFilterRow();
                page.IsFilterRowHidden = true;
            }
        }


        /// <summary>
        /// Runs NewField with the clicked group's values. The modal dialog has closed by the time
        /// it returns, so the group values and module override are cleared for the next new field.
        /// </summary>
        private void GroupContextNew()
        {
            NewEventArgs e = new NewEventArgs();
            NewField(this, e);

            page.SelectedNewGroups.Clear();
            newFieldModule_id = -1;
        }
             
        private void GroupContextSelectHere()
        {
            SelectChildRows(page.HighlightedRow);
        }

        /// <summary>
        /// Depth-first: each group header is expanded, its children selected, and any child group
        /// headers are walked the same way. A record row passed in selects nothing.
        /// </summary>
        private void SelectChildRows(GridEXRow row)
        {
            if (row.RowType == Janus.Windows.GridEX.RowType.GroupHeader)
            {
                row.Expanded = true;
                GridEXRow[] childRows = row.GetChildRows();
                foreach(GridEXRow r in childRows)
                {
                    page.SelectRow(r);
                    SelectChildRows(r);
                }
            }
        }
         
        /// <summary>
        /// Toggles color coding and redraws the grid so the change appears.
        /// </summary>
        private void HeaderContextColorCode()
        {
            if (page.IsColorCoded)
            {
                page.IsColorCoded = false;
            }
            else
            {
                page.IsColorCoded = true;
            }

            page.RefreshGrid();
        }

        private void HeaderContextFieldChooser()
        {
            chooser = page.ShowFieldChooser();
            chooser.Visible = false;
            chooser.ShowDialog();
        }

        private void HeaderContextCollapseAll()
        {
            page.CollapseAllGroups();
        }

        private void HeaderContextExpandAll()
        {
            page.ExpandAllGroups();
        }

        /// <summary>
        /// Unselected positions are read before the selection is cleared; reading them afterwards
        /// would return every row.
        /// </summary>
        private void HeaderContextInvertSelection()
        {
            ArrayList alTemp = page.UnselectedRowPositions;
            page.ClearGridSelection();

            foreach (int j in alTemp)
            {
                page.SelectRow(j); //Invert Select can only mark rows as selected
            }
        }

        /// <summary>
        /// Default grouping ends any suspension, so the flag is cleared with it.
        /// </summary>
        private void HeaderContextDefaultGroups()
        {
            page.DoDefaultGrouping();
            page.IsGroupSuspended = false;
            
        }

        private void HeaderContextRemoveGroups()
        {
            page.DoRemoveGrouping();            
        }

        /// <summary>
        /// Toggles suspension. Suspending saves the layout into msSaveGroups, removes grouping and
        /// hides the box, and only when the grid is grouped. Resuming reloads that saved layout
        /// from the start and shows the box again.
        /// </summary>
        private void HeaderContextSuspendGroups()
        {
            if (page.IsGroupSuspended)
            {
                try
                {

                    msSaveGroups.Position = 0;
                    page.LoadGridProperties(msSaveGroups);
                    msSaveGroups.Close();

                    page.ShowGroupingBox();
                    page.IsGroupSuspended = false;
                }
                catch (IOException ioe)
                {
                    throw ioe;
                }

            }
            else
            {
                if (page.IsGrouped)
                {
                    try
                    {
                        msSaveGroups = new MemoryStream();
                        page.SaveGridProperties(ref msSaveGroups);

                        page.DoRemoveGrouping();
                        page.HideGroupingBox();

                        page.IsGroupSuspended = true;
                        page.IsGroupingBoxHidden = true;
                    }
                    catch (IOException ioe)
                    {
                        throw ioe;
                    }
                }
            }
        }

        private void HeaderContextSortBySelection(System.EventArgs e)
        {
            // Sorts descending on the "Edit" column after clearing any existing sort keys.
            GridEXSortKey sortKey = new GridEXSortKey(page.GetColumn("Edit"), Janus.Windows.GridEX.SortOrder.Descending);
            page.ClearSortKeys();
            page.AddSortKey(sortKey);
        }

        private void HeaderContextSelectAll(System.EventArgs e)
        {
            foreach (GridEXRow row in page.Rows)
            {
                page.SelectRow(row);
            }
        }

       
        /// <summary>
        /// Closes the field chooser if one was opened by HeaderContextFieldChooser.
        /// </summary>
        private void DockletClose()
        {
            if (chooser != null)
            {
                chooser.Close();
            }
        }
               
        /// <summary>
        /// Resets lookUp and match, then takes the first record's value for every UI property as
        /// the baseline with match true. Each later record sets match false for any property whose
        /// value isn't Equal. For example, Module_ID values 3, 3, 1 leave Module_ID false.
        /// </summary>
        private void CompareSelectedRecords(IList userFields,
                             Hashtable lookUp,
                             ReflectionService rs)
        {
            lookUp.Clear();
            match.Clear();

            foreach (string p in SuiteUtil.GetUserFieldProfileUIPropertiesList())
            {
                lookUp.Add(p, rs.GetValue(p));
                match.Add(p, true);
            }

            //now check each subsequent record against this list
            for (int i = 1; i < userFields.Count; i++)
            {
                foreach (string p in SuiteUtil.GetUserFieldProfileUIPropertiesList())
                {
                    rs = new ReflectionService((UserFieldProfile)userFields[i]);

                    //turn off match for each property that does not match
                    if (!rs.GetValue(p).Equals(lookUp[p]))
                    {
                        match[p] = false;
                    }
                }
            }

        }

        /// <summary>
        /// Builds a fresh profile and copies in only the properties still marked true in match. It
        /// then marks the item unchanged, so it starts clean in the editor.
        /// </summary>
        private UserFieldProfile CreateAndPopulateUserFieldObject(Hashtable lookUp, ReflectionService rs)
        {
            //create a dummy object
            DataFactory df = new DataFactory();

            UserFieldProfile ufp = (UserFieldProfile)df.CreateItem(userFieldProfileTemplate);

            rs = new ReflectionService(ufp);

            foreach (string p in SuiteUtil.GetUserFieldProfileUIPropertiesList())
            {
                //if the property value matches populate the dummy item with that property value
                if ((bool)match[p])
                {
                    rs.SetValue(p, lookUp[p]);
                }
            }

            ufp.AcceptChanges();

            return ufp;
        }

        #endregion


        /// <summary>
        /// Returns true only when the user answers Yes; closing the box any other way counts as No.
        /// </summary>
        private bool DoYesNoDialog(string message)
        {
            DialogResult dr = ZenvitiaMessageBox.ShowDialog(message, "Warning", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
