/*
 * Drives an admin screen for a task scheduler service. It loads task schedules and registered task
 * templates, binds them to three docklet pages, and answers their events by sending commands to
 * the server and reloading. Data comes from an injected ISchedulerDataProvider when one is set,
 * and otherwise from server-backed factories. The cached service status, refreshed through
 * controlService, decides what is loaded and shown. Schedule editing runs in a modal details form,
 * whose editor events rebuild the parameter panel and save through saveSchedule.
 */
using NullableTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix;
using Caldalix.Net;
using System.Xml;
using Caldalix.UI;
using Caldalix.Suite.Net;
using Caldalix.Suite.Admin.SystemSettings;

namespace Caldalix.Suite.Admin.Scheduler
{
	/// <summary>
	/// Holds the state that all pages share: the loaded lists, the cached service status and
	/// scheduler name, and flags that carry information between an editor dialog and the code that
	/// opened it.
	/// </summary>
	public class SchedulerManager : SMModuleManager
	{
		/// <summary>
		/// Status codes compared with the value parsed from TASKMANAGERSTATUS, and sent as
		/// newStatus by the start and stop handlers.
		/// </summary>
		public const int status_stoped = 0;
		public const int status_started = 1;
		public const int status_paused = 2;
        /// <summary>
        /// Prompt text that marks a task parameter whose value comes from the email settings' base
        /// URL rather than from the user. It is matched by an exact, case-sensitive Equals against
        /// the parameter's Prompt.
        /// </summary>
        public const string base_url = "Base URL for email links";		

		/// <summary>
		/// Schedule template, used to load, create and delete schedules, and as the source of
		/// ServerSideObject for every schedulercontrol command.
		/// </summary>
		DataTemplate taskTemplate;
        /// <summary>
        /// Both lists stay null until loaded. A successful status query in controlService already
        /// loads the schedules, and the constructor reloads both lists when the service is started
        /// or paused.
        /// </summary>
        IList schedules;
		IList registeredTasks;

		ScheduleListDocklet scheduleDocklet;
		DataPanelHost registeredTasksPnlHost;

		/// <summary>
		/// Set by saveSchedule after a successful update, so that InvokeDetailsForm reloads the
		/// schedule list once the dialog closes. It is cleared each time a dialog opens.
		/// </summary>
		bool refreshList = false;
		SchedulerModule module;
		string schedulerName = string.Empty;
		/// <summary>
		/// Stays -1 until a status query succeeds. controlService returns -1 on a failed request
		/// without changing this field.
		/// </summary>
		int serviceStatus = -1;
		/// <summary>
		/// Index of the task last chosen in the editor. A value of -1 means none is recorded yet,
		/// so the first selection change is only stored.
		/// </summary>
		int selectedScheduleIndex = -1;

		/// <summary>
		/// Limits the missing-base-URL warning to one showing until EditSchedule, ChangeTask or
		/// EditProfile resets it.
		/// </summary>
		public bool status_dialog = false;
        /// <summary>
        /// Read only when CreateSchedulerUI builds the schedule docklet, so SetDisallowDelete has
        /// an effect only if it is called before that.
        /// </summary>
        bool allowDelete;
        /// <summary>
        /// When this is null, lists come from DataFactory and RegisteredTasksFactory instead.
        /// </summary>
        ISchedulerDataProvider dataProvider;
				
		public SchedulerManager( BaseAdminModule myModule )
            : this(myModule, null)
		{		
		}

        /// <summary>
        /// Order matters here: the panel host is created before getServiceStatus, because
        /// controlService ends in ShowRegisteredTasks, which clears and fills it. If the request
        /// fails, controlService returns -1 without setting serviceStatus, so the status stays -1
        /// and neither list is loaded here. A reply that lacks TASKMANAGERSTATUS throws out of the
        /// constructor.
        /// </summary>
        public SchedulerManager(BaseAdminModule myModule, ISchedulerDataProvider dataProvider)
            : base(myModule)
        {
            this.dataProvider = dataProvider;
			this.module = (SchedulerModule) myModule;

			taskTemplate = AdminTemplates.GetTaskScheduleTemplate();
			
			this.registeredTasksPnlHost = new DataPanelHost();

			getServiceStatus();
			if ( serviceStatus == SchedulerManager.status_started || serviceStatus == SchedulerManager.status_paused )
			{
				// A paused status makes ShowRegisteredTasks clear the task list during the query,
				// so the list is fetched again here. When the service is started, both lists are
				// simply fetched again.
				this.InitRegisteredTasksList();
				this.InitScheduleList();				
			}
            allowDelete = true;
            status_dialog = false;
		}

        /// <summary>
        /// Write-only. Lists already loaded by the constructor are not reloaded, so a new provider
        /// takes effect from the next InitScheduleList or InitRegisteredTasksList call.
        /// </summary>
        public ISchedulerDataProvider DataProvider
        {
            set { dataProvider = value; }
        }

        public void SetDisallowDelete()
        {
            allowDelete = false;
        }
        /// <summary>
        /// Replaces the schedules field with a freshly fetched list. Callers must rebind the
        /// docklet themselves, as RefreshSchedules and controlService do.
        /// </summary>
        private void InitScheduleList()
        {
            if (dataProvider != null)
            {
                schedules = dataProvider.GetTaskSchedules();
            }
            else
            {
                DataFactory factory = new DataFactory();
                schedules = factory.GetItems(taskTemplate, true);
            }
        }

        void InitRegisteredTasksList()
		{
            if (dataProvider != null)
            {
                registeredTasks = dataProvider.GetRegisteredTasks();
            }
            else
            {
                RegisteredTasksFactory factory = new RegisteredTasksFactory();
                // The factory result is cast to ArrayList, so a result of any other list type
                // throws InvalidCastException.
                registeredTasks = (ArrayList) factory.GetRegisteredTasks(); 
            }
		}

		/// <summary>
		/// Adds three pages in order: the schedule list, the registered task templates and the
		/// service control page. The registered-task panel host is docked into the task docklet's
		/// list site and filled there.
		/// </summary>
		override protected void AddPages()
		{
			CreateSchedulerUI();
			this.mainDocklet.AddPage(this.scheduleDocklet);			

			TaskListDocklet registeredTasksDocklet = new TaskListDocklet();
			registeredTasksDocklet.OnNew += new EventHandler<NewEventArgs>( ImportProfile );
			registeredTasksDocklet.OnDelete +=new EventHandler<DeleteEventArgs>( DeleteProfile );

			this.mainDocklet.AddPage(registeredTasksDocklet);

            if (this.registeredTasksPnlHost != null && registeredTasksDocklet != null)
            {
                this.registeredTasksPnlHost.DockSite = registeredTasksDocklet.ListDockSite;
                this.ShowRegisteredTasks();
            }
            TaskSchedulerServiceDocklet serviceDocklet = new TaskSchedulerServiceDocklet();
            serviceDocklet.OnLoadDocklet += new EventHandler(onLoadServiceDocklet);
			serviceDocklet.OnStopScheduler +=new EventHandler( stopService );
			serviceDocklet.OnStartScheduler +=new EventHandler( startService );
			serviceDocklet.OnRestartScheduler +=new EventHandler( restartService );
			this.mainDocklet.AddPage( serviceDocklet );

		}

		/// <summary>
		/// Stores a new docklet in scheduleDocklet and returns it, so calling this again replaces
		/// the field. The cast to IExtBindingList requires the loaded schedule list to implement
		/// that interface; a null list passes the cast as null.
		/// </summary>
		public AdminPage CreateSchedulerUI()
		{
			this.scheduleDocklet = new ScheduleListDocklet();
			this.scheduleDocklet.OnEdit +=new EventHandler<EditEventArgs>( EditSchedule );
			this.scheduleDocklet.OnNew +=new EventHandler<NewEventArgs>( NewSchedule );
			this.scheduleDocklet.OnRefresh +=new EventHandler( RefreshSchedules );
			this.scheduleDocklet.OnDelete +=new EventHandler<DeleteEventArgs>( DeleteSchedule );
			this.scheduleDocklet.OnRunNow +=new EventHandler( RunScheduleNow );
			this.scheduleDocklet.OnPause +=new EventHandler( PauseSchedule );
			this.scheduleDocklet.OnGridNavigate +=new EventHandler( ScheduleGridNavigate );
			this.scheduleDocklet.Data = (IExtBindingList) this.schedules;
            if (!allowDelete)
                this.scheduleDocklet.SetDisallowDelete();
			
			return scheduleDocklet;					
		}

		#region Registered Task events

		/// <summary>
		/// Runs an interactive script import. EditProfile is attached to the importer's AfterUpdate
		/// event and is where the task profile and its rule association are built. Only when Import
		/// returns true are the task list reloaded, the panels rebuilt and the session flagged as
		/// changed.
		/// </summary>
		public void ImportProfile( object sender, NewEventArgs e )
		{
			ScriptImporter importer = new ScriptImporter( (DataTemplate) null, "gettaskinfo", "importrulescript" );
			importer.AfterUpdate += new EventHandler<AfterRuleImportEventArgs>( EditProfile );
			
			bool imported = importer.Import();
			if ( imported == true )
			{
				ZenvitiaMessageBox.Show("Template imported");
				InitRegisteredTasksList();
				ShowRegisteredTasks();
                Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
               
			}
		}

		/// <summary>
		/// Requires a task to be selected in the registered-task panel host and a Yes answer. No or
		/// Cancel ends the method without any server call. The schedule list is not touched.
		/// </summary>
		public void DeleteProfile( object sender, 
								DeleteEventArgs e )
		{
			RunnableTask selected = null;

			if ( this.registeredTasksPnlHost.CurrentPanel != null && this.registeredTasksPnlHost.CurrentPanel.Data != null ) 
			{
				selected = (RunnableTask) this.registeredTasksPnlHost.CurrentPanel.Data;

				DialogResult result = ZenvitiaMessageBox.ShowDialog("Delete '" + selected.Name.ToString() + "' ?", "Confirmation", MessageBoxButtons.YesNo);

				if ( result == DialogResult.No || result == DialogResult.Cancel )
				{
					return ;
				}
			}
			else 
			{
				ZenvitiaMessageBox.Show("Please select a template to delete.");
				return;
			}

			
			ServerLogicExecutor executor = new ServerLogicExecutor();
			executor.ServerSideObject = "com.norlania.servlets.SchedulerServlet";
			executor.AddServerParam("cmd", "taskprofiledelete");

			// Only the text before the first colon is sent as idValue; for "12:7" the id sent is
			// "12". When the combined ids are null, no idValue parameter is added.
			string[] split;
			if (selected.TaskProfile_and_DelegateProfile_ids.IsNull==false)				
			{
                split = selected.TaskProfile_and_DelegateProfile_ids.Value.Split(new Char[] { ':' });
				executor.AddServerParam( "idValue", split[0]);
			}
			
			executor.AddServerParam("forceNoXsl", "true");
			executor.Execute();


			XmlTraverser xTrav = new XmlTraverser();
			xTrav.XDocument = executor.ResponseAsXmlDocument();
			// A DELETEERROR value takes precedence over any status. If neither value is present,
			// nothing is shown and nothing is refreshed.
			string error = xTrav.GetSimpleStringValue("DELETEERROR");
			string status = xTrav.GetSimpleStringValue("DELETESTATUS");

			if ( error != null )
			{
				ZenvitiaMessageBox.Show("Could not delete template: " + error);
				return;
			}
			if ( status != null ) 
			{
				if ( status.Equals("SUCCESS") )
				{
					ZenvitiaMessageBox.Show("Template deleted");

					// The item is removed from the panels directly, then the backing list is
					// fetched again so later reads see the server state.
					this.registeredTasksPnlHost.RemoveData(selected);
					this.registeredTasksPnlHost.Refresh();
					InitRegisteredTasksList();
				}
				else 
				{
					ZenvitiaMessageBox.Show("Delete failed. No cause is available.");
				}
			}			
		}

		/// <summary>
		/// Non-interactive variant: imports the given script data with the same AfterUpdate wiring.
		/// It returns the result as a TaskProfile, or null when the importer returns no item.
		/// Unlike the event handler, it does not reload the task list itself.
		/// </summary>
		public TaskProfile ImportProfile(XmlScriptData scriptData)
		{
			ScriptImporter importer = new ScriptImporter((DataTemplate)null, "gettaskinfo", "importrulescript");
			importer.AfterUpdate += new EventHandler<AfterRuleImportEventArgs>(EditProfile);
			
			DataItem item=importer.ImportXmlData(scriptData);
            if (item == null)
                return null;
            return (TaskProfile)item;
            						
		}

		/// <summary>
		/// The sender must be the imported rule profile, an AlertProfile or a WorkflowProfile
		/// according to ariea.ruleTemplate, because it is cast directly. Steps: create a task
		/// profile marked as a script, read its class name, name and description from the
		/// descriptor, build the Parameters string, save the profile, read back its new id, then
		/// save the association row that links it to the rule profile.
		/// </summary>
		public void EditProfile( object sender, AfterRuleImportEventArgs ariea )
		{
			DataItem ruleProfile;
			this.status_dialog = false;
			DataFactory imFactory = new DataFactory();
			DataTemplate taskProfileTemplate = AdminTemplates.GetTaskProfileTemplate();
			TaskProfile taskProfile = (TaskProfile) imFactory.CreateItem( taskProfileTemplate );
			taskProfile.IsScript = new NullableString("T");
			string taskDescriptor = ariea.TaskProfileDescriptor;
			
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader( taskDescriptor );
			reader.DtdProcessing = DtdProcessing.Prohibit;
			// The reader expects exactly TBL, then TASKPROFILE, then ROW, then CLASSNAME, NAME and
			// DESCRIPTION in that order. Any other structure throws XmlException, and a DTD is
			// rejected.
			reader.ReadStartElement("TBL");
			reader.ReadStartElement("TASKPROFILE");			
			reader.ReadStartElement("ROW");
			
			taskProfile.TaskService = (NullableString) reader.ReadElementString("CLASSNAME");
			taskProfile.Name = (NullableString) reader.ReadElementString("NAME");
			taskProfile.Description = (NullableString) reader.ReadElementString("DESCRIPTION");
			reader.Close();

			ScriptParameters prmCollection = null;
			if( ariea.ruleTemplate.DataItemType == typeof( AlertProfile ) )
			{
				prmCollection = ( (AlertProfile) sender).ParametersCollection;
			}
			else if( ariea.ruleTemplate.DataItemType == typeof( WorkflowProfile ) ) 
			{
				prmCollection = ( (WorkflowProfile) sender).ParametersCollection;
			}			

			// Each parameter is encoded as
			// ::param::prm.name:<name>::prm.descname:<descname>::prm.type:<type>. For example,
			// name limit, descname Max rows and type int give
			// ::param::prm.name:limit::prm.descname:Max rows::prm.type:int. Further parameters are
			// appended with no separator.
			if( prmCollection != null ) 
			{
				//get the parameters in xml configuration form string
				NullableString prmFromRuleProfile = (NullableString) string.Empty;
				foreach( ScriptParameter item in prmCollection ) 
				{
					prmFromRuleProfile += (NullableString) "::param::prm.name:" + item.Name + (NullableString) "::prm.descname:" + item.DescName + (NullableString) "::prm.type:" + item.Type;
				}
				taskProfile.Parameters = prmFromRuleProfile;
			}
			
			// A second reader scans every PARAMETER element and reads NAME, then PROMPT, then TYPE
			// among its children. It encodes them the same way, using PROMPT as the descname.
			NullableString parmsFromTaskDescriptor = (NullableString) string.Empty;
			System.Xml.XmlTextReader readerParm = new System.Xml.XmlTextReader( taskDescriptor );
			readerParm.DtdProcessing = DtdProcessing.Prohibit;
			while ( readerParm.ReadToFollowing( "PARAMETER" ) )
			{
				readerParm.ReadToDescendant("NAME");
				string name = readerParm.ReadString();
				readerParm.ReadToNextSibling("PROMPT");
				string prompt = readerParm.ReadString();
				readerParm.ReadToNextSibling("TYPE");
				string type = readerParm.ReadString();
				parmsFromTaskDescriptor += (NullableString) ("::param::prm.name:" + name + "::prm.descname:" + prompt + "::prm.type:" + type);
			}

			readerParm.Close();
			// Descriptor parameters are appended after those from the rule profile. If the rule
			// profile gave none, they become the whole Parameters value.
			if( parmsFromTaskDescriptor.Length > 0 ) 
			{
				if( !taskProfile.Parameters.IsNull ) 
				{
					taskProfile.Parameters = taskProfile.Parameters + parmsFromTaskDescriptor;
				}
				else 
				{
					taskProfile.Parameters = parmsFromTaskDescriptor;
				}
			}
			
			DataFactory taskProfileFactory = new DataFactory();
			taskProfileFactory.UpdateItem( taskProfileTemplate, taskProfile );
			XmlDocument xDoc = taskProfileFactory.Executor.ResponseAsXmlDocument();
			XmlTraverser xTrav = new XmlTraverser(xDoc);
			// The saved profile's id is needed for the association row. Convert.ToInt32 turns a
			// missing value into 0 and throws FormatException on non-numeric text.
			string id = xTrav.GetSimpleStringValue("UPDATEDIDVALUE");
			taskProfile.TaskProfile_id = (NullableInt32) Convert.ToInt32(id);

            DataItem ruleProfileItem = null;
			DataFactory ruleProfileFactory = new DataFactory();
			DataTemplate ruleProfileTaskProfileTemplate = null;

			// now create the TaskProfile_<rule type>Profile association between this task profile instance and the rule profile
			// that it instantiates.
			if( ariea.ruleTemplate.DataItemType == typeof( AlertProfile ) ) 
			{
				ruleProfile = (AlertProfile) sender;
				ruleProfileTaskProfileTemplate = AdminTemplates.GetTaskProfile_AlertProfileTemplate();
				ruleProfileItem = ruleProfileFactory.CreateItem( ruleProfileTaskProfileTemplate );
				( (TaskProfile_AlertProfile) ruleProfileItem ).AlertProfile_id = ( (AlertProfile) ruleProfile ).AlertProfile_id;
				( (TaskProfile_AlertProfile) ruleProfileItem ).TaskProfile_id = taskProfile.TaskProfile_id;
			}
			else if( ariea.ruleTemplate.DataItemType == typeof( WorkflowProfile ) ) 
			{
				ruleProfile = (WorkflowProfile) sender;
				ruleProfileTaskProfileTemplate = AdminTemplates.GetTaskProfile_WorkflowProfileTemplate();
				ruleProfileItem = ruleProfileFactory.CreateItem( ruleProfileTaskProfileTemplate );
				( (TaskProfile_WorkflowProfile) ruleProfileItem ).WorkflowProfile_id = ( (WorkflowProfile) ruleProfile ).WorkflowProfile_id;
				( (TaskProfile_WorkflowProfile) ruleProfileItem ).TaskProfile_id = taskProfile.TaskProfile_id;
			}

			DataFactory assocFactory = new DataFactory();
			assocFactory.UpdateItem( ruleProfileTaskProfileTemplate, ruleProfileItem );
			
			// Rebuilds the task list and panels and flags the session, as the interactive import
			// handler also does.
			this.InitRegisteredTasksList();
			this.ShowRegisteredTasks(); 
			Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
		}

		#endregion Registered Task events

		#region schedule events

		/// <summary>
		/// Deletes the selected schedule by its Id without asking for confirmation, then reloads
		/// and rebinds the list through RefreshSchedules.
		/// </summary>
		public void DeleteSchedule( object sender, DeleteEventArgs e )
		{					
			TaskSchedule selected = (TaskSchedule) this.scheduleDocklet.SelectedItem;
			if ( selected == null )
			{
				ZenvitiaMessageBox.Show("Please select an item in the grid to delete.");
				return;
			}
			DataFactory imFactory = new DataFactory();
			imFactory.DeleteItem(this.taskTemplate, selected.Id.ToString());
			Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
			RefreshSchedules( sender, e );
		}

		/// <summary>
		/// Caches the selected row's status text in the docklet. PauseSchedule later sends that
		/// cached text as the pause value.
		/// </summary>
		public void ScheduleGridNavigate( object sender, System.EventArgs e )
		{
			TaskSchedule selected = (TaskSchedule) this.scheduleDocklet.SelectedItem;
			if ( selected != null )
				this.scheduleDocklet.CurrentItemStatus = selected.Status.ToString();
		}

		/// <summary>
		/// The warning appears only when the cached status is exactly "Normal". The cached status
		/// text is sent as the pause value, so the same command serves both pause and resume. A
		/// missing TASKPAUSESTATUS becomes an empty string and falls into the error branch.
		/// </summary>
		public void PauseSchedule( object sender, System.EventArgs e )
		{
			if ( this.scheduleDocklet.CurrentItemStatus == "Normal" )
			{
				ZenvitiaMessageBox.Show("Pausing this task will stop it from running at its scheduled time(s) until you resume it.");			
			}
			IDictionary<string, string> varTbl = new Dictionary<string, string>();
			varTbl.Add("pause", this.scheduleDocklet.CurrentItemStatus);
			varTbl.Add("id", ((TaskSchedule) this.scheduleDocklet.SelectedItem).Id.ToString() );

			XmlTraverser xTraverser = ServerLogicExecutor.ExecCommand(this.taskTemplate.ServerSideObject, "schedulercontrol", varTbl);
			string status = xTraverser.GetSimpleStringValue("TASKPAUSESTATUS") ?? string.Empty;

			if (status.Equals("SUCCESS"))
			{
				this.RefreshSchedules( sender, e );
			}
			else
			{
				string error = " " + xTraverser.GetSimpleStringValue("TASKPAUSEERROR");
				ZenvitiaMessageBox.Show( "Task failed to pause/resume. Error:" + error );
			}
		}

		/// <summary>
		/// Sends runNow=yes for the selected schedule. Any reply other than SUCCESS, including no
		/// reply value, shows TASKRUNERROR, which prints as a single blank when absent.
		/// </summary>
		public void RunScheduleNow( object sender, System.EventArgs e )
		{
			if ( this.scheduleDocklet.SelectedItem == null )
			{
				ZenvitiaMessageBox.Show("Please select an item in the grid to run.");
				return;
			}
			IDictionary<string, string> varTbl = new Dictionary<string, string>();
			varTbl.Add("runNow", "yes" );
			varTbl.Add("id", ((TaskSchedule) this.scheduleDocklet.SelectedItem).Id.ToString() );
			XmlTraverser xTraverser = ServerLogicExecutor.ExecCommand(this.taskTemplate.ServerSideObject, "schedulercontrol", varTbl);
			
			string status = xTraverser.GetSimpleStringValue("TASKRUNSTATUS") ?? string.Empty;
			if (status.Equals("SUCCESS"))
			{
				this.RefreshSchedules( sender, e );
			}
			else
			{
				string error = " " + xTraverser.GetSimpleStringValue("TASKRUNERROR");
				ZenvitiaMessageBox.Show( "Task failed to run. Error:" + error );
			}
		}

		/// <summary>
		/// Fetches a new list and rebinds the docklet. The sender and event args are not used, so
		/// any handler can call this.
		/// </summary>
		public void RefreshSchedules( object sender, System.EventArgs e )
		{			
			this.InitScheduleList();
			this.scheduleDocklet.Data = (IExtBindingList) this.schedules;			
		}
       
		/// <summary>
		/// Opens the item from e.Data in the details form. status_dialog is reset so the base-URL
		/// warning can show again.
		/// </summary>
		public void EditSchedule( object sender, EditEventArgs e )
		{		
			this.status_dialog = false;
			TaskSchedule s = (TaskSchedule) e.Data;			
			this.InvokeDetailsForm( s );
            
		}

		/// <summary>
		/// A new schedule is allowed only when at least one registered task exists, because
		/// InvokeDetailsForm assigns the first registered task to a schedule that has none. New
		/// schedules default to daily recurrence.
		/// </summary>
		public void NewSchedule( object sender, NewEventArgs e )
		{
			if ( this.registeredTasks != null && this.registeredTasks.Count > 0 )
			{
				DataFactory imFactory = new DataFactory();
				TaskSchedule schedule = (TaskSchedule) imFactory.CreateItem( this.taskTemplate );
				schedule.RecurrenceDaily = true;
				this.InvokeDetailsForm(schedule);
			}			
			else
			{
				ZenvitiaMessageBox.Show("There are no task templates to be scheduled.");
			}
		}

		public void onLoadServiceDocklet( object sender, EventArgs e )
		{
			TaskSchedulerServiceDocklet serviceDocklet = (TaskSchedulerServiceDocklet) sender;
			serviceDocklet.ServiceStatus = this.serviceStatus;
			serviceDocklet.SchedulerName = this.schedulerName;

		}
		#endregion schedule events

		/// <summary>
		/// Shows the modal details form and blocks until it closes. refreshList is cleared before
		/// opening and set by saveSchedule, so the list is reloaded afterwards only after a
		/// successful save.
		/// </summary>
		void InvokeDetailsForm( TaskSchedule schedule )
		{
			this.refreshList = false;
			DetailsForm form = new DetailsForm();			
			form.Text = "Schedule Information";
			form.HeaderText = "Edit " + (( schedule.Id.IsNull ) ? " new schedule information." : " information for scheduke \"" + schedule.Id.Value + "\"");
			TaskScheduleEditor editor = new TaskScheduleEditor();
			editor.RegisteredTasks = this.registeredTasks;
			
			editor.Data = schedule;

			editor.OnChangeTaskProfile +=new EventHandler( scheduleEditor_OnChangeTaskProfile );
			editor.OnValidateTask +=new EventHandler(ChangeTask);
			
            editor.OnValidateParameters += new EventHandler(ChangeParameters);
			editor.OnSave += new EventHandler<Caldalix.SaveEventArgs>(saveSchedule);

			form.AddTab(editor);
			// A schedule with no task is given the first registered task. selectedScheduleIndex is
			// then set to 0, so a later change to any other index rebuilds the parameter panel.
			if (schedule.Task == null)
			{
				IEnumerator tasksEnum = this.registeredTasks.GetEnumerator();
				tasksEnum.MoveNext();
				schedule.Task = (RunnableTask) tasksEnum.Current;
			}

			if (schedule.Task != null)
			{
				this.selectedScheduleIndex = 0;
			}

			doParametersPanel( editor );
            
			
			form.ShowDialog();
			if ( refreshList == true )
			{
				this.InitScheduleList();
			}
		}

		/// <summary>
		/// Sends schedulercontrol with newStatus and returns the status the server reports.
		/// getServiceStatus passes -1, and the start and stop handlers pass status_started and
		/// status_paused. A failed Execute shows a message and returns -1 without touching
		/// serviceStatus. On success, the schedules are reloaded, rebound when the docklet exists,
		/// and the task panels rebuilt.
		/// </summary>
		int controlService( int newStatus )
		{
			IServerLogicExecutor executor = new ServerLogicExecutor();
			executor.ServerSideObject = this.taskTemplate.ServerSideObject;
			executor.Compress = true;
			executor.AddServerParam("cmd", "schedulercontrol");
			executor.AddServerParam("newStatus", Convert.ToString(newStatus));
			try 
			{
				executor.Execute();
			} 
			catch ( System.Exception e ) 
			{
				ZenvitiaMessageBox.Show( "Server control failed: " + e.Message );	
				return -1;			
			}

			XmlTraverser xTrav = new XmlTraverser( executor.ResponseAsXmlDocument() );			
			this.taskTemplate.ProcessErrors(xTrav);

			serviceStatus = getServiceStatus( xTrav );
			this.InitScheduleList();
				
			
			if ( this.schedules != null && this.scheduleDocklet != null )
				this.scheduleDocklet.Data = (IExtBindingList) this.schedules;
			this.ShowRegisteredTasks();
			return serviceStatus;
		}

		/// <summary>
		/// The scheduler name is taken only from the first reply that carries one; later names are
		/// ignored. The status text is parsed as an unsigned 16-bit number, so "1" gives
		/// status_started, while negative or non-numeric text throws. A missing status throws with
		/// the scheduler name in the message.
		/// </summary>
		int getServiceStatus( XmlTraverser xTrav )
		{
			string tmp = xTrav.GetSimpleStringValue("TASKMANAGERSTATUS");
			NullableString name = (NullableString) xTrav.GetSimpleStringValue("SCHEDULERNAME");
			if( this.schedulerName.Equals(string.Empty) && name.IsNull== false )
				this.schedulerName = name.ToString();

			if ( tmp == null ) 
				throw new System.Exception( "The service status for scheduler " + schedulerName + " could not be retrieved from the server." );
			serviceStatus = Convert.ToUInt16(tmp);
			return serviceStatus;
		}

		int getServiceStatus()
		{
			return this.controlService(-1);
		}

		/// <summary>
		/// Stopping sends status_paused (2) as newStatus. The docklet then shows whatever status
		/// the server returns, or -1 on failure.
		/// </summary>
		void stopService(object obj, System.EventArgs e)
		{
			TaskSchedulerServiceDocklet serviceDocklet = (TaskSchedulerServiceDocklet) obj;			
			serviceDocklet.ServiceStatus = controlService(status_paused);
		}

		void startService(object obj, System.EventArgs e)
		{
			TaskSchedulerServiceDocklet serviceDocklet = (TaskSchedulerServiceDocklet) obj;
			
			serviceDocklet.ServiceStatus = controlService(status_started);
		}

		/// <summary>
		/// Issues two separate control commands, stop and then start, and each one reloads the
		/// lists and panels.
		/// </summary>
		void restartService( object obj, System.EventArgs e )
		{
			stopService( obj, e );
			startService( obj, e );			
		}

		#region TaskScheduleEditor methods
		/// <summary>
		/// Builds the attribute map sent with the update. Keys are added with Dictionary.Add, so
		/// two task parameters with the same name throw ArgumentException. Null optional values
		/// become empty strings for id, recurrence and endDate, while repeatCount and
		/// repeatInterval are left out.
		/// </summary>
		private void saveSchedule( object sender, Caldalix.SaveEventArgs e )
		{
			object data = e.Data;
			// Uses a month-first, 12-hour clock with the invariant culture's AM/PM designator.
			const string dateTimeFormat = "MM/dd/yyyy hh:mm:ss tt";

			DataFactory factory = new DataFactory();
			TaskSchedule taskSchedule = (TaskSchedule) data;
			IDictionary<string, string> withAttributes = new Dictionary<string, string>();
			// At this time, we must use the ID which matches the task schedule ID.
			// Until there is a method to simply retrieve the already-defined attribute
			// value ID from an object, the owner ID must be specified as an attribute.
			if ( taskSchedule.Id.IsNull )
				withAttributes.Add("id", string.Empty);
			else 
				withAttributes.Add("id", taskSchedule.Id.ToString() );
			withAttributes.Add("description", taskSchedule.Description.ToString() );
			if ( taskSchedule.Recurrence.IsNull == false ) 
			{
				withAttributes.Add("recurrence", taskSchedule.Recurrence.Value.ToString() );
			} 
			else 
			{
				withAttributes.Add("recurrence", string.Empty);
			}

			withAttributes.Add("expression", taskSchedule.Expression.ToString() );
			if ( taskSchedule.EndDate.IsNull == false )
			{
				withAttributes.Add("endDate", taskSchedule.EndDate.Value.ToString( dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture ));
			}
			else 
			{
				withAttributes.Add("endDate", string.Empty );
			}
			if ( taskSchedule.RepeatCount.IsNull == false )
				withAttributes.Add("repeatCount", taskSchedule.RepeatCount.ToString() );
			// The combined task ids are sent only when they are present.
			if (taskSchedule.Task != null)
				if ( taskSchedule.Task.TaskProfile_and_DelegateProfile_ids.IsNull == false )
					withAttributes.Add("task.taskProfile_and_DelegateProfile_ids", taskSchedule.Task.TaskProfile_and_DelegateProfile_ids.ToString());

			if ( taskSchedule.RepeatInterval.IsNull == false )
				withAttributes.Add("repeatInterval", taskSchedule.RepeatInterval.ToString() );

			{
				withAttributes.Add("startDate", taskSchedule.StartDate.Value.ToString(dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
			}
			withAttributes.Add("task.id", taskSchedule.Task.Id.ToString() );
            string taskparam=string.Empty;
			// Each task parameter is sent as taskParameter.<Name>. A parameter whose prompt equals
			// base_url takes its value from the email settings at save time, overriding what the
			// user entered. When no URL is set, its value becomes null.
			foreach (TaskParameter parameter in taskSchedule.Task.Parameters)
			{
                taskparam = null;
                if (base_url.Equals(parameter.Prompt.ToString()))
                {
                    
                    SuiteEmailSettings ses = new SuiteEmailSettings();
                    ses.Get();
                    if ("Null" != ses.EmailBaseURL.ToString())
                        parameter.ParValue = ses.EmailBaseURL.Value.ToString();
                    else
                        parameter.ParValue = null;
                }
				// A null or empty value is sent as an empty string. If the parameter is required,
				// a message is shown and the save is marked cancelled. The loop continues, so
				// every missing required parameter is reported before the method returns.
				if (parameter.ParValue == null || parameter.ParValue.ToString() == "" )
				{
					if (parameter.Required.Value)
					{   
						ZenvitiaMessageBox.Show("The '" + parameter.Prompt.Value + "' parameter is required to save this task.");
						e.Status = "Enter required parameter(s)";
						e.Cancel = true;
					}
					taskparam =string.Empty;
				}
                else
                    taskparam =parameter.ParValue.ToString();

				withAttributes.Add("taskParameter." + parameter.Name.ToString(), taskparam );
			}
			if ( e.Cancel )
				return;
			// Only ServerLogicException is turned into a cancelled save; other exceptions
			// propagate. On success, refreshList makes InvokeDetailsForm reload after the dialog
			// closes, in addition to the immediate RefreshSchedules.
			try
			{
				factory.UpdateItem(this.taskTemplate, taskSchedule, withAttributes);			
				taskSchedule.AcceptChanges();
				this.refreshList = true;
                Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;
				this.RefreshSchedules( this.scheduleDocklet, e );
			}
			catch ( ServerLogicException  )
			{
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Rebuilds the editor's parameter area from the schedule's current task, and only
		/// prompt-user parameters get a panel. The base_url parameter is filled from the email
		/// settings. If none is configured, its value is cleared and a warning is shown once while
		/// status_dialog is false.
		/// </summary>
		void doParametersPanel( TaskScheduleEditor editor )
		{
			// If a template is selected, and if it has any prompt-user parameters, create a param panel and give it to the editor.
			TaskSchedule schedule = (TaskSchedule) editor.Data;
			// Only the child at index 1 is removed, and only when at least two children exist.
			if ( editor.ParametersPanel.Controls.Count > 1 )
			{
				editor.ParametersPanel.Controls.RemoveAt(1);
			}
			if ( schedule.Task != null )
			{   
				
				DataPanelHost paramDataPanels = new DataPanelHost();
                
				foreach( TaskParameter parameter  in schedule.Task.GetParameters() )
				{
					if ( parameter.PromptUser )
					{
						TaskParameterPanel panel = new TaskParameterPanel();
                        SuiteEmailSettings suiteEmailSettings = new SuiteEmailSettings();
                        suiteEmailSettings.Get();
                        if (base_url.Equals(parameter.Prompt.ToString()))
                        {
                            if ("Null" != suiteEmailSettings.EmailBaseURL.ToString())
                            {
                                if (parameter.ParValue == null || parameter.ParValue.ToString() != suiteEmailSettings.EmailBaseURL.Value.ToString())
                                    parameter.ParValue = suiteEmailSettings.EmailBaseURL.Value.ToString();
                            }
                            else
                            {
                                if (!status_dialog)
                                {
                                    System.Windows.Forms.MessageBox.Show("No Email Base URL is defined in System Settings. You must define this value prior to creating a task", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    status_dialog = true;
                                }
                                parameter.ParValue = null;
                            }
                        }
						if (parameter.Required.Value) 
						{
							// The marker is appended to the parameter's own Prompt, so it stays on
							// the TaskParameter after the panel is gone.
							parameter.Prompt += (NullableString) " *";
						}
						panel.Data = parameter;
						paramDataPanels.Add(panel);
					}
				}
				// With at least one panel, the host is docked into ParametersPanel and shown.
				// Otherwise, only the no-parameters label is made visible.
				if ( paramDataPanels.Count > 0 )
				{
					editor.NoParametersLabel.Visible = false;
					editor.ReqFieldsLabel.Visible = true;
					paramDataPanels.DockSite = editor.ParametersPanel;
					paramDataPanels.DockSite.BringToFront();
					paramDataPanels.Refresh();
				}
				else 
				{
					editor.NoParametersLabel.Visible = true;
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Ignores a repeat of the stored index. If no index is stored yet (-1), it records the new
		/// one without rebuilding; otherwise it records the index and rebuilds the parameter panel.
		/// Example: opened with a task, the index is 0; choosing index 2 rebuilds the panel, and
		/// choosing 2 again does nothing.
		/// </summary>
		private void scheduleEditor_OnChangeTaskProfile( object sender, System.EventArgs e )
		{
			SelectionChangedEventArgs args = (SelectionChangedEventArgs) e;
			if ( args.NewSelectionIndex == this.selectedScheduleIndex )
				return;
			if ( this.selectedScheduleIndex == -1 )
			{
				this.selectedScheduleIndex = args.NewSelectionIndex;
				return;
			}
			this.selectedScheduleIndex = args.NewSelectionIndex;

			TaskScheduleEditor editor = (TaskScheduleEditor) sender;
			this.doParametersPanel( editor );
		}
        
		/// <summary>
		/// Resets status_dialog before rebuilding, so the base-URL warning may show again for the
		/// new task.
		/// </summary>
		public void ChangeTask( object sender, System.EventArgs e )
		{
			// When the user selects a new task, present the task parameters.
			TaskScheduleEditor editor = (TaskScheduleEditor) sender;
			this.status_dialog = false;
			this.doParametersPanel( editor );
		}

		/// <summary>
		/// Copies each panel's value into the schedule's task by parameter name. With at most one
		/// child in ParametersPanel, nothing is copied.
		/// </summary>
		public void ChangeParameters( object sender, System.EventArgs e )
		{
			// Save current parameter values.
			TaskScheduleEditor editor = (TaskScheduleEditor) sender;
			TaskSchedule schedule = (TaskSchedule) editor.Data;
			if ( editor.ParametersPanel.Controls.Count > 1 )
			{
				foreach (System.Windows.Forms.Control control in editor.ParametersPanel.Controls)
				{
					// Only controls whose exact type is ZenvitiaPanel are searched; derived types do
					// not match. Every child of such a panel must be a TaskParameterPanel, or the
					// loop's cast throws.
					if ( control.GetType().FullName.Equals( typeof( ZenvitiaPanel ).FullName ) )
					{
						foreach ( TaskParameterPanel panel in control.Controls )
						{
							TaskParameter soleParameter = (TaskParameter) panel.Data;                                                        							
							schedule.Task.setParameterValue( soleParameter.Name.ToString(), soleParameter.ParValue );
						}
					}
				}
			}
		}
		/// <summary>
		/// Clears the panel host and refills it from registeredTasks. A null or empty list is
		/// reloaded first unless the service is stopped; a status of -1 also allows the reload.
		/// When the service is paused or stopped, the list itself is cleared, so registeredTasks
		/// stays empty for NewSchedule and the editor until it is reloaded.
		/// </summary>
		void ShowRegisteredTasks()
		{
			registeredTasksPnlHost.RemoveAllDataAndPanels();
			if (registeredTasks == null || registeredTasks.Count == 0)
			{
				if (serviceStatus != SchedulerManager.status_stoped)
				{
					InitRegisteredTasksList();
				}
			}
			if (registeredTasks == null)
				return;

			if (serviceStatus == SchedulerManager.status_paused || serviceStatus == SchedulerManager.status_stoped )
			{
				registeredTasks.Clear();
			}

			IEnumerator tasksEnum = registeredTasks.GetEnumerator();
			while (tasksEnum.MoveNext())
			{
				RunnableTask registeredTask = (RunnableTask) tasksEnum.Current;
				registeredTasksPnlHost.Add(registeredTask, registeredTask.Name.ToString(), registeredTask.Description.ToString());
			}
			registeredTasksPnlHost.Refresh();
		}
	}
}
