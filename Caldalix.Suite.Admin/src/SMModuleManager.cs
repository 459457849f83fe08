/*
 * Base controller for an admin module. The constructor builds the module's main docklet, and
 * InitializeUI then clears the breadcrumb trail, enables the docklet, lets a subclass add its
 * pages and docks the docklet so it fills the given parent control. Subclasses override AddPages
 * to fill the docklet and can attach ChangeEnabledState to store the docklet's enabled flag
 * through the system setting server.
 */
using System;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// This is the module controller that all other module controllers will inherit from.
    /// </summary>
    public class SMModuleManager : SMItemManager
    {
        protected BaseAdminModule myModule;
        protected ModuleMainDocklet mainDocklet;
        protected Control dockSite;
        protected SystemSettingServer systemSettingServer;
        protected string moduleEnablerPreference;

        public SMModuleManager(BaseAdminModule myModule)
        {
            this.myModule = myModule;
            // A null module still gets a docklet, built with the parameterless constructor.
            if (myModule == null)
            {
                this.mainDocklet = new ModuleMainDocklet();
            }
            else
            {
                this.mainDocklet = new ModuleMainDocklet(this.myModule);
            }
            this.systemSettingServer = new SystemSettingServer();
        }

        #region Public Methods

        public void InitializeUI(Control dockSite, System.Drawing.Icon icon)
        {
            UIObject.GetInstance().BreadCrumbTrail = "";

            this.mainDocklet.ModuleEnabled = true;
            // Pages are added before the docklet is docked and given a parent, so it is shown with
            // its pages already in place.
            AddPages();

            this.mainDocklet.Dock = DockStyle.Fill;

            this.mainDocklet.Icon = icon;

            this.mainDocklet.Parent = dockSite;
            this.mainDocklet.BringToFront();
        }
        #endregion
        #region Protected Methods

        protected virtual void AddPages()
        {
            return;
        }

        protected virtual void ChangeEnabledState(Object sender, EventArgs e)
        {
            // The flag is stored as "TRUE" or "FALSE", because bool.ToString gives "True" or
            // "False" and this upper-cases it. The key comes from moduleEnablerPreference, which
            // this class never assigns, so a subclass supplies it.
            this.systemSettingServer.Put(this.moduleEnablerPreference, mainDocklet.ModuleEnabled.ToString().ToUpper());

        }
        #endregion
    }
}
