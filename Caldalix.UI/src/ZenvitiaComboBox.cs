using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.UI
{
	/// <summary>
	/// A combo box whose items can be customized one by one through CustomizeItem, and that binds
	/// its text to a NullableString through SafeTextBind.
	/// </summary>
	[ToolboxBitmap(typeof(ComboBox))]
	public class ZenvitiaComboBox : ComboBox
	{
		private EventHandler<ZenvitiaCustomizeItemEventArgs> customizeItem;

		/// <summary>
		/// The items are drawn by this control so that CustomizeItem can change each one.
		/// </summary>
		public ZenvitiaComboBox()
		{
			base.DrawMode = DrawMode.OwnerDrawFixed;
		}

		[Category("Behavior")]
		[Description("Occurs before an item is drawn, allowing you to change the appearance of individual items in the list.")]
		public event EventHandler<ZenvitiaCustomizeItemEventArgs> CustomizeItem
		{
			add
			{
				this.customizeItem += value;
			}
			remove
			{
				this.customizeItem -= value;
			}
		}

		/// <summary>
		/// Empty text reads as Null, and Null writes empty text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public NullableString SafeTextBind
		{
			get
			{
				if (this.Text == "")
				{
					return NullableString.Null;
				}
				return new NullableString(this.Text);
			}
			set
			{
				if (value.IsNull)
				{
					this.Text = "";
				}
				else
				{
					this.Text = value.Value;
				}
			}
		}

		protected virtual void OnCustomizeItem(ZenvitiaCustomizeItemEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			if (customizeItem != null)
			{
				customizeItem(this, e);
			}
		}

		/// <summary>
		/// Each item is offered to CustomizeItem with its text, colour and font style, then drawn
		/// as the handlers left it, unless a handler marked it OwnerDrawn. DrawItem is raised
		/// afterwards in every case.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			if (e.Index >= 0 && e.Index < this.Items.Count)
			{
				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				ZenvitiaCustomizeItemEventArgs customizeArgs = new ZenvitiaCustomizeItemEventArgs(
					e.Index, GetItemText(this.Items[e.Index]), e.ForeColor, this.Font.Style, selected);
				OnCustomizeItem(customizeArgs);

				if (!customizeArgs.OwnerDrawn)
				{
					e.DrawBackground();
					using (Font font = new Font(this.Font, customizeArgs.FontStyle))
					{
						TextRenderer.DrawText(e.Graphics, customizeArgs.DisplayText, font, e.Bounds,
							customizeArgs.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
							TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
					}
					e.DrawFocusRectangle();
				}
			}
			else
			{
				e.DrawBackground();
			}

			base.OnDrawItem(e);
		}
	}
}
