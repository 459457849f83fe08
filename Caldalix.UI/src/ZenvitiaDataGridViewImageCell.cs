using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Caldalix.UI
{
    /// <summary>
    /// Guidelines:
    /// - If derived from an existing one, retain all/most properties.
    /// - Remove those properties that are not relevant.
    /// - Still require every constructor in the base class.
    /// - Display="Never" is an attempt to suppress these controls from being used inside the visual designer experience.
    /// - Start the naming convention with "Chambers".
    /// </summary>
    [ToolboxItem(false)]
    public class ZenvitiaDataGridViewImageCell : DataGridViewImageCell
    {
    }
}
