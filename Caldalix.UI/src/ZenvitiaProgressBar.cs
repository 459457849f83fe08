using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents a Chameleon progress bar.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.ProgressBar ) )]
    public class ZenvitiaProgressBar : System.Windows.Forms.ProgressBar
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaProgressBar"/> class.
        /// </summary>
        public ZenvitiaProgressBar()
        {
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // No default margin, so the bar sits flush against neighbouring controls in layout
                // containers.
                return new Padding( 0, 0, 0, 0 );
            }
        }
    }
}
