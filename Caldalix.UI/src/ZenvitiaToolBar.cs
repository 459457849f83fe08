#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A toolbar that looks the same as the toolbar supplied by Visual Studio.
  /// There really is no good reason to use this class. It is supplied for the 
  /// sake of completeness or to fix up any shortcomings appearing in the 
  /// operating system provided toolbar.
  /// </summary>
  [ToolboxBitmap(typeof(ToolBar))]
  public class ZenvitiaToolBar : ToolBar
  {
    #region Construction

    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaToolBar class.
    /// </summary>
    public ZenvitiaToolBar()
    {
    }

    #endregion


    /// <summary>
    /// Gets the margin by default.
    /// </summary>
    protected override Padding DefaultMargin
    {
      // The margin is zero, so the tool bar sits flush with its neighbours.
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
      // The hosting ZenvitiaForm handles the press first. The base MouseDown runs only when there is
      // no such form or the form declines it.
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
      // A move the form takes never reaches MouseMove handlers on this tool bar.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseMove(this, e))
      {
        base.OnMouseMove(e);
      }
    }
  }
}
