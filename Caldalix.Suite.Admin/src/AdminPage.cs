using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Base class for controls.  This class allows for standard property
    /// editing on all derived pages.
    /// </summary>
    public class AdminPage : ZenvitiaUserControl, IAdminPage, IEventSink
    {
        public delegate void CheckDirtyEventHandler(object sender, CheckDirtyEventArgs e);

        #region Private Fields
        public Font strikeoutFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        protected Caldalix.UI.ZenvitiaPanel ContentPanel;
        protected Caldalix.UI.ZenvitiaLabel NoDataLabel;
        private System.ComponentModel.IContainer components;
        protected string mainCaption = null;
        protected Caldalix.UI.ZenvitiaPanel HeaderPanel;
        protected Caldalix.UI.ZenvitiaPanel MainPanel;
        protected Caldalix.UI.ZenvitiaPanel TopPanel;
        protected Caldalix.UI.ZenvitiaLabel HeaderLabel;
        private Caldalix.UI.ZenvitiaLabel DescriptiveLabel;
        //Declare delegate event handles and properties
        protected Object onBringToFocus = new Object();

        #endregion Private Fields


        #region Constructor/Deconstructor

        public AdminPage()
        {
            InitializeComponent();

            // Each page is registered with the shared UIObject for its whole lifetime. The
            // matching removal is in Dispose.
            UIObject.GetInstance().BookmarkTrail(this);
        }



        protected override void Dispose( bool disposing )
        {

            // Runs whether or not disposing is true, so the bookmark is dropped on every Dispose
            // path before the child components are released.
            UIObject.GetInstance().RemoveBookmark(this);

            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion Constructor/Deconstructor

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HeaderPanel = new Caldalix.UI.ZenvitiaPanel();
            this.MainPanel = new Caldalix.UI.ZenvitiaPanel();
            this.TopPanel = new Caldalix.UI.ZenvitiaPanel();
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.NoDataLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ContentPanel = new Caldalix.UI.ZenvitiaPanel();
            this.DescriptiveLabel = new Caldalix.UI.ZenvitiaLabel();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(456, 8);
            this.HeaderPanel.TabIndex = 0;
            this.HeaderPanel.Visible = false;
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.ContentPanel);
            this.MainPanel.Controls.Add(this.NoDataLabel);
            this.MainPanel.Controls.Add(this.TopPanel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 8);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(456, 344);
            this.MainPanel.TabIndex = 5;
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.DescriptiveLabel);
            this.TopPanel.Controls.Add(this.HeaderLabel);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Padding = new System.Windows.Forms.Padding(4);
            this.TopPanel.Size = new System.Drawing.Size(456, 48);
            this.TopPanel.TabIndex = 0;
            this.TopPanel.Visible = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Location = new System.Drawing.Point(4, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(448, 16);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Header Label";
            this.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NoDataLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.NoDataLabel.Location = new System.Drawing.Point(0, 48);
            this.NoDataLabel.Name = "NoDataLabel";
            this.NoDataLabel.Size = new System.Drawing.Size(456, 40);
            this.NoDataLabel.TabIndex = 21;
            this.NoDataLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NoDataLabel.Visible = false;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 88);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.ContentPanel.Size = new System.Drawing.Size(456, 256);
            this.ContentPanel.TabIndex = 22;
            // 
            // DescriptiveLabel
            // 
            this.DescriptiveLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptiveLabel.Location = new System.Drawing.Point(4, 20);
            this.DescriptiveLabel.Name = "DescriptiveLabel";
            this.DescriptiveLabel.Size = new System.Drawing.Size(448, 24);
            this.DescriptiveLabel.TabIndex = 1;
            this.DescriptiveLabel.Text = "Descriptive Text";
            this.DescriptiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DescriptiveLabel.Visible = false;
            // 
            // AdminPage
            // 
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Name = "AdminPage";
            this.Size = new System.Drawing.Size(456, 352);
            this.Load += new System.EventHandler(this.AdminPage_Load);
            this.FontChanged += new System.EventHandler(this.AdminPage_FontChanged);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Added Methods and Properties
        /// <summary>
        /// This is the caption to be shown on the tab
        /// </summary>
        [Browsable(false)]
        public virtual string Caption { get { return this.mainCaption; } }


        /// <summary>
        /// This is the control to display
        /// </summary>
        [Browsable(false)]
        public virtual System.Windows.Forms.Control Display { get { return this; } }

        /// <summary>
        /// Does the class allow closing of the tab page
        /// </summary>
        [Browsable(false)]
        public virtual bool CanClose { get { return true; } }

        /// <summary>
        /// Perform any cleanup code to ensure that a subsequent save will not
        /// fail due to incomplete information files (like friendly name).
        /// </summary>
        public virtual void PrepareForForcedClose()
        {
        }


        /// <summary>
        /// Force at save, regardless of the dirty state.
        /// </summary>
        public virtual void ForceSave()
        {
        }


        /// <summary>
        /// Occurs when the admin page receives focus.
        /// </summary>
        public virtual event System.EventHandler OnBringToFocus
        {
            // Handlers are stored in the component's event list under this per-instance key
            // object. Replacing onBringToFocus after subscribers attach would cut them off from
            // BringToFocus.
            add { base.Events.AddHandler(this.onBringToFocus, value); }
            remove { base.Events.RemoveHandler(this.onBringToFocus, value); }
        }

        /// <summary>
        /// Brings the admin page to focus.
        /// </summary>
        public virtual void BringToFocus()
        {
            // With no subscribers, nothing is raised.
            if (base.Events[this.onBringToFocus] != null)
            {
				// A single combined delegate calls every subscriber in the order they were added.
				EventHandler eh = ((EventHandler) (base.Events[this.onBringToFocus]));
                eh(this,EventArgs.Empty);
            }
        }

        public void Notify(object eventObj, object eventData)
        {
        }

        #endregion

        #region Dirty Checking CODE
        public event CheckDirtyEventHandler CheckDirty;
        protected virtual void OnCheckDirty(CheckDirtyEventArgs e)
        {
            // Raised only when at least one handler is attached. Handlers report dirtiness through
            // the CheckDirtyEventArgs they receive.
            if (CheckDirty != null)
            {
                CheckDirty(this, e);
            }
        }

        #endregion

        private void AdminPage_FontChanged(object sender, System.EventArgs e)
        {
            // The header is always the page font in bold and is rebuilt whenever the page font
            // changes.
            this.HeaderLabel.Font = new Font(this.Font, FontStyle.Bold);
        }

        private void AdminPage_Load(object sender, System.EventArgs e)
        {
            //Checking the UIObject for the trail (using the unique path) of this admin page
            //If that admin page exist, then we will use the stored text instead of what is
            //the default text on the HeaderLabel control
            object bookmarkedTrail = UIObject.GetInstance().GetBookmarkedTrail(this);
            // A null or empty bookmark keeps the designer default "Header Label" text.
            if (bookmarkedTrail!=null && bookmarkedTrail.ToString() != string.Empty)
            {
                this.HeaderLabel.Text = bookmarkedTrail.ToString();
            }

        }

        private IStatusService GetStatusService()
        {
            // Returns null when the page is not yet parented or its form is not a ZenvitiaForm. Every
            // SetStatusText overload then silently drops the message.
            ZenvitiaForm form = ( this.FindForm() as ZenvitiaForm );
            if( form == null )
                return null;
            ServiceContainer container = form.ServiceContainer;
            IStatusService result = ( ( IStatusService ) ( container.GetService( typeof(Caldalix.UI.IStatusService) ) ) );
            return result;
        }

        /// <summary>
        /// Sets the status shown in the form status line, as information.
        /// </summary>
        public void SetStatusText(string status)
        {
            SetStatusText(status, false);
        }

        /// <summary>
        /// Sets the status shown in the form status line.
        /// </summary>
        public void SetStatusText(string status, bool error)
        {
            // If no status service is found, the message is discarded and no error is raised.
            IStatusService statusService = GetStatusService();
            if (statusService == null)
                return;

            statusService.SetStatusText( status, error );
        }

        /// <summary>
        /// Sets the status shown in the form status line.
        /// </summary>
        public void SetStatusText(string status, string[] details, bool error)
        {
            IStatusService statusService = GetStatusService();
            if (statusService == null)
                return;

            statusService.SetStatusText( status, details, error ); 
        }

        /// <summary>
        /// Sets the status shown in the form status line.
        /// </summary>
        public void SetStatusText( string status, string details, bool error )
        {
            IStatusService statusService = GetStatusService();
            if( statusService == null )
                return;

            statusService.SetStatusText( status, details, error );
        }

        /// <summary>
        /// Notice that data is not available.
        /// </summary>
        public void SetDataNotAvailable(bool value)
        {
            SetDataNotAvailable( value, "The data on this page is not available to you.  This may be due to access restrictions applied to your account.");
        }

        /// <summary>
        /// Notice that data is not available.
        /// </summary>
        public void SetDataNotAvailable(bool value, string message)
        {
            // The notice and the content panel are always shown opposite to each other. The
            // message is assigned even when the notice is being hidden.
            this.NoDataLabel.Visible = value;
            this.ContentPanel.Visible = !value;
            this.NoDataLabel.Text = message;
        }

        /// <summary>
        /// Set descriptive text
        /// </summary>
        public void SetDescriptiveText( string value )
        {
            // The parent is TopPanel, which starts hidden. Both it and the label must be made
            // visible, or the text will not appear.
            this.DescriptiveLabel.Parent.Visible = true;
            this.DescriptiveLabel.Visible = true;
            this.DescriptiveLabel.Text = value;
        }

        /// <summary>
        /// This function takes all tooltips from the associated controls and copies
        /// them to the ZenvitiaFieldLabels contained in the controls collection parameter.
        /// You use ZenvitiaFieldLabels on form as the labels for controls but don't load
        /// the tooltips because the ZenvitiaFieldLabels don't have associated controls.
        /// This function copies all tooltips from those associated Controls to these
        /// FieldLabels so that the user gets the same experience in both places (reading
        /// the label and reading the control).
        /// </summary>
        protected static void CopyToolTipsFromAssociatedControlsToFieldLabels(Control.ControlCollection controls, ZenvitiaToolTip toolTip)
        {
			// Both arguments are checked before the loop, so a null argument fails before any
			// tooltip is changed.
			Exceptions.ThrowIfNull(controls,"controls");
			Exceptions.ThrowIfNull(toolTip,"toolTip");

            // Only direct children of the given collection are scanned. Labels inside nested
            // containers need a separate call with that container's Controls.
            foreach (Control c in controls)
            {
                ZenvitiaFieldLabel cfl = (c as ZenvitiaFieldLabel);
                if (cfl != null && cfl.AssociatedControl != null)
                {
                    // The associated control's tooltip is copied as it stands, so an empty tooltip
                    // there overwrites any tooltip already on the label.
                    toolTip.SetToolTip(cfl, toolTip.GetToolTip(cfl.AssociatedControl));
                }
            }
        }
    }

}
