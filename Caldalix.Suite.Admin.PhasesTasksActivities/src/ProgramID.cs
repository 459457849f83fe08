namespace Caldalix.Suite.Admin.PhasesTasksActivities
{
  /// <summary>
  /// The suite's program (product) ids, as SuiteUtil.IsProgramInstalled takes them; phases, tasks and
  /// activities belong to program 1 (the one BaseAdminModule checks for "Phases & Tasks Administration").
  /// </summary>
  internal static class ProgramID
  {
    public const int Activities = 1;
  }
}
