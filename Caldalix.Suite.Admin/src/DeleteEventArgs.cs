using System.ComponentModel;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Raised by the admin browsers for the delete verb. A handler sets Cancel to report that the
    /// verb did not go through, and Status to the text the browser shows.
    /// </summary>
    public class DeleteEventArgs : CancelEventArgs
    {
        private object data;
        private string status;

        public DeleteEventArgs()
        {
        }

        /// <summary>
        /// A new, empty instance on every read, since handlers write their outcome into it.
        /// </summary>
        public static new DeleteEventArgs Empty
        {
            get { return new DeleteEventArgs(); }
        }

        /// <summary>
        /// Holds the selected item to delete.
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
