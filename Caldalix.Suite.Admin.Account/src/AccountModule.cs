/*
 * Registers the Users/Groups administration module: the constructor sets the base module's
 * caption, category, display order and visibility attribute, and a launch builds an AccountManager
 * whose UI fills the given dock site. The explicit toolbar members forward to the base Launch and
 * ModuleName.
 */
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;


namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// AccountModule.
	/// </summary>
	public class AccountModule : BaseAdminModule, ISMToolBarObject
	{
		public AccountModule()
		{
			caption = "Users/Groups";
			category = "Security";
			displayOrder = 1000;
			visibilityAttribute = "Accounts Administration";
		}

		public Icon Icon
		{
			get
			{
				// Each get loads a new Icon from the embedded resource, including the one that
				// InternalLaunch passes on.
				return new Icon(System.Reflection.Assembly.GetExecutingAssembly().
					GetManifestResourceStream("Caldalix.Suite.Admin.Account.icon.ico"));
			}
		}

		public string Description
		{
			get {return "Accounts Administration Module";}
		}

		protected override bool InternalLaunch(Control dockSite)
		{
			AccountManager controller = new AccountManager(this);
			controller.InitializeUI(dockSite, Icon);
			return true;
		}

		bool ISMToolBarObject.Launch(Control owner)
		{
			return Launch(owner);
		}

		string ISMToolBarObject.ModuleName
		{
			get {return ModuleName;}
		}
	}
}
