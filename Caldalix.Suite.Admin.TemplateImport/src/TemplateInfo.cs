/*
 * Carries one template's fields as parsed from the web server listing by BuildTemplatesList.
 */
namespace Caldalix.Suite.Admin.TemplateImport
{
	public struct TemplateInfo
	{
		public string name;

		public string templateName;

		public string type;

		public string subtype;

		public string outputname;

		public string description;

		public string sourceFileName;

		public string outputFormFileName;
	}
}
