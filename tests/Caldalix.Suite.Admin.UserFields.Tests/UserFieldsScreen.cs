using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Types.Tests;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;
using Xunit;

namespace Caldalix.Suite.Admin.UserFields.Tests
{
	/// <summary>
	/// The User Fields module as the main window runs it: launched through its toolbar entry into the dock area
	/// of a shown window; its page is UserFieldMainDocklet.
	/// </summary>
	internal sealed class UserFieldsScreen : IDisposable
	{
		public readonly TypesScreen.HostForm Host = new TypesScreen.HostForm();
		public readonly UserFieldModule Module = new UserFieldModule();
		public readonly UserFieldMainDocklet Page;

		public UserFieldsScreen()
		{
			Panel dock = new Panel();
			dock.Dock = DockStyle.Fill;
			Host.Size = new Size(1000, 700);
			Host.Controls.Add(dock);
			Host.Show();
			Assert.True(((ISMToolBarObject)Module).Launch(dock));
			Application.DoEvents();
			Page = TypesScreen.Find<UserFieldMainDocklet>(dock);
		}

		/// <summary>The profiles the server holds.</summary>
		public static UserFieldProfile[] Stored()
		{
			return TypesScreen.Stored(AdminTemplates.GetUserFieldProfileTemplate(), null, null).Cast<UserFieldProfile>().ToArray();
		}

		public static string[] Descriptions(IEnumerable profiles)
		{
			return profiles.Cast<UserFieldProfile>().Select(p => p.Description.Value).ToArray();
		}

		/// <summary>The captions of the grid's rows: a group header's caption, a field's description.</summary>
		public string[] Shown()
		{
			DataGridView grid = TypesScreen.Field<DataGridView>(Page, "grid");
			return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => ((string)r.Cells[1].Value).Trim()).ToArray();
		}

		/// <summary>Selects the rows of those profiles (by description) and presses the page's button.</summary>
		public void Press(string button, params string[] descriptions)
		{
			IDictionary items = TypesScreen.Field<IDictionary>(Page, "items");
			Page.ClearGridSelection();
			for (int i = 0; i < Page.Rows.Length; i++)
				if (items.Contains(Page.Rows[i]) && descriptions.Contains(((UserFieldProfile)items[Page.Rows[i]]).Description.Value))
					Page.SelectRow(i);
			TypesScreen.Click(Page, button);
		}

		public void Dispose()
		{
			Host.Close();
			Host.Dispose();
		}
	}
}
