/*
 * Registers the "Phases & Tasks" admin module and launches it by creating a
 * PhasesTasksActivitiesManager in the given dock site. The module is offered only when the base
 * check passes and the Activities program is installed. The toolbar interface members forward to
 * the base implementations.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.PhasesTasksActivities
{
  public class PhasesTasksActivitiesModule : BaseAdminModule, ISMToolBarObject
  {
    public PhasesTasksActivitiesModule()
      : base()
    {
      caption = "Phases & Tasks";
      category = " ";
      displayOrder = 700;
      visibilityAttribute = "Phases & Tasks Administration";
    }

    /// <summary>
    /// Both conditions must hold; the base check runs first.
    /// </summary>
    public override bool IsAvailable
    {
      get
      {
        if (!base.IsAvailable)
          return false;

        if (!SuiteUtil.IsProgramInstalled(ProgramID.Activities))
          return false;

        return true;
      }
    }

    public Icon Icon
    {
      // Each read builds a new Icon from the embedded resource stream.
      get { return new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.PhasesTasksActivities.icon.ico")); }
    }

    public string Description
    {
      get { return "Phases & Tasks Administration"; }
    }

    protected override bool InternalLaunch(Control dockSite)
    {
      PhasesTasksActivitiesManager mgr = new PhasesTasksActivitiesManager(this);
      mgr.InitializeUI(dockSite, this.Icon);

      return true;
    }

    bool ISMToolBarObject.Launch(Control sender)
    {
      return base.Launch(sender);
    }

    string ISMToolBarObject.ModuleName
    {
      get { return base.ModuleName; }
    }
  }
}
