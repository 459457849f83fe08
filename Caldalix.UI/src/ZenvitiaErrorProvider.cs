using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Caldalix.UI
{
    /// <summary>
    /// An error provider component that increases the associated control's bounds (width) by the width of the error provider icon.
    /// </summary>
    [ToolboxBitmap(typeof(ErrorProvider))]
    public class ZenvitiaErrorProvider : ErrorProvider
    {
        /// <summary>
        /// Holds the original Dock of each control that had to be undocked to show its error icon.
        /// The entry is removed when the error is cleared.
        /// </summary>
        IDictionary<System.Windows.Forms.Control, DockStyle> dockStyles;

        #region Public Constructors

        public ZenvitiaErrorProvider()
        {
            this.dockStyles = new Dictionary<System.Windows.Forms.Control, DockStyle>();
        }

        #endregion

        /// <summary>
        /// Overrides base to adjust the control size, allowing the control to display the error icon,
        /// while maintaining it's compact position relative to the form.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public new void SetError(System.Windows.Forms.Control control, string value)
        {
            // Null or an empty string clears the error and restores the saved dock.
            if (string.IsNullOrEmpty(value))
            {
                // Restore the original Dock style.
                if (this.dockStyles.ContainsKey(control))
                {
                    control.Width += this.GetIconPadding(control) + this.Icon.Width;
                    control.Dock = this.dockStyles[control];
                    this.dockStyles.Remove(control);
                }
            }
            else
            {
                // Is the control in a left dock style probably?
                bool restore = false;
                // An icon on the left is compatible only with Dock None or Right, and an icon on
                // the right only with None or Left. Any other dock makes the control shrink and
                // undock.
                switch (this.GetIconAlignment(control))
                {
                    case ErrorIconAlignment.BottomLeft:
                    case ErrorIconAlignment.MiddleLeft:
                    case ErrorIconAlignment.TopLeft:
                        {
                            switch (control.Dock)
                            {
                                case DockStyle.None:
                                case DockStyle.Right:
                                    break;
                                default:
                                    restore = true;
                                    break;
                            }
                            break;
                        }
                    default:
                        {
                            switch (control.Dock)
                            {
                                case DockStyle.None:
                                case DockStyle.Left:
                                    break;
                                default:
                                    restore = true;
                                    break;
                            }
                            break;
                        }
                }

                // Do we need to move the control dock to retain alignment?
                if (restore)
                {
                    // Resize the control to accomodate the errorprovider icon.
                    control.Width -= this.GetIconPadding(control) + this.Icon.Width;
                    // A repeated error finds Dock already None, so the saved style is kept and the
                    // control shrinks only once.
                    this.dockStyles[control] = control.Dock;
                    control.Dock = DockStyle.None;
                }
            }
            // Called in both branches, so the base icon and message always follow the call.
            base.SetError(control, value);
        }
    }
}
