using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Displays a calendar.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.MonthCalendar ) )]
    public class ZenvitiaMonthCalendar : System.Windows.Forms.MonthCalendar
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMonthCalendar"/> class.
        /// </summary>
        public ZenvitiaMonthCalendar()
        {
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // No default margin, so layout containers place the calendar flush against its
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

            // The host ZenvitiaForm gets the press first. If it reports the press as handled, base is
            // skipped and no MouseDown event is raised. FindForm returns null when the calendar is
            // not on a form, and a host that is not a ZenvitiaForm gives normal behaviour.
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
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
            // Moves follow the same rule: a ZenvitiaForm that handles the move stops this control's
            // MouseMove event.
            if( form == null || !form.PerformMouseMove( this, e ) )
                base.OnMouseMove( e );
        }
    }
}
