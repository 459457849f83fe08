#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A vertical scroll bar that looks the same as the scroll bar supplied by Visual Studio.
  /// </summary>
  [ToolboxBitmap(typeof(VScrollBar))]
  public class ZenvitiaVScrollBar : VScrollBar
  {
    #region Construction

    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaVScrollBar class.
    /// </summary>
    public ZenvitiaVScrollBar()
    {
    }

    #endregion


    /// <summary>
    /// Gets the margin by default.
    /// </summary>
    protected override Padding DefaultMargin
    {
      // The margin is zero, so the scroll bar sits flush against the content it scrolls.
      get { return new System.Windows.Forms.Padding(0, 0, 0, 0); }
    }


    /// <summary>
    /// Masks the mouse down and gives it to the parent form to possibly lift up. 
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");
      ZenvitiaForm theZenvitiaForm = FindForm() as ZenvitiaForm;
      // The press is offered to the hosting ZenvitiaForm first. The base runs only when the form is
      // absent or declines.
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
      // A move the form takes does not raise MouseMove on the scroll bar.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseMove(this, e))
      {
        base.OnMouseMove(e);
      }
    }
  }
}
