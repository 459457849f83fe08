#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A tool tip used in Zenvitia windows.
  /// </summary>
  [ToolboxBitmap(typeof(ToolTip))]
  public class ZenvitiaToolTip : ToolTip
  {
    #region Construction

    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaToolTip class.
    /// </summary>
    /// <param name="container">The container.</param>
    public ZenvitiaToolTip(IContainer container) : 
      base(container)
    {
    }

    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaToolTip class.
    /// </summary>
    public ZenvitiaToolTip()
    {
    }

    #endregion
  }
}
