/*
 * Carries the menu bar item an ItemClick refers to; the constructor checks it with ThrowIfNull
 * before storing it in the read-only field.
 */
using System;
using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaMenuBarEventArgs.
	/// </summary>
	public class ZenvitiaMenuBarEventArgs : EventArgs
	{
		public readonly ZenvitiaMenuBarItem MenuBarItem;
		
		public ZenvitiaMenuBarEventArgs(ZenvitiaMenuBarItem menuBarItem)
		{
			Exceptions.ThrowIfNull(menuBarItem, "menuBarItem");
			
			MenuBarItem = menuBarItem;
		}
	}
}
