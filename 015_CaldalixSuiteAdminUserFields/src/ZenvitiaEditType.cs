using System.Windows.Forms;
using Janus.Windows.GridEX;
using Caldalix.UI;
using Caldalix.Prolific.Client;
using Caldalix.Base.Data;
using Caldalix.Base.Util;
using Caldalix.Suite.UserFields;
using Caldalix.Suite.UserFields.Client;
using Caldalix.Suite.Data;
using Caldalix.Suite.Data.Tab;
using Coding = Caldalix.Suite.Admin.Tab.Coding;

namespace Caldalix.Suite.Admin.UserFields
{
  /// <summary>
  /// Values start at 1, so a default of 0 matches no edit mode.
  /// </summary>
  internal enum ZenvitiaEditType { New = 1, Edit =2, Copy=3 }

}
