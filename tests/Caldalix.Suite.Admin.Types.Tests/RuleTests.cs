/*
 * Checks two refusals of the Types screens, a copy with an empty new name and a summary of a code
 * that was never saved, each answered through a message box whose text is kept.
 */
using System.Collections.Generic;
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
		public void ACopyWithoutANewCodeNameIsRefusedOnOk()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				int types = screen.MatterTypes.Data.Count;
				List<string> said = new List<string>();
				bool stayed = false;
				using (TypesScreen.Answer(DialogResult.OK, said))
				using (TypesScreen.On<MatterTypeCopyDialog>(delegate(MatterTypeCopyDialog d)
				{
					TypesScreen.FillCopy(d, "");
					// Visible is read after OK, so true means the dialog refused to close;
					// CancelButton2 then closes it.
					stayed = d.Visible;
					TypesScreen.Field<Button>(d, "CancelButton2").PerformClick();
				}))
					TypesScreen.Press(screen.MatterTypes, "Litigation", "CopyButton");
				Assert.True(stayed);
				Assert.Contains("Please select a new code name for the entity being copied.", said[0]);
				// The stored count under category id 38 must equal the list's count from before
				// the copy.
				Assert.Equal(types, TypesScreen.Stored(AdminTemplates.GetLookupCodeTemplate(), "lookupCodeCategory_id", "38").Count);
			}
		}

		[Fact]
		public void TheSummaryOfAnUnsavedTypeIsRefused()
		{
			using (TypesScreen screen = new TypesScreen())
			{
				List<string> said = new List<string>();
				DataItemEventArgs args = new DataItemEventArgs(new DataFactory().CreateItem(AdminTemplates.GetLookupCodeTemplate()));
				// The summary event is raised directly with a fresh, unsaved code, because no such
				// row exists to press.
				using (TypesScreen.Answer(DialogResult.OK, said))
					TypesScreen.Call(screen.MatterTypes, "RaiseOnSummary", args);
				Assert.Contains("Summary not available.  Please save the record.", said[0]);
			}
		}
	}
}
