using NullableTypes;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Encapsulates an access level for a group.
    /// </summary>
    public interface IGroupAccessLevel
    {
        /// <summary>
        /// The access level is held as a nullable string.
        /// </summary>
        NullableString AccessLevel { get; set; }
    }
}
