/*
 * Declares two string constants whose values equal their own names, and a set of EventArgs classes
 * that only store context: a Program, Module, Tab, Suite.Data.RuleProfile and Control dock sites.
 * Tab-level args derive from RefreshTabListEventArgs and sub-tab-level args from
 * RefreshSubTabListEventArgs, with each subclass adding fields to its base. Every property is a
 * plain read/write wrapper over a field, with no validation.
 */
using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RuleProfile
{
    public class EventConstants
    {
        public const string tabrule_baseinfo_changed = "tabrule_baseinfo_changed";
        public const string ruleprofile_ruletype_association_changed = "ruleprofile_ruletype_association_changed";
    }

    #region event args

    public class RefreshTabListEventArgs : EventArgs
    {
        private Program currentProgram;
        public Program CurrentProgram
        {
           get { return currentProgram; }
           set { currentProgram = value; }
        }

        private Module currentModule;
        public Module CurrentModule
        {
           get { return currentModule; }
           set { currentModule = value; }
        }

        private Control dockSite;
        public Control DockSite
        {
            get { return dockSite; }
            set { dockSite = value; }
        }
    }

    /// <summary>
    /// Adds a Cancel flag that defaults to false; the class never reads it, so only the code
    /// raising the event can act on it.
    /// </summary>
    public class CheckForTabListChangesEventArgs : RefreshTabListEventArgs
    {
        private bool cancel;
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }

    public class RefreshTabRuleListEventArgs : RefreshTabListEventArgs
    {
        /// <summary>
        /// Qualified as Suite.Data.RuleProfile because, inside namespace
        /// Caldalix.Suite.Admin.RuleProfile, a bare RuleProfile binds to that namespace before the
        /// using directive is consulted.
        /// </summary>
        private Suite.Data.RuleProfile ruleProfile;
        public Suite.Data.RuleProfile RuleProfile
        {
           get { return ruleProfile; }
           set { ruleProfile = value; }
        }

        private Tab currentTab;
        public Tab CurrentTab
        {
           get { return currentTab; }
           set { currentTab = value; }
        }

        private Control columnViewDockSite;
        public Control ColumnViewDockSite
        {
            get { return columnViewDockSite; }
            set { columnViewDockSite = value; }
        }
    }

    /// <summary>
    /// Not derived from RefreshTabListEventArgs, so sub-tab args carry no Program or Module, only
    /// the tab and its dock site.
    /// </summary>
    public class RefreshSubTabListEventArgs : EventArgs
    {
        private Tab currentTab;
        public Tab CurrentTab
        {
           get { return currentTab; }
           set { currentTab = value; }
        }

        private Control dockSite;
        public Control DockSite
        {
            get { return dockSite; }
            set { dockSite = value; }
        }
    }

    public class RefreshSubTabRuleListEventArgs : RefreshSubTabListEventArgs
    {
        private Suite.Data.RuleProfile ruleProfile;
        public Suite.Data.RuleProfile RuleProfile
        {
           get { return ruleProfile; }
           set { ruleProfile = value; }
        }

        private Control columnViewDockSite;
        public Control ColumnViewDockSite
        {
            get { return columnViewDockSite; }
            set { columnViewDockSite = value; }
        }
    }

    /// <summary>
    /// Adds no members, so it carries exactly the RuleProfile, CurrentTab, DockSite and
    /// ColumnViewDockSite of its base chain under its own type.
    /// </summary>
    public class RefreshColumnRuleListEventArgs : RefreshSubTabRuleListEventArgs
    {
    }
    #endregion event args
}
