/*
 * Runs the admin screen for lookup categories and lookup codes. LookupManager handles the main
 * docklet page's events, opens detail dialogs for editing, and writes changes through DataFactory
 * with three data templates. Reads go through the nested Data class, which loads each list from
 * the server the first time it is read and keeps it until one of the six refresh events named by
 * the constants clears it. Refreshes therefore run in a fixed order: publish the event so Data
 * drops its cache, then call a Show method whose property reads reload the list and push it to the
 * page. Selecting a category reloads its codes and hierarchy tree, and selecting a code reloads
 * its child and parent code lists.
 */
namespace Caldalix.Suite.Admin.Lookup {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using NullableTypes;

	using Caldalix.UI;
	using Caldalix.Suite.Data;
	using Caldalix.Suite.Net;


	/// <summary>
	/// Links the page and the Data cache. The Event constants are names on the shared event
	/// service. Data subscribes to each one and clears the matching cached list when it is
	/// notified, so publishing one of them before a Show call is what makes that call fetch fresh
	/// rows.
	/// </summary>
	public class LookupManager : SMModuleManager {

		//events
		public const string EventRefreshCategories = "Event_Lookup_RefreshCategories";
		public const string EventRefreshCategoryHierarchy = "Event_Lookup_RefreshCategoryHierarchy";
		public const string EventRefreshCodes = "Event_Lookup_RefreshCodes";
		public const string EventRefreshChildCodes = "Event_Lookup_RefreshChildCodes";
		public const string EventRefreshParentCategoryName = "Event_Lookup_RefreshParentCategoryName";
		public const string EventRefreshParentCodes = "Event_Lookup_RefreshParentCodes";


		/// <summary>
		/// Holds the three data templates that every DataFactory call in this class uses for codes,
		/// categories and the link rows between parent and child codes. The static constructor
		/// fills them once, the first time this nested class is touched.
		/// </summary>
		private static class DataTemplates {
			public static readonly DataTemplate	LookupCode;
			public static readonly DataTemplate	LookupCodeCategory;
			public static readonly DataTemplate	LookupCodeSubCategory;

			static DataTemplates() {
				LookupCode					= AdminTemplates.GetLookupCodeTemplate();
				LookupCodeCategory			= AdminTemplates.GetLookupCodeCategoryTemplate();
				LookupCodeSubCategory		= AdminTemplates.GetLookupCodeSubCategoryTemplate();
			}
		}




		/// <summary>
		/// A placeholder category that is never saved. It is always put first in the sub-category
		/// list of the category editor, and LookupCodeCategoryEditor_CustomizeSubCategory finds it
		/// by reference to draw it in italics.
		/// </summary>
		private static readonly LookupCodeCategory noneSubCategory;

		/// <summary>
		/// The lazy cache of server lists. It is replaced in AddPages, so the cache always reads
		/// selection and search text from the editor it was built with.
		/// </summary>
		private LookupManager.Data data;
		/// <summary>
		/// Stays null until AddPages runs. The code paths reached through the public EditCode check
		/// it before touching the page.
		/// </summary>
		private LookupMainDocklet page;




		// initialize dummy non-model data
		static LookupManager() {
			// The placeholder is built from the category template so it has the same shape as real
			// categories in the combo list. Its name is set and AcceptChanges is called before
			// anything else can read it.
			DataFactory factory = new DataFactory();
			noneSubCategory = (LookupCodeCategory)factory.CreateItem(LookupManager.DataTemplates.LookupCodeCategory);
			noneSubCategory.CategoryName = (NullableString)"<None>";
			noneSubCategory.AcceptChanges();
		}




		/// <summary>
		/// Returns <code>true</code> if something was customized.
		/// </summary>
		private static bool CustomizeCode(LookupCode code, ZenvitiaCustomizeItemEventArgs e) {
			// Marks historical codes: it appends a suffix, adds italics to whatever style is
			// already set, and greys the text unless the row is selected, so a selected row keeps
			// the selection colour. Non-historical codes leave the event args untouched and return
			// false.
			if (code.BoolHistorical) {
				e.DisplayText += " [historical]";
				e.FontStyle = e.FontStyle | FontStyle.Italic;
				if (!e.Selected) {
					e.ForeColor = SystemColors.GrayText;
				}
				return true;
			}
			return false;
		}




		/// <summary>
		/// Create the lookup editor.
		/// </summary>
		public LookupManager(LookupModule module, IEditor editor)
		  : base(module) {

			// When the manager is used only through the public EditCode, the page is never built
			// and this Data reads selection and search text from the editor passed in here.
			data = new LookupManager.Data(editor);
		}


		/// <summary>
		/// Add pages to the main docklet.
		/// </summary>
		protected override void AddPages() {
			// The page must exist before the new Data is built, because Data keeps the page as its
			// editor and reads SelectedCategory, SelectedCode and SearchText from it on every
			// reload.
			this.page = new LookupMainDocklet();
			data = new LookupManager.Data(page);


			// Wires each page event to its handler. The page's DeleteCode event goes to
			// page_CustomDeleteCode, which adds a server usage check for some categories before
			// falling back to page_DeleteCode.
			page.AddCategory += new EventHandler(page_AddCategory);
			page.AddCode += new EventHandler(page_AddCode);
			page.CustomizeCategory += new EventHandler<ZenvitiaCustomizeItemEventArgs>(page_CustomizeCategory);
			page.CustomizeChildCode += new EventHandler<ZenvitiaCustomizeItemEventArgs>(page_CustomizeChildCode);
			page.CustomizeCode += new EventHandler<ZenvitiaCustomizeItemEventArgs>(page_CustomizeCode);
			page.CustomizeParentCode += new EventHandler<ZenvitiaCustomizeItemEventArgs>(page_CustomizeParentCode);
			page.DeleteCategory += new EventHandler<DeleteEventArgs>(page_DeleteCategory);
			page.DeleteCode += new EventHandler<DeleteEventArgs>(page_CustomDeleteCode);
			page.EditCategory += new EventHandler(page_EditCategory);
			page.EditChildCodes += new EventHandler(page_EditChildCodes);
			page.EditCode += new EventHandler(page_EditCode);
			page.HotAddCategory += new EventHandler(page_HotAddCategory);
			page.HotAddCode += new EventHandler(page_HotAddCode);
			page.RefreshCategories += new EventHandler(page_RefreshCategories);
			page.RefreshChildCodes += new EventHandler(page_RefreshChildCodes);
			page.RefreshCodes += new EventHandler(page_RefreshCodes);
			page.RefreshParentCodes += new EventHandler(page_RefreshParentCodes);
			page.Search += new EventHandler(page_Search);
			page.SelectedBrowserTreeNodeChanged += new EventHandler(page_SelectedBrowserTreeNodeChanged);
			page.SelectedCategoryChanged += new EventHandler(page_SelectedCategoryChanged);
			page.SelectedCodeChanged += new EventHandler(page_SelectedCodeChanged);

			// Fills the category list before the page is added, so the first category is already
			// selected when the page is shown.
			ShowCategories();

			mainDocklet.AddPage(page);
		}




		/// <summary>
		/// Use this to call in and edit the LookupCode outside of the lookup editor.
		/// </summary>
		/// <param name="codeCustomDescription">Example: "Attorney Type".  Can be <code>null</code>.</param>
		public DetailsForm EditCode(LookupCode code, string codeCustomDescription
		  , Boolean closeContainerAfterSave) {

			// Entry point for callers outside the lookup screen. It opens the code dialog on the
			// first tab, and the dialog's save handler persists the code and publishes
			// EventRefreshCodes. The optional description replaces "code" in the caption and
			// breadcrumb.
			return EditCode(code, false, codeCustomDescription, closeContainerAfterSave);
		}




		/// <summary>
		/// Adds a tree node showing the category name and stores the category in Tag, which
		/// FindTreeNodeBySubCategory_ID and page_SelectedBrowserTreeNodeChanged later cast back.
		/// Returns the node so the caller can attach the previous first child under it.
		/// </summary>
		private TreeNode AddCategoryTreeNode(TreeNodeCollection collection, LookupCodeCategory category) {
			TreeNode node = collection.Add(category.CategoryName.Value);
			node.Tag = category;
			if (page.SelectedCategory != null &&
			  category.LookupCodeCategory_ID != ((LookupCodeCategory)page.SelectedCategory).LookupCodeCategory_ID) {

				node.ForeColor = Color.Blue;
			}
			return node;
		}


		private void DeleteCategory() {
			LookupCodeCategory category = (LookupCodeCategory)page.SelectedCategory;
			DialogResult reply = ZenvitiaMessageBox.ShowDialog(
			  "Delete the lookup category “" + category.CategoryName.ToString() + "”?"
			  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
			if (reply != DialogResult.Yes) {
				return;
			}

			DataFactory factory = new DataFactory();
			factory.DeleteItem(LookupManager.DataTemplates.LookupCodeCategory, category.LookupCodeCategory_ID.Value.ToString());

			UIObject.GetInstance().EventService.Publish(EventRefreshCategories, EventArgs.Empty);

			SessionState.GetInstance().SessionDataChanged = true;
			this.ShowCategories();
		}




		/// <summary>
		/// Opens a modal dialog for a category. A null argument means a new category, made from the
		/// template. The dialog's save event goes to LookupCodeCategoryEditor_OnSave. The form is
		/// returned after the dialog closes.
		/// </summary>
		private DetailsForm EditCategory(LookupCodeCategory category) {
			if (category == null) {
				DataFactory factory = new DataFactory();
				category = (LookupCodeCategory)factory.CreateItem(LookupManager.DataTemplates.LookupCodeCategory);
			}

			UIObject.GetInstance().BreadCrumbTrail = "Lookup Codes » Categories » ";

			// A null CategoryName is taken to mean the category is new. The breadcrumb gets "New
			// category" and the caption gets a generic title; otherwise both use the name.
			string caption = null;
			if (category.CategoryName.IsNull) {
				UIObject.GetInstance().BreadCrumbTrail += "New category";
				caption = "Lookup Category";
			} else {
				UIObject.GetInstance().BreadCrumbTrail += category.CategoryName.Value;
				caption = category.CategoryName.Value;
			}

			DetailsForm form = new DetailsForm();
			form.Text = caption;

			LookupCodeCategoryEditor categoryEditor = new LookupCodeCategoryEditor();
			categoryEditor.SubCategoriesDisplayMember = "CategoryName";
			categoryEditor.SubCategoriesValueMember = "LookupCodeCategory_ID";
			// The sub-category choices start with the placeholder. A new category may pick any
			// category. An existing category may not pick one that already appears in the loaded
			// CategoryHierarchy, except its current sub-category, which must stay in the list so
			// the editor can show the present value.
			ArrayList subCategories = new ArrayList();
			subCategories.Add(noneSubCategory);
			if (category.CategoryName.IsNull) {
				subCategories.AddRange(this.data.Categories);
			} else {
				foreach (LookupCodeCategory subCategory in data.Categories) {
					if (subCategory.LookupCodeCategory_ID
					  == category.SubCategory_ID) {

						subCategories.Add(subCategory);
						continue;
					}
					Boolean found = false;
					// Linear scan by ID. CategoryHierarchy is loaded for the page's selected
					// category, which page_EditCategory passes in here as the category being
					// edited.
					foreach (LookupCodeCategory hierarchyCategory in data.CategoryHierarchy) {
						if (subCategory.LookupCodeCategory_ID
						  == hierarchyCategory.LookupCodeCategory_ID) {

							found = true;
							break;
						}
					}
					if (!found) {
						subCategories.Add(subCategory);
					}
				}
			}
			categoryEditor.SubCategories = subCategories;

			categoryEditor.Data = category;

			categoryEditor.CustomizeSubCategory +=
			  new EventHandler<ZenvitiaCustomizeItemEventArgs>(LookupCodeCategoryEditor_CustomizeSubCategory);

			categoryEditor.OnSave += new EventHandler<SaveEventArgs>(LookupCodeCategoryEditor_OnSave);

			form.AddTab(categoryEditor);
			form.ShowDialog();

			return form;
		}




		/// <summary>
		/// Opens a modal dialog for a code. A null code is created in the page's selected category
		/// and marked unchanged with AcceptChanges before editing starts. The code tab always comes
		/// first. A child code tab is added only when the page exists, the code has a name, the
		/// selected category has a sub-category and child codes were found for it.
		/// </summary>
		private DetailsForm EditCode(LookupCode code, Boolean focusOnChildCodes
		  , string codeCustomDescription, Boolean closeEditorAfterSave) {
			if (code == null) {
				DataFactory factory = new DataFactory();
				code = (LookupCode)factory.CreateItem(LookupManager.DataTemplates.LookupCode);
				code.LookupCodeCategory_ID = ((LookupCodeCategory)page.SelectedCategory).LookupCodeCategory_ID;
				code.AcceptChanges();
			}

			// Starts the breadcrumb from the trail bookmarked for this code. An empty trail falls
			// back to the lookup root. Example: an unbookmarked code "Open" in category "Status"
			// gives "Lookup Codes » Status » Open".
			UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(code);
			if (ZenvitiaUtil.EmptyStringToNull(UIObject.GetInstance().BreadCrumbTrail) == null) {
				UIObject.GetInstance().BreadCrumbTrail = "Lookup Codes » ";
			}

			string caption = null;
			if (code.CodeName.IsNull) {
				if (codeCustomDescription == null) {
					UIObject.GetInstance().BreadCrumbTrail += "New code";
					caption = "Lookup Code";
				} else {
					UIObject.GetInstance().BreadCrumbTrail +=
					  "New " + codeCustomDescription;
					caption = codeCustomDescription;
				}
			} else {
				// Looks up the code's category name in the cached category list. If no cached
				// category matches the code's category ID, the breadcrumb goes straight from the
				// root to the code name.
				if (!code.LookupCodeCategory_ID.IsNull) {
					foreach (LookupCodeCategory category in this.data.Categories) {
						if (category.LookupCodeCategory_ID.Equals(code.LookupCodeCategory_ID)) {
							UIObject.GetInstance().BreadCrumbTrail +=
							  category.CategoryName.Value + " » ";
							break;
						}
					}
				}
				UIObject.GetInstance().BreadCrumbTrail += code.CodeName.Value;
				caption = code.CodeName.Value;
			}

			DetailsForm form = new DetailsForm();
			form.Text = caption;

			AdminEditor codeEditor = new LookupCodeEditor();
			codeEditor.Data = code;
			codeEditor.OnSave += new EventHandler<SaveEventArgs>(LookupCodeEditor_OnSave);
			form.AddTab(codeEditor);

			// PrepareChildCodesEditor returns null when ChildCodes is null. Checking that
			// ChildCodes is not empty first means the tab added here is always non-null.
			if (page != null) {
				NullableInt32 subCategory_ID =
				  ((LookupCodeCategory)page.SelectedCategory).SubCategory_ID;
				if (!code.CodeName.IsNull && !subCategory_ID.IsNull
				  && !DataList.IsEmpty(this.data.ChildCodes)) {

					form.AddTab(PrepareChildCodesEditor(code, null, codeCustomDescription));
				}
			}

			// Index 1 is the child code tab. It is set before ShowDialog so the dialog opens on
			// that tab.
			if (focusOnChildCodes) {
				form.SelectedIndex = 1;
			}
			form.ShowDialog();

			return form;
		}




		/// <summary>
		/// Opens the code dialog with no custom description, on the first tab. The form is not
		/// closed by save.
		/// </summary>
		private DetailsForm EditCode(LookupCode code) {

			return EditCode(code, false, null, false);
		}




		/// <summary>
		/// Searches the whole browser tree for the node whose category names the given ID as its
		/// sub-category, that is, the node that should become the parent of that category.
		/// </summary>
		private TreeNode FindBrowserTreeNodeBySubCategory_ID(NullableInt32 subCategory_ID) {
			return FindTreeNodeBySubCategory_ID(page.BrowserTreeNodes, subCategory_ID);
		}




		/// <summary>
		/// Depth-first search. Each node is tested before its children, and the first match in tree
		/// order is returned, or null when no node matches. Every node's Tag must hold a
		/// LookupCodeCategory, or the cast throws.
		/// </summary>
		private TreeNode FindTreeNodeBySubCategory_ID(TreeNodeCollection treeNodes
		  , NullableInt32 subCategory_ID) {

			foreach (TreeNode node in treeNodes) {
				if (((LookupCodeCategory)node.Tag).SubCategory_ID
				  == subCategory_ID) {

					return node;
				}

				TreeNode found = FindTreeNodeBySubCategory_ID(node.Nodes, subCategory_ID);
				if (found != null) {
					return found;
				}
			}

			return null;
		}




		/// <summary>
		/// Creates a category from the page's quick-add text and saves it at once. After the save
		/// it reloads the categories and selects the new one by name. A ServerLogicException from
		/// the save or the reload is shown in the status bar instead of being thrown, and then the
		/// session flag is not set.
		/// </summary>
		private void HotAddCategory() {

			DataFactory factory = new DataFactory();
			LookupCodeCategory newCategory = (LookupCodeCategory)
			  factory.CreateItem(LookupManager.DataTemplates.LookupCodeCategory);
			newCategory.CategoryName = (NullableString)page.HotAddCategoryText;

			try {
				factory.UpdateItem(LookupManager.DataTemplates.LookupCodeCategory, newCategory);

				UIObject.GetInstance().EventService.Publish(EventRefreshCategories, EventArgs.Empty);

				this.ShowCategories();
				SelectCategoryByCategoryName(newCategory.CategoryName.Value);

				SessionState.GetInstance().SessionDataChanged = true;
			} catch (Caldalix.Suite.ServerLogicException x) {
				page.SetStatusText(x.Message, true);
			}
		}




		/// <summary>
		/// Works like HotAddCategory, but creates a code in the selected category from the
		/// quick-add text. It reloads the codes and selects the new code by name. Server errors go
		/// to the status bar.
		/// </summary>
		private void HotAddCode() {

			DataFactory factory = new DataFactory();
			LookupCode newCode = (LookupCode)factory.CreateItem(LookupManager.DataTemplates.LookupCode);
			newCode.LookupCodeCategory_ID = (NullableInt32)((LookupCodeCategory)page.SelectedCategory).LookupCodeCategory_ID.Value;
			newCode.CodeName = (NullableString)page.HotAddCodeText;

			try {
				factory.UpdateItem(LookupManager.DataTemplates.LookupCode, newCode);

				UIObject.GetInstance().EventService.Publish(EventRefreshCodes, EventArgs.Empty);

				this.ShowCodes();
				SelectCodeByCodeName(newCode.CodeName.Value);

				SessionState.GetInstance().SessionDataChanged = true;
			} catch (Caldalix.Suite.ServerLogicException x) {
				page.SetStatusText(x.Message, true);
			}
		}




		/// <summary>
		/// Styles the sub-category combo items. Only the placeholder row is drawn in italics, found
		/// by reference identity against the static instance.
		/// </summary>
		private void LookupCodeCategoryEditor_CustomizeSubCategory(
		  object sender, ZenvitiaCustomizeItemEventArgs e) {

			if (((LookupCodeCategoryEditor)sender).SubCategories[e.Index] == (object)noneSubCategory) {
				e.FontStyle = FontStyle.Italic;
			}
		}




		/// <summary>
		/// Saves the edited category, clears the category cache and reloads the list. It then
		/// selects the saved category by name, so the page stays on it rather than jumping to the
		/// first row that ShowCategories selects.
		/// </summary>
		private void LookupCodeCategoryEditor_OnSave(object sender, SaveEventArgs e) {

			LookupCodeCategory category = (LookupCodeCategory)e.Data;

			DataFactory factory = new DataFactory();
			factory.UpdateItem(LookupManager.DataTemplates.LookupCodeCategory, category);

			UIObject.GetInstance().EventService.Publish(EventRefreshCategories, EventArgs.Empty);

			this.ShowCategories();
			SelectCategoryByCategoryName(category.CategoryName.Value);

			SessionState.GetInstance().SessionDataChanged = true;
		}




		/// <summary>
		/// Saves the edited code and clears the code cache. The page is reloaded only when it
		/// exists, because this handler also serves dialogs opened through the public EditCode
		/// before AddPages has run.
		/// </summary>
		private void LookupCodeEditor_OnSave(object sender, SaveEventArgs e) {

			LookupCode code = (LookupCode)e.Data;

			DataFactory factory = new DataFactory();
			factory.UpdateItem(LookupManager.DataTemplates.LookupCode, code);

			UIObject.GetInstance().EventService.Publish(EventRefreshCodes, EventArgs.Empty);

			SessionState.GetInstance().SessionDataChanged = true;

			if (page != null) {
				this.ShowCodes();
				SelectCodeByCodeName(code.CodeName.Value);
			}
		}




		/// <summary>
		/// Syncs the link rows with the editor's checkboxes. For each offered code, a checked box
		/// creates a link if the matching cached link row is missing, and an unchecked box deletes
		/// the first matching link row, if any. Checked codes that are already linked and unchecked
		/// codes with no link cause no server call.
		/// </summary>
		private void LookupCodeSubcodesEditor_OnSave(object sender, SaveEventArgs e) {

			LookupCodeSubcodesEditor editor = (LookupCodeSubcodesEditor)sender;
			DataFactory factory = new DataFactory();

			foreach (LookupCode subcode in editor.AvailableSubcodes) {
				if (editor.GetSubcodeChecked(subcode)) {
					Boolean found = false;
					// In parent mode the offered code is the parent and the edited code is the
					// child. Child mode reverses the two IDs. Existing rows are matched on the
					// offered code's side only, because the cached link rows were loaded for the
					// selected code.
					if (editor.IsParentCodes) {
						foreach (LookupCodeSubCategory existing in this.data.ParentCodeSubCategories) {
							if (existing.ParentCode_ID == subcode.LookupCode_ID) {
								found = true;
								break;
							}
						}
						if (!found) {
							LookupCodeSubCategory added = (LookupCodeSubCategory)
							  factory.CreateItem(LookupManager.DataTemplates.LookupCodeSubCategory);
							added.ParentCode_ID = subcode.LookupCode_ID;
							added.SubCode_ID = ((LookupCode)editor.Code).LookupCode_ID;
							factory.UpdateItem(LookupManager.DataTemplates.LookupCodeSubCategory, added);
						}
					} else {
						foreach (LookupCodeSubCategory existing in this.data.ChildCodeSubCategories) {
							if (existing.SubCode_ID == subcode.LookupCode_ID) {
								found = true;
								break;
							}
						}
						if (!found) {
							LookupCodeSubCategory added = (LookupCodeSubCategory)
							  factory.CreateItem(LookupManager.DataTemplates.LookupCodeSubCategory);
							added.ParentCode_ID = ((LookupCode)editor.Code).LookupCode_ID;
							added.SubCode_ID = subcode.LookupCode_ID;
							factory.UpdateItem(LookupManager.DataTemplates.LookupCodeSubCategory, added);
						}
					}
					continue;
				}

				// The delete path is reached only for unchecked boxes, because the checked path
				// ends with continue.
				if (editor.IsParentCodes) {
					foreach (LookupCodeSubCategory existing in this.data.ParentCodeSubCategories) {
						if (existing.ParentCode_ID == subcode.LookupCode_ID) {
							factory.DeleteItem(LookupManager.DataTemplates.LookupCodeSubCategory
							  , existing.LookupCodeSubCategory_ID.ToString());
							break;
						}
					}
				} else {
					foreach (LookupCodeSubCategory existing in this.data.ChildCodeSubCategories) {
						if (existing.SubCode_ID == subcode.LookupCode_ID) {
							factory.DeleteItem(LookupManager.DataTemplates.LookupCodeSubCategory
							  , existing.LookupCodeSubCategory_ID.ToString());
							break;
						}
					}
				}
			}

			// Both the child and parent events are published, because one link row appears in both
			// lists and either list may be stale after the change.
			UIObject.GetInstance().EventService.Publish(EventRefreshChildCodes, EventArgs.Empty);
			UIObject.GetInstance().EventService.Publish(EventRefreshParentCodes, EventArgs.Empty);

			this.ShowChildCodes();
			SessionState.GetInstance().SessionDataChanged = true;
		}




		/// <summary>
		/// Builds the child code editor: the offered codes come from the category's sub-category,
		/// and each code that already has a link row with it as the child starts checked. Returns
		/// null when no child codes are loaded, which happens when there is no selected code or the
		/// category has no sub-category.
		/// </summary>
		public LookupCodeSubcodesEditor PrepareChildCodesEditor(LookupCode code
		  , string customCaption, string codeCustomDescription) {

			LookupCodeSubcodesEditor editor = PrepareSubCodesEditor(
			  code, customCaption, codeCustomDescription, false);

			editor.AvailableSubcodes = this.data.ChildCodes;
			editor.SubCategoryName = this.data.ParentCategoryName;

			// AvailableSubcodes and SubCategoryName are already set on the editor here, but a null
			// ChildCodes discards the editor and returns null.
			if (data.ChildCodes == null) {
				return null;
			}
			foreach (LookupCode c in data.ChildCodes) {
				foreach (LookupCodeSubCategory sc in data.ChildCodeSubCategories) {
					if (sc.SubCode_ID == c.LookupCode_ID) {
						editor.SetSubcodeChecked(c, true);
						break;
					}
				}
			}

			return editor;
		}




		/// <summary>
		/// Parent counterpart of PrepareChildCodesEditor. It offers the codes of the category that
		/// uses the selected category as its sub-category, and checks those already linked as
		/// parents. It has no null guard, so ParentCodes must have loaded.
		/// </summary>
		public LookupCodeSubcodesEditor PrepareParentCodesEditor(LookupCode code
		  , string customCaption, string codeCustomDescription) {

			LookupCodeSubcodesEditor editor = PrepareSubCodesEditor(
			  code, customCaption, codeCustomDescription, true);

			editor.AvailableSubcodes = this.data.ParentCodes;

			foreach (LookupCode c in data.ParentCodes) {
				foreach (LookupCodeSubCategory sc in data.ParentCodeSubCategories) {
					if (sc.ParentCode_ID == c.LookupCode_ID) {
						editor.SetSubcodeChecked(c, true);
						break;
					}
				}
			}

			return editor;
		}




		/// <summary>
		/// Shared setup for both sub-code editors. Every editor built here saves through
		/// LookupCodeSubcodesEditor_OnSave, which uses IsParentCodes to choose the link direction.
		/// </summary>
		private LookupCodeSubcodesEditor PrepareSubCodesEditor(LookupCode code
		  , string customCaption, string codeCustomDescription, Boolean isParentCodes) {
			LookupCodeSubcodesEditor editor = new LookupCodeSubcodesEditor(customCaption, isParentCodes);
			editor.Code = code;
			editor.SubcodesDisplayMember = "CodeName";
			editor.OnSave += new EventHandler<SaveEventArgs>(LookupCodeSubcodesEditor_OnSave);

			return editor;
		}




		#region Page event handlers

		private void page_AddCategory(object sender, System.EventArgs e) {
			this.EditCategory(null);
		}




		private void page_AddCode(object sender, System.EventArgs e) {
			this.EditCode(null);
		}




		/// <summary>
		/// Confirms and deletes the selected category. If the user declines, Cancel is set on the
		/// event args so the page knows nothing was deleted. After the delete the categories are
		/// reloaded and the first one is selected.
		/// </summary>
		private void page_DeleteCategory(object sender, DeleteEventArgs e) {
			LookupCodeCategory category = (LookupCodeCategory)page.SelectedCategory;
			DialogResult reply = ZenvitiaMessageBox.ShowDialog(
			  "Delete the lookup category “" + category.CategoryName.ToString() + "”?"
			  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
			if (reply != DialogResult.Yes) {
				e.Cancel = true;
				return;
			}

			DataFactory factory = new DataFactory();
			factory.DeleteItem(LookupManager.DataTemplates.LookupCodeCategory, category.LookupCodeCategory_ID.Value.ToString());

			UIObject.GetInstance().EventService.Publish(EventRefreshCategories, EventArgs.Empty);

			SessionState.GetInstance().SessionDataChanged = true;
			this.ShowCategories();
		}




		/// <summary>
		/// Default code delete: a single confirmation, then delete by ID and reload the codes. It
		/// is called from page_CustomDeleteCode instead of being wired to the page directly.
		/// </summary>
		private void page_DeleteCode(object sender, DeleteEventArgs e) {
			LookupCode code = (LookupCode)page.SelectedCode;
			DialogResult reply = ZenvitiaMessageBox.ShowDialog(
			  "Delete the lookup code “" + code.CodeName.ToString() + "”?"
			  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
			if (reply != DialogResult.Yes) {
				e.Cancel = true;
				return;
			}

			DataFactory factory = new DataFactory();
			factory.DeleteItem(LookupManager.DataTemplates.LookupCode, code.LookupCode_ID.ToString());

			UIObject.GetInstance().EventService.Publish(EventRefreshCodes, EventArgs.Empty);

			SessionState.GetInstance().SessionDataChanged = true;
			this.ShowCodes();
		}




		/// <summary>
		/// Only three hard-coded category IDs get a server check for records that use the code. Two
		/// IDs share one command, and 5000 uses another. The server gets the code name and category
		/// ID as parameters.
		/// </summary>
		private void page_CustomDeleteCode(object sender, DeleteEventArgs e) {
			LookupCode code = (LookupCode)page.SelectedCode;
			LookupCodeCategory category = (LookupCodeCategory)page.SelectedCategory;
			if (category.LookupCodeCategory_ID == (NullableInt32)35
			  || category.LookupCodeCategory_ID == (NullableInt32)38
			  || category.LookupCodeCategory_ID == (NullableInt32)5000) {
				string hasRecords = "FALSE";
				ServerLogicExecutor sle = new ServerLogicExecutor();
				sle.ServerSideObject = "com.norlania.servlets.AdminServlet";
				if (category.LookupCodeCategory_ID == (NullableInt32)35
				  || category.LookupCodeCategory_ID == (NullableInt32)38) {
					sle.ServerCommand = "checkmatterrecordsexist";
				} else if (category.LookupCodeCategory_ID == (NullableInt32)5000) {
					sle.ServerCommand = "checkentityrecordsexist";
				}
				sle.AddServerParam("codeName", code.CodeName.ToString());
				sle.AddServerParam("lookupCodeCategory_id", code.LookupCodeCategory_ID.ToString());
				sle.Execute();
				sle.ProcessServerStatus();
				XmlTraverser xmlTraverse = new XmlTraverser(sle.ResponseAsXmlDocument());
				String status = xmlTraverse.GetSimpleStringValue("SERVERSTATUS");
				// A used code gets a second, category-specific warning and is deleted here
				// directly. An unused code falls through to page_DeleteCode, which asks the
				// ordinary confirmation.
				if (status == "SUCCESS") {
					hasRecords = xmlTraverse.GetSimpleStringValue("HASRECORDS");
					if (hasRecords == "TRUE") {
						string deleteMessage = "";
						if (category.LookupCodeCategory_ID == (NullableInt32)35) { // legal section
							deleteMessage = "This Legal Section is being used, are you sure you want to delete this Legal Section?";
						} else if (category.LookupCodeCategory_ID == (NullableInt32)38) { // matter type
							deleteMessage = "This Matter Type is being used, are you sure you want to delete this Matter Type?";
						} else if (category.LookupCodeCategory_ID == (NullableInt32)5000) { // entity type
							deleteMessage = "This Entity Type is being used, are you sure you want to delete this Entity Type?";
						}
						DialogResult confirmReply = ZenvitiaMessageBox.ShowDialog(deleteMessage
						  , "Confirmation", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
						if (confirmReply != DialogResult.Yes) {
							e.Cancel = true;
						} else {
							DataFactory factory = new DataFactory();
							factory.DeleteItem(LookupManager.DataTemplates.LookupCode, code.LookupCode_ID.ToString());

							UIObject.GetInstance().EventService.Publish(EventRefreshCodes, EventArgs.Empty);

							SessionState.GetInstance().SessionDataChanged = true;
							this.ShowCodes();
						}
					} else {
						page_DeleteCode(sender, e);
					}
				} else {
					// A non-success status is shown on the page and then rethrown as
					// ServerLogicException. Nothing is deleted and Cancel is not set.
					String errorMessage = xmlTraverse.GetSimpleStringValue("SERVERERROR");
					page.SetStatusText("Error in delete: " + errorMessage, true);
					throw new ServerLogicException(errorMessage);
				}
			} else {
				page_DeleteCode(sender, e);
			}
		}




		/// <summary>
		/// Bolds categories that appear in the current search results, matched by ID. Without a
		/// search the results list is null or empty and nothing is styled.
		/// </summary>
		private void page_CustomizeCategory(object sender, ZenvitiaCustomizeItemEventArgs e) {
			LookupCodeCategory category = (LookupCodeCategory)page.Categories[e.Index];

			if (!DataList.IsEmpty(this.data.CategoriesSearchResults)) {
				foreach (LookupCodeCategory match in data.CategoriesSearchResults) {
					if (match.LookupCodeCategory_ID == category.LookupCodeCategory_ID) {
						e.FontStyle = FontStyle.Bold;
						break;
					}
				}
			}
		}




		private void page_CustomizeChildCode(object sender, ZenvitiaCustomizeItemEventArgs e) {
			CustomizeCode((LookupCode)page.ChildCodes[e.Index], e);
		}




		/// <summary>
		/// Applies the historical styling first, then ORs in bold for search matches, so a
		/// historical code that matches is both italic and bold.
		/// </summary>
		private void page_CustomizeCode(object sender, ZenvitiaCustomizeItemEventArgs e) {
			LookupCode code = (LookupCode)page.Codes[e.Index];

			CustomizeCode(code, e);

			if (!DataList.IsEmpty(this.data.CodesSearchResults)) {
				foreach (LookupCode match in data.CodesSearchResults) {
					if (match.LookupCode_ID == code.LookupCode_ID) {
						e.FontStyle = e.FontStyle | FontStyle.Bold;
						break;
					}
				}
			}
		}




		private void page_CustomizeParentCode(object sender, ZenvitiaCustomizeItemEventArgs e) {
			CustomizeCode((LookupCode)page.ParentCodes[e.Index], e);
		}




		private void page_EditCategory(object sender, System.EventArgs e) {
			this.EditCategory((LookupCodeCategory)page.SelectedCategory);
		}




		/// <summary>
		/// Opens the selected code's dialog with the child code tab already selected.
		/// </summary>
		private void page_EditChildCodes(object sender, System.EventArgs e) {
			this.EditCode((LookupCode)page.SelectedCode, true, null, false);
		}




		private void page_EditCode(object sender, System.EventArgs e) {
			DetailsForm form = this.EditCode((LookupCode)page.SelectedCode);
			form.SelectedIndex = 0;
		}




		private void page_HotAddCategory(object sender, System.EventArgs e) {
			HotAddCategory();
		}




		private void page_HotAddCode(object sender, System.EventArgs e) {
			HotAddCode();
		}




		/// <summary>
		/// Publishing EventRefreshCategories clears the cached categories. ShowCategories then
		/// reads them again, which reloads them from the server.
		/// </summary>
		private void page_RefreshCategories(object sender, System.EventArgs e) {
			UIObject.GetInstance().EventService.Publish(EventRefreshCategories, EventArgs.Empty);

			this.ShowCategories();
		}




		private void page_RefreshChildCodes(object sender, System.EventArgs e) {
			UIObject.GetInstance().EventService.Publish(EventRefreshChildCodes, EventArgs.Empty);

			this.ShowChildCodes();
		}




		private void page_RefreshCodes(object sender, System.EventArgs e) {
			UIObject.GetInstance().EventService.Publish(EventRefreshCodes, EventArgs.Empty);

			this.ShowCodes();
		}




		private void page_RefreshParentCodes(object sender, System.EventArgs e) {
			UIObject.GetInstance().EventService.Publish(EventRefreshParentCodes, EventArgs.Empty);

			this.ShowParentCodes();
		}




		/// <summary>
		/// Search reloads only the categories, and InitCategories reads the page's search text.
		/// Codes and their search results are reloaded afterwards, when a category becomes
		/// selected.
		/// </summary>
		private void page_Search(object sender, System.EventArgs e) {
			UIObject.GetInstance().EventService.Publish(EventRefreshCategories, EventArgs.Empty);

			this.ShowCategories();
		}




		/// <summary>
		/// A node's Tag holds a category object from CategoryHierarchy. The matching object from
		/// Categories is selected instead, so the selection is an item of the list bound to the
		/// page. If no cached category has that ID, the selection stays unchanged.
		/// </summary>
		private void page_SelectedBrowserTreeNodeChanged(object sender, EventArgs e) {
			if (this.page.SelectedBrowserTreeNode == null) {
				return;
			}

			LookupCodeCategory selected = (LookupCodeCategory)
			  page.SelectedBrowserTreeNode.Tag;
			foreach (LookupCodeCategory category in this.data.Categories) {
				if (category.LookupCodeCategory_ID == selected.LookupCodeCategory_ID) {
					page.SelectedCategory = category;
					break;
				}
			}
		}




		/// <summary>
		/// Codes are refreshed before the hierarchy tree. The tree build reads
		/// page.SelectedCategory to find the node to expand.
		/// </summary>
		private void page_SelectedCategoryChanged(object sender, System.EventArgs e) {

			UIObject.GetInstance().EventService.Publish(EventRefreshCodes, EventArgs.Empty);
			this.ShowCodes();

			UIObject.GetInstance().EventService.Publish(EventRefreshCategoryHierarchy, EventArgs.Empty);
			this.ShowCategoryHierarchy();

			// Child codes can only be edited when the selected category names a sub-category,
			// because InitChildCodes loads the offered codes from that sub-category.
			page.ChildCodesEnabled = (page.SelectedCategory != null)
			  && !((LookupCodeCategory)page.SelectedCategory).SubCategory_ID.IsNull;
		}




		/// <summary>
		/// The label comes first, then the child list, then the parent list. Each event clears one
		/// cache so the matching Show call reloads it for the new code.
		/// </summary>
		private void page_SelectedCodeChanged(object sender, System.EventArgs e) {

			UIObject.GetInstance().EventService.Publish(EventRefreshParentCategoryName, EventArgs.Empty);
			this.ShowParentCategoryName();

			UIObject.GetInstance().EventService.Publish(EventRefreshChildCodes, EventArgs.Empty);
			this.ShowChildCodes();

			UIObject.GetInstance().EventService.Publish(EventRefreshParentCodes, EventArgs.Empty);
			this.ShowParentCodes();
		}

		#endregion




		/// <summary>
		/// Selects the first cached category whose name equals the text exactly. If none matches,
		/// the current selection stays.
		/// </summary>
		private void SelectCategoryByCategoryName(string description) {
			foreach (LookupCodeCategory category in data.Categories) {
				if (category.CategoryName.Value == description) {
					page.SelectedCategory = category;
					break;
				}
			}
		}




		/// <summary>
		/// Returns early when no codes are loaded, which happens when no category is selected.
		/// Otherwise it selects the first exact name match.
		/// </summary>
		private void SelectCodeByCodeName(string codeName) {
			if (this.data.Codes == null) {
				return;
			}

			foreach (LookupCode code in data.Codes) {
				if (code.CodeName.Value == codeName) {
					page.SelectedCode = code;
					break;
				}
			}
		}




		/// <summary>
		/// Reloads the category list inside the page's busy scope. The match count is 0 with no
		/// search. The first category is selected, or none when the list is empty.
		/// </summary>
		private void ShowCategories() {
			using (page.SetUIBusy()) {
				page.Categories.Clear();

				page.CategoriesMatchCount
				  = DataList.IsEmpty(this.data.CategoriesSearchResults)
				  ? 0 : this.data.CategoriesSearchResults.Count;
				page.CategoriesDisplayMember = "CategoryName";

				if (!DataList.IsEmpty(this.data.Categories)) {
					page.Categories = this.data.Categories;
					page.SelectedCategory = this.data.Categories[0];
				} else {
					page.SelectedCategory = null;
				}
			}
		}




		/// <summary>
		/// Builds a single chain from the flat hierarchy list. A category with a null ID is
		/// skipped. Each category goes under the node whose sub-category ID equals its own ID, and
		/// it takes that node's first child as its own child. If there is no such node, it becomes
		/// the new root and the old root moves under it. Example: B, A, C with A→B and B→C gives
		/// root B, then A with B below it, then C under B: A›B›C.
		/// </summary>
		private void ShowCategoryHierarchy() {
			using (page.SetUIBusy()) {
				page.BrowserTreeNodes.Clear();
				if (!DataList.IsEmpty(this.data.CategoryHierarchy)) {
					TreeNode selected = null;
					foreach (LookupCodeCategory category in data.CategoryHierarchy) {
						if (category.LookupCodeCategory_ID.IsNull) {
							continue;
						}

						TreeNode parentNode
						  = FindBrowserTreeNodeBySubCategory_ID(category.LookupCodeCategory_ID);

						TreeNode addedNode = null;
						if (parentNode == null) {
							if (page.BrowserTreeNodes.Count == 0) {
								addedNode = AddCategoryTreeNode(page.BrowserTreeNodes, category);
							} else {
								TreeNode removedNode = page.BrowserTreeNodes[0];
								page.BrowserTreeNodes.Remove(removedNode);
								addedNode = AddCategoryTreeNode(page.BrowserTreeNodes, category);
								addedNode.Nodes.Add(removedNode);
							}
						} else {
							// Only the first child is moved down, because each category names at
							// most one sub-category, so a node in this chain has at most one
							// child.
							TreeNode removedNode
							  = (parentNode.Nodes.Count <= 0) ? null : parentNode.Nodes[0];
							if (removedNode != null) {
								parentNode.Nodes.Remove(removedNode);
							}
							addedNode = AddCategoryTreeNode(parentNode.Nodes, category);
							if (removedNode != null) {
								addedNode.Nodes.Add(removedNode);
							}
						}

						// Remembers the node for the page's selected category. After the build the
						// whole tree is expanded and scrolled so that node is visible.
						if (this.page.SelectedCategory != null && category.LookupCodeCategory_ID
						  == ((LookupCodeCategory)this.page.SelectedCategory).LookupCodeCategory_ID) {

							selected = addedNode;
						}
					}

					if (selected != null) {
						selected.TreeView.ExpandAll();
						selected.EnsureVisible();
					}
				}
			}
		}


		/// <summary>
		/// Returns early when there is no page, because LookupCodeSubcodesEditor_OnSave calls this
		/// even when the manager works without the page.
		/// </summary>
		private void ShowChildCodes() {
			if (this.page == null) {
				return;
			}

			using (page.SetUIBusy()) {
				page.ChildCodes.Clear();
				page.ChildCodesDisplayMember = "CodeName";

				if (!DataList.IsEmpty(this.data.ChildCodesInUse)) {
					page.ChildCodes = this.data.ChildCodesInUse;
				}
			}
		}




		/// <summary>
		/// Reloads the selected category's codes and selects the first one, or none when the list
		/// is empty. The match count is 0 when there is no search.
		/// </summary>
		private void ShowCodes() {
			using (page.SetUIBusy()) {
				page.Codes.Clear();

				page.CodesMatchCount = DataList.IsEmpty(this.data.CodesSearchResults)
				  ? 0 : this.data.CodesSearchResults.Count;
				page.CodesDisplayMember = "CodeName";

				if (!DataList.IsEmpty(this.data.Codes)) {
					page.Codes = this.data.Codes;
					page.SelectedCode = this.data.Codes[0];
				} else {
					page.SelectedCode = null;
				}
			}
		}




		/// <summary>
		/// Builds the child list label. Example: code "Open" with name "Status" gives "&amp;Child
		/// codes for “Open” from “Status”:". With no code it is just "&amp;Child codes:". The
		/// ampersand sets the label's access key.
		/// </summary>
		private void ShowParentCategoryName() {
			using (page.SetUIBusy()) {
				page.ChildCodesLabelText = "&Child codes";
				if (page.SelectedCode != null) {
					page.ChildCodesLabelText += " for “" + ((LookupCode)page.SelectedCode).CodeName.Value + "”";
					if (ZenvitiaUtil.EmptyStringToNull(this.data.ParentCategoryName) != null) {
						page.ChildCodesLabelText += " from “" + this.data.ParentCategoryName + "”";
					}
				}
				page.ChildCodesLabelText += ":";
			}
		}




		/// <summary>
		/// Shows the codes already linked as parents of the selected code. The list stays empty
		/// when none are loaded.
		/// </summary>
		private void ShowParentCodes() {
			using (page.SetUIBusy()) {
				page.ParentCodes.Clear();
				page.ParentCodesDisplayMember = "CodeName";

				if (!DataList.IsEmpty(this.data.ParentCodesInUse)) {
					page.ParentCodes = this.data.ParentCodesInUse;
				}
			}
		}




		/// <summary>
		/// Lazy cache of server lists for one editor. A null field means not loaded, and the next
		/// read of its property reloads it. Paired lists such as CategoriesSearchResults are
		/// reloaded only through their main field, so clearing the main field refreshes both.
		/// </summary>
		public class Data : IEventSink {
			private IList categories;
			private IList categoriesSearchResults;
			private IList categoryHierarchy;
			private IList childCodes;
			private IList childCodesInUse;
			private IList childCodeSubCategories;
			private IList codes;
			private IList codesSearchResults;
			private string parentCategoryName;
			private IList parentCodes;
			private IList parentCodesInUse;
			private IList parentCodeSubCategories;
			private readonly IEditor editor;




			/// <summary>
			/// Subscribes to all six refresh events on the shared event service. Notify sees every
			/// event name and clears only the fields that match it.
			/// </summary>
			public Data(IEditor editor) {
				this.editor = editor;

				UIObject.GetInstance().EventService.Subscribe(
				  LookupManager.EventRefreshCategories, this, true);
				UIObject.GetInstance().EventService.Subscribe(
				  LookupManager.EventRefreshCategoryHierarchy, this, true);
				UIObject.GetInstance().EventService.Subscribe(
				  LookupManager.EventRefreshChildCodes, this, true);
				UIObject.GetInstance().EventService.Subscribe(
				  LookupManager.EventRefreshCodes, this, true);
				UIObject.GetInstance().EventService.Subscribe(
				  LookupManager.EventRefreshParentCategoryName, this, true);
				UIObject.GetInstance().EventService.Subscribe(
				  LookupManager.EventRefreshParentCodes, this, true);
			}




			/// <summary>
			/// The finalizer removes all six subscriptions again. It runs only when the garbage
			/// collector collects this object.
			/// </summary>
			~Data() {
				UIObject.GetInstance().EventService.Unsubscribe(
				  LookupManager.EventRefreshCategories, this);
				UIObject.GetInstance().EventService.Unsubscribe(
				  LookupManager.EventRefreshCategoryHierarchy, this);
				UIObject.GetInstance().EventService.Unsubscribe(
				  LookupManager.EventRefreshChildCodes, this);
				UIObject.GetInstance().EventService.Unsubscribe(
				  LookupManager.EventRefreshCodes, this);
				UIObject.GetInstance().EventService.Unsubscribe(
				  LookupManager.EventRefreshParentCategoryName, this);
				UIObject.GetInstance().EventService.Unsubscribe(
				  LookupManager.EventRefreshParentCodes, this);
			}




			/// <summary>
			/// Reads the categories through the cache, filtered by the editor's search text when
			/// there is any.
			/// </summary>
			public IList Categories {
				get {
					if (this.categories == null) {
						InitCategories();
					}
					return this.categories;
				}
			}


			/// <summary>
			/// Checks categories, not categoriesSearchResults, for null, because the search results
			/// are filled only by InitCategories. They stay null when there is no search text.
			/// </summary>
			public IList CategoriesSearchResults {
				get {
					if (this.categories == null) {
						InitCategories();
					}
					return this.categoriesSearchResults;
				}
			}


			public IList CategoryHierarchy {
				get {
					if (this.categoryHierarchy == null) {
						InitCategoryHierarchy();
					}
					return this.categoryHierarchy;
				}
			}


			public IList ChildCodes {
				get {
					if (this.childCodes == null) {
						InitChildCodes();
					}
					return this.childCodes;
				}
			}


			/// <summary>
			/// Keyed on childCodes like ChildCodes. InitChildCodes sets it to an empty list before
			/// any early return, so it is never null right after a load.
			/// </summary>
			public IList ChildCodesInUse {
				get {
					if (this.childCodes == null) {
						InitChildCodes();
					}
					return this.childCodesInUse;
				}
			}


			public IList ChildCodeSubCategories {
				get {
					if (this.childCodeSubCategories == null) {
						InitChildCodeSubCategories();
					}
					return this.childCodeSubCategories;
				}
			}


			public IList Codes {
				get {
					if (this.codes == null) {
						InitCodes();
					}
					return this.codes;
				}
			}


			public IList CodesSearchResults {
				get {
					if (this.codes == null) {
						InitCodes();
					}
					return this.codesSearchResults;
				}
			}


			public string ParentCategoryName {
				get {
					if (this.parentCategoryName == null) {
						InitParentCategoryName();
					}
					return this.parentCategoryName;
				}
			}


			public IList ParentCodes {
				get {
					if (this.parentCodes == null) {
						InitParentCodes();
					}
					return this.parentCodes;
				}
			}


			public IList ParentCodesInUse {
				get {
					if (this.parentCodes == null) {
						InitParentCodes();
					}
					return this.parentCodesInUse;
				}
			}


			public IList ParentCodeSubCategories {
				get {
					if (this.parentCodeSubCategories == null) {
						InitParentCodeSubCategories();
					}
					return this.parentCodeSubCategories;
				}
			}




			/// <summary>
			/// The first query lists categories, using searchText when it is present. The second
			/// query runs only when there is search text. It reuses the same parameter dictionary
			/// and adds a flag, so the results hold only the categories that match the search
			/// themselves, which are later drawn in bold.
			/// </summary>
			private void InitCategories() {
				this.categories = null;
				this.categoriesSearchResults = null;

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();

				string searchText
				  = (editor == null) ? null : ZenvitiaUtil.EmptyStringToNull(editor.SearchText);
				if (searchText != null) {
					parameters.Add("searchText", searchText);
				}
				this.categories = factory.GetItems(
				  LookupManager.DataTemplates.LookupCodeCategory
				  , "lookupcodecategorylistforadmin", parameters, true);

				factory = new DataFactory();
				if (searchText != null) {
					parameters.Add("searchCategoriesOnly", "T");
					this.categoriesSearchResults = factory.GetItems(
					  LookupManager.DataTemplates.LookupCodeCategory
					  , "lookupcodecategorylistforadmin", parameters, true);
				}
			}




			/// <summary>
			/// Loads the hierarchy list for the editor's selected category, passed as the pinpoint
			/// parameter. With no selection the query runs without parameters.
			/// ShowCategoryHierarchy turns the result into a chain of tree nodes.
			/// </summary>
			private void InitCategoryHierarchy() {
				this.categoryHierarchy = null;

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				if (editor.SelectedCategory != null) {
					parameters.Add("pinpointLookupCodeCategory_id",
					  ((LookupCodeCategory)this.editor.SelectedCategory).LookupCodeCategory_ID.ToString());
				}
				this.categoryHierarchy = factory.GetItems(
				  LookupManager.DataTemplates.LookupCodeCategory
				  , "lookupcodecategorylistforadmin", parameters, true);
			}




			/// <summary>
			/// Child codes come from the selected category's sub-category. The codes in use are
			/// those linked under the selected code. Without a saved code or a sub-category it
			/// returns with childCodes null, so the next read tries the load again.
			/// </summary>
			private void InitChildCodes() {
				this.childCodes = null;
				this.childCodesInUse = new ArrayList();
				LookupCode code = (LookupCode)editor.SelectedCode;
				NullableInt32 subCategory_ID = NullableInt32.Null;
				if (editor.SelectedCategory != null) {
					subCategory_ID =
					  ((LookupCodeCategory)editor.SelectedCategory).SubCategory_ID;
				}
				if (code == null || code.LookupCode_ID.IsNull
				  || subCategory_ID.IsNull) {

					return;
				}

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("lookupCodeCategory_id", subCategory_ID.Value.ToString());
				this.childCodes = factory.GetItems(
				  LookupManager.DataTemplates.LookupCode
				  , "lookupcodelistforadmin", parameters, true);

				factory = new DataFactory();
				parameters = new Dictionary<string, string>();
				parameters.Add("parentCode_id", code.LookupCode_ID.Value.ToString());
				this.childCodesInUse = factory.GetItems(
				  LookupManager.DataTemplates.LookupCode
				  , "lookupcodelistforadmin", parameters, true);
			}




			/// <summary>
			/// Loads the link rows whose parent is the selected code.
			/// LookupCodeSubcodesEditor_OnSave and PrepareChildCodesEditor compare these rows
			/// against the offered codes.
			/// </summary>
			private void InitChildCodeSubCategories() {
				this.childCodeSubCategories = null;

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("parentCode_id", ((LookupCode)editor.SelectedCode)
				  .LookupCode_ID.ToString());
				this.childCodeSubCategories = factory.GetItems(
				  LookupManager.DataTemplates.LookupCodeSubCategory, parameters, true);
			}




			/// <summary>
			/// Loads the codes of the selected category. A second query with the search text runs
			/// only when search text is present, and codes stays null when no saved category is
			/// selected.
			/// </summary>
			private void InitCodes() {
				this.codes = null;
				this.codesSearchResults = null;

				LookupCodeCategory selectedCategory
				  = (LookupCodeCategory)editor.SelectedCategory;
				if (selectedCategory == null || selectedCategory.LookupCodeCategory_ID.IsNull) {
					return;
				}

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("lookupCodeCategory_id"
				  , selectedCategory.LookupCodeCategory_ID.Value.ToString());
				this.codes = factory.GetItems(
				  LookupManager.DataTemplates.LookupCode
				  , "lookupcodelistforadmin", parameters, true);

				factory = new DataFactory();
				parameters = new Dictionary<string, string>();
				if (ZenvitiaUtil.EmptyStringToNull(editor.SearchText) != null) {
					parameters.Add("lookupCodeCategory_id"
					  , selectedCategory.LookupCodeCategory_ID.Value.ToString());
					parameters.Add("searchText", editor.SearchText);
					this.codesSearchResults = factory.GetItems(
					  LookupManager.DataTemplates.LookupCode
					  , "lookupcodelistforadmin", parameters, true);
				}
			}




			/// <summary>
			/// Stores the name of the category named as the selected category's sub-category, taken
			/// from the first row the query returns. It stays null when there is none, so each read
			/// repeats the query.
			/// </summary>
			private void InitParentCategoryName() {
				this.parentCategoryName = null;

				LookupCodeCategory selectedCategory
				  = (LookupCodeCategory)editor.SelectedCategory;
				if (selectedCategory == null
				  || selectedCategory.LookupCodeCategory_ID.IsNull
				  || selectedCategory.SubCategory_ID.IsNull) {

					return;
				}

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("lookupCodeCategory_id"
				  , selectedCategory.SubCategory_ID.Value.ToString());
				IList result = factory.GetItems(LookupManager.DataTemplates.LookupCodeCategory
				  , "lookupcodecategorylistforadmin", parameters, true);
				if (!DataList.IsEmpty(result)) {
					this.parentCategoryName = ((LookupCodeCategory)result[0]).CategoryName.Value;
				}
			}




			/// <summary>
			/// First finds the category that names the selected category as its sub-category, and
			/// takes its ID. Then it loads that category's codes as the candidate parents, and the
			/// codes linked above the selected code as the ones in use. Without a saved code or
			/// such a category, parentCodes stays null and parentCodesInUse is an empty list.
			/// </summary>
			private void InitParentCodes() {
				this.parentCodes = null;
				this.parentCodesInUse = new ArrayList();

				DataFactory factory;
				IDictionary<string, string> parameters;
				LookupCode code = (LookupCode)editor.SelectedCode;
				NullableInt32 subCategory_ID = NullableInt32.Null;
				if (editor.SelectedCategory != null) {
					factory = new DataFactory();
					parameters = new Dictionary<string, string>();
					parameters.Add("subCategory_id"
					  , ((LookupCodeCategory)editor.SelectedCategory).LookupCodeCategory_ID.ToString());
					LookupCodeCategory category = (LookupCodeCategory)factory.GetItem(
					  LookupManager.DataTemplates.LookupCodeCategory
					  , "lookupcodecategorylistforadmin", parameters, null, false);
					if (category != null) {
						subCategory_ID = category.LookupCodeCategory_ID;
					}
				}

				if (code == null || code.LookupCode_ID.IsNull || subCategory_ID.IsNull) {
					return;
				}

				factory = new DataFactory();
				parameters = new Dictionary<string, string>();
				parameters.Add("lookupCodeCategory_id", subCategory_ID.Value.ToString());
				this.parentCodes = factory.GetItems(LookupManager.DataTemplates.LookupCode
				  , "lookupcodelistforadmin", parameters, true);

				factory = new DataFactory();
				parameters = new Dictionary<string, string>();
				parameters.Add("subCode_id", code.LookupCode_ID.Value.ToString());
				this.parentCodesInUse = factory.GetItems(
				  LookupManager.DataTemplates.LookupCode
				  , "lookupcodelistforadmin", parameters, true);
			}




			/// <summary>
			/// Loads the link rows whose child is the selected code. They are matched by
			/// ParentCode_ID when the parent code editor is prepared and saved.
			/// </summary>
			private void InitParentCodeSubCategories() {
				this.parentCodeSubCategories = null;

				DataFactory factory = new DataFactory();
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("subCode_id", ((LookupCode)editor.SelectedCode)
				  .LookupCode_ID.ToString());
				this.parentCodeSubCategories = factory.GetItems(
				  LookupManager.DataTemplates.LookupCodeSubCategory, parameters, true);
			}




			/// <summary>
			/// Compares the event name by string equality and clears only the matching fields. The
			/// return after each match stops the later checks.
			/// </summary>
			void IEventSink.Notify(Object eventObj, Object eventData) {
				if (eventObj.Equals(EventRefreshCategories)) {
					categories = null;
					return;
				}

				if (eventObj.Equals(EventRefreshCategoryHierarchy)) {
					categoryHierarchy = null;
					return;
				}

				if (eventObj.Equals(EventRefreshChildCodes)) {
					childCodes = null;
					childCodeSubCategories = null;
					return;
				}

				if (eventObj.Equals(EventRefreshCodes)) {
					codes = null;
					return;
				}

				if (eventObj.Equals(EventRefreshParentCategoryName)) {
					parentCategoryName = null;
					return;
				}

				// Clearing parentCodes also forces parentCodesInUse to reload. The parent link
				// rows are cleared with them.
				if (eventObj.Equals(EventRefreshParentCodes)) {
					parentCodes = null;
					parentCodeSubCategories = null;
				}
			}
		} // end of LookupManager.Data
	}
}
