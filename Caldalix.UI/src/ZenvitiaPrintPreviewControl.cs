using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents a Chameleon <see cref="System.Windows.Forms.PrintPreviewControl"/>.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.PrintPreviewControl ) )]
    public class ZenvitiaPrintPreviewControl : System.Windows.Forms.PrintPreviewControl
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaPrintPreviewControl"/> class.
        /// </summary>
        public ZenvitiaPrintPreviewControl()
        {
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // No default margin, so the preview fills its layout cell flush with its
                // neighbours.
                return new Padding( 0, 0, 0, 0 );
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            Exceptions.ThrowIfNull(e, "e" );

            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            // A host ZenvitiaForm sees the press before the preview. When it reports the press as
            // handled, base is not called and MouseDown is not raised.
            if( form == null || !form.PerformMouseDown( this, e ) )
                base.OnMouseDown( e );
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove( MouseEventArgs e )
        {
            Exceptions.ThrowIfNull(e, "e" );

            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            // Moves follow the same rule: a move the ZenvitiaForm handles does not reach the preview's
            // MouseMove.
            if( form == null || !form.PerformMouseMove( this, e ) )
                base.OnMouseMove( e );
        }
    }
}
