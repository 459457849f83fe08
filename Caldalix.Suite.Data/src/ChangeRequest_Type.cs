/*
 * Names the two change request operations: update is 0 and delete is 1.
 */
namespace Caldalix.Suite.Data
{
	public enum ChangeRequest_Type
	{
        Update       = 0,
        Delete       = 1,
        }
}
