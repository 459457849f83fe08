// Written for this build from its caller (OutputAttributeImplementation): CorpTaskAccessProfileCopy beside it under its own name.
namespace Caldalix.Suite.Admin.Security
{
	public class OutputAccessProfileCopy : CorpTaskAccessProfileCopy
	{
		public OutputAccessProfileCopy()
		{
			this.Name = "OutputAccessProfileCopy";
		}
	}
}
