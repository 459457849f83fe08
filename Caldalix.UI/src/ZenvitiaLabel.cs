using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    ///<summary>
    /// A label with no margin and one line height by default.
    ///</summary>
    [ToolboxBitmap(typeof(Label))]
    public class ZenvitiaLabel : Label
    {
        /// <summary>
        /// Color.Empty means no colour has been set explicitly. The getter then computes one
        /// instead.
        /// </summary>
        Color backColor;
        #region ZenvitiaLabel methods ...

        public ZenvitiaLabel()
        {
        }

        #endregion

        #region ZenvitiaLabel properties ...
        public override System.Drawing.Color BackColor
        {
            get
            {
                // Until a colour is set, or after ResetBackColor, the colour is recomputed on
                // every read rather than cached.
                if (backColor == Color.Empty)
                {
                    Color calculatedColor = ZenvitiaControlBackgroundStyleHelper.CalculateAppropriateBackColor(this);
                    return calculatedColor == Color.Empty ? base.BackColor : calculatedColor;
                }
                else
                {
                    return this.backColor;
                }
            }
            set
            {
                this.backColor = value;
                base.BackColor = value;
                this.Invalidate();
            }
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0);
            }
        }
        protected override Size DefaultSize
        {
            get
            {
                // Keeps the base width but fixes the default height at 32 pixels.
                return new Size(base.DefaultSize.Width, 32);
            }
        }

        #endregion

        #region ZenvitiaLabel event implementations ...

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Attempt to allow the form an opportunity to override 
            // behavior before the base handler executes.
            ZenvitiaForm zenvitiaForm = this.FindForm() as ZenvitiaForm;
            // A ZenvitiaForm gets the press first. When PerformMouseDown returns true, the base
            // handler and the MouseDown event are skipped.
            if (zenvitiaForm == null || !zenvitiaForm.PerformMouseDown(this, e))
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Attempt to allow the form an opportunity to override 
            // behavior before the base handler executes.
            ZenvitiaForm zenvitiaForm = this.FindForm() as ZenvitiaForm;
            // Same rule for movement. A true result from PerformMouseMove suppresses the base
            // handler and the MouseMove event.
            if (zenvitiaForm == null || !zenvitiaForm.PerformMouseMove(this, e))
            {
                base.OnMouseMove(e);
            }
        }

        #endregion

        #region Public methods ...

        /// <summary>
        /// Clears the field as well as the base colour, so the getter returns to the computed
        /// colour.
        /// </summary>
        public new void ResetBackColor()
        {
            this.backColor = Color.Empty;
            base.ResetBackColor();
        }
        /// <summary>
        /// Only an explicitly set colour is serialized by the designer.
        /// </summary>
        public new bool ShouldSerializeBackColor()
        {
            return this.backColor != Color.Empty;
        }
        #endregion
    }
}
