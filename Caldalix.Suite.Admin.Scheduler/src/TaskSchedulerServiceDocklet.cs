/*
 * Displays a scheduler service's run state as a status icon and a line of text, and turns clicks
 * on the Start, Stop and Restart buttons into events for an outside owner. The owner pushes state
 * in through ServiceStatus and SchedulerName. ServiceStatus picks the icon and also enables the
 * buttons, so those two stay in step. The events are kept in the inherited Events list, keyed by
 * private sentinel objects. Each click handler raises its event with this control as sender and
 * null arguments, and does nothing when no one has subscribed.
 */
using System;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Scheduler
{
    /// <summary>
    /// Summary description for TaskSchedulerServiceDocklet.
    /// </summary>
    public class TaskSchedulerServiceDocklet : Caldalix.Suite.Admin.AdminPage
    {
        private System.Windows.Forms.Timer		timer1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList			imageList1;
        private System.Windows.Forms.GroupBox			groupBox1;
        private Caldalix.UI.ZenvitiaLabel						schedulerNameZenvitiaLabel;
        private Caldalix.UI.ZenvitiaPictureBox					stoppedZenvitiaPictureBox;
        private Caldalix.UI.ZenvitiaPictureBox					pausedZenvitiaPictureBox;
        private Caldalix.UI.ZenvitiaButton						restartZenvitiaButton;
        private Caldalix.UI.ZenvitiaButton						stopZenvitiaButton;
        private Caldalix.UI.ZenvitiaButton						startZenvitiaButton;
        private Caldalix.UI.ZenvitiaPictureBox					startedZenvitiaPictureBox;
        private Caldalix.UI.ZenvitiaLabel						schedulerStateZenvitiaLabel;
        private int							serviceStatus;
        /// <summary>
        /// Each sentinel is a distinct object, and its identity is the key into Events, so every
        /// event gets its own handler list; keys are compared by reference.
        /// </summary>
        private object onStartScheduler = new object();
        private object onStopScheduler = new object();
        private object onPauseScheduler = new object();
        private object onRestartScheduler = new object();
        private object onLoad = new object();

        public TaskSchedulerServiceDocklet() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.mainCaption = "Service";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns timer1 and imageList1, which were created with it as their
            // container, so disposing it releases both; the child controls are released through
            // the base call.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        public event EventHandler OnStartScheduler
        {
            add
            {
                this.Events.AddHandler(onStartScheduler, value);
            }
            remove
            {
                this.Events.RemoveHandler(onStartScheduler, value);
            }
        }
        
        public event EventHandler OnStopScheduler
        {
            add
            {
                this.Events.AddHandler(onStopScheduler, value);
            }
            remove
            {
                this.Events.RemoveHandler(onStopScheduler, value);
            }
        }

        public event EventHandler OnRestartScheduler
        {
            add
            {
                this.Events.AddHandler(onRestartScheduler, value);
            }
            remove
            {
                this.Events.RemoveHandler(onRestartScheduler, value);
            }
        }

        public event EventHandler OnLoadDocklet
        {
            add
            {
                this.Events.AddHandler(onLoad, value);
            }
            remove
            {
                this.Events.RemoveHandler(onLoad, value);
            }
        }

        public bool StatusIconsVisible
        {
            set
            {
                this.stoppedZenvitiaPictureBox.Visible = value;	
                this.startedZenvitiaPictureBox.Visible = value;	
                this.pausedZenvitiaPictureBox.Visible = value;	
            }
        }
        public int ServiceStatus
        {
            get
            {
                return serviceStatus;
            }
            // Clears every icon, shows the one for the new status, then sets the buttons from
            // which icon is visible. For example, status_started shows the started icon and
            // "Running.", so Start is disabled and Stop is enabled. status_stoped shows the
            // stopped icon, which enables Start and disables Stop. A value that matches no case
            // leaves all icons hidden and the label unchanged, and disables both buttons. Restart
            // is not touched here.
            set
            {
                serviceStatus = value;
                // Must run before the switch, because the button states below are read back from
                // the icons' Visible flags, and a leftover icon would enable the wrong button.
                StatusIconsVisible = false;
                switch (serviceStatus)
                {
                    case SchedulerManager.status_paused:
                        this.stoppedZenvitiaPictureBox.Visible = true;	
                        this.schedulerStateZenvitiaLabel.Text = "Stopped.";
                        break;
                    case SchedulerManager.status_stoped:
                        this.stoppedZenvitiaPictureBox.Visible = true;	
                        this.schedulerStateZenvitiaLabel.Text = "Stopped.";
                        break;
                    case SchedulerManager.status_started:
                        this.startedZenvitiaPictureBox.Visible = true;	
                        this.schedulerStateZenvitiaLabel.Text = "Running.";
                        break;
                }
                this.startZenvitiaButton.Enabled = (this.stoppedZenvitiaPictureBox.Visible ||
                    this.pausedZenvitiaPictureBox.Visible);
                this.stopZenvitiaButton.Enabled = (this.startedZenvitiaPictureBox.Visible ||
                    this.pausedZenvitiaPictureBox.Visible);
            }

        }

        public string SchedulerName
        {
            set
            {
                // For example, "nightly" gives "Scheduler service [NIGHTLY] is", which reads
                // together with the state label beneath it; a null value throws because ToUpper is
                // called on it.
                this.schedulerNameZenvitiaLabel.Text = "Scheduler service [" + value.ToUpper() + "] is";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TaskSchedulerServiceDocklet));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.schedulerNameZenvitiaLabel = new Caldalix.UI.ZenvitiaLabel();
            this.stoppedZenvitiaPictureBox = new Caldalix.UI.ZenvitiaPictureBox();
            this.pausedZenvitiaPictureBox = new Caldalix.UI.ZenvitiaPictureBox();
            this.restartZenvitiaButton = new Caldalix.UI.ZenvitiaButton();
            this.stopZenvitiaButton = new Caldalix.UI.ZenvitiaButton();
            this.startZenvitiaButton = new Caldalix.UI.ZenvitiaButton();
            this.startedZenvitiaPictureBox = new Caldalix.UI.ZenvitiaPictureBox();
            this.schedulerStateZenvitiaLabel = new Caldalix.UI.ZenvitiaLabel();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(400, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(400, 304);
            // 
            // TopPanel
            // 
            this.TopPanel.DockPadding.All = 4;
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(400, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Text = "Service";
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.groupBox1);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(400, 280);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.schedulerNameZenvitiaLabel);
            this.groupBox1.Controls.Add(this.stoppedZenvitiaPictureBox);
            this.groupBox1.Controls.Add(this.pausedZenvitiaPictureBox);
            this.groupBox1.Controls.Add(this.restartZenvitiaButton);
            this.groupBox1.Controls.Add(this.stopZenvitiaButton);
            this.groupBox1.Controls.Add(this.startZenvitiaButton);
            this.groupBox1.Controls.Add(this.startedZenvitiaPictureBox);
            this.groupBox1.Controls.Add(this.schedulerStateZenvitiaLabel);
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 240);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // schedulerNameZenvitiaLabel
            // 
            this.schedulerNameZenvitiaLabel.Location = new System.Drawing.Point(8, 16);
            this.schedulerNameZenvitiaLabel.Name = "schedulerNameZenvitiaLabel";
            this.schedulerNameZenvitiaLabel.Size = new System.Drawing.Size(184, 16);
            this.schedulerNameZenvitiaLabel.TabIndex = 9;
            this.schedulerNameZenvitiaLabel.Text = "Scheduler WHATEVER is ";
            // 
            // stoppedZenvitiaPictureBox
            // 
            this.stoppedZenvitiaPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.stoppedZenvitiaPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("stoppedZenvitiaPictureBox.Image")));
            this.stoppedZenvitiaPictureBox.Location = new System.Drawing.Point(16, 88);
            this.stoppedZenvitiaPictureBox.Name = "stoppedZenvitiaPictureBox";
            this.stoppedZenvitiaPictureBox.Size = new System.Drawing.Size(56, 112);
            this.stoppedZenvitiaPictureBox.TabIndex = 8;
            this.stoppedZenvitiaPictureBox.TabStop = false;
            this.stoppedZenvitiaPictureBox.Visible = false;
            // 
            // pausedZenvitiaPictureBox
            // 
            this.pausedZenvitiaPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.pausedZenvitiaPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pausedZenvitiaPictureBox.Image")));
            this.pausedZenvitiaPictureBox.Location = new System.Drawing.Point(16, 88);
            this.pausedZenvitiaPictureBox.Name = "pausedZenvitiaPictureBox";
            this.pausedZenvitiaPictureBox.Size = new System.Drawing.Size(56, 112);
            this.pausedZenvitiaPictureBox.TabIndex = 7;
            this.pausedZenvitiaPictureBox.TabStop = false;
            this.pausedZenvitiaPictureBox.Visible = false;
            // 
            // restartZenvitiaButton
            // 
            this.restartZenvitiaButton.Location = new System.Drawing.Point(120, 168);
            this.restartZenvitiaButton.Name = "restartZenvitiaButton";
            this.restartZenvitiaButton.Size = new System.Drawing.Size(56, 23);
            this.restartZenvitiaButton.TabIndex = 6;
            this.restartZenvitiaButton.Text = "Restart";
            this.restartZenvitiaButton.Click += new System.EventHandler(this.restartZenvitiaButton_Click);
            // 
            // stopZenvitiaButton
            // 
            this.stopZenvitiaButton.Location = new System.Drawing.Point(120, 128);
            this.stopZenvitiaButton.Name = "stopZenvitiaButton";
            this.stopZenvitiaButton.Size = new System.Drawing.Size(56, 23);
            this.stopZenvitiaButton.TabIndex = 5;
            this.stopZenvitiaButton.Text = "Stop";
            this.stopZenvitiaButton.Click += new System.EventHandler(this.stopZenvitiaButton_Click);
            // 
            // startZenvitiaButton
            // 
            this.startZenvitiaButton.BackColor = System.Drawing.SystemColors.Control;
            this.startZenvitiaButton.Enabled = false;
            this.startZenvitiaButton.Location = new System.Drawing.Point(120, 88);
            this.startZenvitiaButton.Name = "startZenvitiaButton";
            this.startZenvitiaButton.Size = new System.Drawing.Size(56, 24);
            this.startZenvitiaButton.TabIndex = 3;
            this.startZenvitiaButton.Text = "Start";
            this.startZenvitiaButton.Click += new System.EventHandler(this.startZenvitiaButton_Click);
            // 
            // startedZenvitiaPictureBox
            // 
            this.startedZenvitiaPictureBox.BackColor = System.Drawing.SystemColors.Window;
            this.startedZenvitiaPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("startedZenvitiaPictureBox.Image")));
            this.startedZenvitiaPictureBox.Location = new System.Drawing.Point(16, 88);
            this.startedZenvitiaPictureBox.Name = "startedZenvitiaPictureBox";
            this.startedZenvitiaPictureBox.Size = new System.Drawing.Size(56, 112);
            this.startedZenvitiaPictureBox.TabIndex = 2;
            this.startedZenvitiaPictureBox.TabStop = false;
            this.startedZenvitiaPictureBox.Visible = false;
            // 
            // schedulerStateZenvitiaLabel
            // 
            this.schedulerStateZenvitiaLabel.Location = new System.Drawing.Point(8, 40);
            this.schedulerStateZenvitiaLabel.Name = "schedulerStateZenvitiaLabel";
            this.schedulerStateZenvitiaLabel.Size = new System.Drawing.Size(184, 16);
            this.schedulerStateZenvitiaLabel.TabIndex = 9;
            this.schedulerStateZenvitiaLabel.Text = "Running";
            // 
            // TaskSchedulerServiceDocklet
            // 
            this.Name = "TaskSchedulerServiceDocklet";
            this.Size = new System.Drawing.Size(400, 312);
            this.Click += new System.EventHandler(this.TaskSchedulerServiceDocklet_Load);
            this.Load += new System.EventHandler(this.TaskSchedulerServiceDocklet_Load);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Raises OnStartScheduler; the null check skips the call when no handler was added, since
        /// indexing Events with a key that has no handlers returns null.
        /// </summary>
        private void startZenvitiaButton_Click(object sender, EventArgs e)
        {
            // Events firing
            if (this.Events[onStartScheduler] != null)
            {
                ((EventHandler)(this.Events[onStartScheduler]))(this, null);
            }
        }

        private void stopZenvitiaButton_Click(object sender, System.EventArgs e)
        {
            // Events firing
            if (this.Events[onStopScheduler] != null)
            {
                ((EventHandler)(this.Events[onStopScheduler]))(this, null);
            }
        }
        private void restartZenvitiaButton_Click(object sender, System.EventArgs e)
        {
            // Events firing
            if (this.Events[onRestartScheduler] != null)
            {
                ((EventHandler)(this.Events[onRestartScheduler]))(this, null);
            }
        }

        /// <summary>
        /// Raises OnLoadDocklet the same way the button handlers raise theirs; InitializeComponent
        /// attaches it to this control's own events, so subscribers run without any button press.
        /// </summary>
        private void TaskSchedulerServiceDocklet_Load(object sender, System.EventArgs e)
        {
            if (this.Events[onLoad] != null)
            {
                ((EventHandler)(this.Events[onLoad]))(this, null);
            }
        }
    }
}
