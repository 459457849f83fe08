/*
 * Registers the view profile administration module with its caption, category, display order and
 * visibility attribute, and launches it by building a ViewProfileManager over the given dock site.
 * The explicit toolbar members forward to the base module's Launch and ModuleName.
 */
using System;
using System.Windows.Forms;
using Caldalix;
using Caldalix.UI;
using System.Drawing;
using System.Reflection;

namespace Caldalix.Suite.Admin.ViewProfile
{
	public class ViewProfileModule : BaseAdminModule, ISMToolBarObject
	{
		public ViewProfileModule()
			: base()
		{
			caption = "View Profiles";
			category = "System Configuration";
			displayOrder = 500;
			visibilityAttribute = "View Profiles Administration";
		}

		public Icon Icon
		{
			// Each get builds a new Icon from the assembly's embedded resource stream.
			get { return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.ViewProfile.icon.ico")); }
		}

		public string Description
		{
			get { return "View Profiles Administration"; }
		}

		protected override Boolean InternalLaunch(Control dockSite)
		{
			SMModuleManager manager = new ViewProfileManager(this);
			manager.InitializeUI(dockSite, this.Icon);
			
			return true;
		}

		#region ISMToolBarObject Members

		bool ISMToolBarObject.Launch(Control c)
		{
			return base.Launch(c);
		}

		string ISMToolBarObject.ModuleName
		{
			get
			{
				return base.ModuleName;
			}
		}

		#endregion
	}
}
