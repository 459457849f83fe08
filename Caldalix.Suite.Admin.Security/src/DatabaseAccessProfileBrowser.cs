// Written for this build from its callers (DatabaseAttributeImplementation): WidgetAccessProfileBrowser beside it, captioned
// for database access profiles.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Lists the database access profiles of one security attribute.
	/// </summary>
	public class DatabaseAccessProfileBrowser : WidgetAccessProfileBrowser
	{
		public DatabaseAccessProfileBrowser()
		{
			mainCaption = "Database Access Profiles";
			this.HeaderLabel.Text = "Database Access Profiles";
			this.Name = "DatabaseAccessProfileBrowser";
		}
	}
}
