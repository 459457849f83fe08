using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents a Chameleon panel.
	/// </summary>
	/// <devdoc>
    /// We must import the <see cref="ToolboxBitmapAttribute"/> attribute with
	/// full qualifications, to avoid conflict with the class.
	/// </devdoc>
    [ToolboxBitmap ( typeof( System.Windows.Forms.Panel ) )]
    public class ZenvitiaPanel : System.Windows.Forms.Panel, IZenvitiaControlBackground
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaPanel"/> class.
        /// </summary>
        public ZenvitiaPanel()
        {
            // All painting happens in OnPaint into an off-screen buffer, with no separate
            // background erase. ResizeRedraw repaints the whole panel on resize, not only the
            // newly exposed strip.
            SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
            // The panel starts with style None. The BackgroundStyle, reset and serialization
            // members all defer to this helper.
            backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper( this, ZenvitiaControlBackgroundStyle.None );
        }

        /// <summary>
        /// Gets or sets the background style of the control.
        /// </summary>
        [Category( "Appearance" ), Description( "Determines the appearance of the background of the control." )]
        public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
        {
            get { return backgroundStyleHelper.BackgroundStyle; }
            set { backgroundStyleHelper.BackgroundStyle = value; }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding( 0, 0, 0, 0 );
            }
        }

        #region Explicit IZenvitiaControlBackground

		ZenvitiaControlBackgroundStyle IZenvitiaControlBackground.PreferredParentBackgroundStyle 
		{
			get 
			{
				// Always reports Metallic, whatever this panel's own BackgroundStyle is.
				return ZenvitiaControlBackgroundStyle.Metallic;
			}
		}

		event PaintEventHandler IZenvitiaControlBackground.Paint
        {
    		add
            {
                // The interface event is the control's ordinary Paint event, so subscribing
                // through either one gives the same handlers.
                Paint += value;
            }
    		remove
            {
                Paint -= value;
            }
        }

    	Control IZenvitiaControlBackground.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                // Setting Parent through the interface reparents the panel exactly as
                // Control.Parent does.
                Parent = value;
            }
        }

		#endregion

        /// <summary>
        /// Raises the <see cref="Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            Exceptions.ThrowIfNull(e, "e" );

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
            if( form == null || !form.PerformMouseMove( this, e ) )
                base.OnMouseMove( e );
        }

        /// <summary>
        /// Raises the <see cref="Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint( PaintEventArgs e )
        {
            Exceptions.ThrowIfNull(e, "e" );

            // The styled background is drawn before base.OnPaint, so Paint subscribers draw on top
            // of it.
            ZenvitiaControlPaint.PaintControlBackground( e.Graphics, this, BackgroundStyle );
            base.OnPaint( e );
        }

        /// <summary>
        /// Resets <see cref="Control.BackColor"/>.
        /// </summary>
        public new void ResetBackColor()
        {
            Color backColor =	backgroundStyleHelper.GetBackColor();

            // An empty colour from the helper means the current style supplies no background
            // colour, so the standard Control reset applies.
            if( backColor == Color.Empty )
                base.ResetBackColor();
            else
                BackColor = backColor;
        }

        /// <summary>
        /// Resets <see cref="BackgroundStyle"/>.
        /// </summary>
        public virtual void ResetBackgroundStyle()
        {
            backgroundStyleHelper.ResetBackgroundStyle();
        }

        /// <summary>
        /// Indicates whether <see cref="Control.BackColor"/> should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the property value has changed from its default; otherwise, false.</returns>
        public new bool ShouldSerializeBackColor()
        {
            Color backColor =	backgroundStyleHelper.GetBackColor();

            // When the style supplies no colour, BackColor is persisted when it differs from the
            // ambient colour that ResetBackColor returns to.
            if( backColor == Color.Empty )
                return ( BackColor != ZenvitiaControlBackgroundStyleHelper.GetInheritedBackColor(this) );
            else
                return ( BackColor != backColor );
        }

        /// <summary>
        /// Indicates whether <see cref="BackgroundStyle"/> should be persisted.
        /// </summary>
        /// <returns>True if the style was changed by the user.</returns>
        public virtual bool ShouldSerializeBackgroundStyle()
        {
            return backgroundStyleHelper.ShouldSerializeBackgroundStyle();
        }

        private readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;
    }
}
