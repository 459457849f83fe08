using System;
using System.Windows.Forms;

using Caldalix.Suite.Net;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Base class for the modules shown in the administration interface.
    /// </summary>
    public abstract class BaseAdminModule : IAdminModule
    {
        /// <summary>
        /// The name of the module. On the right hand side the value should be
        /// the same, and the name should be unique.
        /// </summary>
        protected string moduleName;

        /// <summary>
        /// The ID of this module
        /// </summary>
        protected int adminModule_id;

        /// <summary>
        /// The role id of the ROLE which allows us access this module.
        /// </summary>
        protected int adminRole_id;

        /// <summary>
        /// The category in which we want to show this module.  This is used
        /// if the modules are shown in an outlook-style interface where modules 
        /// are listed in a panel below shortcut buttons (ex: Firms, Matters,   
        /// Banking, Reporting, Administration).
        /// 
        /// &lt;bd&gt;If you do not want the button name to correspond exactly
        /// with the window's caption, leave Category blank and use the Caption
        /// property instead.&lt;br&gt; 
        /// </summary>                
        protected string category;

        /// <summary>
        /// The the required attribute needed to show this module.
        /// This will be matched with entries in the suite's ATTRIBUTE table.
        /// This needs to be set in the constructor in the subclasses.
        /// </summary>
        protected string visibilityAttribute;

        /// <summary>
        /// This property contains the label name of the navigation button that
        /// will be displayed in the toolbar.
        /// </summary>
        protected string caption;

        /// <summary>
        /// This property contains the boolean value, whether the Add operation is 
        /// allowed or not.
        /// </summary>
        protected bool canAdd;

        /// <summary>
        /// This property contains the boolean value, whether the Edit operation is 
        /// allowed or not.
        /// </summary>
        protected bool canEdit;

        /// <summary>
        /// This property contains the boolean value, whether the Delete operation is 
        /// allowed or not.
        /// </summary>
        protected bool canDelete;

        /// <summary>
        /// The display order indicates the place where the module should be in the list of
        /// buttons for the category that the module is found in.
        /// </summary>
        protected int displayOrder;


        /// <summary>
        /// The list of event handlers attached to this module.
        /// </summary>
        protected System.ComponentModel.EventHandlerList Events;

        /// <summary>
        /// The list is created before any subclass constructor body runs, so subclasses can
        /// register handlers on Events from their own constructors.
        /// </summary>
        public BaseAdminModule()
        {
            // set up the event handler list
            Events = new System.ComponentModel.EventHandlerList();
        }

        /// <summary>
        /// Checks if the current user has the rights to see this module based on the 
        /// visibility tag passed in.
        /// </summary>
        public virtual bool IsAvailable
        {
            // The result is recomputed on every read, so a change in the session's credentials or
            // in the installed programs shows up the next time it is checked.
            get
            {
                // The SYSTEM login is matched case-insensitively and skips the role check. For it,
                // only the attributes below depend on an installed program, and every other module
                // is shown.
                if (SessionState.GetInstance().AppCredentials.LoginName.ToUpper() == "SYSTEM")
                {
                    // These comparisons are exact and case-sensitive. A subclass whose attribute
                    // differs from these strings, even only in case, falls through to the
                    // always-visible branch.
                    if (visibilityAttribute == "New Matter Wizard Administration" ||
                        visibilityAttribute == "Logical Groups Administration" ||
                        visibilityAttribute == "Phases & Tasks Administration")
                    {
                        return SuiteUtil.IsProgramInstalled(1);
                    }
                    else if (visibilityAttribute == "WorldView Sites Administration")
                    {
                        return SuiteUtil.IsProgramInstalled(2);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    // For every other user, a null or empty visibilityAttribute always hides the
                    // module, and AllowAccess is only asked about a non-empty attribute. Each
                    // subclass therefore has to set it.
                    return (visibilityAttribute != null && visibilityAttribute != "") &&
            (SessionState.GetInstance().AppCredentials.AllowAccess(visibilityAttribute));
                }
            }
        }
        /// <summary>
        /// The category name that corresponds to a button in the admin interface.
        /// </summary>
        public string Category
        {
            get
            {
                return this.category;
            }
        }


        /// <summary>
        /// A human-readable caption for this module.  You should use this, if,
        /// in the admin user interface, you would like to use a caption that
        /// doesn't correspond with the category name.  (The category is used
        /// to tell the user interface which button to associate with the module
        /// launcher.)
        /// 
        /// Note: The user interface will not allow the category name and the 
        /// caption to be BOTH blank.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.caption;
            }
        }


        /// <summary>
        /// Get the id in the suite database for this module.
        /// </summary>
        public int AdminModule_id
        {
            get
            {
                return this.adminModule_id;
            }
            set
            {
                this.adminModule_id = value;
            }
        }

        /// <summary>
        /// Get the id of the role that allows access to this module.
        /// </summary>
        public int AdminRole_id
        {
            get
            {
                return this.adminRole_id;
            }
            set
            {
                this.adminRole_id = value;
            }
        }



        /// <summary>
        /// Get the display order for this module
        /// </summary>
        public int DisplayOrder
        {
            get
            {
                return this.displayOrder;
            }
            set
            {
                this.displayOrder = value;
            }
        }


        /// <summary>
        /// Get the moudle name for this module
        /// </summary>
        public string ModuleName
        {
            get
            {
                return this.moduleName;
            }
        }

        /// <summary>
        /// Let this module decide whether it can be closed.
        /// </summary>
        /// <returns></returns>
        public virtual bool CanClose()
        {
            // By default a module never blocks closing; override this to keep it open.
            return true;
        }

        /// <summary>
        /// A wrapper which makes sure the user is allowed to view this
        /// module first (by calling IsAvailable).
        /// </summary>
        /// <param name="dockSite"></param>
        /// <returns></returns>
        public bool Launch(Control dockSite)
        {
            // Availability is checked again here rather than trusted from the list that was shown.
            // InternalLaunch is only reached when the check passes, and a refusal shows a message
            // and returns false.
            if (!IsAvailable)
            {
                MessageBox.Show("You do not have the rights needed to launch this module.");
                return false;
            }
            else return InternalLaunch(dockSite);
        }

        /// <summary>
        /// Gets the boolean value of canAdd property.
        /// </summary>
        public bool CanAdd
        {
            get
            {
                return this.canAdd;
            }
        }

        /// <summary>
        /// Gets the boolean value of canEdit property.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return this.canEdit;
            }
        }

        /// <summary>
        /// Gets the boolean value of canDelete property.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                return this.canDelete;
            }
        }

        /// <summary>
        /// This function is not used and the subclasses must defined their own implementation.
        /// </summary>
        protected virtual void InitializeRight() { }

        /// <summary>
        /// This function is not used and the subclasses must defined their own implementation.
        /// </summary>
        protected virtual void CreateMyDefaultRights() { }

        /// <summary>
        /// Launch the admin module.
        /// </summary>
        /// <returns></returns>
        protected virtual bool InternalLaunch(Control dockSite)
        {
            // The base implementation shows nothing and reports success; subclasses override it to
            // build their interface inside dockSite.
            return true;
        }
    }
}
