using System.Drawing;
using System.Windows.Forms;

using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaMainMenu.
	/// </summary>
	[ToolboxBitmap(typeof(MainMenu))]
	public class ZenvitiaMainMenu : MainMenu
	{
		/// <summary>
		/// Adds no behaviour to MainMenu beyond its toolbox bitmap.
		/// </summary>
		public ZenvitiaMainMenu()
		{
		}
	}
}
