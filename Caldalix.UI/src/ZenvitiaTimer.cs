using System.ComponentModel;
using System.Drawing;

namespace Caldalix.UI
{
  /// <summary>
  /// A timer, essentially identical to the Microsoft supplied timer.
  /// </summary>
  [ToolboxBitmap(typeof(System.Windows.Forms.Timer))]
  public class ZenvitiaTimer : System.Windows.Forms.Timer
  {
    /// <summary>
    /// Constructor for the Zenvitia timer class.
    /// </summary>
    /// <param name="container">The container.</param>
    public ZenvitiaTimer(System.ComponentModel.IContainer container)
      : base(container)
    {
    }

    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaTimer class.
    /// </summary>
    public ZenvitiaTimer()
      : base()
    {
    }
  }
}
