/*
 * Runs the admin page for lookup codes of category 38. It loads the codes into a browser, and the
 * browser's events call back into handlers here to create, edit, copy, configure or summarise a
 * code. InitUI must run first, because it creates the browser that the new and copy handlers
 * rebind after reloading the list through InitMatterTypes. Configuring a code opens a tabbed
 * dialog that holds a rule-profile association tab, parent and child subcode editors and the phase
 * editor from MatterTypePhaseManager. Rule-profile choices are created, saved or removed by the
 * handlers at the end of the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Lookup;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Types
{
	public class MatterTypeManager
	{
		/// <summary>
		/// Replaced with a new list on every InitMatterTypes call, so the browser's Data is
		/// reassigned after each reload to show the new list.
		/// </summary>
		private IExtBindingList matterTypes;
		/// <summary>
		/// The same template is used to query existing codes and to create new ones, so both share
		/// one shape.
		/// </summary>
		private DataTemplate typeTemplate;
		private MatterTypeBrowser browser;

		public MatterTypeManager()
		{
			this.typeTemplate = AdminTemplates.GetLookupCodeTemplate();
		}

		/// <summary>
		/// Handlers are attached before the first load so the browser is fully wired by the time it
		/// receives data.
		/// </summary>
		public IAdminPage InitUI()
		{
			this.browser = new MatterTypeBrowser();
			this.browser.OnNew += this.NewMatterType;
			this.browser.OnEdit += this.EditMatterType;
			this.browser.OnConfigure += this.ConfigureMatterType;
			this.browser.OnCopy += this.CopyEntityType;
			this.browser.OnSummary += this.DisplayMatterTypeSummary;
			this.InitMatterTypes();
			this.browser.Data = this.matterTypes;
			return (IAdminPage)this.browser;
		}

		/// <summary>
		/// Only acts when the payload is a LookupCode; other payloads are ignored without feedback.
		/// Setting e.Cancel tells the browser that the user dismissed the copy dialog. After the
		/// server runs the copy, the list is reloaded so the new code appears.
		/// </summary>
		private void CopyEntityType(object sender, CopyEventArgs e)
		{
			object data = e.Data;
			LookupCode lookupCode = data as LookupCode;
			if (data is LookupCode)
			{
				if (lookupCode == null)
				{
					ZenvitiaMessageBox.Show("Select a type to copy.");
					return;
				}
				MatterTypeCopyDialog mtcd = new MatterTypeCopyDialog();
				if (mtcd.ShowDialog() != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
				ServerLogicExecutor cc = new ServerLogicExecutor();
				cc.ServerCommand = "typecodecopy";
				cc.ServerSideObject = "com.norlania.servlets.AdminServlet";
				// Reads the id's Value directly, so the source code is expected to already carry
				// an id.
				cc.AddServerParam("lookupCode_id", lookupCode.LookupCode_ID.Value.ToString());
				cc.AddServerParam("newCodeName", mtcd.CodeName);
				// bool.ToString gives "True" or "False", which is lowercased to "true" or "false"
				// before being sent as a server parameter.
				cc.AddServerParam("copyRuleProfileLookupCode", mtcd.CopyRuleProfileLookupCodeChildren.ToString().ToLower());
				cc.AddServerParam("copyUserFieldProfile", mtcd.CopyUserFieldProfileChildren.ToString().ToLower());
				cc.AddServerParam("copyLookupCodeSubCat", mtcd.CopyLookupCodeSubCat.ToString().ToLower());
				cc.Execute();
				cc.ProcessServerStatus();
				this.InitMatterTypes();
				this.browser.Data = this.matterTypes;
			}
		}

		/// <summary>
		/// Fetches every code in category 38 through the "lookupcodelistforadmin" query; the
		/// category id is passed as the string "38".
		/// </summary>
		private void InitMatterTypes()
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> selectCriteria = (IDictionary<string, string>)new Dictionary<string, string>();
			selectCriteria.Add("lookupCodeCategory_id", 38.ToString());
			this.matterTypes = factory.GetItems(this.typeTemplate, "lookupcodelistforadmin", selectCriteria, true);
		}

		/// <summary>
		/// Creates an unsaved code preset to category 38 and opens the shared edit dialog.
		/// EditMatterType returns nothing, so the list is reloaded whether or not the user saved.
		/// </summary>
		public void NewMatterType(object sender, NewEventArgs e)
		{
			DataFactory factory = new DataFactory();
			LookupCode newMatterType = (LookupCode)factory.CreateItem(this.typeTemplate);
			newMatterType.LookupCodeCategory_ID = (NullableInt32)38;
			this.EditMatterType(newMatterType);
			this.InitMatterTypes();
			this.browser.Data = this.matterTypes;
		}

		/// <summary>
		/// Unlike NewMatterType, editing an existing code does not reload the browser list
		/// afterwards.
		/// </summary>
		private void EditMatterType(object sender, EditEventArgs e)
		{
			LookupCode matterType = (LookupCode)e.Data;
			this.EditMatterType(matterType);
		}

		/// <summary>
		/// LookupManager shows the edit dialog with the label "Matter Type"; it is built with no
		/// category editor because only the code itself is edited.
		/// </summary>
		private void EditMatterType(LookupCode code)
		{
			LookupManager mgr = new LookupManager(null, null);
			mgr.EditCode(code, "Matter Type", true);
		}

		/// <summary>
		/// Builds a modal dialog with tabs in this order: rule profile, parent codes, child codes
		/// when available, and phases. The Editor gives LookupManager the fixed category and this
		/// code, so its subcode editors are scoped to the code.
		/// </summary>
		private void ConfigureMatterType(object sender, DataItemEventArgs ea)
		{
			LookupCode matterType = (LookupCode)ea.DataItem;
			UIObject.GetInstance().BreadCrumbTrail = "Matter Type » " + matterType.CodeName.Value;
			DetailsForm matterTypeForm = new DetailsForm();
			TypeRuleProfileDocklet tprDocklet = new TypeRuleProfileDocklet();
			tprDocklet.RuleProfiles = this.GetRuleProfilesForMatterModule();
			tprDocklet.Data = this.GetRuleProfileAssociation(matterType.CodeName.Value);
			// Saving goes to SaveRuleProfileAssociation, and selection changes go to the handler
			// that turns the "<New profile>" entry into a real profile.
			tprDocklet.OnSave += this.SaveRuleProfileAssociation;
			tprDocklet.OnRuleProfileSelectionChanged += tprDocklet_OnRuleProfileSelectionChanged;
			matterTypeForm.AddTab(tprDocklet);
			LookupManager mgr = new LookupManager(null, new MatterTypeManager.Editor(matterType));
			LookupCodeSubcodesEditor lcse = mgr.PrepareParentCodesEditor(matterType, "Associated Legal Sections", "Matter type");
			matterTypeForm.AddTab(lcse);
			LookupCodeSubcodesEditor lcscde = mgr.PrepareChildCodesEditor(matterType, "Associated Law Areas", "Matter type");
			// PrepareChildCodesEditor can return null, and in that case the law-area tab is left
			// out.
			if (lcscde != null)
			{
				lcscde.SubCategoryNameIsVisible = false;
				matterTypeForm.AddTab(lcscde);
			}
			MatterTypePhaseManager mtpm = new MatterTypePhaseManager(matterType);
			IAdminPage page = mtpm.InitUI();
			matterTypeForm.AddTab(page);
			matterTypeForm.Text = "Matter Type Configuration";
			// Widens the dialog by a quarter; for example, a width of 600 becomes 750.
			matterTypeForm.Width = (int)(matterTypeForm.Width * 1.25f);
			matterTypeForm.ShowDialog();
		}

		/// <summary>
		/// A code with no CodeName gets only a message, because the summary docklet is keyed by the
		/// CodeName string.
		/// </summary>
		private void DisplayMatterTypeSummary(object sender, DataItemEventArgs ea)
		{
			LookupCode matterType = (LookupCode)ea.DataItem;

			if (matterType.CodeName.IsNull)
			{
				ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
				return;
			}

			UIObject.GetInstance().BreadCrumbTrail = "Matter Types » " + (matterType.CodeName.IsNull ? "New Matter Type" : matterType.CodeName.Value);
			DetailsForm matterTypeForm = new DetailsForm();
			matterTypeForm.Text = "Matter Type Summary";
			MatterTypeSummaryDocklet docklet = new MatterTypeSummaryDocklet();
			docklet.MatterType_cd = matterType.CodeName.Value;
			matterTypeForm.AddTab(docklet);
			matterTypeForm.ShowDialog();
		}

		/// <summary>
		/// Builds the dropdown list: profiles filtered by module id 1, a "&lt;New profile&gt;"
		/// entry appended at the end with no id assigned, and an entry with id 0 and an empty
		/// description inserted first. For example, server profiles [A, B] become [empty(0), A, B,
		/// &lt;New profile&gt;]. The save handler treats id 0 as "no profile", and the selection
		/// handler treats a null id as "create one".
		/// </summary>
		private IExtBindingList GetRuleProfilesForMatterModule()
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IDictionary<string, string> filters = new Dictionary<string, string>();
			filters.Add("filterByModule_id", 1.ToString());
			IExtBindingList profiles = factory.GetItems(AdminTemplates.GetRuleProfileTemplate(), filters);
			Caldalix.Suite.Data.RuleProfile newProfile = (Caldalix.Suite.Data.RuleProfile)factory.CreateItem(AdminTemplates.GetRuleProfileTemplate()); 
			newProfile.Description = (NullableTypes.NullableString)"<New profile>";
			((IList)profiles).Add(newProfile);

			Caldalix.Suite.Data.RuleProfile noProfile = (Caldalix.Suite.Data.RuleProfile)factory.CreateItem(AdminTemplates.GetRuleProfileTemplate());
            noProfile.RuleProfile_id = 0;
            noProfile.Description = "";
			((IList)profiles).Insert(0, noProfile);

			return profiles;
		}

		/// <summary>
		/// Looks up the existing association by program 1, module 1 and the code name. If none
		/// exists, it builds one with RuleProfile_id 0, so the empty entry shows as selected, and
		/// marks it unchanged with AcceptChanges.
		/// </summary>
		private RuleProfile_LookupCode GetRuleProfileAssociation(string matterType)
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IDictionary<string, string> filters = new Dictionary<string, string>();
			filters.Add("program_id", 1.ToString());
			filters.Add("module_id", 1.ToString());
			filters.Add("type_cd", matterType);
			RuleProfile_LookupCode assoc = (RuleProfile_LookupCode)factory.GetItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate(), "getruleprofileassociationfortype", filters, null, true);
			if (assoc == null)
			{
				assoc = (RuleProfile_LookupCode)factory.CreateItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate());
				assoc.Type_cd = matterType;
                assoc.RuleProfile_id = 0;
				assoc.AcceptChanges();
			}
			return assoc;
		}

		/// <summary>
		/// Rules: an association whose RuleProfile_id is 0 and that has a row id is deleted on the
		/// server, and both of its ids are then cleared. An id of 0 with no row id does nothing and
		/// does not flag the session. Any other value, including a null profile id, is sent through
		/// UpdateItem. Non-null data that is not an association is ignored.
		/// </summary>
		private void SaveRuleProfileAssociation(object sender, SaveEventArgs sea)
		{
			object rule = sea.Data;
			RuleProfile_LookupCode assoc = rule as RuleProfile_LookupCode;
			if (rule != null)
			{
				if (assoc == null)
				{
					return;
				}
				DataFactory factory = new DataFactory();
				if (!assoc.RuleProfile_id.IsNull && assoc.RuleProfile_id.Value == 0)
				{
					if (assoc.RuleProfile_LookupCode_id.IsNull)
					{
						return;
					}
					factory.DeleteItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate(),
						assoc.RuleProfile_LookupCode_id.Value.ToString(), null);
					assoc.RuleProfile_LookupCode_id = NullableTypes.NullableInt32.Null;
                    assoc.RuleProfile_id = NullableTypes.NullableInt32.Null;
					assoc.AcceptChanges();
				}
				else
				{
					factory.UpdateItem(AdminTemplates.GetRuleProfile_LookupCodeTemplate(), assoc, null);
				}
				// Set only after a delete or update, so other parts of the session know the data
				// changed.
				SessionState.GetInstance().SessionDataChanged = true;
			}
		}

		/// <summary>
		/// Null selections and non-RuleProfile selections are ignored. An entry with a null id (the
		/// "&lt;New profile&gt;" entry) starts RuleProfileManager.NewRuleProfile for module 1, then
		/// takes the new profile's id and description, so the list entry becomes that profile.
		/// </summary>
		private void tprDocklet_OnRuleProfileSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			object sel = e.NewSelection;
			if (sel == null)
			{
				return;
			}
			Caldalix.Suite.Data.RuleProfile rule = sel as Caldalix.Suite.Data.RuleProfile;
			if (rule != null)
			{
				if (rule.RuleProfile_id.IsNull)
				{
					RuleProfileManager rpm = new RuleProfileManager(null);
					DataFactory factory = new DataFactory();
					// The filter string has the form "module_id$<condition>$1", built from
					// SearchCondition.equals.
					Module module = (Module)factory.GetItem(
						AdminTemplates.GetModuleTemplate(),
						"modulelist",
						null,
						"module_id$" + SearchCondition.equals + "$" + 1.ToString(),
						false);
					Caldalix.Suite.Data.RuleProfile newRuleProfile = rpm.NewRuleProfile(module);
					rule.RuleProfile_id = newRuleProfile.RuleProfile_id;
					rule.Description = newRuleProfile.Description;
				}
			}
		}

		/// <summary>
		/// Supplies LookupManager with the fixed category and the code being configured; it returns
		/// no search text.
		/// </summary>
		private class Editor : IEditor
		{
			/// <summary>
			/// Static, so it is filled once by the static constructor on first use of Editor, and
			/// all Editor instances share that one server fetch.
			/// </summary>
			private static readonly object selectedCategory;
			private object selectedCode;

			static Editor()
			{
				DataFactory factory = new DataFactory();
				IDictionary<string, string> filters = new Dictionary<string, string>();
				filters.Add("lookupCodeCategory_id", 38.ToString());
				selectedCategory = factory.GetItem(AdminTemplates.GetLookupCodeCategoryTemplate(), "lookupcodecategorylistforadmin", filters, null, false);
			}

			public Editor(object selectedCode)
			{
				this.selectedCode = selectedCode;
			}

			#region IEditor Members

			string IEditor.SearchText
			{
				get
				{
					return null;
				}
			}

			object IEditor.SelectedCategory
			{
				get
				{
					return selectedCategory;
				}
			}

			public object SelectedCode
			{
				get
				{
					return selectedCode;
				}
			}

			#endregion

		}
	}
}
