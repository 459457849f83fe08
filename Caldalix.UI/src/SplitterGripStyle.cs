using System.Windows.Forms;
using Caldalix;
using NullableTypes;

namespace Caldalix.UI {
	/// <summary>
	/// What mini-buttons, if any, are shown on the splitter.
	/// </summary>
	public enum SplitterGripStyle {
		/// <summary>
		/// Don't show any icons, just show drag dots.
		/// </summary>
		Normal,
		/// <summary>
		/// Show an icon that can be used to collapse the panel to the left.
		/// </summary>
		LeftArrow,
		/// <summary>
		/// Show an icon that can be used to collapse the panel to the right.
		/// </summary>
		RightArrow,
		/// <summary>
		/// Show no grip; the whole splitter drags.
		/// </summary>
		None,
		/// <summary>
		/// Show a sunken circle.
		/// </summary>
		Circle,
	}
}
