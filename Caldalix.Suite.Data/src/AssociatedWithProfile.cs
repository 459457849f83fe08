/*
 * Three-state flag for profile association, where yes, not no, is 0.
 */
namespace Caldalix.Suite.Data
{
	public enum AssociatedWithProfile
	{
        yes         = 0,
        no          = 1,
        unknown     = 2
	}
}
