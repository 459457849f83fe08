/*
 * Event data for a sub-tab list refresh. It carries the current Tab and the Control to dock into,
 * as plain get/set properties with no checks that stay null until set.
 */
using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.ViewProfile
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// Summary description for RefreshSubTabListEventArgs.
	/// </summary>
	public class RefreshSubTabListEventArgs : EventArgs 
	{

		private Tab currentTab;		
		private Control dockSite;
		
		public Tab CurrentTab 
		{
			get {
				return currentTab;
			}
			set {
				currentTab = value;
			}
		}

		public Control DockSite 
		{
			get {
				return dockSite;
			}
			set {
				dockSite = value;
			}
		}
	}
}
