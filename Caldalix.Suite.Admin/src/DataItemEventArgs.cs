using System;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Carries one data item, for the summary and configure verbs of the browsers and editors.
    /// </summary>
    public class DataItemEventArgs : EventArgs
    {
        private DataItem dataItem;

        public DataItemEventArgs(DataItem dataItem)
        {
            this.dataItem = dataItem;
        }

        public DataItem DataItem
        {
            get { return dataItem; }
        }
    }
}
