using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// A FlowLayoutPanel with additional functionality.
    /// </summary>
    [ToolboxBitmap(typeof(FlowLayoutPanel))]
    public class ZenvitiaFlowLayoutPanel : FlowLayoutPanel, IZenvitiaControlBackground
    {
        #region -- Member Fields ------------------

        /// <summary>
        /// Encapsulates functionality common to controls that support a background style property.
        /// </summary>
        private readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;

        #endregion

        #region -- Constructors ------------------

        /// <summary>
        /// Creates and initializes an instance of this class.
        /// </summary>
        public ZenvitiaFlowLayoutPanel()
        {
            // All painting happens in OnPaint with double buffering to avoid flicker. ResizeRedraw
            // repaints the whole surface on every resize, so the styled background is redrawn at
            // the new size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // The helper is owned by this control and starts at style None, so no styled
            // background is drawn until BackgroundStyle is changed.
            backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.None);
        }

        #endregion

        #region -- Public Properties ------------------

        /// <summary>
        /// Determines the appearance of the background of the control.
        /// </summary>
        [Description("Determines the appearance of the background of the control.")]
        [Category("Appearance")]
        public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
        {
            get
            {
                return backgroundStyleHelper.BackgroundStyle;
            }
            set
            {
                backgroundStyleHelper.BackgroundStyle = value;
            }
        }

        /// <summary>
        /// See <see cref="Control.DefaultMargin">Control.DefaultMargin</see>.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // Zero margin lets neighbouring controls sit flush instead of using the
                // framework's 3-pixel default.
                return new Padding(0, 0, 0, 0);
            }
        }

        #endregion

        #region -- IZenvitiaControlBackground Properties ------------------

        /// <summary>
        /// Returns the style that is best rendered when this control is directly on top of it.
        /// </summary>
        ZenvitiaControlBackgroundStyle IZenvitiaControlBackground.PreferredParentBackgroundStyle
        {
            get
            {
                // This control always reports Metallic as the parent style it renders best on.
                return ZenvitiaControlBackgroundStyle.Metallic;
            }
        }

        #endregion

        #region -- Event Overrides ------------------

        /// <summary>
        /// Raises the <see cref="Control.MouseDown">Control.MouseDown</see> event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Null when the control is not on a form, or the form is not a ZenvitiaForm. In both cases
            // the event is handled normally.
            var parentForm = FindForm() as ZenvitiaForm;

            // Inform the Form first, in case the click is being used to move the Form.
            if (parentForm == null || !parentForm.PerformMouseDown(this, e))
            {
                // Reached only when the form did not consume the press. If it did, MouseDown
                // subscribers on this control never see it.
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseMove">Control.MouseMove</see> event.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            var parentForm = FindForm() as ZenvitiaForm;

            // Inform the Form first, in case the mouse is being used to move the Form.
            if (parentForm == null || !parentForm.PerformMouseMove(this, e))
            {
                // Same hand-off as OnMouseDown: base handling runs only when the form does not
                // consume the move.
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.Paint">Control.Paint</see> event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Set the background style.
            ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, BackgroundStyle);

            // Perform normal painting (may cover some or all of our custom painting).
            base.OnPaint(e);
        }

        #endregion

        #region -- Public Methods ------------------

        /// <summary>
        /// See <see cref="Control.ResetBackColor">Control.ResetBackColor</see>.
        /// </summary>
        public new void ResetBackColor()
        {
            // If our BackgroundStyle property has been changed, then ResetBackColor should result in
            // the BackColor being set to the color associated with that changed background style.

            Color backColor = backgroundStyleHelper.GetBackColor();

            // An empty color means the current style has no color of its own, so the framework's
            // default reset applies.
            if (backColor == Color.Empty)
            {
                base.ResetBackColor();
            }
            else
            {
                BackColor = backColor;
            }
        }

        /// <summary>
        /// See <see cref="ZenvitiaControlBackgroundStyleHelper.ResetBackgroundStyle">ZenvitiaControlBackgroundStyleHelper.ResetBackgroundStyle</see>.
        /// </summary>
        public virtual void ResetBackgroundStyle()
        {
            backgroundStyleHelper.ResetBackgroundStyle();
        }

        /// <summary>
        /// See <see cref="Control.ShouldSerializeBackColor">Control.ShouldSerializeBackColor</see>.
        /// </summary>
        public new bool ShouldSerializeBackColor()
        {
            // If the background color matches the color associated with our BackgroundStyle property,
            // then return false so the designer doesn't serialize this redundant BackColor property.

            Color backColor = backgroundStyleHelper.GetBackColor();

            // When no color is tied to the style, BackColor is serialized whenever it differs
            // from the ambient color that ResetBackColor returns to.
            if (backColor == Color.Empty)
            {
                return BackColor != ZenvitiaControlBackgroundStyleHelper.GetInheritedBackColor(this);
            }

            return BackColor != backColor;
        }

        /// <summary>
        /// See <see cref="ZenvitiaControlBackgroundStyleHelper.ShouldSerializeBackgroundStyle">ZenvitiaControlBackgroundStyleHelper.ShouldSerializeBackgroundStyle</see>.
        /// </summary>
        public virtual bool ShouldSerializeBackgroundStyle()
        {
            return backgroundStyleHelper.ShouldSerializeBackgroundStyle();
        }

        #endregion

        #region -- IZenvitiaControlBackground Members ------------------

        /// <summary>
        /// See <see cref="Control.Paint">Control.Paint</see>.
        /// </summary>
        event PaintEventHandler IZenvitiaControlBackground.Paint
        {
            add
            {
                // The interface event forwards straight to Control.Paint, so handlers added either
                // way land in the same list.
                Paint += value;
            }
            remove
            {
                Paint -= value;
            }
        }

        /// <summary>
        /// Gets or sets the cached control's parent control.
        /// </summary>
        Control IZenvitiaControlBackground.Parent
        {
            get
            {
                // Forwards to Control.Parent; setting it through the interface reparents the
                // control.
                return Parent;
            }
            set
            {
                Parent = value;
            }
        }

        #endregion
    }
}
