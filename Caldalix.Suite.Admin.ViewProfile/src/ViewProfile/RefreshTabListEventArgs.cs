/*
 * Event data for a tab list refresh. It carries the current Program and Module, the Control that
 * hosts the tab list and a separate Control for sub-tabs. All four are unchecked get/set
 * properties that stay null until they are assigned.
 */
using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Summary description for RefreshTabListEventArgs.
	/// </summary>
	public class RefreshTabListEventArgs : EventArgs 
	{
		private Program currentProgram;
		private Module currentModule;		
		private Control dockSite;
		private Control subTabDockSite;

		public Program CurrentProgram 
		{
			get {
				return currentProgram;
			}
			set {
				currentProgram = value;
			}
		}
		public Module CurrentModule 
		{
			get {
				return currentModule;
			}
			set {
				currentModule = value;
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
		public Control SubTabDockSite 
		{
			get {
				return subTabDockSite;
			}
			set {
				subTabDockSite = value;
			}
		}
	}
}
