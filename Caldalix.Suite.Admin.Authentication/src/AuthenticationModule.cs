/*
 * Defines the "Authentication" entry in the admin Security category. Launching it creates an
 * AuthenticationManager and places it in the given dock site with this module's icon. The toolbar
 * interface members forward to the base module.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Admin.Authentication
{
	public class AuthenticationModule : BaseAdminModule, ISMToolBarObject
	{
		public AuthenticationModule()
		{
			this.caption = "Authentication";
      this.category = "Security";
			this.displayOrder  = 1050;
			this.visibilityAttribute = "Authentication Administration"; 
		}

		/// <summary>
		/// Each read builds a new Icon from the embedded resource stream.
		/// </summary>
		public Icon Icon
		{
			get
			{
				return new Icon (Assembly.GetExecutingAssembly().GetManifestResourceStream
					("Caldalix.Suite.Admin.Authentication.icon.ico"));
			}
		}

    public string Description
    {
      get 
      {
        return "Authentication Administration";
      }
    }

    /// <summary>
    /// Always reports success once the manager is created and its UI initialised.
    /// </summary>
    protected override bool InternalLaunch( Control dockSite)
		{
			AuthenticationManager dockwindow = new AuthenticationManager (this);
			dockwindow.InitializeUI (dockSite, this.Icon);

			return true;
		}		

    #region ISMToolBarObject implementation

    bool ISMToolBarObject.Launch (Control c)
    {
      return base.Launch (c);
    }

    string ISMToolBarObject.ModuleName
    {
      get { return base.ModuleName; }
    }

    #endregion
  }
}
