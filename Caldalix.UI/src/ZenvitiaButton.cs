using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// The push button used in Zenvitia windows.
	/// </summary>
	[ToolboxBitmap(typeof(Button))]
	public class ZenvitiaButton : Button
	{
		public ZenvitiaButton()
		{
		}
	}
}
