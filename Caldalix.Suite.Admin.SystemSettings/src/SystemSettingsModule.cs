/*
 * Describes the System Settings admin module: its caption, display order, visibility attribute,
 * embedded icon and availability. It is offered only when the base allows it and either the Ethics
 * Committee or the Secretariat Express program is installed, the same test AddPages uses for the
 * suite page. InternalLaunch hands the dock site and icon to a new SystemSettingsManager.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Admin.SystemSettings {
    public class SystemSettingsModule : BaseAdminModule, ISMToolBarObject {
        public SystemSettingsModule() : base() {
            this.caption = "System Settings";
            this.category = " ";
            this.displayOrder = 900;
            this.visibilityAttribute = "System Settings Administration";
        }

        #region IModule Members

        /// <summary>
        /// Declared with new, so it hides the base Icon, and only calls through a
        /// SystemSettingsModule reference load the embedded resource. this.Icon in InternalLaunch
        /// is one such call. Each get builds a new Icon from a fresh stream.
        /// </summary>
        public new Icon Icon {
            get {
                return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.SystemSettings.icon.ico"));
            }
        }

        public new string Description {
            get { return "System Settings Administration"; }            
        }

        public override bool IsAvailable {
            get {
                if (!base.IsAvailable) 
                    return false;

                return SuiteUtil.IsProgramInstalled(SuiteProgram.EthicsCommittee) || SuiteUtil.IsProgramInstalled(SuiteProgram.SecretariatExpress);
            }
        }


        #endregion

        #region IAdminModule members


        protected override bool InternalLaunch(Control dockSite) {
            SMModuleManager manager;
            manager = new SystemSettingsManager(this);
            manager.InitializeUI(dockSite, this.Icon);

            return true;
        }
        #endregion

        #region ISMToolBarObject Members

        /// <summary>
        /// Explicit interface members that forward to the base class's Launch and ModuleName.
        /// </summary>
        bool ISMToolBarObject.Launch(Control dockSite) {
            return base.Launch(dockSite);
        }

        string ISMToolBarObject.ModuleName {
            get {
                return base.ModuleName;
            }
        }

        #endregion
    }
}
