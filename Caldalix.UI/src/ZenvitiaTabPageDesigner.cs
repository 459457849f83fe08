/*
 * Gives ZenvitiaTabPage its design-time behaviour: it can only be placed in a ZenvitiaTabControl,
 * shows no move or resize grips, and gets a dashed outline when it has no border, so its edges
 * stay visible.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Caldalix.UI
{
#pragma warning disable 1591
  /// <summary>
  /// Provides designer support for the TabPage control.
  /// </summary>
  internal class ZenvitiaTabPageDesigner : ScrollableControlDesigner
  {
    public ZenvitiaTabPageDesigner()
    {
    }
    #region inherited items

    public override bool CanBeParentedTo(IDesigner parentDesigner)
    {
      // A page can only be placed into a ZenvitiaTabControl in the designer.
      return (parentDesigner is ZenvitiaTabControlDesigner);
    }

    private void DrawBorder(Graphics graphics)
    {
      Color color;
      Control control = Control;
      Rectangle clientRectangle = control.ClientRectangle;
      // Dark backgrounds get a lighter outline and light ones a darker outline, so the dashes
      // always contrast.
      if (control.BackColor.GetBrightness() < 0.5f)
      {
        color = ControlPaint.Light(control.BackColor);
      }
      else
      {
        color = ControlPaint.Dark(control.BackColor);
      }
      Pen pen = new Pen(color);
      try
      {
        pen.DashStyle = DashStyle.Dash;
        // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the right and
        // bottom edges inside; a 100x50 client draws across pixels 0 to 99 and 0 to 49.
        clientRectangle.Width--;
        clientRectangle.Height--;
        graphics.DrawRectangle(pen, clientRectangle);
      }
      finally
      {
        if (pen != null)
        {
          pen.Dispose();
        }
      }
    }

    protected override void OnPaintAdornments(PaintEventArgs e)
    {
      ZenvitiaTabPage tabPage = (ZenvitiaTabPage)Component;
      if (tabPage.BorderStyle == BorderStyle.None)
      {
        DrawBorder(e.Graphics);
      }
      base.OnPaintAdornments(e);
    }

    public override SelectionRules SelectionRules
    {
      // Only Visible is set, without Moveable or Sizeable, so the designer shows no grips.
      get { return SelectionRules.Visible; }
    }
    #endregion
  }
#pragma warning restore 1591
}
