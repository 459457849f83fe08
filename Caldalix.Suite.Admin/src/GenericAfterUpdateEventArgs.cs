using System;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Arguments passed to a custom event handler of the GenericAfterUpdate event of the ScriptImporter.
    /// </summary>
    public class GenericAfterUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; handlers get the saved item as the sender.
        /// </summary>
        public GenericAfterUpdateEventArgs()
            : base()
        { }
    }
}
