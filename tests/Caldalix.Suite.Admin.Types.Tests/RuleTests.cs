using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.Types.Tests
{
	/// <summary>The rules the Types jobs rest on: what the screens refuse before the server is asked.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			TypesScreen.SignIn(server);
		}

		[Fact]
		public void ACopyWithoutANewCodeNameIsRefused()
		{
			List<string> said = new List<string>();
			using (MatterTypeCopyDialog dialog = new MatterTypeCopyDialog())
			using (TypesScreen.Answer(DialogResult.OK, said))
			{
				CancelEventArgs check = new CancelEventArgs();
				TypesScreen.Call(dialog, "DatabaseAccessProfileCopy_Validating", dialog, check);
				Assert.True(check.Cancel);
			}
			Assert.Contains("Please select a new code name for the entity being copied.", said[0]);
		}

		[Fact]
		public void TheSummaryOfAnUnsavedTypeIsRefused()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				List<string> said = new List<string>();
				DataItemEventArgs args = new DataItemEventArgs(new DataFactory().CreateItem(AdminTemplates.GetLookupCodeTemplate()));
				using (TypesScreen.Answer(DialogResult.OK, said))
					TypesScreen.Call(screen.MatterTypes, "RaiseOnSummary", args);
				Assert.Contains("Summary not available.  Please save the record.", said[0]);
			}
		}
	}
}
