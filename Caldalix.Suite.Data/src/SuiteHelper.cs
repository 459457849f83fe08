namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Base of the suite's helper classes (see SuiteDataHelper).
	/// </summary>
	public class SuiteHelper
	{
		public SuiteHelper()
		{
		}
	}
}
