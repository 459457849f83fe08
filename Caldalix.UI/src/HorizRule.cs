using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// A horizontal etched line that separates groups of controls.
	/// </summary>
	[Description("A horizontal rule.")]
	public class HorizRule : RuleControlBase
	{
		public HorizRule()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			base.BackColor = Color.Transparent;
			base.TabStop = false;
		}

		/// <summary>
		/// The line is drawn along the top edge, two pixels high: a shadow over a highlight.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, this.Width, 2), Border3DStyle.Etched, Border3DSide.Top);
			base.OnPaint(e);
		}
	}
}
