using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

// Information about this assembly is defined by the following attributes.
[assembly: AssemblyTitle("Caldalix.Suite.Admin.SystemSettings")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Caldalix Associates")]
[assembly: AssemblyProduct("Caldalix.Suite.Admin.SystemSettings")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]
