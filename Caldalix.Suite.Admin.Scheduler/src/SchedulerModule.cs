/*
 * Registers the scheduler tool as an admin module with its caption, category, display order and
 * visibility attribute. When launched, it builds a SchedulerManager tied to this module and sets
 * up its UI in the given dock site. The toolbar interface members forward to the base class.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;


namespace Caldalix.Suite.Admin.Scheduler
{
    public class SchedulerModule : BaseAdminModule, ISMToolBarObject
    {
      
        public SchedulerModule()
        {
            caption = "Scheduler";
            this.category = "Tools & Utilities";
            this.displayOrder = 1600;
            this.visibilityAttribute = "Task Scheduler Administration";
        }

        public System.Drawing.Icon Icon
        {
            get
            {
                // Each read builds a new Icon from the embedded resource stream, so this resource
                // name must match the assembly's manifest resource name.
                return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Scheduler.icon.ico"));
            }
        }

        public string Description
        {
            get
            {
                return "Task Administration Module";
            }
        }

        protected override bool InternalLaunch(Control dockSite)
        {
            SchedulerManager sm = new SchedulerManager(this);
            sm.InitializeUI(dockSite, Icon);

            return true;
        }

        bool ISMToolBarObject.Launch(Control c)
        {
            return base.Launch(c);
        }

        string ISMToolBarObject.ModuleName
        {
            get
            {
                return base.ModuleName;
            }
        }

        
    }


}
