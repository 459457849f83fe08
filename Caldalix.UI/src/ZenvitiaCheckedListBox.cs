using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// The list of check boxes used in Zenvitia windows.
	/// </summary>
	[ToolboxBitmap(typeof(CheckedListBox))]
	public class ZenvitiaCheckedListBox : CheckedListBox
	{
		public ZenvitiaCheckedListBox()
		{
		}
	}
}
