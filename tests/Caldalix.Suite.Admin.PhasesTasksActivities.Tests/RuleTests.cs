/*
 * Checks that the Phases & Tasks editor refuses a new phase saved with an empty code. The editor
 * stays open showing its validation status, closing it raises one message box, and neither the
 * page's phase list nor the stored phases change.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.PhasesTasksActivities.Tests
{
	/// <summary>The rules the module's jobs rest on.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			PhasesTasksScreen.SignIn(server);
		}

		[Fact]
		public void PhaseWithoutItsCodeIsRefusedWithTheEditorsMessageAndNotStored()
		{
			List<string> asked = new List<string>();
			string status = null;
			bool stillOpen = false;
			using (PhasesTasksScreen screen = new PhasesTasksScreen())
			{
				// Play answers every message box with No and keeps its text in asked, while the
				// step types an empty code and reads the status before cancelling.
				using (PhasesTasksScreen.Play(delegate(DetailsForm form)
				{
					PhasesTasksScreen.TypeAndSave(form, "phaseNameText", "Settlement", "");
					status = PhasesTasksScreen.Find<Label>(form, "StatusLabel").Text;
					stillOpen = form.Visible && form.DialogResult == DialogResult.None;
					// The user gives up: closing asks about the unsaved changes (answered No) once this step is done.
					form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = DialogResult.Cancel; });
					return true;
				}, DialogResult.No, asked))
					screen.Verb("phasesList", PhasesTasksScreen.AddNew);

				Assert.Equal("Validation failed!", status);
				Assert.True(stillOpen);
				Assert.Single(asked);
				// The list still holds only the two phases it started with.
				Assert.Equal(new string[] { "L100 - Investigation", "L400 - Trial" }, PhasesTasksScreen.Names(screen.Page.Phases));
				Assert.Equal(2, PhasesTasksScreen.Stored(AdminTemplates.GetPhaseTemplate(), null, null).Count);
			}
		}
	}
}
