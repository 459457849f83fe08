using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// The users page of the Account module: a <see cref="UserListControl"/> with the New, Edit,
	/// Copy and Summary verbs. The verbs act on the first selected user.
	/// </summary>
	public class UserBrowser : AdminBrowser
	{
		private UserListControl userList;

		public UserBrowser() : base()
		{
			this.mainCaption = "Users";
			this.userList = new UserListControl();
			this.userList.Name = "userList";
			this.userList.Dock = DockStyle.Fill;
			this.ContentPanel.Controls.Add(this.userList);
			this.userList.BringToFront();
			this.userList.Grid.AddNewItem += new EventHandler(Grid_AddNewItem);
			this.userList.Grid.EditItem += new EventHandler(Grid_EditItem);
			this.userList.Grid.CellDoubleClick += new DataGridViewCellEventHandler(Grid_CellDoubleClick);

			this.DeleteButton.Visible = false;
			this.CopyButton.Visible = true;
			this.SummaryButton.Visible = true;
		}

		/// <summary>
		/// The list of users shown on this page.
		/// </summary>
		public UserListControl UserList
		{
			get { return this.userList; }
		}

		public override DataItem SelectedItem
		{
			get
			{
				object[] selected = this.userList.SelectedUsers;
				if (selected.Length == 0)
				{
					return null;
				}
				return selected[0] as DataItem;
			}
		}

		private void Grid_AddNewItem(object sender, EventArgs e)
		{
			this.NewItem();
		}

		private void Grid_EditItem(object sender, EventArgs e)
		{
			this.EditSelectedItem();
		}

		private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				this.EditSelectedItem();
			}
		}
	}
}
