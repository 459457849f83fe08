/*
 * Sets the Types admin module's caption, category, display order and visibility attribute. On
 * launch it builds a TypesManager that sets up the UI in the given dock site, using the embedded
 * icon. The toolbar interface members forward to the base class.
 */
using System.Reflection;
using System.Windows.Forms;
using Caldalix.UI;
using System.Drawing;
using System.Resources;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.RuleProfile;



// UI for the Types administration module.

namespace Caldalix.Suite.Admin.Types
{
    public class TypesModule : BaseAdminModule, ISMToolBarObject
    {
        //Manager for Types Module.
        private TypesManager typesManager;

        public TypesModule()
        {
            caption = "Types";
            category = "System Configuration";
            displayOrder = 300;

            visibilityAttribute = "Types Administration";
        }

        public Icon Icon
        {
            get
            {
                // Each read opens the embedded resource stream again and builds a new Icon, so
                // every access returns a separate instance.
                Icon ic = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Types.icon.ico"));
                return ic;
            }
        }

        // Returns the module description.
        public string Description
        {
            get
            {
                return "Types";
            }
        }

        protected override bool InternalLaunch(Control dockSite)
        {
            // A new manager is created on every launch, replacing the previous reference, and
            // launch always reports success.
            typesManager = new TypesManager(this);
            typesManager.InitializeUI(dockSite, Icon);

            return true;
        }

        #region ISMToolBarObject Members
        /// <summary>
        /// Explicit implementations hand off to the base class members of the same name.
        /// </summary>
        bool ISMToolBarObject.Launch(Control dockSite) { return base.Launch(dockSite); }
        string ISMToolBarObject.ModuleName { get { return base.ModuleName; } }
        #endregion
    }
}
