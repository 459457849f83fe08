using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// The context menu used by Zenvitia controls.
	/// </summary>
	public class ZenvitiaContextMenu : ContextMenu
	{
		public ZenvitiaContextMenu()
		{
		}
	}
}
