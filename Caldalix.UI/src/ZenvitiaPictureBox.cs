using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents a Chameleon picture box.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.PictureBox ) )]
    public class ZenvitiaPictureBox : System.Windows.Forms.PictureBox
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaPictureBox"/> class.
        /// </summary>
        public ZenvitiaPictureBox()
        {
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // No default margin, so the picture sits flush against its neighbours in layout
                // containers.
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
            // The host ZenvitiaForm gets the press first. If it handles the press, base is skipped and
            // MouseDown is not raised. Without a ZenvitiaForm host, behaviour is unchanged.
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
            // A move handled by the host ZenvitiaForm raises no MouseMove on this control.
            if( form == null || !form.PerformMouseMove( this, e ) )
                base.OnMouseMove( e );
        }
    }
}
