using NullableTypes;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// A list of user shared group object.
    /// </summary>
    public interface IUserAccessLevel
    {
        NullableInt32 User_id { get; }
        NullableInt32 Attribute_id { get; }
        NullableString InheritedAccessLevel { get; }
        NullableString OverrideAccessLevel { get; set; }
        /// <summary>
        /// Exposes inherited, override and cumulative access levels side by side.
        /// </summary>
        NullableString CumulativeAccessLevel { get; }
        NullableString InheritedAccessLevelExplanation { get; }
    }
}
