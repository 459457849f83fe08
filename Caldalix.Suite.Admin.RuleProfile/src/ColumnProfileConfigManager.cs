using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.RuleProfile { }
