using System.Windows.Forms;

namespace Caldalix.UI {
    /// <summary>
    /// Carries the row index and currency manager of a cell just set by ZenvitiaDataGridBoolColumn.
    /// </summary>
    public partial class SetColumnValueEventArgs {
    }
}
