using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// The people search of the system settings, with a Hot Add button that asks for a new
	/// person to be created for the user being associated.
	/// </summary>
	public class PeopleSearchBrowser : Caldalix.Suite.Admin.SystemSettings.PeopleSearchBrowser
	{
		private User user;
		private ZenvitiaButton hotAddButton;

		public PeopleSearchBrowser() : base()
		{
			this.hotAddButton = new ZenvitiaButton();
			this.hotAddButton.Name = "hotAddButton";
			this.hotAddButton.Text = "Hot Add...";
			this.hotAddButton.Size = new System.Drawing.Size(75, 23);
			this.hotAddButton.Click += new EventHandler(hotAddButton_Click);
			Control[] flow = this.Controls.Find("flow", true);
			if (flow.Length > 0)
			{
				flow[0].Controls.Add(this.hotAddButton);
			}
		}

		/// <summary>
		/// Raised when the user asks to add a new person; the event carries <see cref="User"/>.
		/// </summary>
		public event EventHandler<HotAddEventArgs> HotAdd;

		/// <summary>
		/// The user a person is being associated with.
		/// </summary>
		public User User
		{
			get { return this.user; }
			set { this.user = value; }
		}

		protected virtual void OnHotAdd(HotAddEventArgs e)
		{
			if (this.HotAdd != null)
			{
				this.HotAdd(this, e);
			}
		}

		private void hotAddButton_Click(object sender, EventArgs e)
		{
			HotAddEventArgs args = new HotAddEventArgs();
			args.User = this.user;
			this.OnHotAdd(args);
		}
	}
}
