/*
 * ComboBox hidden from the toolbox, with one public mode flag starting true.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.UI {
    [ToolboxItem(false)]
    public class ZenvitiaDataGridComboBox: ComboBox {
        public bool isInEditOrNavigateMode = true;
    }
}
