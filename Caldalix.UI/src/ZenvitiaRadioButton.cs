using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// The option button used in Zenvitia windows.
	/// </summary>
	[ToolboxBitmap(typeof(RadioButton))]
	public class ZenvitiaRadioButton : RadioButton
	{
		public ZenvitiaRadioButton()
		{
		}
	}
}
