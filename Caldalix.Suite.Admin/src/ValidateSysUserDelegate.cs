namespace Caldalix.Suite.Admin
{
	/// <summary>
	/// Use for the F9 callback and for the login box.
	/// Pass in the password in encrypted format. The delegate will check whether the password is valid and belongs 
	/// to the admin user.
	/// </summary>
	public delegate bool ValidateSysUserDelegate(string password);
}
