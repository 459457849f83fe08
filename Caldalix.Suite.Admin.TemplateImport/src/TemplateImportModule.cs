/*
 * Registers the Template Import tool with the admin suite under "Tools & Utilities" at display
 * order 1700. When launched, it builds a TemplateImportManager for the given dock site. The
 * explicit ISMToolBarObject members pass straight through to the base module's Launch and
 * ModuleName.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.TemplateImport
{
    public class TemplateImportModule : BaseAdminModule, ISMToolBarObject
    {
        public TemplateImportModule()
        {
            this.caption = "Template Import";
            this.category = "Tools & Utilities";
            this.displayOrder = 1700;
            this.visibilityAttribute = "Template Import";
        }

        /// <summary>
        /// Adds no condition of its own; availability is exactly what the base module reports.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                if (!base.IsAvailable) { return false; }

                return true;
            }
        }

        // Module icon
        public System.Drawing.Icon Icon
        {
            // Each read creates a new Icon from the embedded "icon.ico" resource, which is looked
            // up in TemplateImportModule's namespace.
            get { return new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(TemplateImportModule), "icon.ico")); }
        }

        // Module description
        public string Description
        {
            get { return "Template Import"; }
        }

        protected override bool InternalLaunch(Control dockSite)
        {
            // A new manager is created for every launch, and this always reports success.
            TemplateImportManager moduleManager = new TemplateImportManager(this);
            moduleManager.InitializeUI(dockSite, this.Icon);
            return true;
        }

        #region ISMToolBarObject Members

        bool ISMToolBarObject.Launch(Control dockSite)
        {
            return base.Launch(dockSite);
        }

        string ISMToolBarObject.ModuleName
        {
            get { return base.ModuleName; }
        }

        #endregion
    }
}
