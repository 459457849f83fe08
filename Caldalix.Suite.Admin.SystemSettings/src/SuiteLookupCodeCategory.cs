namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Lookup code categories the system settings read by id (sent as lookupCodeCategory_id).
	/// </summary>
	internal enum SuiteLookupCodeCategory
	{
		Currency = 39
	}
}
