/*
 * Builds the security administration pages by adding a password settings page and then a security
 * attribute page to the inherited docklet. The module's enable switch is hidden and the module is
 * marked enabled.
 */
using System.Resources;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	public class SecurityManager : SMModuleManager
	{
		private SecurityModule securityModule;
		public SecurityManager(BaseAdminModule myModule) : base(myModule)
		{
			// The cast throws InvalidCastException if the module passed in is not a
			// SecurityModule.
			securityModule = (SecurityModule)myModule;
		}
			

		protected override void AddPages() 
		{
			mainDocklet.ShowEnabler = false;
			mainDocklet.ModuleEnabled = true;

			//*** ATTRIBUTES
			PasswordSecurityManager psm = new PasswordSecurityManager();
			IAdminPage aePage = psm.InitUI();
			mainDocklet.AddPage(aePage);

			SecurityAttributeManager sma = new SecurityAttributeManager();
			IAdminPage saaPage = sma.InitUI();
			mainDocklet.AddPage(saaPage);
		}
	}
}
