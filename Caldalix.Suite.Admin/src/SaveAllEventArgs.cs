using System.ComponentModel;
using Caldalix;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Raised by AdminGridBrowser to save the whole list; a handler sets Cancel when the save failed.
    /// </summary>
    public class SaveAllEventArgs : CancelEventArgs
    {
        private IExtBindingList data;
        private bool forceSavingBeforeEdit;

        public SaveAllEventArgs()
        {
        }

        public IExtBindingList Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// True when the browser saves because an item is about to be edited.
        /// </summary>
        public bool ForceSavingBeforeEdit
        {
            get { return forceSavingBeforeEdit; }
            set { forceSavingBeforeEdit = value; }
        }
    }
}
