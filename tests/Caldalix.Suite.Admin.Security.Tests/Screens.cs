// Test helpers of the Security tests; the shared ones are in tests/Shared/Person.cs.
using System.Windows.Forms;

namespace Caldalix.Tests
{
	public static partial class Person
	{
		/// <summary>Brings the tab holding page to the front, as a click on its tab does.</summary>
		public static void ShowTabOf(Control page)
		{
			Control parent = page;
			while (parent != null && !(parent is TabPage))
				parent = parent.Parent;
			if (parent != null)
				((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
			Application.DoEvents();
		}
	}
}
