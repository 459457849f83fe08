using System;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Raised by a page that needs its unsaved changes settled first; PrependMessage is shown
    /// before the question to save.
    /// </summary>
    public class CheckDirtyEventArgs : EventArgs
    {
        private string prependMessage;

        public CheckDirtyEventArgs(string prependMessage)
        {
            this.prependMessage = prependMessage;
        }

        public string PrependMessage
        {
            get { return prependMessage; }
        }
    }
}
