using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RulesEngine
{
    // The Module Manager class manages the module
    // This class is responsible of everything the Main form doesn't do
    public class RulesEngineManager : SMModuleManager
    {
        /// <summary>
        /// Kept as the concrete module type. The cast throws if the manager is built for any other
        /// module.
        /// </summary>
        private RulesEngineModule rulesEngineModule;

        // Constructor, called when module is launched
        public RulesEngineManager(BaseAdminModule myModule)
            : base(myModule)
        {
            rulesEngineModule = (RulesEngineModule)myModule;
        }

        protected override void AddPages()
        {
            // Show/Hide the enable/disable checkbox
            mainDocklet.ShowEnabler = false;
            mainDocklet.ModuleEnabled = true;

            AlertProfileManager tcr2 = new AlertProfileManager();
            IAdminPage ph2 = tcr2.InitUI();
            mainDocklet.AddPage(ph2);

            AuditRuleProfileManager tcr3 = new AuditRuleProfileManager();
            IAdminPage ph3 = tcr3.InitUI();
            mainDocklet.AddPage(ph3);

            WorkflowProfileManager tcr4 = new WorkflowProfileManager();
            IAdminPage ph4 = tcr4.InitUI();
            mainDocklet.AddPage(ph4);

            // page for managing invoice audit rules
            InvAuditRuleManager auditRuleInv = new InvAuditRuleManager();
            IAdminPage page = auditRuleInv.InitUI();
            mainDocklet.AddPage(page);
        }
    }
}
