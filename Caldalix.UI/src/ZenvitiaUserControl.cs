#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A user control with a Zenvitia style background.
  /// 
  /// This class behaves exactly like the standard UserControl, except that it has an additional property, 
  /// which is the BackgroundStyle. 
  /// 
  /// 1. It delegates all painting of the background to the ZenvitiaControlPaint helper class, which actually paints 
  ///    in response to OnPaint. It is set up to never paint before it is time to paint. If your background 
  ///    background is not right, there is no need to try to work this out from within this control,  it is 
  ///    definitely buggy in ZenvitiaControlPaint.
  ///    
  /// 2. All mouse down and mouse move messages are sent to the closest parent form if it is derived from ZenvitiaForm
  /// </summary>
  [ToolboxBitmap(typeof(UserControl))]
  public class ZenvitiaUserControl : UserControl, IZenvitiaControlBackground
  {
    #region Construction

    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaUserControl class.
    /// </summary>
    public ZenvitiaUserControl()
    {
      // These are the same buffered, resize-aware paint styles as ZenvitiaTableLayoutPanel, so the
      // background is drawn only in OnPaint.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      // The style starts at None. The helper is bound to this control for its lifetime.
      backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.None);
    }

    #endregion


    #region Public properties

    /// <summary>
    /// Determines the appearance of the background of the control.
    /// </summary>
    [Description(description)]
    [Category(category)]
    public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
    {
      get { return backgroundStyleHelper.BackgroundStyle; }
      set { backgroundStyleHelper.BackgroundStyle = value; }
    }

    #endregion


    #region Protected properties

    /// <summary>
    /// Gets the margin by default.
    /// </summary>
    protected override Padding DefaultMargin
    {
      // The margin is zero, so the user control sits flush in layouts.
      get { return new System.Windows.Forms.Padding(0, 0, 0, 0); }
    }

    /// <summary>
    /// Determines the background style required by the this control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual ZenvitiaControlBackgroundStyle PreferredParentBackgroundStyle
    {
      // Unlike the panel, this is public and virtual, so derived controls can request a different
      // parent background.
      get { return ZenvitiaControlBackgroundStyle.Metallic; }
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
      // The ZenvitiaForm gets first claim on the press. The base runs only when there is no form or
      // the form declines.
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
      // A move the form takes is not raised on this control.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseMove(this, e))
      {
        base.OnMouseMove(e);
      }
    }


    /// <summary>
    /// Draws the background.
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.PaintEventArgs"/> object that contains the event data.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      // The background is painted before the base, so Paint handlers and any custom drawing land
      // on top of it.
      ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, BackgroundStyle);

      base.OnPaint(e);
    }

    #endregion


    #region Hide Standard Controls

    /// <summary>
    /// Resets the background color to the current ZenvitiaStyle.
    /// </summary>
    public new void ResetBackColor()
    {
      Color newColor = backgroundStyleHelper.GetBackColor();
      // Color.Empty means the current style defines no colour, so the UserControl default applies.
      if (newColor == Color.Empty)
      {
        base.ResetBackColor();
      }
      else
      {
        BackColor = newColor;
      }
    }

    /// <summary>
    /// Resets the new background style.
    /// </summary>
    public virtual void ResetBackgroundStyle()
    {
      backgroundStyleHelper.ResetBackgroundStyle();
    }

    /// <summary>
    /// Determines whether the back color needs to be saved.
    /// </summary>
    /// <returns>True when the back color needs to be saved, false when it would be the default if not set explicitly.</returns>
    public new bool ShouldSerializeBackColor()
    {
      Color newColor = backgroundStyleHelper.GetBackColor();
      // The back colour is serialized when it differs from the style colour or, where the style
      // gives none, from the ambient colour that ResetBackColor returns to.
      if (newColor == Color.Empty)
      {
        return BackColor != ZenvitiaControlBackgroundStyleHelper.GetInheritedBackColor(this);
      }
      else
      {
        return BackColor != newColor;
      }
    }

    /// <summary>
    /// Determines whether the background style needs to be serialized.
    /// </summary>
    /// <returns>True when the navy background style needs to be saved, false when it would be the default if not set explicitly</returns>
    public virtual bool ShouldSerializeBackgroundStyle()
    {
      return backgroundStyleHelper.ShouldSerializeBackgroundStyle();
    }


    /// <summary>
    /// Exposes the Paint event.
    /// </summary>
    event PaintEventHandler IZenvitiaControlBackground.Paint
    {
      // The members here forward the interface's Paint event and Parent to the control's own.
      add { Paint += value; }
      remove { Paint -= value; }
    }

    /// <summary>
    /// Exposes the control's Parent.
    /// </summary>
    Control IZenvitiaControlBackground.Parent
    {
      set { Parent = value; }
      get { return Parent; }
    }

    /// <summary>
    /// Dictates how the background is drawn.
    /// </summary>
    readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;

    #endregion


    /// <summary>
    /// A description for the background style.
    /// </summary>
    const string description = "Determines the appearance of the background of the control.";

    /// <summary>
    /// A category for the background style.
    /// </summary>
    const string category = "Appearance";
  }
}
