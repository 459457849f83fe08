using System.Windows.Forms;
using Caldalix;
using Caldalix.Data;
using Caldalix.Security;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.RuleProfile { }
