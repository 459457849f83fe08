#region Using Directives
using System.Xml.Schema;
using NullableTypes;

using Caldalix.Suite;



#endregion Using directives
namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Create a change request and prepare it to be sent to the server.
    /// </summary>
    public interface IChangeRequestCreator
    {
        string Request { get; }
        /// <summary>
        /// Creates the change request and returns an integer status.
        /// </summary>
        int CreateChangeRequest();
        /// <summary>
        /// Says whether there is any change to send.
        /// </summary>
        bool NeedChange { get; }
    }
}
