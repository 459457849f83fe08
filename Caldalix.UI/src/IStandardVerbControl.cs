using System;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// A list control that offers the standard verbs (refresh, edit, delete, add new) through a
	/// <see cref="StandardVerbHelper"/>.
	/// </summary>
	public interface IStandardVerbControl
	{
		event EventHandler DoubleClick;

		event KeyEventHandler KeyDown;

		event MouseEventHandler MouseDown;

		event MouseEventHandler MouseUp;

		/// <summary>
		/// The window handle the helper forwards mouse messages to.
		/// </summary>
		IntPtr Handle
		{
			get;
		}

		/// <summary>
		/// The number of selected items.
		/// </summary>
		int SelectedItemsCount
		{
			get;
		}

		/// <summary>
		/// The text of the selected item, or null.
		/// </summary>
		string SelectedItemText
		{
			get;
		}

		/// <summary>
		/// Runs the delegate on the control's thread.
		/// </summary>
		object Invoke(Delegate method);
	}
}
