/*
 * Registers the lookups administration screen as an admin module that can also appear as a toolbar
 * object. The constructor sets its caption, a blank category, display order 600 and its visibility
 * attribute. Launching creates a LookupManager for this module and sets up its UI in the given
 * dock site, using the embedded icon.
 */
using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using System.Reflection;
using System.IO;
using System.Drawing;

namespace Caldalix.Suite.Admin.Lookup
{
	public class LookupModule : BaseAdminModule, ISMToolBarObject
	{
        public LookupModule()
            : base()
        {
            this.caption = "Lookups";
            this.category = " ";
            this.displayOrder = 600;
            this.visibilityAttribute = "Lookups Administration";
        }

        public Icon Icon
        {
            get
            {
                // Each read opens the embedded resource again and builds a new Icon, so callers
                // get a separate instance every time.
                System.IO.Stream ioStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Lookup.icon.ico");
                return new Icon(ioStream);
            }
        }
        
        public string Description
        {
            get
            {
                return "Lookups Administration";
            }
        }

        /// <summary>
        /// Returns true once the manager's UI is set up; the module keeps no reference to the
        /// manager.
        /// </summary>
        protected override bool InternalLaunch(System.Windows.Forms.Control dockSite)
        {
            LookupManager l = new LookupManager(this, null);
            l.InitializeUI(dockSite, this.Icon);
            return true;
        }

        #region ISMToolBarObject Members


        /// <summary>
        /// Explicit interface members forward straight to the base class's Launch and ModuleName.
        /// </summary>
        bool ISMToolBarObject.Launch(System.Windows.Forms.Control control)
        {
            return base.Launch(control);
        }

        string ISMToolBarObject.ModuleName
        {
            get { return base.ModuleName; }
        }

        #endregion
    }
}
