namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// The suite's program (product) ids, as SuiteUtil.IsProgramInstalled takes them: 1 is the
	/// matter program (matter numbers, logical groups, phases and tasks), 2 the entity program.
	/// </summary>
	internal static class SuiteProgram
	{
		public const int EthicsCommittee = 1;
		public const int SecretariatExpress = 2;
	}
}
