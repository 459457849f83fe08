using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Shared lookups for the data items.
	/// </summary>
	public class SuiteCommon
	{
		/// <summary>
		/// The name of the program (application) with that id; null when the id is null.
		/// </summary>
		public static string GetProgramName(NullableInt32 program_id)
		{
			if (program_id.IsNull)
				return null;
			return SuiteUtil.GetApplicationName(program_id.Value);
		}
	}
}
