using System;

namespace Caldalix.Suite
{
	/// <summary>
	/// A splash window shown while the application starts; the Authenticator closes it before
	/// it shows the login or settings dialog.
	/// </summary>
	public interface ISplashForm
	{
		void Close();
	}
}
