/*
 * Event sink whose Notify ignores every event unless a subclass overrides it.
 */
namespace Caldalix.Suite.Admin
{
    public class SMItemManager : IEventSink
    {
        public SMItemManager()
        {
        }

        #region IEventSink Members

        public virtual void Notify(object eventObj, object eventData)
        {
        }

        #endregion
    }
}
