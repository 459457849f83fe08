using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NullableTypes;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents a Windows spin box (also known as an up-down control) 
    /// that displays numeric values.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
    /// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.NumericUpDown ) )]
    public class ZenvitiaNumericUpDown : System.Windows.Forms.NumericUpDown
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaNumericUpDown"/> class.
        /// </summary>
        public ZenvitiaNumericUpDown()
        {
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // A 4-pixel left and 6-pixel top margin, with nothing on the right or bottom.
                return new Padding( 4, 6, 0, 0 );
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Control.Text"/> property of this control
        /// to a <see cref="NullableInt32"/> value, from binding to custom objects.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public NullableInt32 SafeInt32Bind
        {
            get
            {
                // Reads the displayed Text rather than Value and never returns a null
                // NullableInt32. Text that Convert.ToInt32 cannot parse throws.
                return new NullableInt32( Convert.ToInt32( Text ) );
            }
            set
            {
                // Value is a decimal and cannot be null, so null maps to Minimum. For example,
                // with Minimum 5 a null sets 5. A non-null value outside Minimum..Maximum throws
                // ArgumentOutOfRangeException from the Value setter.
                if( value.IsNull )
                    Value = Minimum;
                else
                    Value = (decimal) value.Value;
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
            // The host ZenvitiaForm gets the press first. If it handles the press, this control raises
            // no MouseDown. Off a ZenvitiaForm, behaviour is unchanged.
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
            // The same rule applies to moves: a ZenvitiaForm that handles the move stops this
            // control's MouseMove.
            if( form == null || !form.PerformMouseMove( this, e ) )
                base.OnMouseMove( e );
        }
    }
}
