/*
 * Carries two public foreign-key name strings, both filled by its constructor.
 */
namespace Caldalix.Suite.Data
{
	public class RelationshipInfo
	{
		public string ForeignKeyToMaster;
		public string ForeignKeyInMaster;

		public RelationshipInfo(string fkToMaster, string fkInMaster)
		{
			ForeignKeyToMaster = fkToMaster;
			ForeignKeyInMaster = fkInMaster;
		}
	}
}
