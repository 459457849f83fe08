/*
 * Supplies event-name constants and event-argument types for refreshing tab, module and column
 * lists, plus two managers for the module admin screen. ModuleManager subscribes to the two module
 * events when it is built and unsubscribes in its finalizer. Its InitUI loads the program's
 * modules into a new ModuleBrowser, and the browser's save-all event sends every listed module
 * back as an update. ModuleTabManager fills its docklet with a single module page and keeps the
 * module enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.Tab
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// Each value equals its constant name and serves as an event key for the event service;
	/// ModuleManager subscribes only to the first two.
	/// </summary>
	public class EventConstants
	{
		public const string module_baseinfo_changed = "module_baseinfo_changed";
		public const string moduleview_baseinfo_changed = "moduleview_baseinfo_changed";
		
		public const string tab_baseinfo_changed = "tab_baseinfo_changed";
		public const string tabview_baseinfo_changed = "tabview_baseinfo_changed";
		public const string tabrule_baseinfo_changed = "tabrule_baseinfo_changed";
	}

	/// <summary>
	/// Holds settable properties that stay null until the raiser assigns them.
	/// </summary>
	public class RefreshTabListEventArgs : System.EventArgs
	{
		private Program currentProgram;
		public Program CurrentProgram
		{
			get { return currentProgram; }
			set { currentProgram = value; }
		}
		private Module currentModule;
		public Module CurrentModule
		{
			get { return currentModule; }
			set { currentModule = value; }
		}
		private Control dockSite;
		public Control DockSite
		{
			get { return dockSite; }
			set { dockSite = value; }
		}
		public RefreshTabListEventArgs() : base() 
		{
		}
	}

	public class RefreshModuleListEventArgs : System.EventArgs
	{
		private Program currentProgram;
		public Program CurrentProgram
		{
			get { return currentProgram; }
			set { currentProgram = value; }
		}
		private Control dockSite;
		public Control DockSite
		{
			get { return dockSite; }
			set { dockSite = value; }
		}
		public RefreshModuleListEventArgs() : base() 
		{
		}
	}
	
	public class RefreshColumnListEventArgs : System.EventArgs
	{
		public readonly Module CurrentModule;
		public readonly Tab CurrentTab;

		/// <summary>
		/// A null module throws at construction, while a null tab is accepted and stored as is.
		/// </summary>
		public RefreshColumnListEventArgs(Module currentModule, Tab currentTab) : base()
		{
			Exceptions.ThrowIfNull(currentModule, "currentModule");
			this.CurrentModule = currentModule;
			this.CurrentTab = currentTab;
		}
	}

	public class ConfigureTabColumnEventArgs : DataItemEventArgs
	{
		private Tab tab;
		public Tab Tab
		{
			get { return tab; }
			set { tab = value; }
		}

		/// <summary>
		/// The column goes to the base class as the data item, and the owning tab is kept beside
		/// it.
		/// </summary>
		public ConfigureTabColumnEventArgs(Tab tab, TabColumn dataItem) : base(dataItem)
		{
			this.tab = tab;
		}
	}

	public class TabEventArgs : NewEventArgs
	{
		public readonly Tab Tab;

		public TabEventArgs(Tab tab)
		{
			this.Tab = tab;
		}
	}

	public class ModuleManager : SMItemManager
	{
		/// <summary>
		/// Stays null until InitUI runs.
		/// </summary>
		ModuleBrowser browser;
		private Program program;

		public ModuleManager(Program program)
		{
			this.program = program;
			UIObject.GetInstance().EventService.Subscribe(EventConstants.module_baseinfo_changed, this, false);
			UIObject.GetInstance().EventService.Subscribe(EventConstants.moduleview_baseinfo_changed, this, false);
		}

		/// <summary>
		/// Removes the same two subscriptions the constructor added.
		/// </summary>
		~ModuleManager()
		{
			UIObject.GetInstance().EventService.Unsubscribe(EventConstants.module_baseinfo_changed, this);
			UIObject.GetInstance().EventService.Unsubscribe(EventConstants.moduleview_baseinfo_changed, this);
		}

		private IExtBindingList GetModules( )
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;  // Yes, may be blank.

			IDictionary<string,string> filter = new Dictionary<string,string>();
			// A program with no id filters on "-1"; id 7 filters on "7".
			filter.Add("program_id", program.Program_id.IsNull ? "-1" : program.Program_id.Value.ToString());

			return factory.GetItems(
				 AdminTemplates.GetModuleTemplate(),filter,true);
		}

		/// <summary>
		/// Each call builds a new browser, reloads the module list from the data source and hooks
		/// the save handler to that browser.
		/// </summary>
		public IAdminPage InitUI()
		{
			browser = new ModuleBrowser();
			browser.Data = GetModules();
			browser.CurrentProgram = program;
			browser.OnSaveAll += new EventHandler<SaveAllEventArgs>(SaveAllModules);
			return browser;
		}

		/// <summary>
		/// Every module in the batch becomes an Update request, so a save never inserts or deletes;
		/// the whole batch goes out in one ChangeItems call.
		/// </summary>
		private void SaveAllModules(object sender, SaveAllEventArgs e)
		{
			ChangeRequest changes = new ChangeRequest();
			foreach (Module item in e.Data)
			{
				changes.AddRequest(item, ChangeRequest_Type.Update);
			}

			DataFactory factory = new DataFactory();
			factory.ChangeItems(changes, "com.norlania.servlets.AdminServlet");
		}
	}

	public class ModuleTabManager : SMModuleManager
	{
		private TabModule tabModule;

		public ModuleTabManager(BaseAdminModule myModule) : base(myModule)
		{
			// Throws InvalidCastException if the given module is not a TabModule.
			this.tabModule = (TabModule)myModule;
		}

		protected override void AddPages()
		{
			mainDocklet.ShowEnabler = false; // We always want our module enabled, so we will not show our 'top level enabler'.
			mainDocklet.ModuleEnabled = true;

			// The page comes from Program_ModuleManager, not from ModuleManager above, and it is
			// the only page this method adds.
			Program_ModuleManager mgrModule = new Program_ModuleManager();
			IAdminPage pageModule = mgrModule.InitUI();
			mainDocklet.AddPage(pageModule);
		}
	}
}
