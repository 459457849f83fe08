using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// Adds no behaviour to FontDialog; ToolboxBitmap reuses the FontDialog toolbox icon.
    /// </summary>
    [ToolboxBitmap(typeof(FontDialog))]
    public class ZenvitiaFontDialog : FontDialog
    {
        #region -- Constructors ------------------

        /// <summary>
        /// Creates and initializes and instance of this class.
        /// </summary>
        public ZenvitiaFontDialog()
        {
        }

        #endregion
    }
}
