/*
 * Runs the Phases & Tasks page through its jobs: listing phases with their tasks, adding, editing
 * and deleting phases and tasks, and searching. Each test opens a PhasesTasksScreen, drives list
 * verbs or typed boxes, plays the details forms and confirmation boxes through
 * PhasesTasksScreen.Play, and checks the page lists, match counts, labels, status line and the
 * rows stored through the admin templates. The shared asked list collects the confirmation texts,
 * so its count and order show which steps asked the user.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.PhasesTasksActivities.Tests
{
	/// <summary>
	/// The jobs of the Phases &amp; Tasks module, through its own classes as PhasesTasksActivitiesModule and
	/// PhasesTasksActivitiesManager join them, against the server stand-in (stubs/server).
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		public JobTests(ServerFixture server)
		{
			// xUnit builds a new instance for every test, so the sign-in runs again before each
			// one.
			PhasesTasksScreen.SignIn(server);
		}

		[Fact]
		public void PhasesAndTasksButtonOpensThePageListingPhasesAndTheirTasks()
		{
			using (PhasesTasksScreen screen = new PhasesTasksScreen())
			{
				Assert.True(screen.Module.IsAvailable);
				Assert.Equal("Phases & Tasks Administration", ((ISMToolBarObject)screen.Module).Description);
				Assert.Equal(new string[] { "L100 - Investigation", "L400 - Trial" }, PhasesTasksScreen.Names(screen.Page.Phases));
				// The first phase is selected when the page opens, and its tasks are what the task
				// list shows.
				Assert.Equal("L100 - Investigation", screen.Page.SelectedPhase.ToString());
				Assert.Equal(new string[] { "L110 - Fact finding", "L120 - Witness interviews" }, PhasesTasksScreen.Names(screen.Page.Tasks));

				screen.SelectPhase("L400 - Trial");
				// Selecting another phase replaces the task list with that phase's tasks.
				Assert.Equal(new string[] { "L410 - Jury selection" }, PhasesTasksScreen.Names(screen.Page.Tasks));
			}
		}

		[Fact]
		public void PhaseIsAddedEditedAndDeletedAfterAsking()
		{
			List<string> asked = new List<string>();
			using (PhasesTasksScreen screen = new PhasesTasksScreen())
			{
				using (PhasesTasksScreen.Play(delegate(DetailsForm form)
				{
					// The form's name and code are filled and saved; the page lists the phase as
					// code, " - ", then name.
					PhasesTasksScreen.TypeAndSave(form, "phaseNameText", "Appeal", "L500");
					return true;
				}, DialogResult.Yes, asked))
					screen.Verb("phasesList", PhasesTasksScreen.AddNew);
				Assert.Equal("L500 - Appeal", screen.Page.SelectedPhase.ToString());

				using (PhasesTasksScreen.Play(delegate(DetailsForm form)
				{
					PhasesTasksScreen.TypeAndSave(form, "phaseNameText", "Appeals", "L500");
					return true;
				}, DialogResult.Yes, asked))
					screen.Verb("phasesList", PhasesTasksScreen.Edit);
				Assert.Contains("L500 - Appeals", PhasesTasksScreen.Names(screen.Page.Phases));
				// Reading back through the phase template shows that the edit reached the stored
				// data.
				Assert.Contains("L500 - Appeals", PhasesTasksScreen.Names(PhasesTasksScreen.Stored(AdminTemplates.GetPhaseTemplate(), null, null)));

				screen.SelectPhase("L500 - Appeals");
				using (PhasesTasksScreen.Play(null, DialogResult.No, asked))
					screen.Verb("phasesList", PhasesTasksScreen.Delete);
				Assert.Contains("L500 - Appeals", PhasesTasksScreen.Names(screen.Page.Phases));
				using (PhasesTasksScreen.Play(null, DialogResult.Yes, asked))
					screen.Verb("phasesList", PhasesTasksScreen.Delete);

				// Only the two delete questions were recorded, No first and Yes second, so adding
				// and editing asked nothing.
				Assert.Equal(2, asked.Count);
				Assert.Contains("Delete the phase “L500 - Appeals”?", asked[1]);
				Assert.Equal("The phase was deleted.", screen.Status);
				Assert.DoesNotContain("L500 - Appeals", PhasesTasksScreen.Names(screen.Page.Phases));
				Assert.DoesNotContain("L500 - Appeals", PhasesTasksScreen.Names(PhasesTasksScreen.Stored(AdminTemplates.GetPhaseTemplate(), null, null)));
			}
		}

		[Fact]
		public void TaskIsAddedUnderItsPhaseEditedAndDeletedAfterAsking()
		{
			List<string> asked = new List<string>();
			using (PhasesTasksScreen screen = new PhasesTasksScreen())
			{
				screen.SelectPhase("L400 - Trial");
				// Quick add: the typed name comes into the editor, the code is typed there.
				using (PhasesTasksScreen.Play(delegate(DetailsForm form)
				{
					// The name typed in the quick add box arrives already filled in the task
					// editor.
					Assert.Equal("Closing arguments", PhasesTasksScreen.Find<TextBox>(form, "taskNameText").Text);
					PhasesTasksScreen.TypeAndSave(form, "taskNameText", "Closing arguments", "L450");
					return true;
				}, DialogResult.Yes, asked))
					screen.Accept("tasksNewText", "Closing arguments");
				Assert.Equal("L450 - Closing arguments", screen.Page.SelectedTask.ToString());
				// The task is stored under the selected phase, read back by phase_id "2".
				Assert.Contains("L450 - Closing arguments", PhasesTasksScreen.Names(PhasesTasksScreen.Stored(AdminTemplates.GetTaskTemplate(), "phase_id", "2")));

				using (PhasesTasksScreen.Play(delegate(DetailsForm form)
				{
					PhasesTasksScreen.TypeAndSave(form, "taskNameText", "Closing", "L450");
					return true;
				}, DialogResult.Yes, asked))
					screen.Verb("tasksList", PhasesTasksScreen.Edit);
				Assert.Equal(new string[] { "L410 - Jury selection", "L450 - Closing" }, PhasesTasksScreen.Names(screen.Page.Tasks));

				screen.SelectTask("L450 - Closing");
				using (PhasesTasksScreen.Play(null, DialogResult.Yes, asked))
					screen.Verb("tasksList", PhasesTasksScreen.Delete);
				// The delete question is the first entry, so the add and edit before it asked
				// nothing.
				Assert.Contains("Delete the task “L450 - Closing”?", asked[0]);
				Assert.Equal("The task was deleted.", screen.Status);
				Assert.Equal(new string[] { "L410 - Jury selection" }, PhasesTasksScreen.Names(screen.Page.Tasks));
			}
		}

		[Fact]
		public void SearchListsPhasesFoundByNameOrThroughTheirTasksAndCountsTheMatches()
		{
			using (PhasesTasksScreen screen = new PhasesTasksScreen())
			{
				screen.Accept("searchText", "jury");

				// Trial is found through its task "Jury selection" only: listed, but no phase match.
				Assert.Equal(new string[] { "L400 - Trial" }, PhasesTasksScreen.Names(screen.Page.Phases));
				// Trial matches only through its task, so it is listed with a phase match count of
				// 0 and a task count of 1.
				Assert.Equal(0, screen.Page.PhasesMatchCount);
				Assert.Equal(1, screen.Page.TasksMatchCount);
				Assert.Equal("Filter applied", screen.Status);
				Assert.Equal("&Phases (no matches):", PhasesTasksScreen.Find<Control>(screen.Page, "phasesLabel").Text);
				Assert.Equal("&Tasks (1 match):", PhasesTasksScreen.Find<Control>(screen.Page, "tasksLabel").Text);

				// A second search replaces the first: Investigation now matches by its own name
				// and no task matches.
				screen.Accept("searchText", "investig");
				Assert.Equal(new string[] { "L100 - Investigation" }, PhasesTasksScreen.Names(screen.Page.Phases));
				Assert.Equal(1, screen.Page.PhasesMatchCount);
				Assert.Equal(0, screen.Page.TasksMatchCount);
			}
		}
	}
}
