/*
 * Declares a sign-in contract: write-only application, login, password and database values,
 * read-write preference and system-setting servers, four methods that authenticate or check a
 * password, and an AuthenticationSucceeded event.
 */
namespace Caldalix.Suite.Authentication
{
    using System;

    public interface IAuthenticator
	{
        event EventHandler AuthenticationSucceeded;
        
        string ApplicationName { set; }
        string LoginName { set; }
        string Password { set; }
        string Database { set; }
        
        IPreferenceServer PreferenceServer { get; set; }
        ISystemSettingServer SystemSettingServer { get; set; }
        
        void Authenticate();
		bool SilentAuthenticate();
        void AuthenticateFromRegistry();
        void ValidatePassword(string user, string pwd);
	}
}
