/*
 * Lists value kinds, from string to multi-select, each pinned to a fixed integer code.
 */
namespace Caldalix.Suite.Data
{
	public enum AdhocType
	{
		Unknown		    = 0,
		String          = 1,
		Number          = 2,
        Comment         = 3,
        Date            = 4,
        Bool            = 5,
        StringLookup    = 6,
        MultiSelect     = 7
	}
}
