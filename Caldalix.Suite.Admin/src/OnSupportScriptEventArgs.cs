/*
 * Carries no data; ScriptImporter raises OnSupportScript with it, passing the support scripts
 * element as sender.
 */
using System;

namespace Caldalix.Suite.Admin
{
    public class OnSupportScriptEventArgs: EventArgs
    {
        public OnSupportScriptEventArgs()
            :base()
        { }
    }
}
