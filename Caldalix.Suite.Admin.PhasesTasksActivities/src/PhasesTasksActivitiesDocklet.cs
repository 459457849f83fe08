#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using Caldalix;
using Caldalix.UI;
using System.Diagnostics;
using System.Windows.Forms;

#endregion

namespace Caldalix.Suite.Admin.PhasesTasksActivities
{
	/// <summary>
	/// Provides an interface for managing phases, tasks and activities.
	/// </summary>
	public class PhasesTasksActivitiesDocklet : 
											Caldalix.Suite.Admin.AdminPage
	{
		#region Constructors
	
		/// <summary>
		/// Initializes a new instance of the <see cref="PhasesTasksActivitiesDocklet"/> class.
		/// </summary>
		public PhasesTasksActivitiesDocklet():base()
		{
			// The controls must exist before anything else touches them.
			InitializeComponent();

			// Package main caption for parents.
			this.mainCaption = "Phases, Tasks & Activities";
		}
	
		#endregion Constructors


		#region Events

		/// <summary>
		/// Backing fields for the explicit event accessors. Each stays null until something
		/// subscribes, which is why every raiser checks for null first.
		/// </summary>
		private EventHandler m_eventAddPhase;
		private EventHandler m_eventAddTask;
		private EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> m_eventCustomizePhase;
		private EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> m_eventCustomizeTask;
		private EventHandler<DeleteEventArgs> m_eventDeletePhase;
		private EventHandler<DeleteEventArgs> m_eventDeleteTask;
		private EventHandler m_eventEditPhase;
		private EventHandler m_eventEditTask;
		private EventHandler m_eventHotAddPhase;
		private EventHandler m_eventHotAddTask;
		private EventHandler m_eventRefreshPhases;
		private EventHandler m_eventRefreshTasks;
		private EventHandler m_eventSearch;
		private EventHandler m_eventSelectedPhaseChanged;
		private EventHandler m_eventSelectedTaskChanged;

		/// <summary>
		/// Event raised when the add new phase button is clicked.
		/// </summary>
		public event EventHandler AddPhase
		{
			add { m_eventAddPhase += value; }
			remove { m_eventAddPhase -= value; }
		}

		/// <summary>
		/// Event raised when the add new task button is clicked.
		/// </summary>
		public event EventHandler AddTask
		{
			add { m_eventAddTask += value; }
			remove { m_eventAddTask -= value; }
		}

		/// <summary>
		/// Event raised when a phase list item is customized.
		/// </summary>
		public event EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> CustomizePhase
		{
			add { m_eventCustomizePhase += value; }
			remove { m_eventCustomizePhase -= value; }
		}

		/// <summary>
		/// Event raised when a task list item is customized.
		/// </summary>
		public event EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs> CustomizeTask
		{
			add { m_eventCustomizeTask += value; }
			remove { m_eventCustomizeTask -= value; }
		}

		/// <summary>
		/// Event raised when the delete phase button is clicked.
		/// </summary>
		public event EventHandler<DeleteEventArgs> DeletePhase
		{
			add { m_eventDeletePhase += value; }
			remove { m_eventDeletePhase -= value; }
		}

		/// <summary>
		/// Event raised when the delete task button is clicked.
		/// </summary>
		public event EventHandler<DeleteEventArgs> DeleteTask
		{
			add { m_eventDeleteTask += value; }
			remove { m_eventDeleteTask -= value; }
		}
		
		/// <summary>
		/// Event raised when the edit phase button is clicked.
		/// </summary>
		public event EventHandler EditPhase
		{
			add { m_eventEditPhase += value; }
			remove { m_eventEditPhase -= value; }
		}

		/// <summary>
		/// Event raised when the edit task button is clicked.
		/// </summary>
		public event EventHandler EditTask
		{
			add { m_eventEditTask += value; }
			remove { m_eventEditTask -= value; }
		}

		/// <summary>
		/// Event raised when Enter is pressed on the hot add phase text box.
		/// </summary>
		public event EventHandler HotAddPhase
		{
			add { m_eventHotAddPhase += value; }
			remove { m_eventHotAddPhase -= value; }
		}

		/// <summary>
		/// Event raised when Enter is pressed on the hot add task text box.
		/// </summary>
		public event EventHandler HotAddTask
		{
			add { m_eventHotAddTask += value; }
			remove { m_eventHotAddTask -= value; }
		}

		/// <summary>
		/// Event raised when the phases list is refreshed.
		/// </summary>
		public event EventHandler RefreshPhases
		{
			add { m_eventRefreshPhases += value; }
			remove { m_eventRefreshPhases -= value; }
		}

		/// <summary>
		/// Event raised when the task list is refreshed.
		/// </summary>
		public event EventHandler RefreshTasks
		{
			add { m_eventRefreshTasks += value; }
			remove { m_eventRefreshTasks -= value; }
		}
		
		/// <summary>
		/// Event raised when the user presses Enter in the search text box.
		/// </summary>
		public event EventHandler Search
		{
			add { m_eventSearch += value; }
			remove { m_eventSearch -= value; }
		}

		/// <summary>
		/// Event raised when the selected phase changes.
		/// </summary>
		public event EventHandler SelectedPhaseChanged
		{
			add { m_eventSelectedPhaseChanged += value; }
			remove { m_eventSelectedPhaseChanged -= value; }
		}

		/// <summary>
		/// Event raised when the selected task changes.
		/// </summary>
		public event EventHandler SelectedTaskChanged
		{
			add { m_eventSelectedTaskChanged += value; }
			remove { m_eventSelectedTaskChanged -= value; }
		}

		#endregion Events


		#region Properties

		/// <summary>
		/// Gets or sets the items in the Phases list.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IList Phases
		{
			get
			{
				// Returns the live item collection, so changes made through it show in the list at
				// once.
				return phasesList.Items;
			}
			set
			{
				phasesList.Items.Clear();
				// Clear runs first, so a null value empties the list before ArrayList.Adapter
				// throws ArgumentNullException. Otherwise the items are copied into an array, and
				// later changes to the caller's list do not reach the list box.
				phasesList.Items.AddRange(ArrayList.Adapter(value).ToArray());
			}
		}

		private int phasesMatchCount = 0;
		/// <summary>
		/// Gets or sets the number of phases that match the current criteria.
		/// </summary>
		/// <remarks>
		/// <para>This property is meant for informational display only.</para>
		/// </remarks>
		/// <exception cref="System.ArgumentOutOfRangeException">The value assigned is &lt; 0.</exception>
		public int PhasesMatchCount
		{
			get { return phasesMatchCount; }
			set
			{
				// Negative counts are rejected before anything is stored, so the label never shows
				// one. On success the labels are rebuilt at once.
				Exceptions.ThrowIfOutOfRange(value, 0, int.MaxValue);
				phasesMatchCount = value;
				RefreshMatchCounts();
			}
		}
		
		/// <summary>
		/// Gets or sets the items in the Tasks list.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IList Tasks
		{
			get
			{
				return tasksList.Items;
			}
			set
			{
				tasksList.Items.Clear();
				tasksList.Items.AddRange(ArrayList.Adapter(value).ToArray());
			}
		}

		private int tasksMatchCount = 0;
		/// <summary>
		/// Gets or sets the number of tasks that match the current criteria.
		/// </summary>
		/// <remarks>
		/// <para>This property is meant for informational display only.</para>
		/// </remarks>
		/// <exception cref="System.ArgumentOutOfRangeException">The value assigned is &lt; 0.</exception>
		public int TasksMatchCount
		{
			get { return tasksMatchCount; }
			set
			{
				// Same rule as PhasesMatchCount: no negatives, and the labels are rebuilt right
				// away.
				Exceptions.ThrowIfOutOfRange(value, 0, int.MaxValue);
				tasksMatchCount = value;
				RefreshMatchCounts();
			}
		}

		/// <summary>
		/// Gets the text in the hot add phase text box.
		/// </summary>
		public string HotAddPhaseText
		{
			get { return phasesNewText.Text; }
		}

		/// <summary>
		/// Gets the text in the hot add task text box.
		/// </summary>
		public string HotAddTaskText
		{
			get { return tasksNewText.Text; }
		}

		/// <summary>
		/// Gets the text search string.
		/// </summary>
		public string SearchText
		{
			get
			{
				return searchText.Text;
			}
		}

		/// <summary>
		/// Gets whether a search string is specified.
		/// </summary>
		public bool SearchTextIsSpecified
		{
			// Return false, if we have a null (unspecified) search text.
			get { return (ZenvitiaUtil.EmptyStringToNull(searchText.Text) != null); }
		}

		/// <summary>
		/// Last phase passed to OnSelectedPhaseChanged from the list's index-changed handler. It is
		/// null until a phase is first selected.
		/// </summary>
		object selectedPhaseCached;
		/// <summary>Gets or sets the selected phase.</summary>
		public object SelectedPhase
		{
			get{return phasesList.SelectedItem;}
			set
			{
				phasesList.SelectedItem = value;
				// With no items there is nothing to select, so the change is raised directly. This
				// recomputes tasksPanel.Enabled (it ends up disabled) and tells subscribers the
				// phase is gone.
				if (phasesList.Items.Count == 0) OnSelectedPhaseChanged(EventArgs.Empty);
			}
		}

		object selectedTaskCached;
		/// <summary>Gets or sets the selected task.</summary>
		public object SelectedTask
		{
			get{return tasksList.SelectedItem;}
			set
			{
				tasksList.SelectedItem = value;
				// Same as SelectedPhase: an empty list raises the change here, so the activities
				// panel is recomputed and subscribers are told.
				if (tasksList.Items.Count == 0) OnSelectedTaskChanged(EventArgs.Empty);
			}
		}


		#endregion Properties


		#region Methods

		private void activitiesList_AddNewItem(object sender, EventArgs e)
		{
		}

		private void activitiesList_CustomizeItem(object sender, Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
		{
		}

		private void activitiesList_DeleteItem(object sender, EventArgs e)
		{
		}

		private void activitiesList_EditItem(object sender, EventArgs e)
		{
		}

		private void activitiesList_RefreshList(object sender, EventArgs e)
		{
		}

		private void activitiesList_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
		
		private void activitiesNewText_Accepted(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Counts are added only while a search string is specified; otherwise text comes back
		/// unchanged, even if it is null. For example, ("&amp;Phases", 3) gives "&amp;Phases (3
		/// matches)", 1 gives "(1 match)", and 0 gives "(no matches)". Null text with a search
		/// gives just the bracketed part, with no leading space.
		/// </summary>
		private string AppendMatchCount(string text, int matchCount)
		{
			// If user is searching, include match count.
			if (this.SearchTextIsSpecified)
			{
				// Start with text.
				text = ZenvitiaUtil.NullToEmptyString(text);

				// Add space, if we start with more than [emptystring].
				if (text.Length >0) text += " ";

				// Add descriptive match count.
				switch (matchCount)
				{
					case 0: text += "(no matches)"; break;
					case 1: text += "(1 match)"; break;
					default: text += "(" + matchCount + " matches)"; break;
				}
			}

			return text;
		}

		/// <summary>
		/// Releases managed and unmanaged resources used.
		/// </summary>
		/// <param name="disposing">Whether or not to dispose of managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer Generated Code

		private System.ComponentModel.IContainer components;
		private Caldalix.UI.ZenvitiaHintTextBox searchText;
		private Caldalix.UI.ZenvitiaPanel tasksPanel;
		private Caldalix.UI.ZenvitiaListBox tasksList;
		private Caldalix.UI.ZenvitiaNewItemTextBox tasksNewText;
		private Caldalix.UI.ZenvitiaPanel phasesPanel;
		private Caldalix.UI.ZenvitiaListBox phasesList;
		private Caldalix.UI.ZenvitiaNewItemTextBox phasesNewText;
		private Caldalix.UI.ZenvitiaPanel activitiesPanel;
		private Caldalix.UI.ZenvitiaListBox activitiesList;
		private Caldalix.UI.ZenvitiaFieldLabel activitiesLabel;
		private Caldalix.UI.ZenvitiaFieldLabel phasesLabel;
		private Caldalix.UI.ZenvitiaFieldLabel tasksLabel;
		private Caldalix.UI.ZenvitiaNewItemTextBox activitiesNewText;

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.searchText = new Caldalix.UI.ZenvitiaHintTextBox();
			this.activitiesPanel = new Caldalix.UI.ZenvitiaPanel();
			this.activitiesList = new Caldalix.UI.ZenvitiaListBox();
			this.activitiesLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.activitiesNewText = new Caldalix.UI.ZenvitiaNewItemTextBox();
			this.phasesPanel = new Caldalix.UI.ZenvitiaPanel();
			this.phasesList = new Caldalix.UI.ZenvitiaListBox();
			this.phasesLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.phasesNewText = new Caldalix.UI.ZenvitiaNewItemTextBox();
			this.tasksPanel = new Caldalix.UI.ZenvitiaPanel();
			this.tasksList = new Caldalix.UI.ZenvitiaListBox();
			this.tasksLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.tasksNewText = new Caldalix.UI.ZenvitiaNewItemTextBox();
			Caldalix.UI.ZenvitiaTableLayoutPanel tablePanel;
			Caldalix.UI.ZenvitiaFieldLabel searchLabel;
			ContentPanel.SuspendLayout();
			MainPanel.SuspendLayout();
			TopPanel.SuspendLayout();
			tablePanel = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			searchLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			tablePanel.SuspendLayout();
			this.activitiesPanel.SuspendLayout();
			this.phasesPanel.SuspendLayout();
			this.tasksPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// ContentPanel
			//
			this.ContentPanel.Controls.Add(tablePanel);
			this.ContentPanel.Size = new System.Drawing.Size(592, 344);
			//
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(592, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(592, 8);
			//
			// MainPanel
			//
			this.MainPanel.Size = new System.Drawing.Size(592, 408);
			// 
			// TopPanel
			//
			this.TopPanel.Size = new System.Drawing.Size(592, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(584, 16);
			// 
			// tablePanel
			// 
			tablePanel.ColumnCount = 3;
			tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F));
			tablePanel.Controls.Add(searchLabel, 0, 0);
			tablePanel.Controls.Add(this.activitiesPanel, 2, 1);
			tablePanel.Controls.Add(this.searchText, 1, 0);
			tablePanel.Controls.Add(this.phasesPanel, 0, 1);
			tablePanel.Controls.Add(this.tasksPanel, 1, 1);
			tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			tablePanel.Location = new System.Drawing.Point(0, 4);
			tablePanel.Name = "table";
			tablePanel.RowCount = 2;
			tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			tablePanel.Size = new System.Drawing.Size(592, 340);
			tablePanel.TabIndex = 0;
			// 
			// searchLabel
			// 
			searchLabel.AssociatedControl = this.searchText;
			searchLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			searchLabel.Location = new System.Drawing.Point(0, 0);
			searchLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			searchLabel.Name = "searchLabel";
			searchLabel.Size = new System.Drawing.Size(292, 32);
			searchLabel.TabIndex = 2;
			searchLabel.Text = "&Search:";
			// 
			// searchText
			// 
			this.searchText.AllowUnsafeSqlLiteral = false;
			this.searchText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchText.HintText = "Type part of a phase, task or activity name here";
			this.searchText.Location = new System.Drawing.Point(300, 6);
			this.searchText.Margin = new System.Windows.Forms.Padding(4, 6, 0, 4);
			this.searchText.Name = "searchText";
			this.searchText.Size = new System.Drawing.Size(292, 20);
			this.searchText.TabIndex = 3;
			this.searchText.Accepted += new System.EventHandler(this.searchText_Accepted);
			// 
			// activitiesPanel
			// 
			this.activitiesPanel.Controls.Add(this.activitiesList);
			this.activitiesPanel.Controls.Add(this.activitiesLabel);
			this.activitiesPanel.Controls.Add(this.activitiesNewText);
			this.activitiesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.activitiesPanel.Location = new System.Drawing.Point(592, 36);
			this.activitiesPanel.Name = "activitiesPanel";
			this.activitiesPanel.Size = new System.Drawing.Size(1, 304);
			this.activitiesPanel.TabIndex = 7;
			this.activitiesPanel.Visible = false;
			// 
			// activitiesList
			// 
			this.activitiesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.activitiesList.ItemNamePlural = null;
			this.activitiesList.ItemNameSingular = "Activity";
			this.activitiesList.Location = new System.Drawing.Point(0, 13);
			this.activitiesList.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.activitiesList.Name = "activitiesList";
			this.activitiesList.Size = new System.Drawing.Size(1, 271);
			this.activitiesList.TabIndex = 10;
			this.activitiesList.AddNewItem += new System.EventHandler(this.activitiesList_AddNewItem);
			this.activitiesList.RefreshList += new System.EventHandler(this.activitiesList_RefreshList);
			this.activitiesList.SelectedIndexChanged += new System.EventHandler(this.activitiesList_SelectedIndexChanged);
			this.activitiesList.DeleteItem += new System.EventHandler(this.activitiesList_DeleteItem);
			this.activitiesList.CustomizeItem += new System.EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.activitiesList_CustomizeItem);
			this.activitiesList.EditItem += new System.EventHandler(this.activitiesList_EditItem);
			// 
			// activitiesLabel
			// 
			this.activitiesLabel.AssociatedControl = this.activitiesList;
			this.activitiesLabel.AutoSize = true;
			this.activitiesLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.activitiesLabel.Location = new System.Drawing.Point(0, 0);
			this.activitiesLabel.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
			this.activitiesLabel.Name = "activitiesLabel";
			this.activitiesLabel.Size = new System.Drawing.Size(52, 13);
			this.activitiesLabel.TabIndex = 9;
			this.activitiesLabel.Text = "&Activities:";
			// 
			// activitiesNewText
			// 
			this.activitiesNewText.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.activitiesNewText.Location = new System.Drawing.Point(0, 284);
			this.activitiesNewText.Margin = new System.Windows.Forms.Padding(0);
			this.activitiesNewText.Name = "activitiesNewText";
			this.activitiesNewText.NewItemName = "activity";
			this.activitiesNewText.Size = new System.Drawing.Size(1, 20);
			this.activitiesNewText.TabIndex = 12;
			this.activitiesNewText.Accepted += new System.EventHandler(this.activitiesNewText_Accepted);
			// 
			// phasesPanel
			// 
			this.phasesPanel.Controls.Add(this.phasesList);
			this.phasesPanel.Controls.Add(this.phasesLabel);
			this.phasesPanel.Controls.Add(this.phasesNewText);
			this.phasesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.phasesPanel.Location = new System.Drawing.Point(0, 36);
			this.phasesPanel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.phasesPanel.Name = "phasesPanel";
			this.phasesPanel.Size = new System.Drawing.Size(292, 304);
			this.phasesPanel.TabIndex = 0;
			// 
			// phasesList
			// 
			this.phasesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.phasesList.ItemNamePlural = "Phases";
			this.phasesList.ItemNameSingular = "Phase";
			this.phasesList.Location = new System.Drawing.Point(0, 13);
			this.phasesList.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.phasesList.Name = "phasesList";
			this.phasesList.Size = new System.Drawing.Size(292, 271);
			this.phasesList.TabIndex = 4;
			this.phasesList.AddNewItem += new System.EventHandler(this.phasesList_AddNewItem);
			this.phasesList.RefreshList += new System.EventHandler(this.phasesList_RefreshList);
			this.phasesList.SelectedIndexChanged += new System.EventHandler(this.phasesList_SelectedIndexChanged);
			this.phasesList.DeleteItem += new System.EventHandler(this.phasesList_DeleteItem);
			this.phasesList.CustomizeItem += new System.EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.phasesList_CustomizeItem);
			this.phasesList.EditItem += new System.EventHandler(this.phasesList_EditItem);
			// 
			// phasesLabel
			// 
			this.phasesLabel.AssociatedControl = this.phasesList;
			this.phasesLabel.AutoSize = true;
			this.phasesLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.phasesLabel.Location = new System.Drawing.Point(0, 0);
			this.phasesLabel.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
			this.phasesLabel.Name = "phasesLabel";
			this.phasesLabel.Size = new System.Drawing.Size(45, 13);
			this.phasesLabel.TabIndex = 3;
			this.phasesLabel.Text = "&Phases:";
			// 
			// phasesNewText
			// 
			this.phasesNewText.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.phasesNewText.Location = new System.Drawing.Point(0, 284);
			this.phasesNewText.Margin = new System.Windows.Forms.Padding(0);
			this.phasesNewText.Name = "phasesNewText";
			this.phasesNewText.NewItemName = "phase";
			this.phasesNewText.Size = new System.Drawing.Size(292, 20);
			this.phasesNewText.TabIndex = 5;
			this.phasesNewText.Accepted += new System.EventHandler(this.phasesNewText_Accepted);
			// 
			// tasksPanel
			// 
			this.tasksPanel.Controls.Add(this.tasksList);
			this.tasksPanel.Controls.Add(this.tasksLabel);
			this.tasksPanel.Controls.Add(this.tasksNewText);
			this.tasksPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tasksPanel.Location = new System.Drawing.Point(300, 36);
			this.tasksPanel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.tasksPanel.Name = "tasksPanel";
			this.tasksPanel.Size = new System.Drawing.Size(292, 304);
			this.tasksPanel.TabIndex = 1;
			// 
			// tasksList
			// 
			this.tasksList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tasksList.ItemNamePlural = "Tasks";
			this.tasksList.ItemNameSingular = "Task";
			this.tasksList.Location = new System.Drawing.Point(0, 13);
			this.tasksList.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.tasksList.Name = "tasksList";
			this.tasksList.Size = new System.Drawing.Size(292, 271);
			this.tasksList.TabIndex = 7;
			this.tasksList.AddNewItem += new System.EventHandler(this.tasksList_AddNewItem);
			this.tasksList.RefreshList += new System.EventHandler(this.tasksList_RefreshList);
			this.tasksList.SelectedIndexChanged += new System.EventHandler(this.tasksList_SelectedIndexChanged);
			this.tasksList.DeleteItem += new System.EventHandler(this.tasksList_DeleteItem);
			this.tasksList.CustomizeItem += new System.EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.tasksList_CustomizeItem);
			this.tasksList.EditItem += new System.EventHandler(this.tasksList_EditItem);
			// 
			// tasksLabel
			// 
			this.tasksLabel.AssociatedControl = this.tasksList;
			this.tasksLabel.AutoSize = true;
			this.tasksLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tasksLabel.Location = new System.Drawing.Point(0, 0);
			this.tasksLabel.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
			this.tasksLabel.Name = "tasksLabel";
			this.tasksLabel.Size = new System.Drawing.Size(39, 13);
			this.tasksLabel.TabIndex = 6;
			this.tasksLabel.Text = "&Tasks:";
			// 
			// tasksNewText
			// 
			this.tasksNewText.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tasksNewText.Location = new System.Drawing.Point(0, 284);
			this.tasksNewText.Margin = new System.Windows.Forms.Padding(0);
			this.tasksNewText.Name = "tasksNewText";
			this.tasksNewText.NewItemName = "task";
			this.tasksNewText.Size = new System.Drawing.Size(292, 20);
			this.tasksNewText.TabIndex = 8;
			this.tasksNewText.Accepted += new System.EventHandler(this.tasksNewText_Accepted);
			// 
			// PhasesTasksActivitiesDocklet
			//
			this.Name = "PhasesTasksActivitiesDocklet";
			this.Size = new System.Drawing.Size(592, 416);
			ContentPanel.ResumeLayout(false);
			MainPanel.ResumeLayout(false);
			TopPanel.ResumeLayout(false);
			tablePanel.ResumeLayout(false);
			tablePanel.PerformLayout();
			this.activitiesPanel.ResumeLayout(false);
			this.activitiesPanel.PerformLayout();
			this.phasesPanel.ResumeLayout(false);
			this.phasesPanel.PerformLayout();
			this.tasksPanel.ResumeLayout(false);
			this.tasksPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Component Designer Generated Code

		/// <summary>
		/// Raises the <see cref="AddPhase"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnAddPhase(EventArgs e)
		{
			// A null argument is rejected before any state changes.
			Exceptions.ThrowIfNull(e, "e");

			// Each user action first clears the status, so a message from an earlier action is not
			// left showing against this one.
			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventAddPhase != null) m_eventAddPhase(this, e);
		}

		/// <summary>
		/// Raises the <see cref="AddTask"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnAddTask(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventAddTask != null) m_eventAddTask(this, e);
		}

		/// <summary>
		/// Raises the <see cref="DeletePhase"/> event.
		/// </summary>
		/// <param name="e">A <see cref="DeleteEventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnDeletePhase(DeleteEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventDeletePhase != null)
			{
				try
				{
					m_eventDeletePhase(this, e);

					// If not cancelled, use e.Status if specified, otherwise use default.
					if (e.Cancel) SetStatusText(e.Status);
					else if (ZenvitiaUtil.EmptyStringToNull(e.Status) == null)
					{
						SetStatusText("The phase was deleted.");
					}
						
					else SetStatusText(e.Status);
				}
					// Show server errors to user, all other exceptions bubble up here.
				catch (Caldalix.Suite.ServerLogicException ex)
				{
					Caldalix.TraceUtil.TraceException(ex, true);
					SetStatusText("Problem deleting phase: " + ex.Message, true);
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="DeleteTask"/> event.
		/// </summary>
		/// <param name="e">A <see cref="DeleteEventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnDeleteTask(DeleteEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventDeleteTask != null)
			{
				try
				{
					m_eventDeleteTask(this, e);

					// If not cancelled, use e.Status if specified, otherwise use default.
					if (e.Cancel) SetStatusText(e.Status);
					else if (ZenvitiaUtil.EmptyStringToNull(e.Status) == null)
					{
						SetStatusText("The task was deleted.");
					}
						
					else SetStatusText(e.Status);
				}
					// Show server errors to user, all other exceptions bubble up here.
				catch (Caldalix.Suite.ServerLogicException ex)
				{
					Caldalix.TraceUtil.TraceException(ex, true);
					SetStatusText("Problem deleting task: " + ex.Message, true);
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="CustomizePhase"/> event.
		/// </summary>
		/// <param name="e">An <see cref="Caldalix.UI.ZenvitiaCustomizeItemEventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnCustomizePhase(Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// If event was subscribed, raise it.
			if (m_eventCustomizePhase != null) m_eventCustomizePhase(this, e);
		}

		/// <summary>
		/// Raises the <see cref="CustomizeTask"/> event.
		/// </summary>
		/// <param name="e">An <see cref="Caldalix.UI.ZenvitiaCustomizeItemEventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnCustomizeTask(Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// If event was subscribed, raise it.
			if (m_eventCustomizeTask != null) m_eventCustomizeTask(this, e);
		}

		/// <summary>
		/// Raises the <see cref="EditPhase"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnEditPhase(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventEditPhase != null) m_eventEditPhase(this, e);
		}

		/// <summary>
		/// Raises the <see cref="EditTask"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnEditTask(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventEditTask != null) m_eventEditTask(this, e);
		}

		/// <summary>
		/// Raises the <see cref="HotAddPhase"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnHotAddPhase(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventHotAddPhase != null) m_eventHotAddPhase(this, e);
		}

		/// <summary>
		/// Raises the <see cref="HotAddTask"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnHotAddTask(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventHotAddTask != null) m_eventHotAddTask(this, e);
		}

		/// <summary>
		/// Raises the <see cref="RefreshPhases"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnRefreshPhases(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventRefreshPhases != null) m_eventRefreshPhases(this, e);
		}

		/// <summary>
		/// Raises the <see cref="RefreshTasks"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnRefreshTasks(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			SetStatusText(null);

			// If event was subscribed, raise it.
			if (m_eventRefreshTasks != null) m_eventRefreshTasks(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Search"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnSearch(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// The status is cleared first. If the search box is blank, no "Filter applied" message
			// replaces it.
			SetStatusText(null);

			// Update search match counts.
			RefreshMatchCounts();
			
			// If event was subscribed, raise it.
			if (m_eventSearch != null) m_eventSearch(this, e);
		
			// Report to user.
			if (ZenvitiaUtil.EmptyStringToNull(searchText.Text) != null)
			{
				SetStatusText("Filter applied");
			}
		}

		/// <summary>
		/// Raises the <see cref="SelectedPhaseChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnSelectedPhaseChanged(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			
			SetStatusText(null);
			
			// We can't use tasks until a phase is selected
			this.tasksPanel.Enabled = (this.phasesList.SelectedIndex != -1);
			
			// If event was subscribed, raise it.
			if (m_eventSelectedPhaseChanged != null) m_eventSelectedPhaseChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedTaskChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that includes the event data.</param>
		/// <exception cref="ArgumentNullException">The value assigned to <paramref name="e"/> is <b>null</b>.</exception>
		protected virtual void OnSelectedTaskChanged(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			
			SetStatusText(null);
			
			// We can't use activities until a task is selected
			this.activitiesPanel.Enabled = (this.tasksList.SelectedIndex != -1);
			
			// If event was subscribed, raise it.
			if (m_eventSelectedTaskChanged != null) m_eventSelectedTaskChanged(this, e);
		}

		private void phasesList_AddNewItem(object sender, EventArgs e)
		{
			OnAddPhase(EventArgs.Empty);
		}

		private void phasesList_CustomizeItem(object sender, Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
		{
			// The list's own arguments are passed on unchanged, so whatever a subscriber changes
			// in them reaches the list box.
			OnCustomizePhase(e);
		}

		private void phasesList_DeleteItem(object sender, EventArgs e)
		{
			// Deletion is started with DeleteEventArgs.Empty. The handler then reports its outcome
			// through Cancel and Status.
			OnDeletePhase(DeleteEventArgs.Empty);
		}

		private void phasesList_EditItem(object sender, EventArgs e)
		{
			OnEditPhase(EventArgs.Empty);
		}

		private void phasesList_RefreshList(object sender, EventArgs e)
		{
			OnRefreshPhases(EventArgs.Empty);
		}

		private void phasesList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reference comparison against the last item reported. If the list raises an index
			// change but the same object is still selected, no event goes out. A distinct but
			// equal object does count as a change.
			if (phasesList.SelectedItem != selectedPhaseCached)
			{
				// The cache is updated before raising the event. A handler that changes the
				// selection again is then compared against the new item, not the old one.
				selectedPhaseCached = phasesList.SelectedItem;
				OnSelectedPhaseChanged(EventArgs.Empty);
			}
		}

		private void phasesNewText_Accepted(object sender, EventArgs e)
		{
			OnHotAddPhase(EventArgs.Empty);
		}

		private void RefreshMatchCounts()
		{
			// Update match counts

			phasesLabel.Text = AppendMatchCount("&Phases", this.PhasesMatchCount)+":";
			tasksLabel.Text = AppendMatchCount("&Tasks", this.TasksMatchCount)+":";
		}

		private void searchText_Accepted(object sender, EventArgs e)
		{
			OnSearch(EventArgs.Empty);
		}

		/// <summary>
		/// Sets the wait cursor and returns an object for rolling it back.
		/// </summary>
		/// <example>
		/// <code>
		/// using (SetUIBusy())
		/// {
		///  // long-running operation...
		/// }</code></example>
		public IDisposable SetUIBusy()
		{
			// Set wait cursor.
			return new Caldalix.PropertyRollback(this, "Cursor", Cursors.WaitCursor);
		}

		private void tasksList_AddNewItem(object sender, EventArgs e)
		{
			OnAddTask(EventArgs.Empty);
		}

		private void tasksList_CustomizeItem(object sender, Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
		{
			// The list's own arguments are passed on unchanged, so whatever a subscriber changes
			// in them reaches the list box.
			OnCustomizeTask(e);
		}

		private void tasksList_DeleteItem(object sender, EventArgs e)
		{
			// Deletion is started with DeleteEventArgs.Empty. The handler then reports its outcome
			// through Cancel and Status.
			OnDeleteTask(DeleteEventArgs.Empty);
		}

		private void tasksList_EditItem(object sender, EventArgs e)
		{
			OnEditTask(EventArgs.Empty);
		}

		private void tasksList_RefreshList(object sender, EventArgs e)
		{
			OnRefreshTasks(EventArgs.Empty);
		}

		private void tasksList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reference comparison, as with phases: an index change that keeps the same object
			// selected raises nothing.
			if (tasksList.SelectedItem != selectedTaskCached)
			{
				// The cache is updated before raising, as with phases, so a re-entrant selection
				// change is compared against the new item.
				selectedTaskCached = tasksList.SelectedItem;
				OnSelectedTaskChanged(EventArgs.Empty);
			}
		}

		private void tasksNewText_Accepted(object sender, EventArgs e)
		{
			OnHotAddTask(EventArgs.Empty);
		}
		
		#endregion Methods
	}
}
