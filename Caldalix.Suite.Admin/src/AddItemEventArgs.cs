using System;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Raised for each item put in an include list; a handler sets Included when the item goes in
    /// the included side.
    /// </summary>
    public class AddItemEventArgs : EventArgs
    {
        private object data;
        private bool included;

        public AddItemEventArgs(object data)
        {
            this.data = data;
        }

        public object Data
        {
            get { return data; }
        }

        public bool Included
        {
            get { return included; }
            set { included = value; }
        }
    }
}
