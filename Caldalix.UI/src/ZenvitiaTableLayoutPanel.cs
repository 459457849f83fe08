#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A panel with a Zenvitia style background. This is the root layout element and determines the color background in 
  /// any Zenvitia window.
  /// 
  /// This class behaves exactly like the standard TableLayoutPanel, except that it has an additional property, 
  /// which is the BackgroundStyle. 
  /// 
  /// 1. It delegates all painting of the background to the ZenvitiaControlPaint helper class, which actually paints 
  ///    in response to OnPaint. It is set up to never paint before it is time to paint. If your background 
  ///    background is not right, there is no need to try to work this out from within this control,  it is 
  ///    definitely buggy in ZenvitiaControlPaint.
  ///    
  /// 2. All mouse down and mouse move messages are sent to the closest parent form if it is derived from ZenvitiaForm
  /// </summary>
  [ToolboxBitmap(typeof(TableLayoutPanel))]
  public class ZenvitiaTableLayoutPanel : TableLayoutPanel, IZenvitiaControlBackground
  {
    #region Construction

    /// <summary>
    /// Constructs and initializes all data relevant for a ZenvitiaTableLayoutPanel.
    /// </summary>
    public ZenvitiaTableLayoutPanel()
    {
      // UserPaint with AllPaintingInWmPaint routes all background drawing through OnPaint, and
      // DoubleBuffer draws it off screen first, so the themed fill is never drawn over by the
      // default erase. ResizeRedraw repaints the whole surface on every resize, because a gradient
      // background depends on the control's size.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

      // The helper starts at style None. The field is readonly, so the helper is bound to this
      // control for its whole life.
      backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.None);
    }

    #endregion


    #region Public properties

    /// <summary>
    /// Determines the appearance of the background of the control.
    /// </summary>
    [Description("Determines the appearance of the background of the control.")]
    [Category("Appearance")]
    public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
    {
      get { return backgroundStyleHelper.BackgroundStyle; }
      set { backgroundStyleHelper.BackgroundStyle = value; }
    }

    #endregion


    #region Overrides

    /// <summary>
    /// Gets the margin by default.
    /// </summary>
    protected override Padding DefaultMargin
    {
      // The margin is zero, so table cells and docked neighbours sit flush against the panel.
      get { return new System.Windows.Forms.Padding(0, 0, 0, 0); }
    }


    /// <summary>
    /// Gets the desired background of the parent container.
    /// </summary>
    ZenvitiaControlBackgroundStyle IZenvitiaControlBackground.PreferredParentBackgroundStyle
    {
      // This panel asks for a Metallic parent background no matter what its own BackgroundStyle
      // is.
      get { return ZenvitiaControlBackgroundStyle.Metallic; }
    }

    /// <summary>
    /// Masks the mouse down and gives it to the parent form to possibly lift up. 
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");
      ZenvitiaForm theZenvitiaForm = FindForm() as ZenvitiaForm;
      // The hosting form sees the press first. Only when there is no ZenvitiaForm, or when
      // PerformMouseDown returns false, does the base raise MouseDown, so handlers on this control
      // never see a press the form took.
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
      // The same rule as the press applies here: a move the form takes raises no MouseMove on this
      // control.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseMove(this, e))
      {
        base.OnMouseMove(e);
      }
    }


    /// <summary>
    /// Draws the Zenvitia background before any other controls.
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.PaintEventArgs"/> object that contains the event data.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      // The background is drawn before base.OnPaint, so Paint event handlers draw on top of the
      // themed fill and are not covered by it.
      ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, BackgroundStyle);

      base.OnPaint(e);
    }

    #endregion


    #region Hide Standard Controls

    /// <summary>
    /// Resets the background color to the current ZenvitiaStyle.
    /// </summary>
    public void ResetBackColor()
    {
      Color newColor = backgroundStyleHelper.GetBackColor();
      // Color.Empty from the helper means the style gives no colour, so the standard reset runs.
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
    /// <returns>True when the value needs to be saved.</returns>
    public bool ShouldSerializeBackColor()
    {
      Color newColor = backgroundStyleHelper.GetBackColor();
      // When the style gives no colour, BackColor is written to designer code when it differs
      // from the ambient colour that ResetBackColor returns to. Otherwise it is written only
      // when it differs from the style's colour.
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
      // The explicit interface members only forward to the control's own Paint event and Parent,
      // so the helper can hook and walk the control without extra public members.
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
  }
}
