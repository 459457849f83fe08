#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A panel used in a Zenvitia tab control.
  /// </summary>
  [ToolboxItem(false)]
  [DefaultEvent("Click")]
  [DefaultProperty("Text")]
  [DesignTimeVisible(false)]
  public class ZenvitiaTabPage : Panel
  {
    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaTabPage class.
    /// </summary>
    public ZenvitiaTabPage()
    {
      // These are the same paint styles as the other Zenvitia panels, so the page paints in one
      // buffered pass inside OnPaint.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      // The setter of the new AccessibleRole property is skipped, so the base value starts as
      // PageTab. That value is the one the getter reports back as Default.
      AccessibleRole = defaultAccessibleRole;
      base.BackColor = DefaultBackColor;
      // DockPadding.All of 8 is set here, while DefaultPadding returns 12. The value set here is
      // the one the new page starts with.
      DockPadding.All = 8;
    }


    #region Public properties

    /// <summary>
    /// Gets the default background color.
    /// </summary>
    public static Color DefaultBackColor
    {
      // The colour comes from a known colour name, so it follows the system "Window" colour rather
      // than a fixed RGB value.
      get { return Color.FromName(defaultBackColor); }
    }

    #endregion


    #region Hidden properties

    /// <summary>
    /// Returns whether visble
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Visible
    {
      get { return base.Visible; }
      set { base.Visible = value; }
    }

    /// <summary>
    /// Gets or sets the location offset from the tab control client area if docked.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Point Location
    {
      get { return base.Location; }
      set { base.Location = value; }
    }

    /// <summary>
    /// Gets or sets how the size will be anchored to its parent if Dock is set to None.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override AnchorStyles Anchor
    {
      get { return base.Anchor; }
      set { base.Anchor = value; }
    }

    /// <summary>
    /// Gets or sets the size of the tab control client area.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public new Size Size
    {
      get { return base.Size; }
      set { base.Size = value; }
    }

    /// <summary>
    /// Gets or sets the dock style.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override DockStyle Dock
    {
      get { return base.Dock; }
      set
      {
        // Any dock style other than None is rejected. The page's bounds are owned by its
        // container, which is also why Location, Size and Anchor are hidden from the designer.
        if (value != DockStyle.None)
        {
          throw new ArgumentException("DockStyle must be None.");
        }

        base.Dock = value;
      }
    }

    /// <summary>
    /// Gets the default margin value.
    /// </summary>
    protected override Padding DefaultMargin
    {
      get { return new Padding(); }
    }

    /// <summary>
    /// Determines the padding value.
    /// </summary>
    protected override Padding DefaultPadding
    {
      get { return new Padding(12); }
    }

    #endregion


    #region Browsable properties

    /// <summary>
    /// Occurs when the Text property changes.
    /// </summary>
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public new event EventHandler TextChanged
    {
      add
      {
        base.TextChanged += value;
      }
      remove
      {
        base.TextChanged -= value;
      }
    }

    /// <summary>
    /// Gets or sets the text.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        // The check is made before the text changes. An accessible name that was unset or equal to
        // the old text counts as derived, and follows the new text. A name set to anything else is
        // kept.
        bool updateAccessibleName = ((base.AccessibleName == null) || (base.AccessibleName == Text));
        base.Text = value;
        if (updateAccessibleName)
        {
          base.AccessibleName = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the accessible name.
    /// </summary>
    public new string AccessibleName
    {
      get
      {
        // When the accessible name only mirrors Text, the getter returns null, so the designer
        // does not write it out twice.
        if (base.AccessibleName == Text)
        {
          return null;
        }
        return base.AccessibleName;
      }
      set { base.AccessibleName = value; }
    }

    /// <summary>
    /// Gets or sets the accessible role.
    /// </summary>
    public new AccessibleRole AccessibleRole
    {
      get
      {
        // PageTab is shown as Default, and Default is stored as PageTab. For example, setting
        // Default stores PageTab and reading it back returns Default.
        if (base.AccessibleRole == defaultAccessibleRole)
        {
          return AccessibleRole.Default;
        }
        return base.AccessibleRole;
      }
      set
      {
        if (value == AccessibleRole.Default)
        {
          base.AccessibleRole = defaultAccessibleRole;
        }
        else
        {
          base.AccessibleRole = value;
        }
      }
    }

    /// <summary>
    /// Determines the background color of the tab page.
    /// </summary>
    [DefaultValue(typeof(Color), defaultBackColor)]
    public override Color BackColor
    {
      get { return base.BackColor; }
      set { base.BackColor = value; }
    }

    #endregion


    #region Overrides

    /// <summary>
    /// Masks the mouse down and gives it to the parent form to possibly lift up. 
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");
      ZenvitiaForm theZenvitiaForm = FindForm() as ZenvitiaForm;
      // The hosting ZenvitiaForm gets first claim on the press. The base handler runs only when no
      // form takes it.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseDown(this, e))
      {
        base.OnMouseDown(e);
      }
    }

    /// <summary>
    /// Masks the mouse move and gives it to the parent form to possibly lift up. 
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      ZenvitiaForm theZenvitiaForm = FindForm() as ZenvitiaForm;
      // A move the ZenvitiaForm takes raises no MouseMove on this page.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseMove(this, e))
      {
        base.OnMouseMove(e);
      }
    }

    #endregion


    /// <summary>
    /// Suggested accessible role to use.
    /// </summary>
    const AccessibleRole defaultAccessibleRole = AccessibleRole.PageTab;

    /// <summary>
    /// Default background color.
    /// </summary>
    const string defaultBackColor = "Window";
  }
}
