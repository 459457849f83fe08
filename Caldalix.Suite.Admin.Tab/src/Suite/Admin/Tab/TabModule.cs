/*
 * Registers a "Modules/Tabs" entry under System Configuration as an admin module and toolbar
 * object. Launching it creates a ModuleTabManager, which builds the browser and editor windows in
 * the given dock site using the icon embedded in this assembly.
 */
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Tab;
using Caldalix.UI;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Tab
{
    public class TabModule : BaseAdminModule, ISMToolBarObject
    {
        /// <summary>
        /// A new manager is created on every InternalLaunch, replacing any earlier one.
        /// </summary>
        private ModuleTabManager tabManager;

        public TabModule()
            : base()
        {
            this.caption = "Modules/Tabs";
            this.category = "System Configuration";
            this.displayOrder = 100;
            this.visibilityAttribute = "Tab Administration";
        }
        #region ISMToobar Objects
        public Icon Icon
        {
            get
            {
                //Get icon for the Tab package. The icon image is an embedded resource within this assembly
                Assembly asmbly = Assembly.GetExecutingAssembly();
                // Each read opens the stream again and builds a new Icon. A resource name that
                // does not match yields a null stream, and the Icon constructor then fails.
                Stream iconStream = asmbly.GetManifestResourceStream("Caldalix.Suite.Admin.Tab.icon.ico");
                Icon icon = new Icon(iconStream);
                return icon;
            }
        }

        public string Description
        {
            get { return "Tab Settings"; }
        }

        #endregion
        protected override bool InternalLaunch(Control dockSite)
        {
            // Initializes the Browser window AND the Editor window
            tabManager = new ModuleTabManager(this); 
            tabManager.InitializeUI(dockSite, Icon);
            return true;
        }
        #region ISMToolBarObject Members

        /// <summary>
        /// The explicit interface member forwards to the base class's Launch.
        /// </summary>
        bool ISMToolBarObject.Launch(Control d)
        {
            return base.Launch(d);
        }

        string ISMToolBarObject.ModuleName
        {
            // Forwards to the base class, so the toolbar shows the same module name as the admin
            // module.
            get { return base.ModuleName; }
        }
        #endregion
    }
}
