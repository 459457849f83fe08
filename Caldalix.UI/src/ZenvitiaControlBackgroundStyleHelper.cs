/*
 * Works out which background style a WinForms control uses and which back colour goes with it. The
 * style comes from an explicit setting, or else from the control's parent (looking past a
 * SplitterPanel) when that parent implements IZenvitiaControlBackground, or else from a default
 * given to the constructor. A static check for a "/notheme" command-line switch, together with
 * Windows high contrast, forces the style to None. Each instance hooks events on its control and
 * follows the control's parent, so the control is invalidated whenever that parent paints, the
 * control moves, its parent changes or the system colours change.
 */
namespace Caldalix.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // this class provides some common logic for a couple of classes in this assembly
    public class ZenvitiaControlBackgroundStyleHelper
    {
        public static readonly bool IsThemed;

        // do the check only once at first use of the type
        static ZenvitiaControlBackgroundStyleHelper()
        {
            IsThemed = true;
            // The command line is split on single spaces, so "app.exe /NoTheme" gives the tokens
            // "app.exe" and "/NoTheme", and the second one matches after ToLower.
            string[] commandLine = Environment.CommandLine.Split(' ');

            foreach (string commandPart in commandLine)
            {
                if (commandPart.ToLower() == "/notheme")
                {
                    IsThemed = false;
                    break;
                }
            }
        }

        private ZenvitiaControlBackgroundStyle backgroundStyle;        
        private bool backgroundStyleSet;
        private readonly Control control;
        private IZenvitiaControlBackground controlParent;
        private readonly ZenvitiaControlBackgroundStyle defaultBackgroundStyle;

        public static Color CalculateAppropriateBackColor(Control control)
        {
            Exceptions.ThrowIfNull(control, "control");

            if (control.Parent == null)
            {
                return Color.Empty;
            }

            IZenvitiaControlBackground zenvitiaParent = GetParentAsZenvitiaControlBackground(control);

            // A Metallic parent gets Transparent so that its painted background shows through the
            // control; any other parent has its BackColor copied.
            if ((zenvitiaParent != null) &&
                (zenvitiaParent.BackgroundStyle == ZenvitiaControlBackgroundStyle.Metallic))
            {
                return Color.Transparent;
            }

            return control.Parent.BackColor;
        }

        /// <summary>
        /// The colour a control inherits when its BackColor is not set, which ResetBackColor
        /// returns to: its parent's BackColor, or the framework default without a parent.
        /// </summary>
        public static Color GetInheritedBackColor(Control control)
        {
            return control.Parent != null ? control.Parent.BackColor : Control.DefaultBackColor;
        }

        private static IZenvitiaControlBackground GetParentAsZenvitiaControlBackground(Control control)
        {
            // A control inside a SplitContainer panel looks past the SplitterPanel to the
            // container itself, for example control, then SplitterPanel, then a SplitContainer
            // subclass that implements the interface.
            if (control.Parent is System.Windows.Forms.SplitterPanel)
            {
                return control.Parent.Parent as IZenvitiaControlBackground;
            }
            else
            {
                return control.Parent as IZenvitiaControlBackground;
            }
        }

        public ZenvitiaControlBackgroundStyleHelper(Control control,
            ZenvitiaControlBackgroundStyle defaultBackgroundStyle)
        {
            Exceptions.ThrowIfNull(control, "control");
            Exceptions.ThrowIfInvalidEnumValue((int)defaultBackgroundStyle, typeof(ZenvitiaControlBackgroundStyle));

            this.control = control;
            this.control.LocationChanged += this.control_LocationChanged;
            this.control.SystemColorsChanged += this.control_SystemColorsChanged;
            this.control.ParentChanged += this.control_ParentChanged;

            // Until the setter runs, backgroundStyleSet stays false, so the getter ignores this
            // field and uses the ambient style.
            this.backgroundStyle = defaultBackgroundStyle;
            this.defaultBackgroundStyle = defaultBackgroundStyle;
        }

        public ZenvitiaControlBackgroundStyle BackgroundStyle
        {
            get
            {
                // The no-theme switch and high contrast take precedence even over an explicitly
                // set style.
                if (!IsThemed || SystemInformation.HighContrast)
                {
                    return ZenvitiaControlBackgroundStyle.None;
                }

                if (this.backgroundStyleSet)
                {
                    return this.backgroundStyle;
                }
                else
                {
                    return this.GetAmbientBackgroundStyle();
                }
            }
            set
            {
                Exceptions.ThrowIfInvalidEnumValue((int)value, typeof(ZenvitiaControlBackgroundStyle));

                // Assigning any value, even one equal to the default, marks the style as explicit,
                // so ShouldSerializeBackgroundStyle returns true until ResetBackgroundStyle runs.
                this.backgroundStyleSet = true;
                this.backgroundStyle = value;

                this.control.Invalidate();
            }
        }

        private void control_LocationChanged(object sender, EventArgs e)
        {
            this.control.Invalidate();
        }

        /// <summary>
        /// Each time the parent paints, the control is invalidated so that it redraws on top of the
        /// parent's new background, which matters when its back colour is transparent.
        /// </summary>
        private void Control_Paint(object sender, PaintEventArgs e)
        {
            this.control.Invalidate();
        }

        private void control_ParentChanged(object sender, EventArgs e)
        {
            // A delegate made from the same method on the same instance is equal to the one added
            // earlier, so -= removes it. The old parent is unhooked first so the helper never
            // stays subscribed to a former parent.
            PaintEventHandler controlPaint = this.Control_Paint;

            if (this.controlParent != null)
            {
                this.controlParent.Paint -= controlPaint;
            }

            IZenvitiaControlBackground zenvitiaParent = GetParentAsZenvitiaControlBackground(this.control);

            if (zenvitiaParent != null)
            {
                this.controlParent = zenvitiaParent;
            }
            else
            {
                this.controlParent = null;
            }

            if (this.controlParent != null)
            {
                this.controlParent.Paint += controlPaint;
            }

            this.control.Invalidate();
        }

        private void control_SystemColorsChanged(object sender, EventArgs e)
        {
            this.control.Invalidate();
        }

        private ZenvitiaControlBackgroundStyle GetAmbientBackgroundStyle()
        {
            IZenvitiaControlBackground zenvitiaParent = GetParentAsZenvitiaControlBackground(this.control);

            if (zenvitiaParent != null)
            {
                // Without an explicit setting, the control takes whatever style its parent
                // reports.
                return zenvitiaParent.BackgroundStyle;
            }
            else
            {
                return this.defaultBackgroundStyle;
            }
        }

        public Color GetBackColor()
        {
            ZenvitiaControlBackgroundStyle backgroundStyle = this.BackgroundStyle;

            // Only BrightWithBorder gets the tab page colour; every other style, including None
            // and Metallic, returns Color.Empty.
            switch (backgroundStyle)
            {
                case ZenvitiaControlBackgroundStyle.BrightWithBorder:
                    return ZenvitiaTabPage.DefaultBackColor;

                default:
                    return Color.Empty;
            }
        }

        public void ResetBackgroundStyle()
        {
            this.backgroundStyleSet = false;

            this.control.Invalidate();
        }

        /// <summary>
        /// This follows the WinForms ShouldSerialize naming pattern, so the designer writes
        /// BackgroundStyle to code only when it was set explicitly.
        /// </summary>
        public bool ShouldSerializeBackgroundStyle()
        {
            return this.backgroundStyleSet;
        }
    }
}
