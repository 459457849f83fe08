// Written for this build from its callers (OutputAttributeImplementation): WidgetAccessProfileBrowser beside it, captioned
// for output access profiles.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Lists the output access profiles of one security attribute.
	/// </summary>
	public class OutputAccessProfileBrowser : WidgetAccessProfileBrowser
	{
		public OutputAccessProfileBrowser()
		{
			mainCaption = "Output Access Profiles";
			this.HeaderLabel.Text = "Output Access Profiles";
			this.Name = "OutputAccessProfileBrowser";
		}
	}
}
