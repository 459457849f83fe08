using System;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    public class AfterRuleImportEventArgs : EventArgs
    {
        public DataTemplate ruleTemplate;
        public string TaskProfileDescriptor;

        /// <summary>
        /// The descriptor is the imported .norlania path with that extension swapped for .xml.
        /// </summary>
        public AfterRuleImportEventArgs(DataTemplate templ, string descriptor)
        {
            ruleTemplate = templ;
            TaskProfileDescriptor = descriptor;
        }
    }
}
