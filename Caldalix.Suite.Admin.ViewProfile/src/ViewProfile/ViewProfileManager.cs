/*
 * Runs the view profile administration screen: it loads all view profiles into a browser page and
 * routes that browser's summary, edit, new, delete and copy events to modal dialogs or server
 * calls, reloading the grid after changes. Editing opens a details form whose editor asks for a
 * tab configuration panel for each module, and those panel managers are cached by module id. On
 * save, the settings from the cached managers are gathered into one change request with the
 * profile. The "tabview_baseinfo_changed" event is published after deletes and saves, and is read
 * and cleared when a details form closes to decide whether to reload the grid.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.ViewProfile
{
	using ViewProfile = Caldalix.Suite.Data.ViewProfile;

	public class ViewProfileManager : SMModuleManager
	{
		private DataTemplate vpTemplate;
		private DataTemplate moduleTemplate;
		private ViewProfileBrowser vpBrowser;
		/// <summary>
		/// Maps a module id to its MultiTabViewConfigManager; it is cleared when a details form
		/// opens and after a save, so entries last for one edit session only.
		/// </summary>
		private Hashtable tabViews;
		/// <summary>
		/// Set to true by GetAllViewProfiles when selecting from the profile source is denied, and
		/// read by AddPages; nothing in this class resets it.
		/// </summary>
		private bool profileSelectDenied = false;

		public ViewProfileManager(ViewProfileModule module)
			: base(module)
		{
			vpTemplate = AdminTemplates.GetViewProfileTemplate();
			moduleTemplate = AdminTemplates.GetModuleTemplate();
			tabViews = new Hashtable();

			// Subscribing lets InvokeDetailsForm later pick up and clear the event data published
			// by deletes, saves or other publishers of the same event.
			UIObject.GetInstance().EventService.Subscribe("tabview_baseinfo_changed", this, false);
		}

		~ViewProfileManager()
		{
			UIObject.GetInstance().EventService.Unsubscribe("tabview_baseinfo_changed", this);
		}

		protected override void AddPages()
		{
			vpBrowser = new ViewProfileBrowser();
			// The data is loaded before the flag is tested because loading it is what sets the
			// flag.
			vpBrowser.Data = GetAllViewProfiles();
			if (profileSelectDenied)
			{
				vpBrowser.SetDataNotAvailable(true);
			}
			vpBrowser.OnSummary += new EventHandler<DataItemEventArgs>(DisplayViewProfileSummary);
			vpBrowser.OnEdit += new EventHandler<EditEventArgs>(EditViewProfile);
			vpBrowser.OnNew += new EventHandler<NewEventArgs>(NewViewProfile);
			vpBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteViewProfile);
			vpBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyViewProfile);
			mainDocklet.AddPage(vpBrowser);
		}

		private void CopyViewProfile(object sender, CopyEventArgs e)
		{
			var dataItem = e.Data;
			if (dataItem is ViewProfile)
			{
				var vp = (ViewProfile)dataItem;
				if (vp == null)
				{
					ZenvitiaMessageBox.Show("Select a view profile to copy.");
					
					return;
				}

				var dlg = new ViewProfileCopyDialog();

				// Any result other than OK marks the copy as cancelled and sends nothing to the
				// server.
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}

				var exec = new ServerLogicExecutor();
				exec.ServerCommand = "viewprofilecopy";
				exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
				// The profile's id must be set here, because its Value is read directly.
				exec.AddServerParam("viewProfile_id", vp.ViewProfile_id.Value.ToString());
				exec.AddServerParam("newDescription", dlg.Description);
				// The dialog's booleans are sent in lower case, so True is sent as "true".
				exec.AddServerParam("copyViewProfileColumns", dlg.CopyViewProfileColumns.ToString().ToLower());
				exec.AddServerParam("copyViewProfileTabs", dlg.CopyViewProfileTabs.ToString().ToLower());
				exec.AddServerParam("copyViewProfileModules", dlg.CopyViewProfileModules.ToString().ToLower());
				exec.Execute();
				exec.ProcessServerStatus();

				if (vpBrowser != null)
				{
					vpBrowser.Data = GetAllViewProfiles();
				}
			}
		}

		public IExtBindingList GetAllViewProfiles()
		{
			DataFactory factory = new DataFactory();
			IExtBindingList ctls = factory.GetItems(vpTemplate, true);
			// The access check runs after the fetch, on the same factory, and can only turn the
			// flag on.
			if (factory.IsAccessDenied(vpTemplate.Source, "Select"))
			{
				profileSelectDenied = true;
			}
			return ctls;
		}

		private void DeleteViewProfile(object sender, DeleteEventArgs e)
		{
			DataItem dataItem = (DataItem)e.Data;
			if (dataItem is ViewProfile)
			{
				ViewProfile vp = (ViewProfile)dataItem;
				// The profile is blocked when SystemRequired is "T" in either case; a null value
				// allows deletion.
				if (!vp.SystemRequired.IsNull && vp.SystemRequired.Value.ToUpper() == "T")
				{
					ZenvitiaMessageBox.ShowDialog("This is a system profile and cannot be deleted.");
					
					return;
				}

				DataFactory factory = new DataFactory();
				factory.DeleteItem(AdminTemplates.GetViewProfileTemplate(), vp.ViewProfile_id.Value.ToString(), null);

				// Publishing lets any open listener see that the base info changed.
				UIObject.GetInstance().EventService.Publish("tabview_baseinfo_changed", true);
				if (vpBrowser != null)
				{
					this.vpBrowser.Data = GetAllViewProfiles();
				}

				SessionState.GetInstance().SessionDataChanged = true;
			}
		}

		public void NewViewProfile(object sender, NewEventArgs e)
		{
			NewViewProfile();
		}

		public void NewViewProfile()
		{
			DataFactory factory = new DataFactory();
			ViewProfile vp = (ViewProfile)factory.CreateItem(vpTemplate);

			InvokeDetailsForm(vp);
		}

		public void EditViewProfile(object sender, EditEventArgs e)
		{
			ViewProfile vp = (ViewProfile)e.Data;

			EditViewProfile(vp);
		}

		public void EditViewProfile(NullableInt32 viewProfile_id)
		{
			// A null id falls back to creating a new profile instead of looking one up.
			if (viewProfile_id.IsNull)
			{
				NewViewProfile();
				return;
			}

			DataFactory factory = new DataFactory();
			// The filter has the form field$operator$value; for id 42 it is "viewProfile_id$" +
			// SearchCondition.equals + "$42".
			ViewProfile vp = (ViewProfile)factory.GetItem(AdminTemplates.GetViewProfileTemplate(), null
					, "viewProfile_id$" + SearchCondition.equals + "$" + viewProfile_id.Value.ToString(), true);

			EditViewProfile(vp);
		}

		public void EditViewProfile(ViewProfile vp)
		{
			InvokeDetailsForm(vp);
		}

		private void InvokeDetailsForm(ViewProfile vp)
		{
			// Clearing the cached managers keeps the tab and column settings of a previously
			// edited profile out of this profile's save.
			tabViews.Clear();
			String desc = vp.Description.IsNull ? "" : vp.Description.Value;
			// A profile with no id is labelled as new; otherwise its description is shown, or an
			// empty string if it has none.
			UIObject.GetInstance().BreadCrumbTrail = "View Profile » " + (vp.ViewProfile_id.IsNull 
							? "New View Profile" 
							: desc);
			DetailsForm dtlsForm = new DetailsForm();
			dtlsForm.Text = "View Profile";

			ViewProfileEditor vpEditor = new ViewProfileEditor();
			vpEditor.Data = vp;
			vpEditor.OnRefreshTabViewList += new EventHandler<RefreshTabViewListEventArgs>(RefreshTabList);
			vpEditor.OnSave += new EventHandler<SaveEventArgs>(SaveViewProfile);
			vpEditor.OnDisplaySummary += new EventHandler<DataItemEventArgs>(DisplayViewProfileSummary);
			dtlsForm.AddTab(vpEditor);

			// The group tab is added only for a profile that already has an id; a new one is
			// instead flagged as a new item on the editor.
			if (!vp.ViewProfile_id.IsNull)
			{
				ViewProfileGroupManager manager = new ViewProfileGroupManager(vp);
				IAdminPage page = manager.InitUI();
				dtlsForm.AddTab(page);
			}
			else
			{
				vpEditor.IsNewItem = true;
			}

			// The form is modal, so the refresh check below runs only after it closes.
			dtlsForm.ShowDialog();

			//if the tab configuration browser was ever loaded, the base info of the view profile may have already changed
			//refresh the grid in that case.
			if (UIObject.GetInstance().EventService.GetAndClearEventData("tabview_baseinfo_changed", this) != null 
						&& vpBrowser != null)
			{
				vpBrowser.Data = GetAllViewProfiles();
			}
		}

		private void DisplayViewProfileSummary(object sender, DataItemEventArgs e)
		{
			Exceptions.ThrowIfDifferentType(e.DataItem, typeof(ViewProfile));
			ViewProfile vp = (ViewProfile)e.DataItem;

			// Ids below 1, such as 0, are treated as unsaved, the same as a null id.
			if (vp.ViewProfile_id.IsNull || vp.ViewProfile_id.Value < 1)//a "new" view profile
			{
				ZenvitiaMessageBox.ShowDialog("Summary not available.  Please save the record.");
				return;
			}
			
			String desc = vp.Description.IsNull ? "" : vp.Description.Value;

			UIObject.GetInstance().BreadCrumbTrail = "View Profile » " + (vp.ViewProfile_id.IsNull
							? "New View Profile" 
							: desc);
			
			DetailsForm dtlsForm = new DetailsForm(); 
			dtlsForm.Text = "View Profile";

			ViewProfileSummaryDocklet summary = new ViewProfileSummaryDocklet();
			summary.ViewProfile_id = vp.ViewProfile_id.Value;
			dtlsForm.AddTab(summary);

			dtlsForm.ShowDialog();
		}

		private void RefreshTabList(object sender, RefreshTabViewListEventArgs e)
		{
			ViewProfile vp = e.ViewProfile;
			Module module = e.CurrentModule;
			// With no current module selected there is no panel to show, so nothing is docked.
			if (module == null)
			{
				return;
			}

			MultiTabViewConfigManager tabViewManager = null;
			// Reusing the cached manager keeps unsaved edits for a module when the user switches
			// away from it and back before saving.
			if (tabViews.ContainsKey(module.Module_id))
			{
				tabViewManager = (MultiTabViewConfigManager)tabViews[module.Module_id];
			}
			else
			{
				tabViewManager = new MultiTabViewConfigManager(vp, e.CurrentProgram, e.CurrentModule);
				tabViews.Add(module.Module_id, tabViewManager);
			}

			// InitUI is called on every refresh, including for a cached manager.
			IAdminPage tabViewBrowser = tabViewManager.InitUI();
			if (tabViewBrowser is MultiTabViewConfigBrowser)
			{
				((MultiTabViewConfigBrowser)tabViewBrowser).ColumnViewDockSite = e.ColumnViewDockSite;
				((MultiTabViewConfigBrowser)tabViewBrowser).InitTab();
			}

			// The browser's control is moved into the dock site supplied by the event and fills
			// it.
			tabViewBrowser.Display.Parent = e.DockSite;
			tabViewBrowser.Display.Dock = DockStyle.Fill;
		}

		private void SaveViewProfile(object sender, SaveEventArgs e)
		{
			object dataItem = e.Data;
			if (dataItem is ViewProfile)
			{
				ViewProfile vp = (ViewProfile)dataItem;
				// A null or empty description cancels the save before anything is sent.
				if (vp.Description.IsNull || vp.Description.Value == "")
				{
					MessageBox.Show("Enter a description for the View Profile record.");
					e.Cancel = true;
					return;
				}

				DataFactory factory = new DataFactory();

				ChangeRequest changes = new ChangeRequest();

				// The lists are rebuilt from the cached managers on every save, so only rows that
				// still carry settings end up attached to the profile.
				vp.TabView = new BindingList();
				vp.ColumnView = new BindingList();
				IEnumerator ienum = tabViews.Keys.GetEnumerator();
				while (ienum.MoveNext())
				{
					Object key = ienum.Current;
					MultiTabViewConfigManager manager =	(MultiTabViewConfigManager) tabViews[key];
					IExtBindingList tabViewConfigs = manager.TabViews;
					foreach (ViewProfile_Tabs tabViewConfig in tabViewConfigs)
					{
						// A tab row counts as empty when it has no caption and no position and is
						// neither hidden nor read only, where a null, empty or "F" flag counts as
						// off.
						if ((tabViewConfig.Caption.IsNull || tabViewConfig.Caption.IsEmpty) 
								&& tabViewConfig.Position.IsNull 
								&& (tabViewConfig.Hidden.IsNull || tabViewConfig.Hidden.IsEmpty || tabViewConfig.Hidden.Value == "F") 
								&& (tabViewConfig.ReadOnly.IsNull || tabViewConfig.ReadOnly.IsEmpty || tabViewConfig.ReadOnly.Value == "F"))
						{
							//if the record is a new settings on the tab configuration with no value, don't save it
							if (tabViewConfig.ViewProfile_Tabs_id.IsNull)
							{
								continue;
							}

							//if the record exists, delete it
							changes.AddRequest(tabViewConfig, ChangeRequest_Type.Delete);
							continue;
						}

						vp.TabView.Add(tabViewConfig);
					}

					IExtBindingList columnViewConfigs = manager.ColumnViews;
					foreach (ViewProfileColumn columnViewConfig in columnViewConfigs)
					{
						// Column rows use the same test, with hint and edit mask taking the place
						// of position.
						if ((columnViewConfig.Caption.IsNull || columnViewConfig.Caption.IsEmpty)
								&& (columnViewConfig.Hint.IsNull || columnViewConfig.Hint.IsEmpty)
								&& (columnViewConfig.EditMask.IsNull || columnViewConfig.EditMask.IsEmpty)
								&& (columnViewConfig.Hidden.IsNull || columnViewConfig.Hidden.IsEmpty || columnViewConfig.Hidden.Value == "F")
								&& (columnViewConfig.ReadOnly.IsNull || columnViewConfig.ReadOnly.IsEmpty || columnViewConfig.ReadOnly.Value == "F"))
						{
							//if the record is a new column Settings with no value, just ignore it
							if (columnViewConfig.ViewProfileColumn_id.IsNull)
							{
								continue;
							}

							changes.AddRequest(columnViewConfig, ChangeRequest_Type.Delete);
							continue;
						}
						
						vp.ColumnView.Add(columnViewConfig);
					}
				}
				
				// The profile's update is queued after any deletions of emptied rows.
				changes.AddRequest(vp, ChangeRequest_Type.Update);

				//update or create the view profile and then tab and column view configurations
				factory.ChangeItems(changes, "com.norlania.servlets.AdminServlet", null);
				// The change request is accepted only after ChangeItems has returned.
				changes.AcceptChanges();
				//clear the tab configurations
				this.tabViews.Clear();

				// The id is read after the change call; reading its Value needs the id to be set
				// by then.
				e.Id = vp.ViewProfile_id.Value;

				UIObject.GetInstance().EventService.Publish("tabview_baseinfo_changed", true);

				SessionState.GetInstance().SessionDataChanged = true;
			}
		}
	}
}
