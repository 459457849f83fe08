using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Adds a user's inherited and cumulative access levels to the account logical group editor.
	/// The bound attribute must implement IUserAccessLevel, or the casts below throw
	/// InvalidCastException.
	/// </summary>
	public class UserLogicalGroupProfileEditor : Caldalix.Suite.Admin.Security.AccountLogicalGroupProfileEditor
	{
		private Caldalix.UI.ZenvitiaLabel InheritedAccessLabel;
		private Caldalix.UI.ZenvitiaLabel InheritedAccessValueLabel;
		private Caldalix.UI.ZenvitiaLabel CumulativeAccessLabel;
		private Caldalix.UI.ZenvitiaLabel CumulativeAccessValueLabel;
		private Caldalix.UI.ZenvitiaPanel ExplanationPanel;
		private Caldalix.UI.ZenvitiaLabel InheritedAccessExplanationLabel;
		private Caldalix.UI.ZenvitiaLabel InheritedAccessExplanationValueLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This object is the key for this editor's handlers in the inherited Events list. Each
		/// instance makes its own, so editors never share subscribers.
		/// </summary>
		private object onAccessLevelChanged = new Object();
	
		/// <summary>
		/// Creates a new user logical group profile editor.
		/// </summary>
		public UserLogicalGroupProfileEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer Declarations
		/// <summary>
		/// Each SetChildIndex(..., 0) call moves a control to the front, so ExplanationPanel, set
		/// last, ends up on top of the z-order.
		/// </summary>
		private void InitializeComponent()
		{
			this.InheritedAccessLabel = new Caldalix.UI.ZenvitiaLabel();
			this.InheritedAccessValueLabel = new Caldalix.UI.ZenvitiaLabel();
			this.CumulativeAccessValueLabel = new Caldalix.UI.ZenvitiaLabel();
			this.CumulativeAccessLabel = new Caldalix.UI.ZenvitiaLabel();
			this.ExplanationPanel = new Caldalix.UI.ZenvitiaPanel();
			this.InheritedAccessExplanationValueLabel = new Caldalix.UI.ZenvitiaLabel();
			this.InheritedAccessExplanationLabel = new Caldalix.UI.ZenvitiaLabel();
			this.AccessLevelPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.WebBrowser.BeginInit();
			this.ClientPanel2.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ExplanationPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// AccessLevelPanel
			// 
			this.AccessLevelPanel.Controls.Add(this.ExplanationPanel);
			this.AccessLevelPanel.Controls.Add(this.CumulativeAccessValueLabel);
			this.AccessLevelPanel.Controls.Add(this.CumulativeAccessLabel);
			this.AccessLevelPanel.Controls.Add(this.InheritedAccessValueLabel);
			this.AccessLevelPanel.Controls.Add(this.InheritedAccessLabel);
			this.AccessLevelPanel.Size = new System.Drawing.Size(436, 96);
			this.AccessLevelPanel.Controls.SetChildIndex(this.InheritedAccessLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.InheritedAccessValueLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.AccessLevelLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.AccessLevelCombo, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.CumulativeAccessLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.CumulativeAccessValueLabel, 0);
			this.AccessLevelPanel.Controls.SetChildIndex(this.ExplanationPanel, 0);
			// 
			// AccessLevelLabel
			// 
			this.AccessLevelLabel.Location = new System.Drawing.Point(6, 33);
			this.AccessLevelLabel.Size = new System.Drawing.Size(122, 16);
			this.AccessLevelLabel.TabIndex = 2;
			// 
			// AccessLevelCombo
			// 
			this.AccessLevelCombo.Location = new System.Drawing.Point(135, 31);
			this.AccessLevelCombo.Size = new System.Drawing.Size(121, 21);
			this.AccessLevelCombo.TabIndex = 3;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Size = new System.Drawing.Size(436, 160);
			// 
			// WebBrowser
			// 
			this.WebBrowser.Size = new System.Drawing.Size(436, 128);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(524, 12);
			// 
			// InheritedAccessLabel
			// 
			this.InheritedAccessLabel.Location = new System.Drawing.Point(8, 7);
			this.InheritedAccessLabel.Name = "InheritedAccessLabel";
			this.InheritedAccessLabel.Size = new System.Drawing.Size(128, 17);
			this.InheritedAccessLabel.TabIndex = 0;
			this.InheritedAccessLabel.Text = "Inherited Access Level:";
			// 
			// InheritedAccessValueLabel
			// 
			this.InheritedAccessValueLabel.Location = new System.Drawing.Point(136, 7);
			this.InheritedAccessValueLabel.Name = "InheritedAccessValueLabel";
			this.InheritedAccessValueLabel.Size = new System.Drawing.Size(120, 17);
			this.InheritedAccessValueLabel.TabIndex = 1;
			// 
			// CumulativeAccessValueLabel
			// 
			this.CumulativeAccessValueLabel.Location = new System.Drawing.Point(136, 64);
			this.CumulativeAccessValueLabel.Name = "CumulativeAccessValueLabel";
			this.CumulativeAccessValueLabel.Size = new System.Drawing.Size(120, 17);
			this.CumulativeAccessValueLabel.TabIndex = 5;
			// 
			// CumulativeAccessLabel
			// 
			this.CumulativeAccessLabel.Location = new System.Drawing.Point(8, 64);
			this.CumulativeAccessLabel.Name = "CumulativeAccessLabel";
			this.CumulativeAccessLabel.Size = new System.Drawing.Size(136, 17);
			this.CumulativeAccessLabel.TabIndex = 4;
			this.CumulativeAccessLabel.Text = "Cumulative Access Level:";
			// 
			// ExplanationPanel
			// 
			this.ExplanationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ExplanationPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.Fill;
			this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationValueLabel);
			this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationLabel);
			this.ExplanationPanel.Location = new System.Drawing.Point(264, 7);
			this.ExplanationPanel.Name = "ExplanationPanel";
			this.ExplanationPanel.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.ExplanationPanel.Size = new System.Drawing.Size(164, 81);
			this.ExplanationPanel.TabIndex = 8;
			// 
			// InheritedAccessExplanationValueLabel
			// 
			this.InheritedAccessExplanationValueLabel.BackColor = System.Drawing.Color.Transparent;
			this.InheritedAccessExplanationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InheritedAccessExplanationValueLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.InheritedAccessExplanationValueLabel.Location = new System.Drawing.Point(4, 28);
			this.InheritedAccessExplanationValueLabel.Name = "InheritedAccessExplanationValueLabel";
			this.InheritedAccessExplanationValueLabel.Size = new System.Drawing.Size(156, 49);
			this.InheritedAccessExplanationValueLabel.TabIndex = 1;
			// 
			// InheritedAccessExplanationLabel
			// 
			this.InheritedAccessExplanationLabel.BackColor = System.Drawing.Color.Transparent;
			this.InheritedAccessExplanationLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.InheritedAccessExplanationLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.InheritedAccessExplanationLabel.Location = new System.Drawing.Point(4, 4);
			this.InheritedAccessExplanationLabel.Name = "InheritedAccessExplanationLabel";
			this.InheritedAccessExplanationLabel.Size = new System.Drawing.Size(156, 24);
			this.InheritedAccessExplanationLabel.TabIndex = 0;
			this.InheritedAccessExplanationLabel.Text = "Inherited membership information:";
			// 
			// UserLogicalGroupProfileEditor
			// 
			this.Name = "UserLogicalGroupProfileEditor";
			this.AccessLevelPanel.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			this.WebBrowser.EndInit();
			this.ClientPanel2.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ExplanationPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		#region Event Declarations
		/// <summary>
		/// This event is raised when the user has changed the access level rights via
		/// this editor.
		/// </summary>
		public event CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
		{
			// Handlers are stored in the base Events list under this instance's key rather than in
			// a delegate field.
			add {base.Events.AddHandler(onAccessLevelChanged, value); }
			remove { base.Events.RemoveHandler(onAccessLevelChanged, value); }
		}
		#endregion


		/// <summary>
		/// Prepares the control for display. This override extends the inherited class
		/// by injecing access level specific processing.
		/// </summary>
		public override void PrepareForDisplay()
		{
			// perform inherited logic first
			base.PrepareForDisplay ();

			// now perform specific logic for this class
			IUserAccessLevel levelProf = (IUserAccessLevel) attribute;
			// Null values are shown as "Unspecified" or a fixed sentence, so no label is ever left
			// blank.
			InheritedAccessValueLabel.Text = levelProf.InheritedAccessLevel.IsNull ? "Unspecified" : levelProf.InheritedAccessLevel.Value;
			CumulativeAccessValueLabel.Text = levelProf.CumulativeAccessLevel.IsNull ? "Unspecified" : levelProf.CumulativeAccessLevel.Value;
			InheritedAccessExplanationValueLabel.Text = levelProf.InheritedAccessLevelExplanation.IsNull ? "This user does not inherit any access rights from its group memberships." : levelProf.InheritedAccessLevelExplanation.Value;
		}


		/// <summary>
		/// Processes access level changes. This override extends the inherited class
		/// by injecing access level specific processing.
		/// </summary>
		protected override void ChangeAccessLevel ( string selection )
		{
			// perform inherited logic first
			base.ChangeAccessLevel (selection);

			// now perform specific logic for this class
			if (formInited && Events[onAccessLevelChanged] != null)
			{
				// This runs only while formInited is true. All handlers in the stored delegate
				// receive the same args object, so the last one to set CumulativeAccessLevel
				// decides what is shown.
				CumulativeAccessCalculatorEventHandler onChanged = (CumulativeAccessCalculatorEventHandler) Events[onAccessLevelChanged];
				CumulativeAccessCalculatorEventArgs args = new CumulativeAccessCalculatorEventArgs();
				IUserAccessLevel levelProf = (IUserAccessLevel) attribute;
				onChanged.Invoke(levelProf.User_id.Value, 
					levelProf.Attribute_id.Value, 
					selection, 
					args);
				// The label takes only what the handlers wrote into args; nothing is recalculated
				// locally.
				CumulativeAccessValueLabel.Text = args.CumulativeAccessLevel;
			}
		}


		/// <summary>
		/// Displays summary information about the selection in the displayable profile portion of the
		/// selection. This override extends the inherited class
		/// by injecing access level specific processing.
		/// </summary>
		/// <param name="prof">The selected profile</param>
		protected override void DisplayProfileSummary ( Caldalix.Suite.Data.LogicalGroupProfile prof  )
		{
			IUserAccessLevel levelProf = (IUserAccessLevel) attribute;
			// A null override and "Unspecified" both load the server page for inherited access.
			// The comparisons are exact and case-sensitive, and any other value leaves the summary
			// as it was.
			if (levelProf.OverrideAccessLevel.IsNull || levelProf.OverrideAccessLevel.Value == "Unspecified")
			{
				// navigate to a URL that will write a page with information consistent with the user's inherited
				// access level...
				string url = "servlet/com.norlania.servlets.AdminServlet?cmd=inheritedcumulativelogicalgroupaccesscalculator&user_id=" + attribute.Account_id.Value + 
					"&program_id=" + attribute.SecurityAttribute.Program_id.Value;

				// The path is relative; NavigateTo resolves it to a full address before loading it
				// into WebBrowser.
				NavigateTo (url);
			}
			else if (levelProf.OverrideAccessLevel.Value == "Limited")
				// show the summary of the selected profile...
				base.DisplayProfileSummary ( prof  );
			else if (levelProf.OverrideAccessLevel.Value == "Unlimited")
				// clear the profile summary...
				base.ClearProfileSummary();
		}


		/// <summary>
		/// Navigates to the specified page, writing information about the current user to the web browser to
		/// justify the user's inherited access.
		/// </summary>
		/// <param name="url">The URL to navigate to.</param>
		private void NavigateTo ( string url )
		{
			// A new manager is created for every navigation; nothing is kept between calls.
			BrowserManager browserMgr = new BrowserManager();

			// get URL...for handling when this is used as an offline application
			string fullPath = browserMgr.GetNORLANIAWebUrl ( url );

			// navigate to the page...
			browserMgr.NavigateToNORLANIAWebUrl(this.WebBrowser, fullPath);
		}
	}
}
