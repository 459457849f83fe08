/*
 * Defines the "Security Settings" admin module in the "Security" category. On launch it creates a
 * SecurityManager bound to itself and initializes that manager's UI in the given dock site, using
 * an icon read from an embedded resource. The explicit toolbar interface members pass launch and
 * module name through to the base class.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Security
{
	public class SecurityModule : BaseAdminModule, ISMToolBarObject
	{
		private SecurityManager securityManager;

		public SecurityModule()
		{
			caption = "Security Settings";
			category = "Security";
			displayOrder = 1100;
			visibilityAttribute = "Security Settings Administration";
		}

		#region Callbacks
		public Icon Icon
		{
			get{
				// Each read builds a new Icon from the assembly's manifest resource stream.
				return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Security.icon.ico"));
			}
		}

		public string Description
		{
			get { return "Security Settings"; }
		}

		protected override bool InternalLaunch(Control dockSite)
		{
			// A new manager is created on every internal launch, replacing any earlier one held in
			// this field.
			securityManager = new SecurityManager(this);
			securityManager.InitializeUI(dockSite, Icon);
			return true;
		}

		bool ISMToolBarObject.Launch(Control e)
		{
			return base.Launch(e);
		}

		string ISMToolBarObject.ModuleName
		{
			get { return base.ModuleName; }
		}
		#endregion
	}
}
