using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// Adds no behaviour to HelpProvider; ToolboxBitmap reuses its toolbox icon.
    /// </summary>
    [ToolboxBitmap(typeof(HelpProvider))]
    public class ZenvitiaHelpProvider : HelpProvider
    {
        #region -- Constructors ------------------

        /// <summary>
        /// Creates and initializes and instance of this class.
        /// </summary>
        public ZenvitiaHelpProvider()
        {
        }

        #endregion
    }
}
