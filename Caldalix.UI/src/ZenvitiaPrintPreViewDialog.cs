using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents a Chameleon <see cref="System.Windows.Forms.PrintPreviewDialog"/>.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.PrintPreviewDialog ) )]
    public class ZenvitiaPrintPreviewDialog : System.Windows.Forms.PrintPreviewDialog
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaPrintPreviewDialog"/> class.
        /// </summary>
        public ZenvitiaPrintPreviewDialog()
        {
        }
    }
}
