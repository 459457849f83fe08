using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// Window message constants and the few window calls the controls of this assembly make.
	/// </summary>
	internal static class NativeMethods
	{
		/// <summary>
		/// Window class style that gives a top-level window a drop shadow.
		/// </summary>
		public const int CsDropShadow = 0x00020000;

		/// <summary>
		/// WM_SYSCOMMAND parameter that starts sizing the window.
		/// </summary>
		public const int ScSize = 0xF000;

		public const int WmNcLButtonDown = 0x00A1;

		public const int WmSysCommand = 0x0112;

		private const int WmLButtonDown = 0x0201;
		private const int WmLButtonUp = 0x0202;
		private const int MkLButton = 0x0001;
		private const int MkShift = 0x0004;
		private const int MkControl = 0x0008;

		/// <summary>
		/// The font of window captions. The caller disposes it.
		/// </summary>
		public static Font GetCaptionFont()
		{
			return (Font)SystemFonts.CaptionFont.Clone();
		}

		/// <summary>
		/// Delivers a left button press or release at the client point to the window, with the
		/// Shift and Control keys given in modifierKeys, as if the user had clicked there.
		/// </summary>
		public static void SendMessageLeftButtonDownOrUp(IntPtr hWnd, bool down, Keys modifierKeys, int x, int y)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
			{
				return;
			}

			int keys = down ? MkLButton : 0;
			if ((modifierKeys & Keys.Shift) == Keys.Shift)
			{
				keys |= MkShift;
			}
			if ((modifierKeys & Keys.Control) == Keys.Control)
			{
				keys |= MkControl;
			}

			Message m = Message.Create(hWnd, down ? WmLButtonDown : WmLButtonUp,
				new IntPtr(keys), new IntPtr((y << 16) | (x & 0xFFFF)));

			// Mono's controls find their parts from their last drawing (its date picker the field
			// under the mouse), so there the control is first drawn anew: the click then meets it as
			// it now is, as a native control's does on Windows.
			if (Type.GetType("Mono.Runtime") != null)
			{
				control.Refresh();
			}

			// The window procedure is protected, so it is reached through reflection; the message
			// then takes the same path as a real click.
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic,
				null, new Type[] { typeof(Message).MakeByRefType() }, null);
			object[] args = new object[] { m };
			wndProc.Invoke(control, args);
		}
	}
}
