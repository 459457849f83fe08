// Written for this build from its caller (WidgetAttributeImplementation): CorpTaskAccessProfileCopy beside it under its own name.
namespace Caldalix.Suite.Admin.Security
{
	public class WidgetAccessProfileCopy : CorpTaskAccessProfileCopy
	{
		public WidgetAccessProfileCopy()
		{
			this.Name = "WidgetAccessProfileCopy";
		}
	}
}
