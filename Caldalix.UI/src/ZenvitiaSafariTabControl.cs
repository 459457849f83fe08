/*
 * Draws a tab strip through ZenvitiaControlPaint and adds a close button to each tab, on top of
 * the page handling in ZenvitiaTabControlBase. The mouse handlers hit-test the pointer with the
 * same layout inputs used for painting. They record the hovered tab and any hovered or pressed
 * close button in three index fields, then repaint so the strip shows that state. Releasing the
 * mouse over a close button raises the cancellable TabPageRemoving event. Unless a handler cancels
 * it, the page is then removed through TabPages, and the base class corrects the selection.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Windows.Forms; 
using Caldalix;
using System.Runtime.CompilerServices;
namespace Caldalix.UI
{
    [ToolboxBitmap(typeof(TabControl))]
    public class ZenvitiaSafariTabControl : ZenvitiaTabControlBase
    {
        private EventHandler<ZenvitiaTabCancelEventArgs> tabPageRemoving;
        /// <summary>
        /// Index of the tab whose close button is drawn pressed, or -1; it is set while a mouse
        /// button is held over a close button and cleared at the start of every mouse handler.
        /// </summary>
        private int closeButtonPressedIndex = -1;
        /// <summary>
        /// Index of the tab whose close button is hovered with no mouse button held, or -1.
        /// </summary>
        private int closeButtonTrackedIndex = -1;
        /// <summary>
        /// The initial 16 matches the DefaultValue attribute on LeftMargin, so the designer writes
        /// out only other values.
        /// </summary>
        private int leftMargin = 0x10;
        /// <summary>
        /// -1 means no minimum: MeasureTabStripHeight takes the larger of the font-based height and
        /// this value, so the measured height wins.
        /// </summary>
        private int tabStripMinHeight = -1;
        /// <summary>
        /// Index of the tab under the pointer, or -1 when the pointer is off the tabs or has left
        /// the control.
        /// </summary>
        private int trackedIndex = -1;

        public ZenvitiaSafariTabControl()
        {
        }

        [Description("Occurs before a tab page is removed."), Category("Behavior")]
        public event EventHandler<ZenvitiaTabCancelEventArgs> TabPageRemoving
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.tabPageRemoving += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.tabPageRemoving -= value;
            }
        }

        [Category("Appearance"), DefaultValue(0x10), Description("Determines the amount of space between the left edge of the control and its tab buttons.")]
        public int LeftMargin
        {
            get
            {
                return this.leftMargin;
            }
            set
            {
                // The range check rejects negative margins before the value is stored.
                Exceptions.ThrowIfOutOfRange(value, 0, int.MaxValue);
                if (value != this.leftMargin)
                {
                    this.leftMargin = value;
                    this.Invalidate();
                }
            }
        }

        [Category("Appearance"), DefaultValue(-1), Description("Determines the minimum height of the tab strip. If -1, the height is computed from the height of the font.")]
        public int TabStripMinHeight
        {
            get
            {
                return this.tabStripMinHeight;
            }
            set
            {
                // -1 is the lowest accepted value because it stands for no minimum.
                Exceptions.ThrowIfOutOfRange(value, -1, int.MaxValue);
                if (value != this.tabStripMinHeight)
                {
                    this.tabStripMinHeight = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Overrides the base tooltip so that a close button gets a fixed prompt, while the rest of
        /// a tab shows its caption.
        /// </summary>
        protected override string GetToolTip(Point point)
        {
            bool closeButton;
            int index = this.TabHitTest(point, out closeButton);
            if (index == -1)
            {
                return null;
            }
            if (closeButton)
            {
                return "Close this page";
            }
            return this.GetTabPages()[index].Text;
        }

        protected override int MeasureTabStripHeight(Graphics graphics)
        {
            // Example: a font-based height of 22 with a minimum of 30 gives 30; with the minimum
            // left at -1 it gives 22.
            return Math.Max(ZenvitiaControlPaint.MeasureSafariTabStripHeight(graphics, this.Font), this.tabStripMinHeight);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            // A ZenvitiaForm gets the press first; when it reports the press as handled, neither
            // the selection nor the close-button state changes.
            if ((form == null) || !form.PerformMouseDown(this, e))
            {
                this.closeButtonPressedIndex = -1;
                this.closeButtonTrackedIndex = -1;
                bool closeButton;
                int selectedIndex = this.TabHitTest(new Point(e.X, e.Y), out closeButton);
                if (selectedIndex != -1)
                {
                    // Close buttons are never drawn pressed in the designer, so a click there only
                    // selects the tab.
                    if (!base.DesignMode && closeButton)
                    {
                        this.closeButtonPressedIndex = selectedIndex;
                    }
                    // Selection goes through the base SelectedIndex setter and can be cancelled by
                    // SelectedTabPageChanging, which happens by default for a disabled page.
                    base.SelectedIndex = selectedIndex;
                    // Taking focus lets the arrow-key and Ctrl+Tab handling in the base class act
                    // on this control.
                    this.Focus();
                    this.Invalidate();
                }
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // Clearing all three indices makes the next paint draw every tab and close button in
            // its normal state.
            this.closeButtonPressedIndex = -1;
            this.closeButtonTrackedIndex = -1;
            this.trackedIndex = -1;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            if ((form == null) || !form.PerformMouseMove(this, e))
            {
                this.closeButtonPressedIndex = -1;
                this.closeButtonTrackedIndex = -1;
                bool closeButton;
                int index = this.TabHitTest(new Point(e.X, e.Y), out closeButton);
                // trackedIndex follows the pointer on every move and becomes -1 off the tabs, so
                // the hover highlight moves with it.
                this.trackedIndex = index;
                if (!base.DesignMode)
                {
                    if (closeButton)
                    {
                        // With no button held, the close button is drawn hovered; while a button
                        // is held, for example during a drag that began with a press, it is drawn
                        // pressed.
                        if (e.Button == MouseButtons.None)
                        {
                            this.closeButtonTrackedIndex = index;
                        }
                        else
                        {
                            this.closeButtonPressedIndex = index;
                        }
                    }
                }
                // The control repaints on every move, since any of the three indices may have
                // changed.
                this.Invalidate();
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // All tracking state is cleared before the hit test, so nothing is drawn hovered or
            // pressed after the release until the next move.
            this.closeButtonPressedIndex = -1;
            this.closeButtonTrackedIndex = -1;
            this.trackedIndex = -1;
            bool closeButton;
            int index = this.TabHitTest(new Point(e.X, e.Y), out closeButton);
            // A page closes when the release lands on its close button; this method does not check
            // where the press began.
            if ((!base.DesignMode && (index != -1)) && (closeButton != false))
            {
                ZenvitiaTabCancelEventArgs args = new ZenvitiaTabCancelEventArgs(this.TabPages[index]);
                // Handlers can set Cancel to keep the page. Otherwise RemoveAt goes through the
                // owner's Controls, so OnControlRemoved adjusts the selection and raises
                // TabPageRemoved.
                this.OnTabPageRemoving(args);
                if (!args.Cancel)
                {
                    this.TabPages.RemoveAt(index);
                    this.Invalidate();
                }
            }
            else if (index != -1)
            {
                // A release on a tab body selects that tab; if it is already selected,
                // SetSelectedIndex does nothing.
                base.SelectedIndex = index;
            }
            else
            {
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnTabPageRemoved(ZenvitiaTabEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // Once no pages remain, every stored index is reset so that painting is never given
            // the index of a tab that no longer exists.
            if (this.GetTabPages().Length == 0)
            {
                this.closeButtonPressedIndex = -1;
                this.closeButtonTrackedIndex = -1;
                this.trackedIndex = -1;
            }
            base.OnTabPageRemoved(e);
        }

        /// <summary>
        /// Raised from OnMouseUp before a close-button removal; all handlers share one argument
        /// object, so Cancel holds whatever value the last handler left.
        /// </summary>
        protected virtual void OnTabPageRemoving(ZenvitiaTabCancelEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (this.tabPageRemoving != null)
            {
                this.tabPageRemoving(this, e);
            }
        }

        protected override void PaintTabControl(Graphics graphics)
        {
            // The selected, hovered and pressed indices and the focus state reach the painter
            // together, so the whole visual state comes from fields of this class and the base.
            ZenvitiaControlPaint.DrawSafariTabStrip(graphics, this.ClientRectangle, this.tabStripMinHeight, this.leftMargin, this.GetTabPageCaptions(), this.Font, base.SelectedIndex, this.trackedIndex, this.closeButtonTrackedIndex, this.closeButtonPressedIndex, base.Focused);
        }

        /// <summary>
        /// Required by the base class; besides returning the tab index, it also sets
        /// closeButtonTrackedIndex as a side effect.
        /// </summary>
        protected override int TabHitTest(Point point)
        {
            using (this.CreateGraphics())
            {
                bool closeButton;
                int index = this.TabHitTest(point, out closeButton);
                if (closeButton)
                {
                    this.closeButtonTrackedIndex = index;
                }
                else
                {
                    this.closeButtonTrackedIndex = -1;
                }
                return index;
            }
        }

        private int TabHitTest(Point point, out bool closeButton)
        {
            closeButton = false;
            using (Graphics graphics = this.CreateGraphics())
            {
                // Uses the same client rectangle, minimum height, margin, captions and font as
                // PaintTabControl, so hit areas line up with what was drawn; callers treat -1 as
                // no tab.
                return ZenvitiaControlPaint.SafariTabHitTest(point, graphics, this.ClientRectangle, this.tabStripMinHeight, this.leftMargin, this.GetTabPageCaptions(), this.Font, out closeButton);
            }
        }
    }
}
