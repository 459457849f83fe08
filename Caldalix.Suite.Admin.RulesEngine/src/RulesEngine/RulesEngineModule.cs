/*
 * Describes the rules engine admin module (its caption, category, display order and visibility
 * attribute) and launches it. InternalLaunch refuses to start, with a message, until the "CUSTOM
 * FOLDER ROOT" system setting has a value. It then creates a RulesEngineManager and builds its UI
 * in the given dock site with the module's icon. The toolbar interface members forward to the base
 * class Launch and ModuleName.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RulesEngine
{
    public class RulesEngineModule : BaseAdminModule, ISMToolBarObject
    {
        private RulesEngineManager rulesEngineManager;

        public RulesEngineModule()
        {
            caption = "Rules Engine";
            this.category = "Tools & Utilities";
            this.displayOrder = 1600;
            visibilityAttribute = "Rules Engine Administration";
        }

        public Icon Icon
        {
            get
            {
                // Each read opens the embedded icon resource and returns a new Icon, so callers
                // get a separate instance every time.
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                return new Icon(myAssembly.GetManifestResourceStream("Caldalix.Suite.Admin.RulesEngine.icon.ico"));
            }
        }

        public string Description
        {
            get { return "Rules Engine"; }
        }

        protected override bool InternalLaunch(Control dockSite)
        {
            SystemSettingServer syss = new SystemSettingServer();
            NullableString dataroot = (NullableString)syss.Get("CUSTOM FOLDER ROOT");
            // Both a null and an empty setting stop the launch; returning false reports that the
            // module did not start, and no manager is created.
            if(dataroot.IsNull || dataroot.IsEmpty)
            {
                MessageBox.Show("Please set your data root folder under System Settings prior to using the Rules Engine.");
                return false;
            }
            rulesEngineManager = new RulesEngineManager(this);
            rulesEngineManager.InitializeUI(dockSite, Icon);
            return true;
        }


        #region ISMToolBarObject Members

        bool ISMToolBarObject.Launch(Control dockSite)
        {
            // Toolbar launches go through the base class Launch rather than calling InternalLaunch
            // directly.
            return base.Launch(dockSite);
        }

        string ISMToolBarObject.ModuleName
        {
            get
            {
                return ModuleName;
            }
        }

        #endregion
    }
}
