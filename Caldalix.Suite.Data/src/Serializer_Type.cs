/*
 * Lists serializer formats; XML, with code 0, is the only one.
 */
namespace Caldalix.Suite.Data
{
	public enum Serializer_Type
	{
        Xml         = 0
	}
}
