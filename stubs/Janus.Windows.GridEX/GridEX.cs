// Stand-in for the Janus GridEX grid (a commercial control no package registry serves), written
// from this project's calls only: a Windows Forms DataGridView that paints alternating and
// selected rows from two format styles.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// How a format style's back colour is laid over the grid. With UseAlpha the colour is mixed
	/// into the grid's back colour by the style's Alpha; otherwise it is used as it is.
	/// </summary>
	public enum AlphaMode
	{
		UseAlpha = 1
	}

	/// <summary>
	/// Colours for a kind of row. Every change is applied to the grid at once.
	/// </summary>
	public class GridEXFormatStyle
	{
		private int alpha = 255;
		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;
		private AlphaMode backColorAlphaMode;

		internal event EventHandler Changed;

		/// <summary>
		/// 0 (invisible) to 255 (opaque); read only with AlphaMode.UseAlpha.
		/// </summary>
		public int Alpha
		{
			get { return alpha; }
			set { alpha = value; OnChanged(); }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; OnChanged(); }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; OnChanged(); }
		}

		public AlphaMode BackColorAlphaMode
		{
			get { return backColorAlphaMode; }
			set { backColorAlphaMode = value; OnChanged(); }
		}

		/// <summary>
		/// The back colour as painted over the given colour.
		/// </summary>
		internal Color GetEffectiveBackColor(Color under)
		{
			if (backColor.IsEmpty || backColorAlphaMode != AlphaMode.UseAlpha)
			{
				return backColor;
			}
			int a = Math.Max(0, Math.Min(255, alpha));
			return Color.FromArgb(
				(under.R * (255 - a) + backColor.R * a) / 255,
				(under.G * (255 - a) + backColor.G * a) / 255,
				(under.B * (255 - a) + backColor.B * a) / 255);
		}

		private void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>
	/// The grid.
	/// </summary>
	public class GridEX : DataGridView
	{
		private bool alternatingColors;
		private readonly GridEXFormatStyle alternatingRowFormatStyle = new GridEXFormatStyle();
		private readonly GridEXFormatStyle selectedFormatStyle = new GridEXFormatStyle();

		public GridEX()
		{
			alternatingRowFormatStyle.Changed += new EventHandler(FormatStyle_Changed);
			selectedFormatStyle.Changed += new EventHandler(FormatStyle_Changed);
		}

		/// <summary>
		/// Whether every other row is painted with AlternatingRowFormatStyle.
		/// </summary>
		public bool AlternatingColors
		{
			get { return alternatingColors; }
			set { alternatingColors = value; ApplyFormatStyles(); }
		}

		public GridEXFormatStyle AlternatingRowFormatStyle
		{
			get { return alternatingRowFormatStyle; }
		}

		public GridEXFormatStyle SelectedFormatStyle
		{
			get { return selectedFormatStyle; }
		}

		private void FormatStyle_Changed(object sender, EventArgs e)
		{
			ApplyFormatStyles();
		}

		/// <summary>
		/// Copies the format styles into the DataGridView cell styles that paint the rows.
		/// </summary>
		private void ApplyFormatStyles()
		{
			Color under = DefaultCellStyle.BackColor.IsEmpty ? SystemColors.Window : DefaultCellStyle.BackColor;
			if (alternatingColors)
			{
				AlternatingRowsDefaultCellStyle.BackColor = alternatingRowFormatStyle.GetEffectiveBackColor(under);
				AlternatingRowsDefaultCellStyle.ForeColor = alternatingRowFormatStyle.ForeColor;
			}
			else
			{
				AlternatingRowsDefaultCellStyle.BackColor = Color.Empty;
				AlternatingRowsDefaultCellStyle.ForeColor = Color.Empty;
			}
			if (!selectedFormatStyle.BackColor.IsEmpty)
			{
				DefaultCellStyle.SelectionBackColor = selectedFormatStyle.GetEffectiveBackColor(under);
			}
			if (!selectedFormatStyle.ForeColor.IsEmpty)
			{
				DefaultCellStyle.SelectionForeColor = selectedFormatStyle.ForeColor;
			}
		}
	}
}
