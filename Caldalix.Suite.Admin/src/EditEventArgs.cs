using System.ComponentModel;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Raised by the admin browsers for the edit verb. A handler sets Cancel to report that the
    /// verb did not go through, and Status to the text the browser shows.
    /// </summary>
    public class EditEventArgs : CancelEventArgs
    {
        private object data;
        private string status;

        public EditEventArgs()
        {
        }

        /// <summary>
        /// Holds the selected item to edit.
        /// </summary>
        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
