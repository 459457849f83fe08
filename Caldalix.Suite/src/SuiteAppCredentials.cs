using System;
using Caldalix;

namespace Caldalix.Suite
{
	/// <summary>
	/// The credentials of a suite session: the Authenticator's default credentials type, made by
	/// AppCredentialsFactory at sign-in.
	/// </summary>
	public class SuiteAppCredentials : AppCredentials
	{
		public SuiteAppCredentials()
		{
		}
	}
}
