using System;

namespace Caldalix.Suite
{
	/// <summary>
	/// The system settings on the server (Caldalix.Suite.Data.SystemSettingServer); the
	/// Authenticator asks it whether sign-in information may be cached.
	/// </summary>
	public interface ISystemSettingServer
	{
		string Get(string item);
	}
}
