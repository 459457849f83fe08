/*
 * Keeps the pages of a tab control as its child controls and tracks which one is selected, leaving
 * the strip's height, painting and hit testing to subclasses. Pages are found by filtering
 * Controls on each call, so TabPages and every index follow the current child order. Every change
 * of the selected index goes through SetSelectedIndex. It raises a cancellable
 * SelectedTabPageChanging, which is pre-cancelled for disabled pages, shows only the selected page
 * and then raises SelectedTabPageChanged. Adding or removing a child page rewires its change
 * events, keeps the selection in range and lays out the pages below the strip; font changes and
 * resizes repeat that layout. Keyboard navigation, tooltips and an overflow menu listing the pages
 * are also handled here.
 */
using System; 
using System.Collections;
using System.Collections.Generic; 
using System.ComponentModel; 
using System.Drawing; 
using System.Windows.Forms; 
using Caldalix;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
namespace Caldalix.UI
{
    [Designer(typeof(ZenvitiaTabControlDesigner))]
    [DefaultEvent("SelectedIndexChanged")]
    [DefaultProperty("TabPages")]
    public abstract class ZenvitiaTabControlBase : Control, IZenvitiaControlBackground
    {
        private const AccessibleRole defaultAccessibleRole = AccessibleRole.PageTabList;
        private EventHandler selectedTabPageChanged;
        private EventHandler<ZenvitiaTabCancelEventArgs> selectedTabPageChanging;
        private EventHandler<ZenvitiaTabEventArgs> tabPageAdded;
        private EventHandler<ZenvitiaTabEventArgs> tabPageRemoved;
        /// <summary>
        /// Holds the BackgroundStyle value, starting at None, and answers the designer's serialize
        /// and reset queries for it.
        /// </summary>
        private readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;
        /// <summary>
        /// Index into GetTabPages() of the visible page, or -1 when there is none; after
        /// construction only SetSelectedIndex assigns it.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// A view over Controls with no list of its own.
        /// </summary>
        private readonly ZenvitiaTabPageCollection tabPages;
        private IContainer components;
        /// <summary>
        /// Emptied and refilled from the current page captions each time it pops up.
        /// </summary>
        private ZenvitiaContextMenu overflowContextMenu;
        private ZenvitiaToolTip toolTip;

        public ZenvitiaTabControlBase()
        {
            // UserPaint, AllPaintingInWmPaint and double buffering let OnPaint draw the whole
            // control in one buffered pass; ResizeRedraw repaints the strip on every size change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.None);
            this.tabPages = new ZenvitiaTabPageCollection(this);
            this.InitializeComponent();
            this.AccessibleRole = AccessibleRole.PageTabList;
            this.TabStop = true;
            using (Graphics graphics = this.CreateGraphics())
            {
                // This calls the subclass's MeasureTabStripHeight before the subclass constructor
                // body has run, so overrides must not rely on state set there.
                this.ResizeTabPages(graphics);
            }
        }


        [Description("Occurs when the value of the SelectedTabPage property is changed."), Category("Behavior")]
        public event EventHandler SelectedTabPageChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.selectedTabPageChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.selectedTabPageChanged -= value;
            }
        }

        [Category("Behavior"), Description("Occurs when the value of the SelectedTabPage property is being changed. To cancel the change, set the Cancel property of the event parameter to true.")]
        public event EventHandler<ZenvitiaTabCancelEventArgs> SelectedTabPageChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.selectedTabPageChanging += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.selectedTabPageChanging -= value;
            }
        }

        [Category("Behavior"), Description("Occurs when a tab page is added.")]
        public event EventHandler<ZenvitiaTabEventArgs> TabPageAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.tabPageAdded += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.tabPageAdded -= value;
            }
        }

        [Category("Behavior"), Description("Occurs when a tab page is removed.")]
        public event EventHandler<ZenvitiaTabEventArgs> TabPageRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.tabPageRemoved += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.tabPageRemoved -= value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }


        /// <summary>
        /// Hides the inherited property: the PageTabList role set in the constructor reads back as
        /// Default, and setting Default stores PageTabList again.
        /// </summary>
        public AccessibleRole AccessibleRole
        {
            get
            {
                if (base.AccessibleRole == AccessibleRole.PageTabList)
                {
                    return AccessibleRole.Default;
                }
                return base.AccessibleRole;
            }
            set
            {
                if (value == AccessibleRole.Default)
                {
                    base.AccessibleRole = AccessibleRole.PageTabList;
                }
                else
                {
                    base.AccessibleRole = value;
                }
            }
        }

        [Category("Appearance"), Description("Determines the appearance of the background of the control.")]
        public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
        {
            get
            {
                return this.backgroundStyleHelper.BackgroundStyle;
            }
            set
            {
                this.backgroundStyleHelper.BackgroundStyle = value;
            }
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0);
            }
        }

        ZenvitiaControlBackgroundStyle IZenvitiaControlBackground.PreferredParentBackgroundStyle
        {
            get
            {
                return ZenvitiaControlBackgroundStyle.Metallic;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // With pages, the value is range-checked against 0 and the page count; with no
                // pages, only -1 passes the check.
                ZenvitiaTabPage[] currentTabPages = this.GetTabPages();
                if (currentTabPages.Length > 0)
                {
                    Exceptions.ThrowIfOutOfRangeIncludeMin(value, 0, currentTabPages.Length);
                }
                else
                {
                    Exceptions.ThrowIfOutOfRange(value, -1, -1);
                }
                // The change can still be cancelled, so reading SelectedIndex back may return the
                // previous value.
                this.SetSelectedIndex(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ZenvitiaTabPage SelectedTabPage
        {
            get
            {
                if (this.selectedIndex == -1)
                {
                    return null;
                }
                return this.GetTabPages()[this.selectedIndex];
            }
            set
            {
                ZenvitiaTabPage[] currentTabPages = this.GetTabPages();
                // Null is rejected while pages exist; with no pages, the loop does not run and
                // null is accepted and changes nothing.
                if (currentTabPages.Length > 0)
                {
                    Exceptions.ThrowIfNull(value);
                }
                for (int index = 0; index < currentTabPages.Length; index++)
                {
                    // Pages are matched by reference, not by caption.
                    if (value == currentTabPages[index])
                    {
                        this.SetSelectedIndex(index);
                        return;
                    }
                }
                if (value != null)
                {
                    throw new ArgumentException("This tab page cannot be selected because it does not belong to this tab control.");
                }
            }
        }

        /// <summary>
        /// Inset applied on all four sides of each page by ResizeTabPages; the base uses zero.
        /// </summary>
        protected virtual int TabPagePadding
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the pages through this collection.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ZenvitiaTabPageCollection TabPages
        {
            get
            {
                return this.tabPages;
            }
        }


        /// <summary>
        /// Captions, colors and enabled state are read from the pages on each paint, so a change in
        /// any of them only needs a repaint.
        /// </summary>
        private void ZenvitiaTabPage_PropertyChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// The custom collection rejects children that are not ZenvitiaTabPage and keeps the selected
        /// index valid after Add and Remove.
        /// </summary>
        protected override ControlCollection CreateControlsInstance()
        {
            return new ZenvitiaTabControlCollection(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ZenvitiaTabPage GetTabPage(int index)
        {
            // Indexes a freshly built array, so an index outside the page range throws.
            return this.GetTabPages()[index];
        }

        protected string[] GetTabPageCaptions()
        {
            string[] captions;
            Color[] backColors;
            bool[] enabledValues;
            // The color and enabled arrays are built and then discarded; only the captions are
            // returned.
            this.GetTabPageProperties(out captions, out backColors, out enabledValues);
            return captions;
        }

        /// <summary>
        /// The three arrays run parallel to GetTabPages(): element i describes the page at index i.
        /// </summary>
        protected void GetTabPageProperties(out string[] captions, out Color[] backColors, out bool[] enabledValues)
        {
            ZenvitiaTabPage[] tabPages = this.GetTabPages();
            captions = new string[tabPages.Length];
            backColors = new Color[tabPages.Length];
            enabledValues = new bool[tabPages.Length];
            for (int i = 0; i < tabPages.Length; i++)
            {
                ZenvitiaTabPage page = tabPages[i];
                captions[i] = page.Text;
                backColors[i] = page.BackColor;
                enabledValues[i] = page.Enabled;
            }
        }

        

        /// <summary>
        /// Returns the ZenvitiaTabPage children in Controls order as a new array on each call,
        /// skipping any other child type. This order defines every tab index in the control.
        /// </summary>
        protected ZenvitiaTabPage[] GetTabPages()
        {
            List<ZenvitiaTabPage> list = new List<ZenvitiaTabPage>(this.Controls.Count);
            foreach (Control control in this.Controls)
            {
                if (control is ZenvitiaTabPage)
                {
                    list.Add((ZenvitiaTabPage) control);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// The default tooltip is the caption of the tab under the point, or null when the point is
        /// off the tabs.
        /// </summary>
        protected virtual string GetToolTip(Point point)
        {
            int index = this.TabHitTest(point);
            if (index == -1)
            {
                return null;
            }
            return this.GetTabPages()[index].Text;
        }

        /// <summary>
        /// The tooltip is created inside components, so Dispose releases it; the overflow menu
        /// starts empty and is refilled through its Popup handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.overflowContextMenu = new ZenvitiaContextMenu();
            this.toolTip = new ZenvitiaToolTip(this.components);
            this.overflowContextMenu.Popup += new EventHandler(this.overflowContextMenu_Popup);
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            // Captions were added to the menu with each ampersand doubled, so halving them back,
            // as "R&&D" to "R&D", restores the page text. The first page with a matching caption
            // is selected, so among duplicate captions only the first can be chosen from the menu.
            string text = ((MenuItem)sender).Text.Replace("&&", "&");
            foreach (ZenvitiaTabPage page in this.GetTabPages())
            {
                if (page.Text == text)
                {
                    this.SelectedTabPage = page;
                    return;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (e.Control is ZenvitiaTabPage)
            {
                ZenvitiaTabPage tabPage = e.Control as ZenvitiaTabPage;
                this.WireEvents(tabPage, true);
                // The first page added to an empty control becomes selected; SetSelectedIndex(0)
                // is cancelled for a disabled page, which leaves the index at -1.
                if (this.selectedIndex < 0)
                {
                    this.SetSelectedIndex(0);
                }
                // Hides the new page unless it is the selected one.
                this.UpdateVisibleTabPage();
                using (Graphics graphics = this.CreateGraphics())
                {
                    this.ResizeTabPages(graphics);
                }
                // The event is raised after layout, so handlers see the page already sized and
                // already shown or hidden.
                this.OnTabPageAdded(new ZenvitiaTabEventArgs(tabPage));
                this.Invalidate();
            }
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (e.Control is ZenvitiaTabPage)
            {
                ZenvitiaTabPage tabPage = e.Control as ZenvitiaTabPage;
                this.WireEvents(tabPage, false);
                // The count is taken after the removal, because the page has already left
                // Controls.
                int length = this.GetTabPages().Length;
                // Example: with pages A, B and C and C selected (2), removing C leaves a length of
                // 2, so B (1) is selected. With B selected (1), removing A leaves the index at 1,
                // which now names C, and no selection events are raised. Removing the last page
                // sets -1.
                if (this.selectedIndex >= length)
                {
                    this.SetSelectedIndex(length - 1);
                }
                this.UpdateVisibleTabPage();
                using (Graphics graphics = this.CreateGraphics())
                {
                    this.ResizeTabPages(graphics);
                }
                this.OnTabPageRemoved(new ZenvitiaTabEventArgs(tabPage));
                this.Invalidate();
            }
            base.OnControlRemoved(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // The strip height is measured from the font, so the pages are moved and resized to
            // match it.
            using (Graphics graphics = this.CreateGraphics())
            {
                this.ResizeTabPages(graphics);
            }
            base.OnFontChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // Repaints so that the strip can draw its focused state.
            this.Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            this.Invalidate();
            base.OnLostFocus(e);
        }

        /// <summary>
        /// A ZenvitiaForm gets the event first. When it returns true, the event goes no further.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            if ((form == null) || !form.PerformMouseDown(this, e))
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            ZenvitiaForm form = this.FindForm() as ZenvitiaForm;
            if ((form == null) || !form.PerformMouseMove(this, e))
            {
                if (e.Button == MouseButtons.None)
                {
                    // The tooltip is updated only while no button is held. Its text is compared
                    // first, so an unchanged tip is left as it is, and a changed one is cleared
                    // before the new text is set.
                    string toolTip = this.GetToolTip(new Point(e.X, e.Y));
                    if (this.toolTip.GetToolTip(this) != toolTip)
                    {
                        this.toolTip.SetToolTip(this, null);
                        this.toolTip.SetToolTip(this, toolTip);
                    }
                }
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // Clears the tip left from the last tab under the pointer.
            this.toolTip.SetToolTip(this, null);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        /// <summary>
        /// The background is painted first, then the tabs on top. The base call then raises Paint
        /// for any IZenvitiaControlBackground subscribers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, this.BackgroundStyle);
            this.PaintTabControl(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // Keeps every page filling the client area below the strip.
            using (Graphics graphics = this.CreateGraphics())
            {
                this.ResizeTabPages(graphics);
            }
            base.OnResize(e);
        }

        protected virtual void OnSelectedTabPageChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (this.selectedTabPageChanged != null)
            {
                this.selectedTabPageChanged(this, e);
            }
        }

        protected virtual void OnSelectedTabPageChanging(ZenvitiaTabCancelEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            // A disabled page is cancelled by default, but a handler can set Cancel back to false
            // to allow it.
            e.Cancel = !e.TabPage.Enabled;
            if (this.selectedTabPageChanging != null)
            {
                this.selectedTabPageChanging(this, e);
            }
        }

        protected virtual void OnTabPageAdded(ZenvitiaTabEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (this.tabPageAdded != null)
            {
                this.tabPageAdded(this, e);
            }
        }

        protected virtual void OnTabPageRemoved(ZenvitiaTabEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            if (this.tabPageRemoved != null)
            {
                this.tabPageRemoved(this, e);
            }
        }

        /// <summary>
        /// Height of the tab strip for the current graphics and font; ResizeTabPages places every
        /// page below it.
        /// </summary>
        protected abstract int MeasureTabStripHeight(Graphics graphics);

        private void overflowContextMenu_Popup(object sender, EventArgs e)
        {
            this.RefreshContextMenuItems();
        }

        /// <summary>
        /// Called by OnPaint after the background has been painted.
        /// </summary>
        protected abstract void PaintTabControl(Graphics graphics);

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Exceptions.ThrowIfNull(msg, "msg");
            // 0x100 is WM_KEYDOWN; other messages go straight to the base class.
            if (msg.Msg == 0x100)
            {
                ZenvitiaTabPage[] tabPages = this.GetTabPages();
                if (tabPages.Length > 0)
                {
                    int selectedIndex = this.selectedIndex;
                    // Left and Right act only when the key message is addressed to this control's
                    // own window, and they stop at the first or last tab instead of wrapping.
                    if ((msg.HWnd == base.Handle) && (keyData == Keys.Left))
                    {
                        selectedIndex--;
                        if (selectedIndex < 0)
                        {
                            selectedIndex = 0;
                        }
                        this.SetSelectedIndex(selectedIndex);
                        return true;
                    }
                    if ((msg.HWnd == base.Handle) && (keyData == Keys.Right))
                    {
                        selectedIndex++;
                        if (tabPages.Length <= selectedIndex)
                        {
                            selectedIndex = tabPages.Length - 1;
                        }
                        this.SetSelectedIndex(selectedIndex);
                        return true;
                    }
                    // Up and Down are consumed without changing the selection.
                    if ((msg.HWnd == base.Handle) && ((keyData == Keys.Up) || (keyData == Keys.Down)))
                    {
                        return true;
                    }
                    // Ctrl+Tab and Ctrl+Shift+Tab have no window check and wrap around. With three
                    // pages, Ctrl+Tab on index 2 gives 3, which wraps to 0, and Ctrl+Shift+Tab on
                    // 0 gives -1, which wraps to 2.
                    if (((keyData & Keys.Control) == Keys.Control) && ((keyData & Keys.KeyCode) == Keys.Tab))
                    {
                        selectedIndex += ((keyData & Keys.Shift) == Keys.Shift) ? -1 : 1;
                        if (selectedIndex < 0)
                        {
                            selectedIndex = tabPages.Length - 1;
                        }
                        else if (tabPages.Length <= selectedIndex)
                        {
                            selectedIndex = 0;
                        }
                        this.SetSelectedIndex(selectedIndex);
                        this.SelectNextControl(this, true, true, true, true);
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void RefreshContextMenuItems()
        {
            EventHandler eventHandler = new EventHandler(this.MenuItem_Click);
            // Click handlers are removed from the old items, including nested ones, before the
            // items are cleared.
            this.WireEvents(this.overflowContextMenu.MenuItems, eventHandler, false);
            this.overflowContextMenu.MenuItems.Clear();
            foreach (ZenvitiaTabPage page in this.GetTabPages())
            {
                // Ampersands are doubled so a caption such as "R&D" is shown literally rather than
                // as a mnemonic; MenuItem_Click undoes this.
                this.overflowContextMenu.MenuItems.Add(page.Text.Replace("&", "&&"), eventHandler);
            }
        }

        private void RemoveAll()
        {
            // Iterates a snapshot array, so removing from Controls inside the loop is allowed.
            // Each removal runs OnControlRemoved, which steps the selection down and raises
            // TabPageRemoved once per page.
            foreach (ZenvitiaTabPage page in this.GetTabPages())
            {
                this.Controls.Remove(page);
            }
        }

        public virtual void ResetBackgroundStyle()
        {
            this.backgroundStyleHelper.ResetBackgroundStyle();
        }

        private void ResizeTabPages(Graphics graphics)
        {
            int tabPagePadding = this.TabPagePadding;
            // Example: padding 0, a strip height of 24 and a 300 x 200 client area give each page
            // the bounds (0, 24, 300, 176); a padding of 4 gives (4, 28, 292, 168).
            int tabStripHeight = this.MeasureTabStripHeight(graphics);
            foreach (ZenvitiaTabPage page in this.GetTabPages())
            {
                page.SetBounds(tabPagePadding, tabStripHeight + tabPagePadding, this.ClientSize.Width - (tabPagePadding * 2), this.ClientSize.Height - (tabStripHeight + (tabPagePadding * 2)));
            }
        }

        private void SetSelectedIndex(int value)
        {
            // Setting the current value again does nothing and raises no events.
            if (value != this.selectedIndex)
            {
                // -1 has no page, so clearing the selection skips SelectedTabPageChanging and
                // cannot be cancelled.
                if (value != -1)
                {
                    // GetTabPage throws for an index outside the pages, so callers must pass a
                    // value already checked.
                    ZenvitiaTabCancelEventArgs e = new ZenvitiaTabCancelEventArgs(this.GetTabPage(value));
                    this.OnSelectedTabPageChanging(e);
                    if (e.Cancel)
                    {
                        // On cancel the field stays unchanged, SelectedTabPageChanged is not
                        // raised, and the only effect is a repaint.
                        this.Invalidate();
                        return;
                    }
                }
                this.selectedIndex = value;
                this.UpdateVisibleTabPage();
                if (this.selectedIndex != -1)
                {
                    // The control takes over the selected page's AccessibleName and reports the
                    // selection change to accessibility clients.
                    this.AccessibleName = this.SelectedTabPage.AccessibleName;
                    this.AccessibilityNotifyClients(AccessibleEvents.Selection, 0);
                }
                this.Invalidate();
                // Raised last, after the field, page visibility and repaint request have all been
                // updated.
                this.OnSelectedTabPageChanged(EventArgs.Empty);
            }
        }


        public virtual bool ShouldSerializeBackgroundStyle()
        {
            return this.backgroundStyleHelper.ShouldSerializeBackgroundStyle();
        }

        private void UpdateVisibleTabPage()
        {
            // Only the page at selectedIndex is visible; with -1, every page is hidden.
            ZenvitiaTabPage[] tabPages = this.GetTabPages();
            for (int i = 0; i < tabPages.Length; i++)
            {
                tabPages[i].Visible = i == this.selectedIndex;
            }
        }

        protected abstract int TabHitTest(Point point);

        private void WireEvents(ZenvitiaTabPage tabPage, bool wireEvents)
        {
            // A new delegate on each call still unsubscribes correctly, because delegates with the
            // same target and method compare equal.
            EventHandler handler = new EventHandler(this.ZenvitiaTabPage_PropertyChanged);
            if (wireEvents)
            {
                tabPage.BackColorChanged += handler;
                tabPage.EnabledChanged += handler;
                tabPage.TextChanged += handler;
            }
            else
            {
                tabPage.BackColorChanged -= handler;
                tabPage.EnabledChanged -= handler;
                tabPage.TextChanged -= handler;
            }
        }

        private void WireEvents(Menu.MenuItemCollection menuItems, EventHandler eventHandler, bool wireEvents)
        {
            // Recurses into submenus so that every nested item is wired or unwired in the same
            // way.
            foreach (MenuItem item in menuItems)
            {
                if (wireEvents)
                {
                    item.Click += eventHandler;
                }
                else
                {
                    item.Click -= eventHandler;
                }
                this.WireEvents(item.MenuItems, eventHandler, wireEvents);
            }
        }

        /// <summary>
        /// The interface's Paint event forwards to Control.Paint, which OnPaint raises after the
        /// tabs have been drawn.
        /// </summary>
        event PaintEventHandler IZenvitiaControlBackground.Paint
        {
            add
            {
                this.Paint += value;
            }
            remove
            {
                this.Paint -= value;
            }
        }

        Control IZenvitiaControlBackground.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }

        /// <summary>
        /// Children are limited to ZenvitiaTabPage, and the owner's selection is corrected after each
        /// change.
        /// </summary>
        public class ZenvitiaTabControlCollection : Control.ControlCollection
        {
            private ZenvitiaTabControlBase owner;

            public ZenvitiaTabControlCollection(ZenvitiaTabControlBase owner)
                : base(owner)
            {
                Exceptions.ThrowIfNull(owner, "owner");
                this.owner = owner;
            }

            public override void Add(Control value)
            {
                Exceptions.ThrowIfIncompatibleType(value, "value", typeof(ZenvitiaTabPage));
                base.Add(value);
                // base.Add has already run OnControlAdded, so this check changes the selection
                // only when it is still out of range.
                this.CorrectOwnerSelectedIndex();
            }

            private void CorrectOwnerSelectedIndex()
            {
                // Example: a selected index of 3 with a Count of 3 moves to 2; -1 with a Count of
                // 1 moves to 0.
                if (this.owner.selectedIndex >= this.Count)
                {
                    this.owner.SetSelectedIndex(this.Count - 1);
                }
                else if ((this.owner.selectedIndex < 0) && (this.Count > 0))
                {
                    this.owner.SetSelectedIndex(0);
                }
            }

            public override void Remove(Control value)
            {
                // Unlike Add, Remove does no type check.
                base.Remove(value);
                this.CorrectOwnerSelectedIndex();
            }
        }

        /// <summary>
        /// Has no storage: every member reads or changes owner.Controls, so changes made here run
        /// the same hooks as changing Controls directly, and counts and indices follow
        /// GetTabPages().
        /// </summary>
        public class ZenvitiaTabPageCollection : IList<ZenvitiaTabPage>, ICollection<ZenvitiaTabPage>, IEnumerable<ZenvitiaTabPage>, IEnumerable
        {
            private ZenvitiaTabControlBase owner;

            public ZenvitiaTabPageCollection(ZenvitiaTabControlBase owner)
            {
                Exceptions.ThrowIfNull(owner, "owner");
                this.owner = owner;
            }

            public void Add(ZenvitiaTabPage value)
            {
                this.owner.Controls.Add(value);
            }

            public void Clear()
            {
                this.owner.RemoveAll();
            }

            public bool Contains(ZenvitiaTabPage value)
            {
                return this.owner.Controls.Contains(value);
            }

            void ICollection<ZenvitiaTabPage>.CopyTo(ZenvitiaTabPage[] array, int arrayIndex)
            {
                if (this.Count > 0)
                {
                    this.owner.GetTabPages().CopyTo(array, arrayIndex);
                }
            }

            IEnumerator<ZenvitiaTabPage> IEnumerable<ZenvitiaTabPage>.GetEnumerator()
            {
                // Both enumerators walk a snapshot array, so the collection may be changed inside
                // a foreach.
                IList<ZenvitiaTabPage> list = new List<ZenvitiaTabPage>(this.owner.GetTabPages());
                return list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.owner.GetTabPages().GetEnumerator();
            }


            public int IndexOf(ZenvitiaTabPage value)
            {
                // Null is rejected; otherwise pages are compared by reference, and -1 means the
                // value is not a child page.
                Exceptions.ThrowIfNull(value, "value");
                ZenvitiaTabPage[] tabPages = this.owner.GetTabPages();
                for (int i = 0; i < tabPages.Length; i++)
                {
                    if (tabPages[i] == value)
                    {
                        return i;
                    }
                }
                return -1;
            }

            public bool Remove(ZenvitiaTabPage value)
            {
                // Contains is checked before the removal, because afterwards the page is gone and
                // the check would be false.
                bool contained = this.Contains(value);
                this.owner.Controls.Remove(value);
                return contained;
            }

            public void RemoveAt(int index)
            {
                // An index outside the pages throws from GetTabPage.
                this.owner.Controls.Remove(this.owner.GetTabPage(index));
            }

            void IList<ZenvitiaTabPage>.Insert(int index, ZenvitiaTabPage value)
            {
                // The page is appended first and then moved with SetChildIndex; since Controls
                // order is tab order, it ends up at index.
                this.Add(value);
                this.owner.Controls.SetChildIndex(value, index);
            }

            public ZenvitiaTabPage this[int index]
            {
                get
                {
                    return this.owner.GetTabPage(index);
                }
                set
                {
                    // Replacing a page removes the old one, appends the new one and moves it into
                    // place, so removal and add events fire for each.
                    this.RemoveAt(index);
                    this.Add(value);
                    this.owner.Controls.SetChildIndex(value, index);
                }
            }

            public int Count
            {
                get
                {
                    // Recomputed from Controls on every call.
                    return this.owner.GetTabPages().Length;
                }
            }

            bool ICollection<ZenvitiaTabPage>.IsReadOnly
            {
                get
                {
                    return false;
                }
            }
        }
    }
}
