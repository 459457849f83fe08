#region Using Directives


using Caldalix;
using Caldalix.Suite;
using System.Windows.Forms;

#endregion Using Directives
namespace Caldalix.Suite.Data
{
    /// <summary>
    /// A group of related object attributes in an AspectInterface, which are grouped together to form a tab-like control or section.
    /// </summary>
    public interface IAttributeGroup : IEventSink 
    {
        string GroupName { get; }
        void InitAttributes();
        void ShowAttributes( System.Windows.Forms.Control home );
        /// <summary>
        /// Returns whether the attributes were saved.
        /// </summary>
        bool SaveAttributes();
        /// <summary>
        /// Says whether the group may be unloaded now.
        /// </summary>
        bool CanUnload { get; }
    }
}
