/*
 * Sets up the user-defined-fields admin module's caption, category, display order and visibility
 * attribute, and exposes the module as a toolbar object. The toolbar interface's Launch and
 * ModuleName pass straight to the base module. The InternalLaunch override builds a
 * UserFieldManager tied to this module and sets up its UI in the given dock site with the module
 * icon.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Resources;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.UserFields
{
  public class UserFieldModule : BaseAdminModule, ISMToolBarObject
	{

    public UserFieldModule() : base()
    {
      this.caption = "User Fields";
      this.category = "System Configuration";
      base.DisplayOrder = 200;
      this.visibilityAttribute = "User Defined Fields Administration";
    }

    #region ISMToolBarObject Members

    public Icon Icon
    {
      get 
      { 
        // Each read builds a new Icon from the embedded resource stream, so callers get a separate
        // instance every time.
        return new System.Drawing.Icon( Assembly.GetExecutingAssembly().
          GetManifestResourceStream("Caldalix.Suite.Admin.UserFields.icon.ico"));
      }
    }

    public string Description
    {
      get { return "User Defined Fields Administration"; }
    }

    protected override bool InternalLaunch( Control dockSite)
    {
      UserFieldManager manager = new UserFieldManager(this);
      manager.InitializeUI( dockSite, this.Icon);
      return true;
    }

    bool ISMToolBarObject.Launch(Control dockSite)
    {
      return base.Launch (dockSite);
    }

    string ISMToolBarObject.ModuleName
    {
      get { return base.ModuleName; }
    }

    #endregion

  }
}
