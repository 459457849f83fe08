/*
 * Fills the types admin module with pages: the page from MatterTypeManager when program 1 is
 * installed, then the page from EntityTypeManager when program 2 is installed. The module enabler
 * is hidden and the module is always marked enabled.
 */
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.Types
{
    public class TypesManager : SMModuleManager
    {
		private TypesModule typesModule;

		public TypesManager(BaseAdminModule myModule) : base(myModule)
		{
			// The cast means any module that is not a TypesModule throws InvalidCastException
			// here.
			typesModule = (TypesModule)myModule;
		}

        protected override void AddPages()
        {
			mainDocklet.ShowEnabler = false;
			mainDocklet.ModuleEnabled = true;
			if(SuiteUtil.IsProgramInstalled(1))
			{
				MatterTypeManager mtmgr = new MatterTypeManager();
				IAdminPage matterTypePage = mtmgr.InitUI();
				mainDocklet.AddPage(matterTypePage);
			}
			if(SuiteUtil.IsProgramInstalled(2))
			{
				EntityTypeManager etmgr = new EntityTypeManager();
				IAdminPage entityTypePage = etmgr.InitUI();
				mainDocklet.AddPage(entityTypePage);
			}
        }
    }
}
