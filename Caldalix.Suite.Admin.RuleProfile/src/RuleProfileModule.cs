/*
 * Registers the Type Profiles admin screen and its toolbar entry, and on launch builds a
 * RuleProfileManager that draws its UI into the given dock site.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile {
  /// <summary>
  /// Provides route for launching SMAdmin modules.
  /// </summary>
  public class RuleProfileModule : BaseAdminModule, ISMToolBarObject {
    // CONSTRUCTORS
    /// <summary>
    /// Creates a non-parameterized instance of the RuleProfileModule class.
    /// </summary>
    public RuleProfileModule() {
      caption = "Type Profiles";
      category = "System Configuration";
      displayOrder = 400;
      visibilityAttribute = "Type Profiles Administration";
    }
    #region ISMToolBarObject Members

    public Icon Icon {
      // Each read loads a new Icon from the resource embedded in this assembly.
      get { return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.RuleProfile.icon.ico")); }
    }
    public string Description {
      get { return ("Type Profiles Administration"); }
    }
    #endregion

    /// <summary>
    /// A new manager is created on each launch; always returns true.
    /// </summary>
    protected override bool InternalLaunch(Control dockSite) {
      SMModuleManager manager = new RuleProfileManager(this);
      manager.InitializeUI(dockSite, Icon);
      return true;
    }

    /// <summary>
    /// The explicit toolbar members pass straight through to the base module.
    /// </summary>
    bool ISMToolBarObject.Launch(Control dockSite) {
       return base.Launch(dockSite);
    }

    string ISMToolBarObject.ModuleName {
       get { return base.ModuleName; }
    }     
  }
}
