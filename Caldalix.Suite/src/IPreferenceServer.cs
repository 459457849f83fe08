using System;

namespace Caldalix.Suite
{
	/// <summary>
	/// The user's preferences on the server (Caldalix.Suite.Data.PreferenceServer); the
	/// Authenticator holds one.
	/// </summary>
	public interface IPreferenceServer
	{
	}
}
