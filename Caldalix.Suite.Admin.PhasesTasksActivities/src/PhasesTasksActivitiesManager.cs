/*
 * Runs the admin screen for phases and the tasks inside each phase. AddPages builds the docklet
 * and wires its events, and RefreshPhases loads the phase list. Each refresh calls an Init method
 * to fill the shared lists from DataFactory, then a Show method to push them into the page. The
 * task list reloads whenever the selected phase changes. A separate search query fills the
 * search-result lists, which drive the match counts and the bold rows. Edits open modal
 * DetailsForm dialogs whose save handlers write the item, reload, and reselect it by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.PhasesTasksActivities
{
  public class PhasesTasksActivitiesManager : SMModuleManager
  {
    /// <summary>
    /// Stays null until AddPages runs; RefreshPhases and RefreshTasks do nothing while it is null.
    /// </summary>
    private PhasesTasksActivitiesDocklet page = null;
    /// <summary>
    /// Full lists shown in the page, replaced on every Init call and also searched by the
    /// Select*ByName methods.
    /// </summary>
    private IList phases = null;
    /// <summary>
    /// Items that match the current search text; null when no search is active, which makes the
    /// match count 0 and leaves every row in the normal font.
    /// </summary>
    private IList phasesSearchResults = null;
    private IList tasks = null;
    private IList tasksSearchResults = null;

    public PhasesTasksActivitiesManager(PhasesTasksActivitiesModule module)
      : base(module)
    {
    }

    /// <summary>
    /// The handlers are attached before the first RefreshPhases, so any event the page raises while
    /// the initial list is shown reaches this manager.
    /// </summary>
    protected override void AddPages()
    {
      page = new PhasesTasksActivitiesDocklet();

      page.AddPhase += new EventHandler(page_AddPhase);
      page.AddTask += new EventHandler(page_AddTask);
      page.CustomizePhase += new EventHandler<ZenvitiaCustomizeItemEventArgs>(page_CustomizePhase);
      page.CustomizeTask += new EventHandler<ZenvitiaCustomizeItemEventArgs>(page_CustomizeTask);
      page.DeletePhase += new EventHandler<DeleteEventArgs>(page_DeletePhase);
      page.DeleteTask += new EventHandler<DeleteEventArgs>(page_DeleteTask);
      page.EditPhase += new EventHandler(page_EditPhase);
      page.EditTask += new EventHandler(page_EditTask);
      page.HotAddPhase += new EventHandler(page_HotAddPhase);
      page.HotAddTask += new EventHandler(page_HotAddTask);
      page.RefreshPhases += new EventHandler(page_RefreshPhases);
      page.RefreshTasks += new EventHandler(page_RefreshTasks);
      page.Search += new EventHandler(page_Search);
      page.SelectedPhaseChanged += new EventHandler(page_SelectedPhaseChanged);
      page.SelectedTaskChanged += new EventHandler(page_SelectedTaskChanged);

      RefreshPhases();

      mainDocklet.AddPage(page);
    }

    /// <summary>
    /// A null phase means "add": a blank phase is made from the template. With no name, the title
    /// reads "Phase" and the breadcrumb ends in "New phase". The dialog is modal and owned by the
    /// page's form, so it returns only after closing; SavePhase runs if the editor saves.
    /// </summary>
    DetailsForm EditPhase(Phase phase)
    {
      if (phase == null)
      {
        DataFactory factory = new DataFactory();
        phase = (Phase)factory.CreateItem(DataTemplates.Phase);
      }

      UIObject.GetInstance().BreadCrumbTrail = "Phases & Tasks » Phases » ";

      string text = null;

      if (phase.PhaseName.IsNull)
      {
        UIObject.GetInstance().BreadCrumbTrail += "New phase";
        text = "Phase";
      }
      else
      {
        UIObject.GetInstance().BreadCrumbTrail += phase.PhaseName.Value;
        text = phase.PhaseName.Value;
      }

      DetailsForm dlg = new DetailsForm();
      dlg.Text = text;

      PhaseEditor page = new PhaseEditor();
      page.Data = phase;
      page.OnSave += new EventHandler<SaveEventArgs>(SavePhase);
      dlg.AddTab(page);

      dlg.ShowDialog(this.page.ParentForm);
      return dlg;
    }

    /// <summary>
    /// A new task is created under the currently selected phase by copying that phase's Phase_ID
    /// before AcceptChanges. Titles and breadcrumb follow the same rules as EditPhase, with "Task"
    /// and "New task" as defaults.
    /// </summary>
    DetailsForm EditTask(Task task)
    {
      if (task == null)
      {
        DataFactory factory = new DataFactory();
        task = (Task)factory.CreateItem(DataTemplates.Task);
        task.Phase_ID = ((Phase)this.page.SelectedPhase).Phase_ID;
        task.AcceptChanges();
      }

      UIObject.GetInstance().BreadCrumbTrail = "Phases & Tasks » Tasks » ";

      string text = null;

      if (task.TaskName.IsNull)
      {
        UIObject.GetInstance().BreadCrumbTrail += "New task";
        text = "Task";
      }
      else
      {
        UIObject.GetInstance().BreadCrumbTrail += task.TaskName.Value;
        text = task.TaskName.Value;
      }

      DetailsForm dlg = new DetailsForm();
      dlg.Text = text;

      AdminEditor page = new TaskEditor();
      page.Data = task;
      page.OnSave += new EventHandler<SaveEventArgs>(SaveTask);
      dlg.AddTab(page);

      dlg.ShowDialog();
      return dlg;
    }

    /// <summary>
    /// Pre-fills the name from the hot-add box, so the dialog title and breadcrumb show that text
    /// instead of "New phase".
    /// </summary>
    void HotAddPhase()
    {
      DataFactory factory = new DataFactory();
      Phase phase = (Phase)factory.CreateItem(DataTemplates.Phase);
      phase.PhaseName = page.HotAddPhaseText;
      this.EditPhase(phase);
    }

    void HotAddTask()
    {
      DataFactory factory = new DataFactory();
      Task task = (Task)factory.CreateItem(DataTemplates.Task);
      task.TaskName = page.HotAddTaskText;
      task.Phase_ID = ((Phase)page.SelectedPhase).Phase_ID;
      task.AcceptChanges();
      this.EditTask(task);
    }

    /// <summary>
    /// The same args dictionary serves both queries. For search text "x", the first query gets
    /// {searchText=x}, and the second gets {searchText=x, searchPhasesOnly=T}. Without search text
    /// the first query has no arguments and the second is skipped, so phasesSearchResults stays
    /// null.
    /// </summary>
    void InitPhases()
    {
      phases = null;
      phasesSearchResults = null;

      DataFactory factory = new DataFactory();
      IDictionary<string, string> args = new Dictionary<string, string>();
      if (page.SearchTextIsSpecified)
        args.Add("searchText", page.SearchText);
      phases = factory.GetItems(DataTemplates.Phase, args, true);

      factory = new DataFactory();
      if (page.SearchTextIsSpecified)
      {
        args.Add("searchPhasesOnly", "T");
        phasesSearchResults = factory.GetItems(DataTemplates.Phase, args, true);
      }
    }

    /// <summary>
    /// Both lists are cleared first. They stay null when no phase is selected or the selected phase
    /// has no Phase_ID yet, and ShowTasks then shows an empty list.
    /// </summary>
    void InitTasks()
    {
      tasks = null;
      tasksSearchResults = null;

      Phase phase = (Phase)page.SelectedPhase;

      if ((phase == null) || (phase.Phase_ID.IsNull))
        return;

      DataFactory factory = new DataFactory();
      IDictionary<string, string> args = new Dictionary<string, string>();
      args.Add("phase_id", phase.Phase_ID.Value.ToString());
      tasks = factory.GetItems(DataTemplates.Task, args, true);

      factory = new DataFactory();
      args = new Dictionary<string, string>();
      // The search query gets a fresh dictionary holding both phase_id and searchText, so matches
      // are limited to the selected phase.
      if (page.SearchTextIsSpecified)
      {
        args.Add("phase_id", phase.Phase_ID.Value.ToString());
        args.Add("searchText", page.SearchText);
        tasksSearchResults = factory.GetItems(DataTemplates.Task, args, true);
      }
    }

    void page_AddPhase(object sender, EventArgs e)
    {
      this.EditPhase(null);
    }

    void page_AddTask(object sender, EventArgs e)
    {
      this.EditTask(null);
    }

    /// <summary>
    /// No is the default button. Any answer other than Yes sets e.Cancel and returns before
    /// anything is deleted.
    /// </summary>
    void page_DeletePhase(object sender, DeleteEventArgs e)
    {
      Phase phase = (Phase)page.SelectedPhase;

      DialogResult res = ZenvitiaMessageBox.ShowDialog(
        "Delete the phase “" + phase.ToString() + "”?",
        "Confirmation",
        MessageBoxButtons.YesNo,
        MessageBoxDefaultButton.Button2);
      if (res != DialogResult.Yes)
      {
        e.Cancel = true;
        return;
      }

      DataFactory factory = new DataFactory();
      factory.DeleteItem(DataTemplates.Phase, phase.Phase_ID.Value.ToString());

      RefreshPhases();
    }

    void page_DeleteTask(object sender, DeleteEventArgs e)
    {
      Task task = (Task)page.SelectedTask;

      DialogResult res = ZenvitiaMessageBox.ShowDialog(
        "Delete the task “" + task.ToString() + "”?",
        "Confirmation",
        MessageBoxButtons.YesNo,
        MessageBoxDefaultButton.Button2);
      if (res != DialogResult.Yes)
      {
        e.Cancel = true;
        return;
      }

      DataFactory factory = new DataFactory();
      factory.DeleteItem(DataTemplates.Task, task.Task_ID.Value.ToString());

      RefreshTasks();
    }

    /// <summary>
    /// Called per row. Row e.Index turns bold when its Phase_ID is found in phasesSearchResults,
    /// using a linear scan that stops at the first match.
    /// </summary>
    void page_CustomizePhase(object sender, ZenvitiaCustomizeItemEventArgs e)
    {
      Phase phase = (Phase)page.Phases[e.Index];

      if (!DataList.IsEmpty(phasesSearchResults))
      {
        foreach (Phase s in phasesSearchResults)
        {
          if (s.Phase_ID == phase.Phase_ID)
          {
            e.FontStyle = FontStyle.Bold;
            break;
          }
        }
      }
    }

    void page_CustomizeTask(object sender, ZenvitiaCustomizeItemEventArgs e)
    {
      Task task = (Task)page.Tasks[e.Index];

      if (!DataList.IsEmpty(tasksSearchResults))
      {
        foreach (Task s in tasksSearchResults)
        {
          if (s.Task_ID == task.Task_ID)
          {
            e.FontStyle = FontStyle.Bold;
            break;
          }
        }
      }
    }

    void page_EditPhase(object sender, EventArgs e)
    {
      EditPhase((Phase)page.SelectedPhase);
    }

    /// <summary>
    /// EditTask blocks until the modal dialog closes, so SelectedIndex is set on the closed form.
    /// </summary>
    void page_EditTask(object sender, EventArgs e)
    {
      DetailsForm dlg = EditTask((Task)page.SelectedTask);

      if (dlg != null)
        dlg.SelectedIndex = 0;
    }

    void page_HotAddPhase(object sender, EventArgs e)
    {
      HotAddPhase();
    }

    void page_HotAddTask(object sender, EventArgs e)
    {
      HotAddTask();
    }

    void page_RefreshPhases(object sender, EventArgs e)
    {
      RefreshPhases();
    }

    void page_RefreshTasks(object sender, EventArgs e)
    {
      RefreshTasks();
    }

    /// <summary>
    /// Only the phase list is reloaded here.
    /// </summary>
    void page_Search(object sender, EventArgs e)
    {
      RefreshPhases();
    }

    void page_SelectedPhaseChanged(object sender, EventArgs e)
    {
      RefreshTasks();
    }

    void page_SelectedTaskChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The busy scope covers both loading and display, and is disposed even if the load throws.
    /// </summary>
    void RefreshPhases()
    {
      using (TraceUtil.TraceMethod())
      {
        if (page != null)
        {
          using (page.SetUIBusy())
          {
            InitPhases();
            ShowPhases();
          }
        }
      }
    }

    void RefreshTasks()
    {
      using (TraceUtil.TraceMethod())
      {
        if (page != null)
        {
          using (page.SetUIBusy())
          {
            InitTasks();
            ShowTasks();
          }
        }
      }
    }

    /// <summary>
    /// After the write, the list is reloaded and the saved phase is found again by name, because
    /// the reload replaces the phase objects. SessionDataChanged is set only after the update call
    /// returns.
    /// </summary>
    void SavePhase(object sender, SaveEventArgs e)
    {
      object data = e.Data;

      DataFactory factory = new DataFactory();
      Phase phase = (Phase)data;
      factory.UpdateItem(DataTemplates.Phase, phase);

      RefreshPhases();
      SelectPhaseByPhaseName(phase.PhaseName.Value);
      SessionState.GetInstance().SessionDataChanged = true;
    }

    void SaveTask(object sender, SaveEventArgs e)
    {
      object data = e.Data;

      DataFactory factory = new DataFactory();
      Task task = (Task)data;
      factory.UpdateItem(DataTemplates.Task, task);

      // The tasks are refreshed and reselected only while the docklet exists; the session flag is
      // set either way.
      if (page != null)
      {
        RefreshTasks();
        SelectTaskByTaskName(task.TaskName.Value);
      }

      SessionState.GetInstance().SessionDataChanged = true;
    }

    /// <summary>
    /// The first phase with an equal name wins. If none matches, the selection stays where
    /// ShowPhases put it, on the first phase.
    /// </summary>
    void SelectPhaseByPhaseName(string phaseName)
    {
      foreach (Phase phase in phases)
      {
        if (phase.PhaseName.Value == phaseName)
        {
          page.SelectedPhase = phase;
          break;
        }
      }
    }

    /// <summary>
    /// Tasks with a null name are skipped before their names are compared.
    /// </summary>
    void SelectTaskByTaskName(string taskName)
    {
      foreach (Task task in tasks)
      {
        if ((!task.TaskName.IsNull) && (task.TaskName.Value == taskName))
        {
          page.SelectedTask = task;
          break;
        }
      }
    }

    /// <summary>
    /// Clears the list, then sets the match count, which is 0 when there are no search results. It
    /// then binds the list and selects its first item; an empty or null list sets the selection to
    /// null.
    /// </summary>
    void ShowPhases()
    {
      page.Phases.Clear();

      page.PhasesMatchCount = DataList.IsEmpty(phasesSearchResults) ? 0 : phasesSearchResults.Count;

      if (!DataList.IsEmpty(phases))
      {
        page.Phases = phases;
        page.SelectedPhase = phases[0];
      }
      else
      {
        page.SelectedPhase = null;
      }
    }

    void ShowTasks()
    {
      page.Tasks.Clear();

      page.TasksMatchCount = DataList.IsEmpty(tasksSearchResults) ? 0 : tasksSearchResults.Count;

      if (!DataList.IsEmpty(tasks))
      {
        page.Tasks = tasks;
        page.SelectedTask = tasks[0];
      }
      else
      {
        page.SelectedTask = null;
      }
    }

    /// <summary>
    /// Both templates are fetched once, by the static constructor, the first time DataTemplates is
    /// used.
    /// </summary>
    static class DataTemplates
    {
      public static readonly DataTemplate Phase;
      public static readonly DataTemplate Task;

      static DataTemplates()
      {
        Phase = AdminTemplates.GetPhaseTemplate();
        Task = AdminTemplates.GetTaskTemplate();
      }
    }
  }
}
