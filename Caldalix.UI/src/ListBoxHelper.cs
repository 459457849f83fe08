/*
 * Takes over drawing one list box's items. The constructor hooks the list box's DrawItem and
 * MeasureItem events and, through ItemSizing, puts it in an owner-draw mode. The draw handler
 * reads the same setting to decide whether to wrap text. In the variable mode, MeasureItem sizes
 * each item to its wrapped text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// Draws the items of a ZenvitiaListBox: each item is offered to CustomizeItem first, then
	/// painted on its alternating back colour with the text, colour and font style the handlers
	/// left.
	/// </summary>
	internal class ListBoxHelper
	{
		/// <summary>
		/// Single line, vertically centred, with an ellipsis when cut. NoPrefix keeps an ampersand
		/// in item text from being drawn as a mnemonic underline.
		/// </summary>
		private const TextFormatFlags textFormat = TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
			TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;

		private readonly ZenvitiaListBox listBox;
		private readonly AlternatingBackColorHelper alternatingBackColorHelper;
		private ZenvitiaItemSizing itemSizing;

		public ListBoxHelper(ZenvitiaListBox listBox, AlternatingBackColorHelper alternatingBackColorHelper)
		{
			Exceptions.ThrowIfNull(listBox, "listBox");
			Exceptions.ThrowIfNull(alternatingBackColorHelper, "alternatingBackColorHelper");

			this.listBox = listBox;
			this.alternatingBackColorHelper = alternatingBackColorHelper;

			this.listBox.DrawItem += new DrawItemEventHandler(listBox_DrawItem);
			this.listBox.MeasureItem += new MeasureItemEventHandler(listBox_MeasureItem);

			// This sets the property rather than the field, so the list box's DrawMode is set too
			// and the items are owner-drawn from the start.
			this.ItemSizing = ZenvitiaItemSizing.Fixed;
		}

		/// <summary>
		/// Fixed draws every item one line high; Variable measures each item's text.
		/// </summary>
		public ZenvitiaItemSizing ItemSizing
		{
			get
			{
				return itemSizing;
			}
			set
			{
				itemSizing = value;
				// In the variable mode the list box asks MeasureItem for each item's height; in
				// the fixed mode every item gets ItemHeight.
				listBox.DrawMode = (value == ZenvitiaItemSizing.Variable)
					? DrawMode.OwnerDrawVariable
					: DrawMode.OwnerDrawFixed;
				listBox.Invalidate();
			}
		}

		private void listBox_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			// An index outside the item list is ignored.
			if (e.Index < 0 || e.Index >= listBox.Items.Count)
			{
				return;
			}

			// The text is measured as wrapped within the client width, with no limit on height.
			Size size = TextRenderer.MeasureText(e.Graphics, listBox.GetItemText(listBox.Items[e.Index]),
				listBox.Font, new Size(listBox.ClientSize.Width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
			// The height is never lower than ItemHeight. For example, text that measures 13 pixels
			// in a list with an ItemHeight of 16 still gets 16.
			e.ItemHeight = Math.Max(size.Height, listBox.ItemHeight);
		}

		/// <summary>
		/// An item a handler marked OwnerDrawn is left to the DrawItem handlers.
		/// </summary>
		private void listBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= listBox.Items.Count)
			{
				return;
			}

			bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			ZenvitiaCustomizeItemEventArgs customizeArgs = new ZenvitiaCustomizeItemEventArgs(
				e.Index, listBox.GetItemText(listBox.Items[e.Index]),
				selected ? SystemColors.HighlightText : listBox.ForeColor, listBox.Font.Style, selected);
			// Handlers may change the text, colour and font style in customizeArgs, or mark the
			// item OwnerDrawn and draw it themselves.
			listBox.PerformCustomizeItem(customizeArgs);

			if (customizeArgs.OwnerDrawn)
			{
				return;
			}

			// The selection highlight takes the place of the alternating row colour.
			Color backColor = selected ? SystemColors.Highlight : alternatingBackColorHelper.GetBackColor(e.Index);
			using (Brush brush = new SolidBrush(backColor))
			{
				e.Graphics.FillRectangle(brush, e.Bounds);
			}

			TextFormatFlags flags = textFormat;
			if (itemSizing == ZenvitiaItemSizing.Variable)
			{
				// Wrapped text starts at the top of the item instead of being centred on one line.
				flags = (flags & ~(TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter)) | TextFormatFlags.WordBreak;
			}
			using (Font font = new Font(listBox.Font, customizeArgs.FontStyle))
			{
				TextRenderer.DrawText(e.Graphics, customizeArgs.DisplayText, font, e.Bounds, customizeArgs.ForeColor, flags);
			}

			if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
			{
				ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
			}
		}
	}
}
