using System;

namespace Caldalix.Suite.Admin
{
    public class OnSupportScriptEventAgrs: EventArgs
    {
        /// <summary>
        /// Carries no data; the sender is the support scripts element from the xml.
        /// </summary>
        public OnSupportScriptEventAgrs()
            :base()
        { }
    }
}
