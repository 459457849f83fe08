namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Arguments passed to a custom event handler of the BeforeUpdate event of the ScriptImporter.
    /// </summary>
    public class ContinueWithUpdateEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Cancel starts false; a BeforeUpdate handler sets it true to skip the save and return the
        /// unsaved item.
        /// </summary>
        public ContinueWithUpdateEventArgs()
            : base()
        { }
    }
}
