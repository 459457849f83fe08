/*
 * Names three edit modes, New, Edit and Copy, numbered 1 to 3.
 */
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.UserFields
{
  internal enum ZenvitiaEditType { New = 1, Edit =2, Copy=3 }

}
