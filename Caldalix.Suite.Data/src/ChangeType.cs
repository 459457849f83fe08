/*
 * Two change kinds, with create as 0 and update as 1.
 */
namespace Caldalix.Suite.Data
{
	public enum ChangeType
	{
        Create	= 0,
        Update	= 1,
	}
}
