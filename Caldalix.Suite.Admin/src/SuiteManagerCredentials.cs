/*
 * Subclass of AppCredentials that adds nothing beyond a parameterless constructor.
 */
namespace Caldalix.Suite.Admin
{
    public class SuiteManagerCredentials:AppCredentials
    {
        public SuiteManagerCredentials()
        {
        }
    }
}
