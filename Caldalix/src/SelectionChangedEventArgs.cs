using System;

namespace Caldalix
{
	/// <summary>
	/// Data for a selection change; both values default to null and 0 until set.
	/// </summary>
	public class SelectionChangedEventArgs : EventArgs
	{
		private object newSelection;
		private int newSelectionIndex;

		#region Properties

		/// <summary>
		/// Gets or sets the new selection.
		/// </summary>
		public object NewSelection
		{
			get {return newSelection;}
			set {newSelection = value;}
		}

		/// <summary>
		/// Gets or sets the new selection index.
		/// </summary>
		public int NewSelectionIndex
		{
			get {return newSelectionIndex;}
			set {newSelectionIndex = value;}
		}
		#endregion

		public SelectionChangedEventArgs()
		{
		}
	}
}
