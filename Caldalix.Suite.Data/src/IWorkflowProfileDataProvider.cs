using Caldalix;
namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Provides a mechanism to get a list of workflow profiles
    /// </summary>
    public interface IWorkflowProfileDataProvider
    {
        /// <summary>
        /// Returns an extended binding list of workflow profiles.
        /// </summary>
        IExtBindingList GetWorkflowProfiles();
    }
}
