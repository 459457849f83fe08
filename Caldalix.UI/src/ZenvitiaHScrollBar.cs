using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// A scroll bar whose mouse presses and moves go to a ZenvitiaForm first, so the form can be
    /// dragged from it.
    /// </summary>
    [ToolboxBitmap(typeof(HScrollBar))]
    public class ZenvitiaHScrollBar : HScrollBar
    {
        #region -- Constructors ------------------

        /// <summary>
        /// Creates and initializes and instance of this class.
        /// </summary>
        public ZenvitiaHScrollBar()
        {
        }

        #endregion

        #region -- Event Overrides ------------------

        /// <summary>
        /// Raises the <see cref="HScrollBar.MouseDown">HScrollBar.MouseDown</see> event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            var parentForm = FindForm() as ZenvitiaForm;

            // Inform the Form first, in case the click is being used to move the Form.
            if (parentForm == null || !parentForm.PerformMouseDown(this, e))
            {
                // Runs only when the form does not consume the press, so scrolling does not start
                // while the form takes the drag.
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="HScrollBar.MouseMove">HScrollBar.MouseMove</see> event.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            var parentForm = FindForm() as ZenvitiaForm;

            // Inform the Form first, in case the mouse is being used to move the Form.
            if (parentForm == null || !parentForm.PerformMouseMove(this, e))
            {
                base.OnMouseMove(e);
            }
        }

        #endregion
    }
}
