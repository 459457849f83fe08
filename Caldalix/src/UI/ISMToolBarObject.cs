/*
 * Toolbar objects describe themselves, launch into a dock-site control and report whether they may
 * close; a dock site launches them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	public interface ISMToolBarDockSite
	{
		void Launch( ISMToolBarObject launchObj );
	}


	public interface ISMToolBarObject
	{
		string Caption { get; }
		Icon Icon { get; }
		string Description { get; }
		string ModuleName { get; }

		bool Launch( Control dockSite );
		bool CanClose();
	}
}
