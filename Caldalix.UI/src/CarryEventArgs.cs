using System;

namespace Caldalix.UI
{
	/// <summary>
	/// Describes one step of carrying a cell's value down its column: the cell written and the
	/// cell the value came from.
	/// </summary>
	public class CarryEventArgs : EventArgs
	{
		private readonly int rowIndex;
		private readonly int columnIndex;
		private readonly object value;
		private readonly int originRowIndex;
		private readonly int originColumnIndex;

		public CarryEventArgs(int rowIndex, int columnIndex, object value, int originRowIndex, int originColumnIndex)
		{
			this.rowIndex = rowIndex;
			this.columnIndex = columnIndex;
			this.value = value;
			this.originRowIndex = originRowIndex;
			this.originColumnIndex = originColumnIndex;
		}
	}
}
