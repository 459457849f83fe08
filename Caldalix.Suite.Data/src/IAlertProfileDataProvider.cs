using Caldalix;
namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Provides a mechanism to get a list of alert profiles
    /// </summary>
    public interface IAlertProfileDataProvider
    {
        /// <summary>
        /// Returns an extended binding list of alert profiles.
        /// </summary>
        IExtBindingList GetAlertProfiles();
    }
}
