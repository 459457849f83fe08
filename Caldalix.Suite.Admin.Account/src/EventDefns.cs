/*
 * Declares a class with no members and an empty constructor.
 */
namespace Caldalix.Suite.Admin.Account
{
	public class EventDefns
	{
		public EventDefns()
		{
		}
	}
}
