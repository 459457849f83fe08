namespace Caldalix.Suite.Admin.TemplateImport
{
	/// <summary>
	/// Program ids as SuiteUtil.IsProgramInstalled takes them: 1 is eCounsel, 2 is Secretariat
	/// (the same ids a template's Program_id carries).
	/// </summary>
	public static class Program
	{
		public const int ECounsel = 1;

		public const int Secretariat = 2;
	}
}
