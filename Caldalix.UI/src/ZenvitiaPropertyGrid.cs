using System;
using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Displays properties of an object in a sorted or categorized list, based on the <see cref="System.Type"/>
    /// of the selected object.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.PropertyGrid ) )]
    public class ZenvitiaPropertyGrid : System.Windows.Forms.PropertyGrid
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaPropertyGrid"/> class.
        /// </summary>
        public ZenvitiaPropertyGrid()
        {
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // No default margin, so the grid lines up flush with neighbouring controls.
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
            // A host ZenvitiaForm gets the press first. If it handles the press, the grid raises no
            // MouseDown. On any other form, or none, behaviour is unchanged.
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
            // A move the ZenvitiaForm handles is not passed on, so the grid raises no MouseMove for
            // it.
            if( form == null || !form.PerformMouseMove( this, e ) )
                base.OnMouseMove( e );
        }
    }
}
