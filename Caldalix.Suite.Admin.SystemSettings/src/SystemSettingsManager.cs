/*
 * Chooses which settings pages the System Settings module shows, based on which suite programs are
 * installed. AddPages adds the shared suite page when either program is installed, then the Ethics
 * Committee page, then the Secretariat Express page, all to the base's mainDocklet in that order.
 */
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.SystemSettings {
    public class SystemSettingsManager : SMModuleManager {
        ECSettingsManager eCSettingsManager;
        SystemSettingsModule module;
        SecrSettingsManager secrSettingsManager;
        SuiteSettingsManager suiteSettingsManager;


        public SystemSettingsManager(SystemSettingsModule module)
            : base(module) {
                this.module = module;
        }

        /// <summary>
        /// Each manager's Initialize result is added as a page. A manager field stays null when its
        /// program is not installed.
        /// </summary>
        protected override void AddPages() {

            bool eCInstalled = SuiteUtil.IsProgramInstalled(SuiteProgram.EthicsCommittee);
            bool secrInstalled = SuiteUtil.IsProgramInstalled(SuiteProgram.SecretariatExpress);

            if (eCInstalled || secrInstalled) {
                suiteSettingsManager = new SuiteSettingsManager();
                mainDocklet.AddPage(suiteSettingsManager.Initialize());
            }

            if (eCInstalled) {    //  EC is installed                
                eCSettingsManager = new ECSettingsManager();
                mainDocklet.AddPage(eCSettingsManager.Initialize());                
            }

            if (secrInstalled) {  //  SECR is installed                 
                secrSettingsManager = new SecrSettingsManager();
                mainDocklet.AddPage(secrSettingsManager.Initialize());
            }
        }
    }
}
