/*
 * Draws its own window frame when ZenvitiaControlBackgroundStyleHelper.IsThemed is true, and
 * otherwise falls back to a normal sizable Windows border. In themed mode the form drops the
 * native border, clips itself to a rounded region, and paints a caption band with a gloss
 * highlight, the icon, the title and a border. Four caption buttons sit at the top right. Mouse
 * presses, from the form or from any control that forwards them through PerformMouseDown and
 * PerformMouseMove, are hit-tested against a drawn border and caption laid out in client
 * coordinates. Drags on those areas are passed to Windows as non-client button-down messages.
 * Maximizing is emulated by resizing to the screen working area while the base state stays Normal,
 * and the allowWmQueryOpen flag lets WndProc tell its own restores apart from ones Windows starts.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Caldalix;

namespace Caldalix.UI
{
  /// <summary>
  /// Base form whose look is rebuilt by RefreshAppearance whenever the handle is created or system
  /// colors change; BackPanel fills the frame inside the padding that method sets.
  /// </summary>
  public class ZenvitiaForm : Form
  {
    /// <summary>
    /// Side in pixels of the square that GetSizeGripBounds returns.
    /// </summary>
    private const int sizeGripDimension = 16;
    /// <summary>
    /// Radius of the two rounded top corners in CreateFormGraphicsPath; it also enlarges the
    /// bottom-right hit square in NonClientHitTest.
    /// </summary>
    private const int cornerRadius = 4;
    /// <summary>
    /// Gap between caption buttons; twice this value is added to the close button height when
    /// GetCaptionBounds works out the caption height.
    /// </summary>
    private const int captionButtonPadding = 3;

    /// <summary>
    /// Builds the one StringFormat shared by all instances for the title: left aligned, vertically
    /// centred, on a single line, with an ellipsis when the title is wider than the space left of
    /// the buttons.
    /// </summary>
    static ZenvitiaForm()
    {
      stringFormat = new StringFormat(StringFormat.GenericDefault);
      stringFormat.Alignment = StringAlignment.Near;
      stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
      stringFormat.LineAlignment = StringAlignment.Center;
      stringFormat.Trimming = StringTrimming.EllipsisCharacter;
    }

    /// <summary>
    /// OK raises Validating, which a top-level form never gets otherwise; a refusal keeps the dialog open.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // FormClosingEventArgs derives from CancelEventArgs, so a Validating handler that sets
      // Cancel changes the same object that base.OnFormClosing then reads.
      if (DialogResult == DialogResult.OK)
        OnValidating(e);
      base.OnFormClosing(e);
    }

    /// <summary>
    /// The styles make every repaint go through OnPaint, double-buffered and repeated on each
    /// resize. InitializeComponent runs before the size grip and window state are cached, so the
    /// cached values are the designer's.
    /// </summary>
    public ZenvitiaForm()
    {
      this.SetStyle(ControlStyles.UserPaint
        | ControlStyles.ResizeRedraw
        | ControlStyles.AllPaintingInWmPaint
        | ControlStyles.DoubleBuffer,
        true);

      //
      // Required for Windows.Forms Class Composition Designer support
      //
      InitializeComponent();

      cachedSizeGripStyle = this.SizeGripStyle;
      windowState = base.WindowState;

      // Each form gets its own container, exposed read-only through the ServiceContainer property.
      serviceContainer = new ServiceContainer();

      // visual inheritance doesn't like caption bar buttons on the form
      if (!this.DesignMode)
      {
        // create caption buttons
        this.formCloseCaptionButton = new CaptionBarButton();
        // All four buttons are anchored top-right so they follow the right edge on resize. They
        // share CaptionBarButton_Click, which tells them apart by sender. Their positions are set
        // later by RefreshAppearance.
        this.formCloseCaptionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.formCloseCaptionButton.ButtonType = CaptionBarButtonType.cbbtClose;
        this.formCloseCaptionButton.Name = "formCloseCaptionButton";
        this.formCloseCaptionButton.Click += new EventHandler(CaptionBarButton_Click);
        this.Controls.Add(this.formCloseCaptionButton);
        this.formMaximizeCaptionButton = new CaptionBarButton();
        this.formMaximizeCaptionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.formMaximizeCaptionButton.ButtonType = CaptionBarButtonType.cbbtMaximize;
        this.formMaximizeCaptionButton.Name = "formMaximizeCaptionButton";
        this.formMaximizeCaptionButton.Click += new EventHandler(CaptionBarButton_Click);
        this.Controls.Add(this.formMaximizeCaptionButton);
        this.formMinimizeCaptionButton = new CaptionBarButton();
        this.formMinimizeCaptionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.formMinimizeCaptionButton.ButtonType = CaptionBarButtonType.cbbtMinimize;
        this.formMinimizeCaptionButton.Name = "formMinimizeCaptionButton";
        this.formMinimizeCaptionButton.Click += new EventHandler(CaptionBarButton_Click);
        this.Controls.Add(this.formMinimizeCaptionButton);
        this.formHelpCaptionButton = new CaptionBarButton();
        this.formHelpCaptionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.formHelpCaptionButton.ButtonType = CaptionBarButtonType.cbbtHelp;
        this.formHelpCaptionButton.Name = "formHelpCaptionButton";
        this.formHelpCaptionButton.Click += new EventHandler(CaptionBarButton_Click);
        this.Controls.Add(this.formHelpCaptionButton);
      }
    }

    #region Properties

    /// <summary>
    /// RefreshAppearance assigns this property on every refresh (None when themed, Sizable
    /// otherwise), so it is kept out of the designer and out of serialization.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new FormBorderStyle FormBorderStyle
    {
      // hiding this property so the designer doesn't mess with it
      get { return base.FormBorderStyle; }
      set { base.FormBorderStyle = value; }
    }

    /// <summary>
    /// Read when the window handle is created. The drop-shadow class style is added only if the
    /// form is themed at that moment and the OS version check passes.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        // this gives the form the drop shadow goodness (as long as Windows is XP or later)
        CreateParams createParams = base.CreateParams;
        // Version comparison goes by major number, then minor, so 6.0 passes and 5.0 fails.
        Version minimumOSVersion = new Version(5, 1);
        if (ZenvitiaControlBackgroundStyleHelper.IsThemed && (Environment.OSVersion.Version >= minimumOSVersion))
        {
          createParams.ClassStyle |= NativeMethods.CsDropShadow;
        }

        return createParams;
      }
    }

    /// <summary>
    /// RefreshAppearance fills DockPadding from system frame metrics, so designer edits would be
    /// overwritten anyway.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new DockPaddingEdges DockPadding
    {
      // hiding this property so the designer doesn't mess with it
      get { return base.DockPadding; }
    }

    /// <summary>
    /// Setting the value it already has does nothing. A real change repaints, which the WindowState
    /// setter relies on when it hides or brings back the grip.
    /// </summary>
    public new SizeGripStyle SizeGripStyle
    {
      get { return base.SizeGripStyle; }
      set
      {
        if (value == this.SizeGripStyle)
        {
          return;
        }

        base.SizeGripStyle = value;

        Invalidate();
      }
    }

    public ServiceContainer ServiceContainer
    {
      get { return serviceContainer; }
    }

    /// <summary>
    /// Shadows the base property with the windowState field. The base window never becomes
    /// Maximized here: it stays Normal and is sized to the screen working area.
    /// </summary>
    public new FormWindowState WindowState
    {
      get { return windowState; }
      set
      {
        // Undefined enum values throw before any field changes.
        Exceptions.ThrowIfInvalidEnumValue((int)value, typeof(FormWindowState));

        // A repeated value returns early, so previousWindowState keeps the state from the last
        // real change.
        if (value == windowState)
        {
          return;
        }

        // previousWindowState is what the Restore menu item and the WM_QUERYOPEN handling in
        // WndProc return to.
        previousWindowState = windowState;
        windowState = value;

        switch (windowState)
        {
          // Only minimizing is handed to the base window, so the window really leaves the screen.
          case FormWindowState.Minimized:
            base.WindowState = FormWindowState.Minimized;
            break;

          case FormWindowState.Maximized:
            // cache the size grip style
            if (previousWindowState == FormWindowState.Normal)
            {
              // The grip style is cached only when leaving Normal. For Normal → Minimized →
              // Maximized, the style saved before minimizing is kept instead of the hidden one.
              cachedSizeGripStyle = this.SizeGripStyle;
            }
            // take away the size grip
            this.SizeGripStyle = SizeGripStyle.Hide;

            // The flag is raised only for this base assignment, so a WM_QUERYOPEN caused by
            // restoring from minimized goes to base.WndProc instead of being redirected.
            allowWmQueryOpen = true;
            base.WindowState = FormWindowState.Normal;
            allowWmQueryOpen = false;
            if (previousWindowState == FormWindowState.Normal)
            {
              // Normal bounds are saved only when coming from Normal; coming from Minimized keeps
              // the bounds saved before the earlier maximize.
              previousBounds = this.Bounds;
            }
            // Uses the working area of the screen that holds most of the form, which leaves out
            // the taskbar.
            this.Bounds = Screen.GetWorkingArea(this);

            // The maximize button changes to the restore glyph while maximized and changes back in
            // the Normal branch.
            formMaximizeCaptionButton.ButtonType = CaptionBarButtonType.cbbtRestore;
            break;

          default:    // FormWindowState.Normal
            // raise the size grip
            this.SizeGripStyle = cachedSizeGripStyle;

            allowWmQueryOpen = true;
            base.WindowState = FormWindowState.Normal;
            allowWmQueryOpen = false;
            // Earlier bounds are put back only after a maximize. Restoring from Minimized leaves
            // the bounds that the base restore brought back.
            if (previousWindowState == FormWindowState.Maximized)
            {
              this.Bounds = previousBounds;
            }

            formMaximizeCaptionButton.ButtonType = CaptionBarButtonType.cbbtMaximize;
            break;
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Builds a closed outline with rounded top corners and square bottom corners. penWidth pulls
    /// the right and bottom edges inward so a pen of that width stays inside bounds. For a 292×266
    /// client area with penWidth 1, the top-right arc box starts at x = 292 − 8 − 1 − 1 = 282 and
    /// the right edge runs at x = 291; with penWidth 0 they are at 283 and 292.
    /// </summary>
    private GraphicsPath CreateFormGraphicsPath(Rectangle bounds, int penWidth)
    {
      GraphicsPath graphicsPath = new GraphicsPath();
      graphicsPath.StartFigure();
      graphicsPath.AddLine(bounds.Left + cornerRadius, bounds.Top,                   bounds.Right - cornerRadius, bounds.Top);
      graphicsPath.AddArc (bounds.Right - 2 * cornerRadius - 1 - penWidth, bounds.Top,2 * cornerRadius, 2 * cornerRadius, -90, 90);
      graphicsPath.AddLine(bounds.Right - penWidth, bounds.Top + cornerRadius + 1,   bounds.Right - penWidth, bounds.Bottom - penWidth);
      graphicsPath.AddLine(bounds.Right - penWidth, bounds.Bottom - penWidth,        bounds.Left, bounds.Bottom - penWidth);
      graphicsPath.AddLine(bounds.Left, bounds.Bottom - penWidth,                    bounds.Left, bounds.Top + cornerRadius);
      graphicsPath.AddArc (bounds.Left, bounds.Top, 2 * cornerRadius, 2 * cornerRadius, 180, 90);
      graphicsPath.CloseAllFigures();
      return graphicsPath;

    }

    /// <summary>
    /// Outline of the current client rectangle; the border painted in OnPaint uses a pen width of
    /// 1.
    /// </summary>
    private GraphicsPath CreateFormGraphicsPath(int penWidth)
    {
      return CreateFormGraphicsPath(this.ClientRectangle, penWidth);
    }

    /// <summary>
    /// Zero-inset outline of any rectangle; OnPaint uses it to shape the gloss bubble.
    /// </summary>
    private GraphicsPath CreateFormGraphicsPath(Rectangle bounds)
    {
      return this.CreateFormGraphicsPath(bounds, 0);
    }

    /// <summary>
    /// Zero-inset outline of the client rectangle; it becomes the window Region in OnResize and
    /// RefreshAppearance.
    /// </summary>
    private GraphicsPath CreateFormGraphicsPath()
    {
      return CreateFormGraphicsPath(0);
    }

    /// <summary>
    /// Disposes the designer container only when one exists, then lets the base form dispose the
    /// rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Caption band across the full client width. Its height is the larger of the system caption
    /// height and the close button height plus two paddings; for example, a system caption of 18
    /// and a button of 14 give max(18, 20) = 20.
    /// </summary>
    private Rectangle GetCaptionBounds()
    {
      Rectangle clientRectangle = this.ClientRectangle;
      return new Rectangle(clientRectangle.Left, this.ClientRectangle.Top, this.ClientRectangle.Width,
        Math.Max(SystemInformation.CaptionHeight, this.formCloseCaptionButton.Height + (2 * captionButtonPadding)));
    }

    /// <summary>
    /// Returns the whole caption band as the icon area.
    /// </summary>
    private Rectangle GetIconBounds()
    {
      return GetCaptionBounds();
    }

    /// <summary>
    /// A 16×16 square inset 2 px from the right and 1 px from the bottom; a 292×266 client area
    /// gives (274, 249, 16, 16).
    /// </summary>
    protected internal Rectangle GetSizeGripBounds()
    {
      Rectangle clientRectangle = this.ClientRectangle;
      return new Rectangle(clientRectangle.Width - sizeGripDimension - 2,
        this.ClientRectangle.Height - sizeGripDimension - 1,
        sizeGripDimension, sizeGripDimension);
    }

    /// <summary>
    /// Designer layout. BackPanel docks to Fill, so the DockPadding that RefreshAppearance sets
    /// frames it inside the drawn border and caption. Restore starts disabled, and
    /// systemContextMenu_Popup recomputes every item before showing. KeyPreview lets OnKeyDown see
    /// Alt+Space even while a child control has focus.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(Caldalix.UI.ZenvitiaForm));
      this.BackPanel = new Caldalix.UI.ZenvitiaPanel();
      this.systemContextMenu = new System.Windows.Forms.ContextMenu();
      this.systemRestoreMenuItem = new System.Windows.Forms.MenuItem();
      this.systemMoveMenuItem = new System.Windows.Forms.MenuItem();
      this.systemSizeMenuItem = new System.Windows.Forms.MenuItem();
      this.systemMinimizeMenuItem = new System.Windows.Forms.MenuItem();
      this.systemMaximizeMenuItem = new System.Windows.Forms.MenuItem();
      this.systemSeparatorMenuItem = new System.Windows.Forms.MenuItem();
      this.systemCloseMenuItem = new System.Windows.Forms.MenuItem();
      this.zenvitiaHelp = new Caldalix.UI.ZenvitiaHelpProvider();
      this.SuspendLayout();
      // 
      // BackPanel
      // 
      this.BackPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.Metallic;
      this.BackPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.BackPanel.Location = new System.Drawing.Point(0, 0);
      this.BackPanel.Name = "BackPanel";
      this.BackPanel.Size = new System.Drawing.Size(292, 266);
      this.BackPanel.TabIndex = 0;
      // 
      // systemContextMenu
      // 
      this.systemContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.systemRestoreMenuItem,
                                                                                      this.systemMoveMenuItem,
                                                                                      this.systemSizeMenuItem,
                                                                                      this.systemMinimizeMenuItem,
                                                                                      this.systemMaximizeMenuItem,
                                                                                      this.systemSeparatorMenuItem,
                                                                                      this.systemCloseMenuItem});
      this.systemContextMenu.Popup += new System.EventHandler(this.systemContextMenu_Popup);
      // 
      // systemRestoreMenuItem
      // 
      this.systemRestoreMenuItem.Enabled = false;
      this.systemRestoreMenuItem.Index = 0;
      this.systemRestoreMenuItem.Text = "&Restore";
      this.systemRestoreMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
      // 
      // systemMoveMenuItem
      // 
      this.systemMoveMenuItem.Index = 1;
      this.systemMoveMenuItem.Text = "&Move";
      this.systemMoveMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
      // 
      // systemSizeMenuItem
      // 
      this.systemSizeMenuItem.Index = 2;
      this.systemSizeMenuItem.Text = "&Size";
      this.systemSizeMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
      // 
      // systemMinimizeMenuItem
      // 
      this.systemMinimizeMenuItem.Index = 3;
      this.systemMinimizeMenuItem.Text = "Mi&nimize";
      this.systemMinimizeMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
      // 
      // systemMaximizeMenuItem
      // 
      this.systemMaximizeMenuItem.Index = 4;
      this.systemMaximizeMenuItem.Text = "Ma&ximize";
      this.systemMaximizeMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
      // 
      // systemSeparatorMenuItem
      // 
      this.systemSeparatorMenuItem.Index = 5;
      this.systemSeparatorMenuItem.Text = "-";
      // 
      // systemCloseMenuItem
      // 
      this.systemCloseMenuItem.Index = 6;
      this.systemCloseMenuItem.Shortcut = System.Windows.Forms.Shortcut.AltF4;
      this.systemCloseMenuItem.Text = "&Close";
      this.systemCloseMenuItem.Click += new System.EventHandler(this.MenuItem_Click);
      // 
      // ZenvitiaForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(292, 266);
      this.Controls.Add(this.BackPanel);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.HelpButton = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "ZenvitiaForm";
      this.Text = "ZenvitiaForm";
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Menu actions, chosen by sender. Restore goes back to previousWindowState, so after Normal →
    /// Maximized → Minimized it returns to Maximized, not Normal.
    /// </summary>
    private void MenuItem_Click(object sender, EventArgs e)
    {
      if (sender == systemRestoreMenuItem)
      {
        this.WindowState = previousWindowState;
      }
      else if (sender == systemMoveMenuItem)
      {
        // Hands this item's system command straight to this form's WndProc, which passes it to the
        // base window procedure.
        Message m = Message.Create(this.Handle, NativeMethods.WmSysCommand, new IntPtr(0xF010), IntPtr.Zero);
        this.WndProc(ref m);
      }
      else if (sender == systemSizeMenuItem)
      {
        // Same path as Move, carrying the ScSize command.
        Message m = Message.Create(this.Handle, NativeMethods.WmSysCommand, new IntPtr(NativeMethods.ScSize), IntPtr.Zero);
        this.WndProc(ref m);
      }
      else if (sender == systemMinimizeMenuItem)
      {
        this.WindowState = FormWindowState.Minimized;
      }
      else if (sender == systemMaximizeMenuItem)
      {
        this.WindowState = FormWindowState.Maximized;
      }
      else if (sender == systemCloseMenuItem)
      {
        // Close goes through OnFormClosing, so the OK validation above still applies.
        Close();
      }
    }

    /// <summary>
    /// Hit-tests a point in client coordinates against the drawn frame, because a themed form has
    /// no native non-client area. Tests run in a fixed order and the first match wins; a point
    /// outside the client rectangle, or one that matches no area, gives Nowhere.
    /// </summary>
    private NonClientArea NonClientHitTest(Point point)
    {
      Rectangle r;

      Rectangle clientRectangle = this.ClientRectangle;
      if (clientRectangle.Contains(point))
      {
        // first check for the icon
        r = this.ClientRectangle;
        // The icon square is tested first, so a point in the top-left corner square reports
        // SystemMenu.
        r.Size = new Size(SystemInformation.CaptionHeight, SystemInformation.CaptionHeight);
        if (r.Contains(point))
        {
          return NonClientArea.SystemMenu;
        }

        // next check for the caption
        r = this.ClientRectangle;
        // The caption strip starts below the top border and is narrowed by one border width on
        // each side, so the side and top strips stay separate from it.
        r.Inflate(-SystemInformation.FrameBorderSize.Width, 0);
        r.Y += SystemInformation.FrameBorderSize.Height;
        r.Height = SystemInformation.CaptionHeight - SystemInformation.FrameBorderSize.Height;
        if (r.Contains(point))
        {
          return NonClientArea.Caption;
        }

        // next check for the left side
        r = this.ClientRectangle;
        r.Inflate(0, -SystemInformation.FrameBorderSize.Height);
        r.Width = SystemInformation.FrameBorderSize.Width;
        if (r.Contains(point))
        {
          return NonClientArea.Left;
        }

        // next check for the right side
        r = this.ClientRectangle;
        r.Inflate(0, -SystemInformation.FrameBorderSize.Height);
        r.Width = SystemInformation.FrameBorderSize.Width;
        r.X += this.ClientRectangle.Width - r.Width;
        if (r.Contains(point))
        {
          return NonClientArea.Right;
        }

        // next check for the top side
        r = this.ClientRectangle;
        r.Inflate(-SystemInformation.FrameBorderSize.Width, 0);
        r.Height = SystemInformation.FrameBorderSize.Height;
        if (r.Contains(point))
        {
          return NonClientArea.Top;
        }

        // next check for the top-left corner
        r = this.ClientRectangle;
        r.Width = SystemInformation.FrameBorderSize.Width;
        r.Height = SystemInformation.FrameBorderSize.Height;
        if (r.Contains(point))
        {
          return NonClientArea.TopLeft;
        }

        // next check for the top-right corner
        r = this.ClientRectangle;
        r.Width = SystemInformation.FrameBorderSize.Width;
        r.Height = SystemInformation.FrameBorderSize.Height;
        r.X += this.ClientRectangle.Width - r.Width;
        if (r.Contains(point))
        {
          return NonClientArea.TopRight;
        }

        // next check for the bottom side
        r = this.ClientRectangle;
        r.Inflate(-SystemInformation.FrameBorderSize.Width, 0);
        r.Height = SystemInformation.FrameBorderSize.Height;
        r.Y += this.ClientRectangle.Height - r.Height;
        if (r.Contains(point))
        {
          return NonClientArea.Bottom;
        }

        // next check for the bottom-left corner
        r = this.ClientRectangle;
        r.Width = SystemInformation.FrameBorderSize.Width;
        r.Height = SystemInformation.FrameBorderSize.Height;
        r.Y += this.ClientRectangle.Height - r.Height;
        if (r.Contains(point))
        {
          return NonClientArea.BottomLeft;
        }

        // last check for the bottom-right corner
        r = this.ClientRectangle;
        // Checked last with a larger square: border width + 4 + cornerRadius, so 12×12 for a
        // border width of 4. It only gets points that the right and bottom strips have not already
        // claimed.
        r.Width = SystemInformation.FrameBorderSize.Width + 4 + cornerRadius;
        r.Height = SystemInformation.FrameBorderSize.Height + 4 + cornerRadius;
        r.X += this.ClientRectangle.Width - r.Width;
        r.Y += this.ClientRectangle.Height - r.Height;
        if (r.Contains(point))
        {
          return NonClientArea.BottomRight;
        }
      }

      return NonClientArea.Nowhere;
    }

    /// <summary>
    /// Repaints the owner and this form so the caption switches between its focused and unfocused
    /// look.
    /// </summary>
    protected override void OnActivated(EventArgs e)
    {
      using (TraceUtil.TraceMethod(e))
      {
        Exceptions.ThrowIfNull(e, "e");

        // tell the owning form to update its entire display, no need for window messages
        if (this.Owner != null)
        {
          this.Owner.Invalidate();
        }
        Invalidate();
        base.OnActivated(e);
      }
    }

    /// <summary>
    /// Same repaint as OnActivated, now drawing the unfocused caption.
    /// </summary>
    protected override void OnDeactivate(EventArgs e)
    {
      using (TraceUtil.TraceMethod(e))
      {
        Exceptions.ThrowIfNull(e, "e");

        // tell the owning form to update its entire display, no need for window messages
        if (this.Owner != null)
        {
          this.Owner.Invalidate();
        }
        Invalidate();
        base.OnDeactivate(e);
      }
    }

    /// <summary>
    /// Applies the themed or native look before base.OnHandleCreated raises HandleCreated, so
    /// handlers see the final border and padding.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      RefreshAppearance();
      base.OnHandleCreated(e);
    }

    /// <summary>
    /// Because of KeyPreview, Alt+Space from any child opens the custom menu. The key is marked
    /// handled even when the form is not themed and the menu does not open.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      // fire the system menu if the user presses ALT+SPACEBAR
      if (e.KeyCode == Keys.Space && e.Alt)
      {
        e.Handled = true;
        ShowSystemMenu();
      }

      base.OnKeyDown(e);
    }

    /// <summary>
    /// The form passes itself as sender; other controls can call PerformMouseDown with themselves,
    /// and the point is converted into this form's coordinates.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      this.PerformMouseDown(this, e);
      base.OnMouseDown(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      this.PerformMouseMove(this, e);
      base.OnMouseMove(e);
    }

    /// <summary>
    /// Does nothing beyond the base paint when not themed. Painting order is background, gloss,
    /// icon, caption band, title and finally the border, so the border lies on top of everything.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      base.OnPaint(e);
      if (!ZenvitiaControlBackgroundStyleHelper.IsThemed)
      {
        return;
      }

      // paint the background
      ZenvitiaControlPaint.PaintControlBackground(
        e.Graphics, this, ZenvitiaControlBackgroundStyle.Metallic);

      // get the pertinent rectangles for making decisions
      Rectangle captionBounds = this.GetCaptionBounds();

      // create a gel bubble on the caption bar like Apple's "Barcelona" theme on the iPod
      using (GraphicsPath outerBubbleGraphicsPath = this.CreateFormGraphicsPath(
        new Rectangle(
          this.ClientRectangle.Left, 
          this.ClientRectangle.Top + 1, 
          this.ClientRectangle.Width - 1,
          this.ClientRectangle.Height / 3)))
      using (Region outerBubbleRegion = new Region(outerBubbleGraphicsPath))
      {
        // Limits the gloss to the top third of the caption band; a 20 px caption gives 20 / 3 = 6
        // px of bubble, using integer division.
        outerBubbleRegion.Intersect(new Rectangle(
          captionBounds.Left,
          captionBounds.Top,
          captionBounds.Width,
          captionBounds.Height / 3));
        using (PathGradientBrush outerBubbleBrush = new PathGradientBrush(outerBubbleGraphicsPath))
        {
          {
            // The gradient is clear at the centre and white at the rim. Focus scales close to 1
            // keep the clear middle almost as large as the path, so only a thin white edge shows.
            outerBubbleBrush.CenterColor = Color.Transparent;
            outerBubbleBrush.SurroundColors = new Color[] { Color.White };
            outerBubbleBrush.FocusScales = new PointF(0.995F, 0.9F);
            using (new PropertyRollback(e.Graphics, "SmoothingMode", SmoothingMode.HighQuality))
            {
              e.Graphics.FillRegion(outerBubbleBrush, outerBubbleRegion);
            }
          }
        }
      }

      // paint the icon and text
      Icon iconToDraw;
      // Rounds the icon size down to a multiple of 8 after leaving 4 px of room. A 20 px caption
      // gives 16 with a margin of 2; a 26 px caption gives 16 with a margin of 5.
      int iconSize = (captionBounds.Height - 4) / 8 * 8;
      int iconMargin = (captionBounds.Height - iconSize) / 2;
      // Asks this.Icon for an image of that size and disposes it after drawing; the same margin is
      // used for x and y.
      using (iconToDraw = new Icon(this.Icon, iconSize, iconSize))
      {
        e.Graphics.DrawIcon(iconToDraw, iconMargin, iconMargin);
      }

      // draw the caption text
      using (Font font = NativeMethods.GetCaptionFont())
      {
        // paint the caption background
        if (this.ContainsFocus)
        {
          // Focused: a vertical light-to-dark gradient band with a darker line on the bottom edge.
          // Unfocused: no fill, just a dark line and a light line below it.
          using (Brush brush = new LinearGradientBrush(
            captionBounds, lightColor, darkColor, LinearGradientMode.Vertical))
          {
            e.Graphics.FillRectangle(brush, captionBounds);
          }
          using (Pen penDark = new Pen(darkDarkColor))
          {
            e.Graphics.DrawLine(penDark, captionBounds.Left, captionBounds.Bottom,
              captionBounds.Right, captionBounds.Bottom);
          }
        }
        else
        {
          using (Pen penDark = new Pen(darkColor))
          {
            e.Graphics.DrawLine(penDark, captionBounds.Left, captionBounds.Bottom - 1,
              captionBounds.Right, captionBounds.Bottom - 1);
          }
          using (Pen penLight = new Pen(lightColor))
          {
            e.Graphics.DrawLine(penLight, captionBounds.Left, captionBounds.Bottom,
              captionBounds.Right, captionBounds.Bottom);
          }
        }

        // calc the text rectangle
        captionBounds.X += iconSize + iconMargin;
        // Rectangle is a value type, so only this local copy shrinks. The icon area, the close,
        // maximize and minimize buttons and four paddings are removed from the width available for
        // the title.
        captionBounds.Width -= (iconSize + iconMargin)
          + captionButtonPadding
          + this.formCloseCaptionButton.Width
          + captionButtonPadding
          + this.formMaximizeCaptionButton.Width
          + captionButtonPadding
          + this.formMinimizeCaptionButton.Width
          + captionButtonPadding;

        // draw the text
        if (this.ContainsFocus)
        {
          // The title is solid black when the form holds focus, and translucent black otherwise.
          using (Brush brush = new SolidBrush(darkestColor))
          {
            e.Graphics.DrawString(this.Text, font, brush, captionBounds, stringFormat);
          }
        }
        else
        {
          using (Brush brush = new SolidBrush(darkDarkColor))
          {
            e.Graphics.DrawString(this.Text, font, brush, captionBounds, stringFormat);
          }
        }
      }

      // paint the border
      using (Pen pen = new Pen(darkDarkColor))
      using (GraphicsPath graphicsPath = CreateFormGraphicsPath(1))
      using (new PropertyRollback(e.Graphics, "SmoothingMode", SmoothingMode.HighQuality))
      {
        // The path is inset by one pen width, so the right and bottom border lines fall inside the
        // client area.
        e.Graphics.DrawPath(pen, graphicsPath);
      }
    }

    /// <summary>
    /// Rebuilds the rounded Region on every resize when themed. The themed form has no border, so
    /// its client rectangle covers the whole window.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      // in certain themes, the window borders are rounded
      if (ZenvitiaControlBackgroundStyleHelper.IsThemed)
      {
        this.Region = new Region(CreateFormGraphicsPath());
      }

      base.OnResize(e);
    }

    /// <summary>
    /// A change in system colors may turn theming on or off, so the whole look is reapplied.
    /// </summary>
    protected override void OnSystemColorsChanged(EventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      RefreshAppearance();
      base.OnSystemColorsChanged(e);
    }

    /// <summary>
    /// The title is painted by OnPaint, so a text change needs a repaint.
    /// </summary>
    protected override void OnTextChanged(EventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      Invalidate();
      base.OnTextChanged(e);
    }

    /// <summary>
    /// Returns true when the press was used, so a forwarding control can skip its own handling.
    /// Releasing the sender's mouse capture first lets the menu or the native move/size loop get
    /// the mouse.
    /// </summary>
    public bool PerformMouseDown(System.Windows.Forms.Control sender, MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(sender, "sender");
      Exceptions.ThrowIfNull(e, "e");

      if (!ZenvitiaControlBackgroundStyleHelper.IsThemed)
      {
        return false;
      }

      bool handled = false;
      NonClientArea area = NonClientHitTest(
        ZenvitiaControlPaint.PointToClient(sender, this, new Point(e.X, e.Y)));
      switch (area)
      {
        case NonClientArea.Nowhere:
          break;

        case NonClientArea.SystemMenu:
          handled = true;
          sender.Capture = false;
          ShowSystemMenu();
          break;

        default:
          if ((area == NonClientArea.Caption) && (e.Button == MouseButtons.Right))
          {
            handled = true;
            sender.Capture = false;
            ShowSystemMenu(new Point(e.X, e.Y));
          }
          else if ((area == NonClientArea.Caption) && (e.Clicks > 1))
          {
            handled = true;
            sender.Capture = false;
            this.WindowState = (this.WindowState == FormWindowState.Normal)
              ? FormWindowState.Maximized : FormWindowState.Normal;
          }
          else if ((this.WindowState == FormWindowState.Normal)
            && (ZenvitiaControlBackgroundStyleHelper.IsThemed || (area != NonClientArea.Top)))
          {
            handled = true;
            sender.Capture = false;
            Message m = Message.Create(this.Handle, NativeMethods.WmNcLButtonDown,
              new IntPtr((int)area), IntPtr.Zero);
            this.WndProc(ref m);
          }
          break;
      }

      return handled;
    }

    /// <summary>
    /// Shows the resize cursor that matches the border under the mouse, only in the Normal state.
    /// Other areas and other states reset the cursor unless it is already the default.
    /// </summary>
    public bool PerformMouseMove(System.Windows.Forms.Control sender, MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(sender, "sender");
      Exceptions.ThrowIfNull(e, "e");

      if (!ZenvitiaControlBackgroundStyleHelper.IsThemed)
      {
        return false;
      }

      bool handled = false;
      if (this.WindowState == FormWindowState.Normal)
      {
        Point pointClient = ZenvitiaControlPaint.PointToClient(sender, this,
          new Point(e.X, e.Y));
        NonClientArea area = NonClientHitTest(pointClient);

        switch (area)
        {
          case NonClientArea.Left:
          case NonClientArea.Right:
            handled = true;
            this.Cursor = Cursors.SizeWE;
            break;

          case NonClientArea.Top:
            if (ZenvitiaControlBackgroundStyleHelper.IsThemed)
            {
              handled = true;
              this.Cursor = Cursors.SizeNS;
            }
            break;

          case NonClientArea.Bottom:
            handled = true;
            this.Cursor = Cursors.SizeNS;
            break;

          case NonClientArea.TopLeft:
          case NonClientArea.BottomRight:
            handled = true;
            this.Cursor = Cursors.SizeNWSE;
            break;

          case NonClientArea.TopRight:
          case NonClientArea.BottomLeft:
            handled = true;
            this.Cursor = Cursors.SizeNESW;
            break;

          default:
            if (this.Cursor != Cursors.Default)
            {
              ResetCursor();
            }
            break;
        }
      }
      else if (this.Cursor != Cursors.Default)
      {
        ResetCursor();
      }

      return handled;
    }

    /// <summary>
    /// Switches between the themed and native look. Layout is suspended on the form and on
    /// BackPanel, and resumed in finally even if a step throws.
    /// </summary>
    private void RefreshAppearance()
    {
      this.SuspendLayout();
      this.BackPanel.SuspendLayout();
      try
      {
        bool isThemed = ZenvitiaControlBackgroundStyleHelper.IsThemed;

        // take away the caption bar if themed
        this.FormBorderStyle = isThemed ? FormBorderStyle.None : FormBorderStyle.Sizable;
        foreach (Control control in this.Controls)
        {
          if (control is CaptionBarButton)
          {
            control.Visible = isThemed;
          }
        }

        // fill the non-client area with a border
        if (isThemed)
        {
          // With a border width of 4 and a 20 px caption, All gives 4 on every side, then Top
          // becomes 24 and Bottom 4, so BackPanel sits below the caption.
          this.DockPadding.All = SystemInformation.FrameBorderSize.Width;
          this.DockPadding.Top = this.GetCaptionBounds().Height
            + SystemInformation.FrameBorderSize.Height;
          this.DockPadding.Bottom = SystemInformation.FrameBorderSize.Height;
        }
        else
        {
          this.DockPadding.All = 0;
        }

        // in certain themes, the window borders are rounded
        this.Region = isThemed ? new Region(this.CreateFormGraphicsPath()) : null;

        {
          int sizeGripBottomLeft;
          Rectangle captionBounds = GetCaptionBounds();
          // Vertical gap that centres the close button in the caption; the same value is used as
          // its right margin. A caption of 20 and a button of 14 give 3.
          sizeGripBottomLeft = (captionBounds.Height - this.formCloseCaptionButton.Height) / 2;
          this.formCloseCaptionButton.Location = new Point(
            this.ClientRectangle.Width - this.formCloseCaptionButton.Width - sizeGripBottomLeft,
            sizeGripBottomLeft);
          // The other buttons are placed right to left with captionButtonPadding between them, all
          // on the close button's row.
          this.formMaximizeCaptionButton.Location = new Point(
            this.formCloseCaptionButton.Left - this.formMaximizeCaptionButton.Width - captionButtonPadding,
            this.formCloseCaptionButton.Top);
          this.formMinimizeCaptionButton.Location = new Point(
            this.formMaximizeCaptionButton.Left - this.formMinimizeCaptionButton.Width - captionButtonPadding,
            this.formCloseCaptionButton.Top);
          this.formHelpCaptionButton.Location = new Point(
            this.formMinimizeCaptionButton.Left - this.formHelpCaptionButton.Width - captionButtonPadding,
            this.formCloseCaptionButton.Top);
        }
      }
      finally
      {
        this.BackPanel.ResumeLayout();
        this.ResumeLayout();
      }
    }

    // can't reuse '.NET maximize button','.NET minimize button','.NET help button' and'.NET close button' captions
    // cause Windows.Forms swallows those events it seems
    private void CaptionBarButton_Click(object sender, EventArgs e)
    {
      if (sender == this.formCloseCaptionButton)
      {
        Close();
      }

      else if (sender == this.formMaximizeCaptionButton)
      {
        // Maximized goes to Normal; Normal or Minimized goes to Maximized.
        this.WindowState = (this.WindowState == FormWindowState.Maximized)
          ? FormWindowState.Normal
          : FormWindowState.Maximized;
      }

      else if (sender == this.formMinimizeCaptionButton)
      {
        this.WindowState = FormWindowState.Minimized;
      }

      else if (sender == this.formHelpCaptionButton)
      {
        // Sends an F1 keystroke, so help goes through the same keyboard path as pressing F1.
        SendKeys.Send("{F1}");
      }
    }

    /// <summary>
    /// The point is in client coordinates. Nothing happens when the form is not themed.
    /// </summary>
    private void ShowSystemMenu(Point point)
    {
      if (ZenvitiaControlBackgroundStyleHelper.IsThemed)
      {
        systemContextMenu.Show(this, point);
      }
    }
    /// <summary>
    /// Default menu position: one border width in from the left, just under the caption.
    /// </summary>
    private void ShowSystemMenu()
    {
      ShowSystemMenu(new Point(
        SystemInformation.FrameBorderSize.Width,
        this.GetCaptionBounds().Bottom));
    }

    /// <summary>
    /// Restore is enabled whenever the state is not Normal; Move and Size only in Normal; Minimize
    /// and Maximize whenever the form is not already in that state.
    /// </summary>
    private void systemContextMenu_Popup(object sender, EventArgs e)
    {
      this.systemRestoreMenuItem.Enabled = (this.WindowState != FormWindowState.Normal);
      this.systemMoveMenuItem.Enabled = (this.WindowState == FormWindowState.Normal);
      this.systemSizeMenuItem.Enabled = (this.WindowState == FormWindowState.Normal);
      this.systemMinimizeMenuItem.Enabled = (this.WindowState != FormWindowState.Minimized);
      this.systemMaximizeMenuItem.Enabled = (this.WindowState != FormWindowState.Maximized);
    }

    protected override void WndProc(ref Message m)
    {
      switch (m.Msg)
      {
        // Unless the WindowState setter is doing its own restore, the setter is run again with
        // previousWindowState and base.WndProc is not called. So Normal → Maximized → Minimized,
        // followed by a taskbar restore, goes back through the Maximized branch and resizes to the
        // working area.
        case 0x0013:    // WM_QUERYOPEN
          // this prevents the form from restoring itself when done maximizing or minimizing
          if (!allowWmQueryOpen)
          {
            WindowState = previousWindowState;
          }
          else
          {
            base.WndProc(ref m);
          }
          break;

        case 0x0313:    // system menu popup request
          // Opens this form's menu at the cursor, converted to client coordinates; base is not
          // called for this message.
          ShowSystemMenu(this.PointToClient(Control.MousePosition));
          break;

        default:
          base.WndProc(ref m);
          break;
      }
    }

    #endregion

    #region Fields

    // machine constants
    private static readonly Color darkColor = Color.FromArgb(64, Color.Black);
    /// <summary>
    /// Translucent blacks and a translucent white used for the caption band, lines, title and
    /// border.
    /// </summary>
    private static readonly Color darkDarkColor = Color.FromArgb(160, Color.Black);
    private static readonly Color darkestColor = Color.Black;
    private static readonly Color lightColor = Color.FromArgb(128, Color.White);
    private ZenvitiaHelpProvider zenvitiaHelp;
    /// <summary>
    /// Created once in the static constructor and shared by every instance.
    /// </summary>
    private static readonly StringFormat stringFormat;

    /// <summary>
    /// True only around the setter's own base.WindowState assignments, so WndProc passes those
    /// WM_QUERYOPEN messages to base.
    /// </summary>
    private bool allowWmQueryOpen;
    /// <summary>
    /// Grip style from the Normal state, hidden while maximized and put back on return to Normal.
    /// </summary>
    private SizeGripStyle cachedSizeGripStyle;
    /// <summary>
    /// Bounds saved just before emulated maximizing, put back on return to Normal.
    /// </summary>
    private Rectangle previousBounds;
    private FormWindowState previousWindowState;
    /// <summary>
    /// The state this form reports; the base property may differ, since base stays Normal when
    /// maximized here.
    /// </summary>
    private FormWindowState windowState;
    /// <summary>
    /// Assigned only in the constructor, outside design mode.
    /// </summary>
    private readonly CaptionBarButton formCloseCaptionButton;
    private readonly CaptionBarButton formMaximizeCaptionButton;
    private readonly CaptionBarButton formMinimizeCaptionButton;
    private readonly CaptionBarButton formHelpCaptionButton;

    #endregion
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Protected so derived forms can add their content to the panel that fills the frame.
    /// </summary>
    protected ZenvitiaPanel BackPanel;
    private System.Windows.Forms.ContextMenu systemContextMenu;
    private System.Windows.Forms.MenuItem systemRestoreMenuItem;
    private System.Windows.Forms.MenuItem systemMoveMenuItem;
    private System.Windows.Forms.MenuItem systemSizeMenuItem;
    private System.Windows.Forms.MenuItem systemMinimizeMenuItem;
    private System.Windows.Forms.MenuItem systemMaximizeMenuItem;
    private System.Windows.Forms.MenuItem systemCloseMenuItem;
    private System.Windows.Forms.MenuItem systemSeparatorMenuItem;
    private ServiceContainer serviceContainer;

    #region NonClientArea Enumeration

    // positions where the mouse is pointing
    private enum NonClientArea
    {
      /// <summary>
      /// These numbers are sent as the hit-test code in PerformMouseDown's non-client button-down
      /// message, so changing them changes which move or resize Windows starts.
      /// </summary>
      Nowhere = 0,
      Caption = 2,
      SystemMenu = 3,
      Left = 10,
      Right = 11,
      Top = 12,
      TopLeft = 13,
      TopRight = 14,
      Bottom = 15,
      BottomLeft = 16,
      BottomRight = 17
    }

    #endregion
  }
}
