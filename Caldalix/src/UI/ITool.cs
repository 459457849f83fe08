/*
 * Tools expose a palette caption and icon, and hold a settable tool-manager reference.
 */
using System.Drawing;

namespace Caldalix.UI
{
	public interface ITool
	{
		string PalletteCaption { get; }
		Image PalletteIcon { get; }
		BaseToolManager ToolMan { get; set; }
	}
}
