using System;

namespace Caldalix.Suite.Admin.UserFields
{
    /// <summary>
    /// Raised by UserFieldMainDocklet when the grid's grouping changes: the group columns before and
    /// after, by property name, outermost first.
    /// </summary>
    public class GroupsChangedEventArgs : EventArgs
    {
        private readonly string[] oldGroups;
        private readonly string[] newGroups;

        public GroupsChangedEventArgs(string[] oldGroups, string[] newGroups)
        {
            this.oldGroups = oldGroups;
            this.newGroups = newGroups;
        }

        public string[] OldGroups
        {
            get { return oldGroups; }
        }

        public string[] NewGroups
        {
            get { return newGroups; }
        }
    }

    public delegate void GroupsChangedEventHandler(object sender, GroupsChangedEventArgs e);
}
