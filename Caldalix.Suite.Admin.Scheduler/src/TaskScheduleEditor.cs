/*
 * Edits one TaskSchedule: the task picked from a list of registered tasks, a description, a
 * recurrence choice, a start time and an optional end date. SetData stores the schedule and gives
 * the same instance to four scheduler panels. Bind and the Load handler both read that schedule,
 * so SetData has to run before either of them. Bind then ties the controls to the schedule, and
 * each recurrence radio button swaps its own panel into scheduleDetailsPanel. The task combo box
 * and the parameters panel report changes through three custom events that are kept in the
 * inherited Events list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ea = Caldalix.SelectionChangedEventArgs;
using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;


namespace Caldalix.Suite.Admin.Scheduler {
	  #region TaskScheduleEditor
	/// <summary>
	/// Editor class for the Scheduler project.
	/// </summary>
	public class TaskScheduleEditor : AdminEditor
	{
        #region Private Variables

		/// <summary>
		/// Owns the two date pickers, which are created with it in InitializeComponent, so
		/// disposing it also disposes them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ZenvitiaGroupBox scheduleCchamGroupBox;
		private ZenvitiaPanel scheduleBottomZenvitiaPanel;
		private ZenvitiaCheckBox endDateZenvitiaCheckBox;
		private ZenvitiaDateTimePicker endDateDateTimePicker;
		private ZenvitiaDateTimePicker startTimeDateTimePicker;
		private ZenvitiaLabel startTimeZenvitiaLabel;
		private ZenvitiaPanel scheduleTopZenvitiaPanel;
		private ZenvitiaPanel parametersPanel;
		private ZenvitiaLabel noParametersLabel;
		private ZenvitiaLabel TaskLabel;
		private ZenvitiaLabel DescriptionLabel;
		private ZenvitiaComboBox taskComboBox;
		private ZenvitiaPanel recurrenceZenvitiaPanel;
		private ZenvitiaRadioButton customZenvitiaRadioButton;
		private ZenvitiaRadioButton dailyZenvitiaRadioButton;
		private ZenvitiaRadioButton weeklyZenvitiaRadioButton;
		private ZenvitiaRadioButton monthlyZenvitiaRadioButton;
		private ZenvitiaPanel scheduleDetailsPanel;
		private ZenvitiaLabel ParametersLabel;
		private ZenvitiaLabel lblReqField;
		private ZenvitiaTextBox descriptionText;
		private ZenvitiaLabel CustomLabel;
		/// <summary>
		/// Each of these objects serves only as a key into the inherited Events list. A separate
		/// instance per key keeps the three events apart.
		/// </summary>
		private object onValidateTask = new object();
		private object onChangeTaskProfile = new object();
        private object onValidateParameters = new object();

		/// <summary>
		/// Set by SetData and shared with the four scheduler panels. Bind, the Load handler and
		/// several event handlers read it without a null check.
		/// </summary>
		private TaskSchedule schedule;
		private TaskSchedule schedule2;
		/// <summary>
		/// Bind uses this as the combo box's DataSource. The Load handler casts every item in the
		/// list to RunnableTask.
		/// </summary>
		private IList registeredTasks;
		private DateTime hourMinute = DateTime.Now;

		private DailyScheduler dailyScheduler;
		private WeeklyScheduler weeklyScheduler;
		private MonthlyScheduler monthlyScheduler;
		private CustomScheduler customScheduler;
            
         #endregion
        
        #region Constructors and Destructors
        /// <summary>
        /// The four scheduler panels start without a schedule and receive one in SetData.
        /// </summary>
        public TaskScheduleEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();            
			mainCaption = "Base Info";
    		
    		// The scheduler panels are built once and swapped in and out of scheduleDetailsPanel.
    		// Controls.Clear does not dispose them, so they keep their state between switches.
    		dailyScheduler = new DailyScheduler();
    		// Fill makes whichever panel is swapped in cover all of scheduleDetailsPanel.
    		dailyScheduler.Dock = DockStyle.Fill;
    		
    		weeklyScheduler = new WeeklyScheduler();
    		weeklyScheduler.Dock = DockStyle.Fill;
    		
    		monthlyScheduler = new MonthlyScheduler();
    		monthlyScheduler.Dock = DockStyle.Fill;
    		
    		customScheduler = new CustomScheduler();
    		customScheduler.Dock = DockStyle.Fill;
		}
		#endregion
        
        #region Properties
        /// <summary>
        /// These getters return the controls themselves, so callers can change their state
        /// directly.
        /// </summary>
        public ZenvitiaComboBox TaskNameComboBox
        {
            get
            {
                return taskComboBox;
            }
        }
        
        public ZenvitiaLabel NoParametersLabel 
        {
            get 
            {
                return noParametersLabel;
            }
        }

        public ZenvitiaLabel ReqFieldsLabel {
            get
            {
                return lblReqField;
            }
        }
        
        /// <summary>
        /// Bind reads this only once. Setting it after Bind has run does not refill the combo box.
        /// </summary>
        public IList RegisteredTasks
        {
            get
            {
                return registeredTasks;
            }
            set
            {
                registeredTasks = value;
            }
        }
        #endregion

        #region Events

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the components container is disposed here. base.Dispose runs whether or not
			// disposing is true.
			if ( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Overrides the base SetData method, and handles type conversion 
		/// so that the data can be set in an Admin Page
		/// </summary>
		protected override void SetData(object data) {
			base.SetData(data);
			
			// All four scheduler panels share this same schedule instance, so edits in any of them
			// land on one object. Data that is not a TaskSchedule throws here.
			schedule = (TaskSchedule)data;

			dailyScheduler.Schedule = schedule;
			weeklyScheduler.Schedule = schedule;
			monthlyScheduler.Schedule = schedule;
            customScheduler.Schedule = schedule;
            
            // A schedule that already has an Id keeps its task, so the task list is locked.
            if ( !schedule.Id.IsNull ) {
                taskComboBox.Enabled = false;
            }  
        }	

        #endregion

        #region Methods

        /// <summary>
        /// Bindings are added here without clearing earlier ones, and WinForms rejects a second
        /// binding of the same control property. Bind therefore runs once per editor instance.
        /// </summary>
        protected override void Bind() {
			// A schedule without an Id has not been saved yet, so it gets the new-schedule
			// heading.
			if( schedule.Id.IsNull ) {
				HeaderLabel.Text = "Base Information for new Schedule";
			}else{
				HeaderLabel.Text = "";
			}
            
            // When Recurrence is 4, hourMinute keeps the moment this editor was created. Otherwise
            // it becomes today at the stored time: hours "7" and minutes "30" give today at
            // 07:30:00. Text that does not parse as a number throws here.
            if( schedule.Recurrence != 4 ){
                hourMinute = new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
					Convert.ToInt16( schedule.ExpressionHours.ToString() ),
					Convert.ToInt16( schedule.ExpressionMinutes.ToString() ), 0 );
            }			
			
			// schedule2 only feeds the start time picker. The picked time is written back to
			// schedule as separate hour and minute strings by hourMinuteParse, not as a date.
			schedule2 = new TaskSchedule();
			schedule2.StartDate = new NullableDateTime( hourMinute );
			
			// The Parse handler runs each time the picker pushes its value back to schedule2. That
			// is how the start time reaches the real schedule.
			Binding startDateBinding = new Binding( "SafeBind", schedule2, "StartDate" );
			startDateBinding.Parse += new ConvertEventHandler(hourMinuteParse);
			startTimeDateTimePicker.DataBindings.Add( startDateBinding ); 
				
			// EndDate is bound straight to schedule. The end date check box handler sets it to
			// Null when the box is unticked.
			endDateDateTimePicker.DataBindings.Add( "SafeBind", schedule, "EndDate" );
			 					
			descriptionText.DataBindings.Add( "SafeStringBind", schedule, "Description" );
            // The list is filled and given its display member before the SelectedItem binding is
            // added, so the combo box shows each task by its Name property. That binding matches
            // schedule.Task by reference, and the Load handler later re-selects the item by id.
            taskComboBox.DataSource = registeredTasks;
			taskComboBox.DisplayMember = "Name";
            taskComboBox.DataBindings.Add("SelectedItem", schedule, "Task");
            // Each Checked property is bound to a flag on the schedule. When a button becomes
            // checked, its CheckedChanged handler puts the matching scheduler panel in place.
            dailyZenvitiaRadioButton.DataBindings.Add("Checked", schedule, "RecurrenceDaily");
			weeklyZenvitiaRadioButton.DataBindings.Add("Checked", schedule, "RecurrenceWeekly");
			monthlyZenvitiaRadioButton.DataBindings.Add("Checked", schedule, "RecurrenceMonthly");
			customZenvitiaRadioButton.DataBindings.Add("Checked", schedule, "RecurrenceCustom");
		}
        
        /// <summary>
        /// This ignores e.Value and reads the picker directly. For example, 14:05 stores "14" and
        /// "5", with no leading zero.
        /// </summary>
        private void hourMinuteParse(object sender, ConvertEventArgs e) 
	    {   
	        // Both values go to schedule, not schedule2. schedule2.StartDate still receives the
	        // unchanged e.Value through the binding.
	        schedule.ExpressionHours = new NullableString( Convert.ToString( startTimeDateTimePicker.Value.Hour) );
	        schedule.ExpressionMinutes = new NullableString( Convert.ToString( startTimeDateTimePicker.Value.Minute) );
	    }
        #endregion

        #region Event Handling, Interaction and Delegates

		/// <summary>
		/// Raised by taskComboBox_SelectedIndexChanged every time the selected index changes,
		/// including changes made by code such as setting the DataSource.
		/// </summary>
		public event EventHandler OnChangeTaskProfile
		{
			add
			{
				Events.AddHandler( onChangeTaskProfile, value );
			}
			remove
			{
				Events.RemoveHandler( onChangeTaskProfile, value );
			}
		}

		/// <summary>
		/// Raised by taskComboBox_Validated, which also runs directly when the drop-down list
		/// closes.
		/// </summary>
		public event EventHandler OnValidateTask
		{
			add
			{
				Events.AddHandler( onValidateTask, value );
			}
			remove
			{
				Events.RemoveHandler( onValidateTask, value );
			}
		}

        /// <summary>
        /// Raised by parametersPanel_Validated with null event args.
        /// </summary>
        public event EventHandler OnValidateParameters
        {
            add
            {
                Events.AddHandler(onValidateParameters, value);
            }
            remove
            {
                Events.RemoveHandler(onValidateParameters, value);
            }
        }

        public ZenvitiaPanel ParametersPanel
        {
            get
            {
                return parametersPanel;
            }
        }

		#endregion

        #region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.scheduleCchamGroupBox = new Caldalix.UI.ZenvitiaGroupBox();
            this.CustomLabel = new Caldalix.UI.ZenvitiaLabel();
            this.scheduleDetailsPanel = new Caldalix.UI.ZenvitiaPanel();
            this.recurrenceZenvitiaPanel = new Caldalix.UI.ZenvitiaPanel();
            this.customZenvitiaRadioButton = new Caldalix.UI.ZenvitiaRadioButton();
            this.dailyZenvitiaRadioButton = new Caldalix.UI.ZenvitiaRadioButton();
            this.weeklyZenvitiaRadioButton = new Caldalix.UI.ZenvitiaRadioButton();
            this.monthlyZenvitiaRadioButton = new Caldalix.UI.ZenvitiaRadioButton();
            this.scheduleBottomZenvitiaPanel = new Caldalix.UI.ZenvitiaPanel();
            this.endDateZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.endDateDateTimePicker = new Caldalix.UI.ZenvitiaDateTimePicker(this.components);
            this.startTimeDateTimePicker = new Caldalix.UI.ZenvitiaDateTimePicker(this.components);
            this.startTimeZenvitiaLabel = new Caldalix.UI.ZenvitiaLabel();
            this.scheduleTopZenvitiaPanel = new Caldalix.UI.ZenvitiaPanel();
            this.parametersPanel = new Caldalix.UI.ZenvitiaPanel();
            this.lblReqField = new Caldalix.UI.ZenvitiaLabel();
            this.noParametersLabel = new Caldalix.UI.ZenvitiaLabel();
            this.TaskLabel = new Caldalix.UI.ZenvitiaLabel();
            this.taskComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.DescriptionLabel = new Caldalix.UI.ZenvitiaLabel();
            this.descriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.ParametersLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.scheduleCchamGroupBox.SuspendLayout();
            this.recurrenceZenvitiaPanel.SuspendLayout();
            this.scheduleBottomZenvitiaPanel.SuspendLayout();
            this.parametersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(496, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 602);
            this.SaveButton.TabStop = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.ParametersLabel);
            this.ClientPanel.Controls.Add(this.descriptionText);
            this.ClientPanel.Controls.Add(this.DescriptionLabel);
            this.ClientPanel.Controls.Add(this.taskComboBox);
            this.ClientPanel.Controls.Add(this.TaskLabel);
            this.ClientPanel.Controls.Add(this.parametersPanel);
            this.ClientPanel.Controls.Add(this.scheduleCchamGroupBox);
            this.ClientPanel.Size = new System.Drawing.Size(496, 570);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(496, 32);
            this.messageLabel.Size = new System.Drawing.Size(496, 24);
            // 
            // SummaryButton
            // 
            this.SummaryButton.TabStop = false;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(584, 606);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(584, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(584, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(584, 670);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(584, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(576, 16);
            this.HeaderLabel.Text = "Edit Schedule";
            // 
            // scheduleCchamGroupBox
            // 
            this.scheduleCchamGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.scheduleCchamGroupBox.Controls.Add(this.CustomLabel);
            this.scheduleCchamGroupBox.Controls.Add(this.scheduleDetailsPanel);
            this.scheduleCchamGroupBox.Controls.Add(this.recurrenceZenvitiaPanel);
            this.scheduleCchamGroupBox.Controls.Add(this.scheduleBottomZenvitiaPanel);
            this.scheduleCchamGroupBox.Location = new System.Drawing.Point(8, 61);
            this.scheduleCchamGroupBox.Name = "scheduleCchamGroupBox";
            this.scheduleCchamGroupBox.Size = new System.Drawing.Size(472, 227);
            this.scheduleCchamGroupBox.TabIndex = 35;
            this.scheduleCchamGroupBox.TabStop = false;
            this.scheduleCchamGroupBox.Text = "Schedule";
            // 
            // CustomLabel
            // 
            this.CustomLabel.BackColor = System.Drawing.Color.Transparent;
            this.CustomLabel.Location = new System.Drawing.Point(94, 13);
            this.CustomLabel.Name = "CustomLabel";
            this.CustomLabel.Size = new System.Drawing.Size(88, 16);
            this.CustomLabel.TabIndex = 41;
            this.CustomLabel.Text = "Run every:";
            this.CustomLabel.Visible = false;
            // 
            // scheduleDetailsPanel
            // 
            this.scheduleDetailsPanel.AutoScroll = true;
            this.scheduleDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduleDetailsPanel.Location = new System.Drawing.Point(89, 21);
            this.scheduleDetailsPanel.Name = "scheduleDetailsPanel";
            this.scheduleDetailsPanel.Size = new System.Drawing.Size(371, 162);
            this.scheduleDetailsPanel.TabIndex = 5;
            // 
            // recurrenceZenvitiaPanel
            // 
            this.recurrenceZenvitiaPanel.Controls.Add(this.customZenvitiaRadioButton);
            this.recurrenceZenvitiaPanel.Controls.Add(this.dailyZenvitiaRadioButton);
            this.recurrenceZenvitiaPanel.Controls.Add(this.weeklyZenvitiaRadioButton);
            this.recurrenceZenvitiaPanel.Controls.Add(this.monthlyZenvitiaRadioButton);
            this.recurrenceZenvitiaPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.recurrenceZenvitiaPanel.Location = new System.Drawing.Point(12, 21);
            this.recurrenceZenvitiaPanel.Name = "recurrenceZenvitiaPanel";
            this.recurrenceZenvitiaPanel.Size = new System.Drawing.Size(77, 162);
            this.recurrenceZenvitiaPanel.TabIndex = 4;
            // 
            // customZenvitiaRadioButton
            // 
            this.customZenvitiaRadioButton.Location = new System.Drawing.Point(8, 109);
            this.customZenvitiaRadioButton.Name = "customZenvitiaRadioButton";
            this.customZenvitiaRadioButton.Size = new System.Drawing.Size(64, 16);
            this.customZenvitiaRadioButton.TabIndex = 0;
            this.customZenvitiaRadioButton.Text = "Custom";
            this.customZenvitiaRadioButton.CheckedChanged += new System.EventHandler(this.customZenvitiaRadioButton_CheckedChanged);
            // 
            // dailyZenvitiaRadioButton
            // 
            this.dailyZenvitiaRadioButton.Location = new System.Drawing.Point(8, 8);
            this.dailyZenvitiaRadioButton.Name = "dailyZenvitiaRadioButton";
            this.dailyZenvitiaRadioButton.Size = new System.Drawing.Size(48, 24);
            this.dailyZenvitiaRadioButton.TabIndex = 2;
            this.dailyZenvitiaRadioButton.TabStop = true;
            this.dailyZenvitiaRadioButton.Text = "Daily";
            this.dailyZenvitiaRadioButton.CheckedChanged += new System.EventHandler(this.dailyZenvitiaRadioButton_CheckedChanged);
            // 
            // weeklyZenvitiaRadioButton
            // 
            this.weeklyZenvitiaRadioButton.Location = new System.Drawing.Point(8, 40);
            this.weeklyZenvitiaRadioButton.Name = "weeklyZenvitiaRadioButton";
            this.weeklyZenvitiaRadioButton.Size = new System.Drawing.Size(64, 24);
            this.weeklyZenvitiaRadioButton.TabIndex = 0;
            this.weeklyZenvitiaRadioButton.Text = "Weekly";
            this.weeklyZenvitiaRadioButton.CheckedChanged += new System.EventHandler(this.weeklyZenvitiaRadioButton_CheckedChanged);
            // 
            // monthlyZenvitiaRadioButton
            // 
            this.monthlyZenvitiaRadioButton.Location = new System.Drawing.Point(8, 72);
            this.monthlyZenvitiaRadioButton.Name = "monthlyZenvitiaRadioButton";
            this.monthlyZenvitiaRadioButton.Size = new System.Drawing.Size(64, 24);
            this.monthlyZenvitiaRadioButton.TabIndex = 0;
            this.monthlyZenvitiaRadioButton.Text = "Monthly";
            this.monthlyZenvitiaRadioButton.CheckedChanged += new System.EventHandler(this.monthlyZenvitiaRadioButton_CheckedChanged);
            // 
            // scheduleBottomZenvitiaPanel
            // 
            this.scheduleBottomZenvitiaPanel.Controls.Add(this.endDateZenvitiaCheckBox);
            this.scheduleBottomZenvitiaPanel.Controls.Add(this.endDateDateTimePicker);
            this.scheduleBottomZenvitiaPanel.Controls.Add(this.startTimeDateTimePicker);
            this.scheduleBottomZenvitiaPanel.Controls.Add(this.startTimeZenvitiaLabel);
            this.scheduleBottomZenvitiaPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.scheduleBottomZenvitiaPanel.Location = new System.Drawing.Point(12, 183);
            this.scheduleBottomZenvitiaPanel.Name = "scheduleBottomZenvitiaPanel";
            this.scheduleBottomZenvitiaPanel.Size = new System.Drawing.Size(448, 32);
            this.scheduleBottomZenvitiaPanel.TabIndex = 3;
            // 
            // endDateZenvitiaCheckBox
            // 
            this.endDateZenvitiaCheckBox.Location = new System.Drawing.Point(147, 11);
            this.endDateZenvitiaCheckBox.Name = "endDateZenvitiaCheckBox";
            this.endDateZenvitiaCheckBox.Size = new System.Drawing.Size(72, 16);
            this.endDateZenvitiaCheckBox.TabIndex = 4;
            this.endDateZenvitiaCheckBox.Text = "End Date";
            this.endDateZenvitiaCheckBox.CheckedChanged += new System.EventHandler(this.endDateZenvitiaCheckBox_CheckedChanged);
            // 
            // endDateDateTimePicker
            // 
            this.endDateDateTimePicker.Enabled = false;
            this.endDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDateDateTimePicker.Location = new System.Drawing.Point(219, 8);
            this.endDateDateTimePicker.Name = "endDateDateTimePicker";
            this.endDateDateTimePicker.NullText = "";
            this.endDateDateTimePicker.Size = new System.Drawing.Size(96, 20);
            this.endDateDateTimePicker.TabIndex = 5;
            // 
            // startTimeDateTimePicker
            // 
            this.startTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.startTimeDateTimePicker.Location = new System.Drawing.Point(62, 8);
            this.startTimeDateTimePicker.Name = "startTimeDateTimePicker";
            this.startTimeDateTimePicker.ShowUpDown = true;
            this.startTimeDateTimePicker.Size = new System.Drawing.Size(71, 20);
            this.startTimeDateTimePicker.TabIndex = 3;
            this.startTimeDateTimePicker.Validated += new System.EventHandler(this.startDateDateTimePicker_Validated);
            // 
            // startTimeZenvitiaLabel
            // 
            this.startTimeZenvitiaLabel.Location = new System.Drawing.Point(5, 11);
            this.startTimeZenvitiaLabel.Name = "startTimeZenvitiaLabel";
            this.startTimeZenvitiaLabel.Size = new System.Drawing.Size(64, 16);
            this.startTimeZenvitiaLabel.TabIndex = 0;
            this.startTimeZenvitiaLabel.Text = "Start time:";
            // 
            // scheduleTopZenvitiaPanel
            // 
            this.scheduleTopZenvitiaPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.scheduleTopZenvitiaPanel.Location = new System.Drawing.Point(3, 16);
            this.scheduleTopZenvitiaPanel.Name = "scheduleTopZenvitiaPanel";
            this.scheduleTopZenvitiaPanel.Size = new System.Drawing.Size(426, 216);
            this.scheduleTopZenvitiaPanel.TabIndex = 2;
            // 
            // parametersPanel
            // 
            this.parametersPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.parametersPanel.AutoScroll = true;
            this.parametersPanel.BackColor = System.Drawing.SystemColors.Control;
            this.parametersPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.parametersPanel.Controls.Add(this.lblReqField);
            this.parametersPanel.Controls.Add(this.noParametersLabel);
            this.parametersPanel.Location = new System.Drawing.Point(8, 312);
            this.parametersPanel.Name = "parametersPanel";
            this.parametersPanel.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.parametersPanel.Size = new System.Drawing.Size(472, 252);
            this.parametersPanel.TabIndex = 36;
            this.parametersPanel.TabIndexChanged += new System.EventHandler(this.parametersPanel_Validated);
            this.parametersPanel.Validated += new System.EventHandler(this.parametersPanel_Validated);
            // 
            // lblReqField
            // 
            this.lblReqField.ForeColor = System.Drawing.Color.Black;
            this.lblReqField.Location = new System.Drawing.Point(6, 9);
            this.lblReqField.Name = "lblReqField";
            this.lblReqField.Size = new System.Drawing.Size(157, 15);
            this.lblReqField.TabIndex = 36;
            this.lblReqField.Text = "* Indicates a required field";
            this.lblReqField.Visible = false;
            // 
            // noParametersLabel
            // 
            this.noParametersLabel.ForeColor = System.Drawing.Color.Blue;
            this.noParametersLabel.Location = new System.Drawing.Point(24, 40);
            this.noParametersLabel.Name = "noParametersLabel";
            this.noParametersLabel.Size = new System.Drawing.Size(296, 32);
            this.noParametersLabel.TabIndex = 35;
            this.noParametersLabel.Text = "There are no parameters available for this Scheduler.";
            // 
            // TaskLabel
            // 
            this.TaskLabel.Location = new System.Drawing.Point(16, 12);
            this.TaskLabel.Name = "TaskLabel";
            this.TaskLabel.Size = new System.Drawing.Size(72, 16);
            this.TaskLabel.TabIndex = 37;
            this.TaskLabel.Text = "Task:";
            // 
            // taskComboBox
            // 
            this.taskComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.taskComboBox.Location = new System.Drawing.Point(104, 9);
            this.taskComboBox.Name = "taskComboBox";
            this.taskComboBox.Size = new System.Drawing.Size(367, 21);
            this.taskComboBox.TabIndex = 0;
            this.taskComboBox.Validated += new System.EventHandler(this.taskComboBox_Validated);
            this.taskComboBox.SelectedIndexChanged += new System.EventHandler(this.taskComboBox_SelectedIndexChanged);
            this.taskComboBox.DropDownClosed += new System.EventHandler(this.taskComboBox_DropDownClosed);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(16, 37);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(72, 16);
            this.DescriptionLabel.TabIndex = 39;
            this.DescriptionLabel.Text = "Description:";
            // 
            // descriptionText
            // 
            this.descriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionText.Location = new System.Drawing.Point(104, 34);
            this.descriptionText.Name = "descriptionText";
            this.descriptionText.Size = new System.Drawing.Size(367, 20);
            this.descriptionText.TabIndex = 1;
            // 
            // ParametersLabel
            // 
            this.ParametersLabel.BackColor = System.Drawing.Color.Transparent;
            this.ParametersLabel.Location = new System.Drawing.Point(8, 292);
            this.ParametersLabel.Name = "ParametersLabel";
            this.ParametersLabel.Size = new System.Drawing.Size(88, 16);
            this.ParametersLabel.TabIndex = 41;
            this.ParametersLabel.Text = "Parameters:";
            // 
            // TaskScheduleEditor
            // 
            this.Name = "TaskScheduleEditor";
            this.Size = new System.Drawing.Size(584, 678);
            this.Load += new System.EventHandler(this.TaskScheduleEditor_Load);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.scheduleCchamGroupBox.ResumeLayout(false);
            this.recurrenceZenvitiaPanel.ResumeLayout(false);
            this.scheduleBottomZenvitiaPanel.ResumeLayout(false);
            this.parametersPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        
        #region Registered Delegates
        private void taskComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Handlers are stored in Events under the key objects declared above, one key per
            // event.
            EventHandler click = (EventHandler)Events[onChangeTaskProfile];

            // With nothing selected, SelectedItem is null and SelectedIndex is -1, and both are
            // passed to handlers as they are.
            Ea ea = new Ea();
            
            ea.NewSelection = taskComboBox.SelectedItem;
            ea.NewSelectionIndex = taskComboBox.SelectedIndex;
            
            // The args are built even when no handler is subscribed, and are then dropped.
            if (click != null) {
                click( this, ea );
            }
        }

        private void taskComboBox_Validated( object sender, System.EventArgs e ) {
			// This is raised only when a handler is subscribed. Handlers receive a
			// SelectionChangedEventArgs and must cast e to read it.
			if (Events[ onValidateTask ] != null) {
				// The handler is read a second time after the null check. This matches the pattern
				// used in parametersPanel_Validated.
				EventHandler click = (EventHandler)Events[ onValidateTask ];

				Ea ea = new Ea();
            
				ea.NewSelection = taskComboBox.SelectedItem;
				ea.NewSelectionIndex = taskComboBox.SelectedIndex;
            
				click( this, ea );
			}
		}

        /// <summary>
        /// This also runs on TabIndexChanged. Handlers get null for e and must not read it.
        /// </summary>
        private void parametersPanel_Validated( object sender, System.EventArgs e ) {
            if (Events[ onValidateParameters ] != null) 
            {
                EventHandler click = (EventHandler)Events[ onValidateParameters ];
                click( this, null );
            }
        }
               
        private void startDateDateTimePicker_Validated(object sender, EventArgs e)
        {
            
            // Only writes a trace line to the console. The start time reaches the schedule through
            // the binding's Parse handler.
            Console.Write("startDateDateTimePicker_Validated");
        }
        
        /// <summary>
        /// The selected item is matched by TaskProfile_and_DelegateProfile_ids, not by reference,
        /// so schedule.Task need not be the same instance as an item in the list. If several items
        /// match, the last one wins.
        /// </summary>
        private void TaskScheduleEditor_Load(object sender, EventArgs e)
        {
            // A null Task, or ids that are Null, leave whatever selection the SelectedItem binding
            // made.
            if ( schedule.Task != null ) 
            {
                if (!schedule.Task.TaskProfile_and_DelegateProfile_ids.IsNull) {
					// Every item is cast to RunnableTask, so a list that holds any other type
					// throws here.
					foreach(RunnableTask task in taskComboBox.Items ) {
						if( task.TaskProfile_and_DelegateProfile_ids.Equals(schedule.Task.TaskProfile_and_DelegateProfile_ids) ) {
							taskComboBox.SelectedItem = task;
						}
					}
				}
            }
        }
        
        /// <summary>
        /// This handler, the monthly one and the custom one act only when their button becomes
        /// checked. The CheckedChanged raised on unchecking falls through their Checked test.
        /// </summary>
        void dailyZenvitiaRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        	if (((ZenvitiaRadioButton)sender).Checked) {
        		// Clearing first makes sure only one scheduler panel is shown at a time.
        		scheduleDetailsPanel.Controls.Clear();
	        	scheduleDetailsPanel.Controls.Add(dailyScheduler);
	        	CustomLabel.Visible = false;
        	}
        }
        void weeklyZenvitiaRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        	scheduleDetailsPanel.Controls.Clear();
        	scheduleDetailsPanel.Controls.Add(weeklyScheduler);
        	CustomLabel.Visible = false;
        }
        void monthlyZenvitiaRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        	if (((ZenvitiaRadioButton)sender).Checked) {
        		scheduleDetailsPanel.Controls.Clear();
	        	scheduleDetailsPanel.Controls.Add(monthlyScheduler);
	        	CustomLabel.Visible = false;
        	}
        }
        void customZenvitiaRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        	if (((ZenvitiaRadioButton)sender).Checked) {
        		scheduleDetailsPanel.Controls.Clear();
        		scheduleDetailsPanel.Controls.Add(customScheduler);
        	}
        	// The start time is hidden while Custom is checked and shown again when it is
        	// unchecked.
        	startTimeDateTimePicker.Visible = !customZenvitiaRadioButton.Checked;
        	startTimeZenvitiaLabel.Visible = !customZenvitiaRadioButton.Checked;
        	CustomLabel.Visible = true;
        }
        /// <summary>
        /// Runs on each tick and untick, so the enabled state of the end date picker always follows
        /// the box.
        /// </summary>
        void endDateZenvitiaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        	endDateDateTimePicker.Enabled = endDateZenvitiaCheckBox.Checked;
        	// An unticked box always means no end date. Ticking it only enables the picker, and
        	// the date then comes from the binding.
        	if (!endDateZenvitiaCheckBox.Checked) {
        		schedule.EndDate = NullableDateTime.Null;
        	}
        }

        /// <summary>
        /// The selection is copied into schedule.Task as soon as the list closes, and validation
        /// runs at once instead of waiting for focus to leave. An empty selection leaves Task
        /// unchanged.
        /// </summary>
        private void taskComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (taskComboBox.SelectedItem != null)
            {
                // The cast throws if the selected item is not a RunnableTask.
                schedule.Task = (RunnableTask)taskComboBox.SelectedItem;
            }
            // Passing on this handler's sender and args has no effect, because
            // taskComboBox_Validated reads neither of them.
            taskComboBox_Validated(sender, e);
        }
        
        #endregion

	}
	#endregion

}
