using System;
using System.Windows.Forms;

namespace Caldalix.UI {
	/// <summary>
	/// Event handler must fill in necessary column value and return it in GridColumnBase.BoundValue
	/// </summary>
	public partial class SetColumnValueEventArgs : EventArgs {
		/// <summary>
		/// Source starts null and RowNum 0 until the code raising the event sets them.
		/// </summary>
		private CurrencyManager source;
		private int				rowNum;
		public CurrencyManager Source {
			get { return source; }
			set { source = value; }
		}
		public int RowNum {
			get { return rowNum; }
			set { rowNum = value; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetColumnValueEventArgs() {}
	}
}
