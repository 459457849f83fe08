using NullableTypes;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Provide access to the account and it's respective security attribute or permission
    /// to access a suite file.
    /// </summary>
    public interface IAccountSecurityAttribute
    {
        NullableInt32 SecurityAttribute_Account_id { get ; set ; }
        NullableInt32 Account_id { get ; }
        NullableString AccountDescription { get ; }
        NullableInt32 SecurityAttribute_id { get ; }
        NullableString AccessLevel { get ; set ; }
        SecurityAttribute SecurityAttribute { get ; }
        /// <summary>
        /// Profile is typed as the base DataItem, so callers cast it to the concrete profile type.
        /// </summary>
        DataItem Profile { get ; set ; }
        /// <summary>
        /// Reports whether the account has a profile association, with unknown as a third state.
        /// </summary>
        AssociatedWithProfile HasProfileAssociation { get; set; }
    }
}
