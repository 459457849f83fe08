using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// Gives a list or grid the ledger look: every other row is tinted with the highlight colour.
	/// </summary>
	internal class AlternatingBackColorHelper
	{
		/// <summary>
		/// How much of the highlight colour is mixed into the window colour, out of 255.
		/// </summary>
		private const int tintAlpha = 24;

		private readonly Control control;
		private bool alternateBackColors;

		/// <summary>
		/// Alternating colours are on from the start.
		/// </summary>
		public AlternatingBackColorHelper(Control control)
		{
			Exceptions.ThrowIfNull(control, "control");

			this.control = control;
			this.alternateBackColors = true;
			Apply();
		}

		/// <summary>
		/// The colour of the lines between cells: the window colour with a stronger tint than the
		/// alternate rows.
		/// </summary>
		public static Color GridColor
		{
			get
			{
				return Blend(SystemColors.Window, SystemColors.Highlight, tintAlpha * 2);
			}
		}

		public bool AlternateBackColors
		{
			get
			{
				return alternateBackColors;
			}
			set
			{
				alternateBackColors = value;
				Apply();
				control.Invalidate();
			}
		}

		/// <summary>
		/// The back colour of the alternate rows: the window colour tinted with the highlight
		/// colour.
		/// </summary>
		public static Color Calculate()
		{
			return Blend(SystemColors.Window, SystemColors.Highlight, tintAlpha);
		}

		/// <summary>
		/// The back colour of the row at the index: odd rows take the alternate colour while
		/// AlternateBackColors is on, every other row the control's own back colour.
		/// </summary>
		public Color GetBackColor(int index)
		{
			if (alternateBackColors && (index % 2) == 1)
			{
				return Calculate();
			}
			return control.BackColor;
		}

		/// <summary>
		/// A data grid paints the alternate rows itself, so its colour is set here.
		/// </summary>
		private void Apply()
		{
			DataGrid dataGrid = control as DataGrid;
			if (dataGrid != null)
			{
				dataGrid.AlternatingBackColor = alternateBackColors ? Calculate() : dataGrid.BackColor;
			}
		}

		private static Color Blend(Color baseColor, Color tint, int alpha)
		{
			return Color.FromArgb(
				(baseColor.R * (255 - alpha) + tint.R * alpha) / 255,
				(baseColor.G * (255 - alpha) + tint.G * alpha) / 255,
				(baseColor.B * (255 - alpha) + tint.B * alpha) / 255);
		}
	}
}
