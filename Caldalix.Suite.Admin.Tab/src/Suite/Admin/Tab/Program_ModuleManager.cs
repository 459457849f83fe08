using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using System.Collections;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Tab
{
	/// <summary>
	/// A class for managing Tab records belonging to on Program and that Module and the Tab that is selected.
	/// </summary>	
	public class Program_ModuleManager
	{
		#region Fields...
		DataTemplate moduleTemplate;
		Program_ModuleBrowser pmBrowser;		
		TabBrowser tBrowser;								
		SingleTabConfigManager columnsManager;												       
		#endregion		
		#region Methods...
		
		public Program_ModuleManager()
		{
			//This class manages Modules (since Modules belong to a Program, which belongs to a tenant)
			moduleTemplate = AdminTemplates.GetModuleTemplate();
		}
		
		public IAdminPage InitUI()
		{
			pmBrowser = new Program_ModuleBrowser();
			
			//only programes that have modules assigned will appear in the program panel
			pmBrowser.ProgramsModules = (IList)ProgramsModulesManager.GetAllProgramsModulesHavingTabs();  
			
			 // The handlers are attached after ProgramsModules is assigned and before the browser
			 // is returned to the caller.
			 pmBrowser.RefreshModuleList += 
				new System.EventHandler<RefreshModuleListEventArgs>(RefreshModuleBrowser);
			 pmBrowser.RefreshTabList +=
				 new System.EventHandler<RefreshTabListEventArgs>(RefreshTabBrowser);
			
			return pmBrowser;
		}				
		
		/// <summary>
		/// Refreshes the tab browser.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Caldalix.Suite.Admin.Tab.RefreshTabListEventArgs"/> instance containing the event data.</param>
		private void RefreshTabBrowser(object sender, RefreshTabListEventArgs e)
		{
			Module m = e.CurrentModule;
			// A null module means nothing is selected, so the breadcrumb and the tab panel are
			// left as they were.
			if (m == null)
			{
				return;
			}
			
			UIObject.GetInstance().BreadCrumbTrail = e.CurrentProgram.ProgramName.Value + 
						" » " + e.CurrentModule.Name.Value + " » Tabs";	
						
			TabManager tManager = new TabManager(e.CurrentProgram, m);
			
			tBrowser = (TabBrowser) tManager.InitUI();	
			
			tBrowser.Display.Dock = DockStyle.Fill;
			// Setting Parent places the tab browser in the dock site supplied by the event.
			tBrowser.Display.Parent = e.DockSite;
			
			tBrowser.RefreshColumnList += 						
				new System.EventHandler<RefreshColumnListEventArgs>(tBrowser_RefreshColumnList);		
			
			//to start, reflect the first tab row
			tBrowser_RefreshColumnList(tBrowser, new RefreshColumnListEventArgs(tBrowser.CurrentModule, (Caldalix.Suite.Data.Tab)tBrowser.SelectedItem));
		}
		
		/// <summary>
		/// Refreshes the module browser.
		/// </summary>		
		/// <param name="e">The <see cref="Caldalix.Suite.Admin.Tab.RefreshModuleListEventArgs"/> instance containing the event data.</param>
		private void RefreshModuleBrowser(object sender, RefreshModuleListEventArgs e)
		{
			Program p = e.CurrentProgram;
			// A null program leaves the breadcrumb and the module panel as they were.
			if (p == null)
			{
				return;
			}
			
			UIObject.GetInstance().BreadCrumbTrail = e.CurrentProgram.ProgramName.Value + " » Modules";	
			
			//this uses the other manager class
			ModuleManager mManager = new ModuleManager(e.CurrentProgram);
			IAdminPage iap = mManager.InitUI();
			
			iap.Display.Dock = DockStyle.Fill;
			iap.Display.Parent = e.DockSite;																				
		}
		
		/// <summary>
		/// Refreshes the column browser (again).
		/// </summary>
		private void tBrowser_RefreshColumnList(object sender, RefreshColumnListEventArgs e)
		{			
			// Clears the previous tab's column grid first, so that only one grid sits in the lower
			// dock site each time the selected tab changes.
			pmBrowser.LowerDockSite.Controls.Clear();
			
			UIObject.GetInstance().BreadCrumbTrail =
				e.CurrentModule.Program.ProgramName.Value +
				" » " + e.CurrentModule.Name.Value;
			
			// With no tab selected, the trail stops at program and module and no column grid is
			// built, so the lower dock site stays empty.
			if (e.CurrentTab == null)
				return;
			UIObject.GetInstance().BreadCrumbTrail +=
						" » " + e.CurrentTab.Caption.Value.Trim();
			
			// A new columns manager replaces the field on every tab change, and it is also passed
			// to the bookmark trail.
			columnsManager = new SingleTabConfigManager(
				e.CurrentModule.Program, e.CurrentModule, e.CurrentTab);				
			
			//collect these in the bookmarks collection.
			UIObject.GetInstance().BookmarkTrail(columnsManager);			
			
			AdminGridBrowser b = columnsManager.InitAvailableColumnsUI();
			b.Dock = System.Windows.Forms.DockStyle.Fill;
			b.Parent = pmBrowser.LowerDockSite;
		}
		
		#endregion
		
	}
}
