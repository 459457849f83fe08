using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// A control that paints a Zenvitia background its children can show through.
	/// </summary>
	public interface IZenvitiaControlBackground
	{
		event PaintEventHandler Paint;

		/// <summary>
		/// The background style the control paints.
		/// </summary>
		ZenvitiaControlBackgroundStyle BackgroundStyle
		{
			get;
		}

		/// <summary>
		/// The background style this control wants its parent to have.
		/// </summary>
		ZenvitiaControlBackgroundStyle PreferredParentBackgroundStyle
		{
			get;
		}

		Control Parent
		{
			get;
			set;
		}
	}
}
