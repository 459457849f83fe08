using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// The kinds of caption bar button a themed form draws.
	/// </summary>
	public enum CaptionBarButtonType
	{
		cbbtClose,
		cbbtMaximize,
		cbbtMinimize,
		cbbtRestore,
		cbbtHelp
	}

	/// <summary>
	/// A button drawn like a window's caption bar button, used by a themed ZenvitiaForm in place
	/// of the system caption.
	/// </summary>
	[ToolboxItem(false)]
	public class CaptionBarButton : Control
	{
		private CaptionBarButtonType buttonType;
		private bool pressed;

		public CaptionBarButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			this.buttonType = CaptionBarButtonType.cbbtClose;
		}

		/// <summary>
		/// The glyph the button shows; changing it repaints the button.
		/// </summary>
		public CaptionBarButtonType ButtonType
		{
			get
			{
				return buttonType;
			}
			set
			{
				buttonType = value;
				this.Invalidate();
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return SystemInformation.SmallCaptionButtonSize;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				pressed = true;
				this.Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (pressed)
			{
				pressed = false;
				this.Invalidate();
			}
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			CaptionButton glyph;
			switch (buttonType)
			{
				case CaptionBarButtonType.cbbtMaximize:
					glyph = CaptionButton.Maximize;
					break;
				case CaptionBarButtonType.cbbtMinimize:
					glyph = CaptionButton.Minimize;
					break;
				case CaptionBarButtonType.cbbtRestore:
					glyph = CaptionButton.Restore;
					break;
				case CaptionBarButtonType.cbbtHelp:
					glyph = CaptionButton.Help;
					break;
				default:
					glyph = CaptionButton.Close;
					break;
			}

			ButtonState state = pressed ? ButtonState.Pushed : ButtonState.Normal;
			if (!this.Enabled)
			{
				state |= ButtonState.Inactive;
			}
			ControlPaint.DrawCaptionButton(e.Graphics, this.ClientRectangle, glyph, state);

			base.OnPaint(e);
		}
	}
}
