using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Types.Tests;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using NullableTypes;

namespace Caldalix.Suite.Admin.UserFields.Tests
{
	/// <summary>
	/// The User Fields module as the main window runs it: launched through its toolbar entry into the dock area
	/// of a shown window; its page is UserFieldMainDocklet.
	/// </summary>
	internal sealed class UserFieldsScreen : ModuleScreen
	{
		public readonly UserFieldModule Module = new UserFieldModule();
		public readonly UserFieldMainDocklet Page;

		public UserFieldsScreen()
		{
			Page = Find<UserFieldMainDocklet>(Launch(Module));
		}

		/// <summary>The profiles the server holds.</summary>
		public static UserFieldProfile[] Stored()
		{
			return Stored(AdminTemplates.GetUserFieldProfileTemplate(), null, null).Cast<UserFieldProfile>().ToArray();
		}

		public static string[] Descriptions(IEnumerable profiles)
		{
			return profiles.Cast<UserFieldProfile>().Select(p => p.Description.Value).ToArray();
		}

		/// <summary>The captions of the grid's rows: a group header's caption, a field's description.</summary>
		public string[] Shown()
		{
			DataGridView grid = Field<DataGridView>(Page, "grid");
			return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => ((string)r.Cells[1].Value).Trim()).ToArray();
		}

		/// <summary>Selects the rows of those profiles (by description) and presses the page's button.</summary>
		public void Press(string button, params string[] descriptions)
		{
			IDictionary items = Field<IDictionary>(Page, "items");
			Page.ClearGridSelection();
			for (int i = 0; i < Page.Rows.Length; i++)
				if (items.Contains(Page.Rows[i]) && descriptions.Contains(((UserFieldProfile)items[Page.Rows[i]]).Description.Value))
					Page.SelectRow(i);
			TypesScreen.Click(Page, button);
		}
	}
}
