/*
 * Hook that receives a server logic executor so it can adjust it.
 */
using Caldalix.Net;

namespace Caldalix.Suite.Data
{
    public interface IUpdateRequestCustomizer
    {
        void CustomizeExecutor(IServerLogicExecutor executor);
    }
}
