/*
 * A plain PictureBox subclass, hidden from the toolbox, adding no behaviour.
 */
using System.Windows.Forms;

namespace Caldalix.UI
{
    [System.ComponentModel.ToolboxItem(false)]
    public class DataGridPictureBox : System.Windows.Forms.PictureBox
    {
        public DataGridPictureBox()
        {
        }
    }
}
