/*
 * A user-level version of the corp task access profile editor. It adds read-only labels for the
 * inherited level, the cumulative level and an explanation of inherited membership. When the base
 * class reports a new access-level selection, the editor raises OnAccessLevelChanged, and a
 * subscriber computes the resulting cumulative level into the event args. The profile summary
 * depends on the user's override level: with none, it loads an inherited-access calculator page
 * into the embedded browser. Each member casts the bound attribute to IUserAccessLevel, so the
 * bound data must implement that interface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	public class UserCorpTaskAccessProfileEditor : Caldalix.Suite.Admin.Security.AccountCorpTaskAccessProfileEditor
	{
		private Caldalix.UI.ZenvitiaLabel InheritedAccessLabel;
		private Caldalix.UI.ZenvitiaLabel InheritedAccessValueLabel;
		private Caldalix.UI.ZenvitiaLabel CumulativeAccessLabel;
		private Caldalix.UI.ZenvitiaLabel CumulativeAccessValueLabel;
		private Caldalix.UI.ZenvitiaPanel ExplanationPanel;
		private Caldalix.UI.ZenvitiaLabel InheritedAccessExplanationLabel;
		private Caldalix.UI.ZenvitiaLabel InheritedAccessExplanationValueLabel;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Serves as the per-instance key under which OnAccessLevelChanged handlers are stored in
		/// the component's Events list.
		/// </summary>
		private Object onAccessLevelChanged = new Object();

		public UserCorpTaskAccessProfileEditor()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.InheritedAccessLabel = new ZenvitiaLabel();
            this.InheritedAccessValueLabel = new ZenvitiaLabel();
            this.CumulativeAccessValueLabel = new ZenvitiaLabel();
            this.CumulativeAccessLabel = new ZenvitiaLabel();
            this.ExplanationPanel = new ZenvitiaPanel();
            this.InheritedAccessExplanationValueLabel = new ZenvitiaLabel();
            this.InheritedAccessExplanationLabel = new ZenvitiaLabel();
            this.AccessLevelPanel.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).BeginInit();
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
            this.WebBrowser.TabIndex = 0;

            this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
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
            this.ExplanationPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.Styled;
            this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationValueLabel);
            this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationLabel);
            this.ExplanationPanel.Location = new System.Drawing.Point(264, 7);
            this.ExplanationPanel.Name = "ExplanationPanel";
            this.ExplanationPanel.Padding = new System.Windows.Forms.Padding(4);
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
            // UserCorpTaskAccessProfileEditor
            // 
            
            this.Name = "UserCorpTaskAccessProfileEditor";
            this.AccessLevelPanel.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WebBrowser)).EndInit();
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

		public event CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
		{
			add		{	Events.AddHandler(onAccessLevelChanged, value);	}

			remove	{	Events.RemoveHandler(onAccessLevelChanged, value);	}
		}


		public override void PrepareForDisplay()
		{
			base.PrepareForDisplay ();

			IUserAccessLevel attribute = (IUserAccessLevel) this.attribute;

			// Null values display as "Unspecified", and a null explanation gets a fixed sentence
			// instead.
			this.InheritedAccessValueLabel.Text = attribute.InheritedAccessLevel.IsNull ? "Unspecified" : attribute.InheritedAccessLevel.Value;
			this.CumulativeAccessValueLabel.Text = attribute.CumulativeAccessLevel.IsNull ? "Unspecified" : attribute.CumulativeAccessLevel.Value;
			this.InheritedAccessExplanationValueLabel.Text = attribute.InheritedAccessLevelExplanation.IsNull ? "This user does not inherit any access rights from its group memberships." : attribute.InheritedAccessLevelExplanation.Value;
		}

		protected override void ChangeAccessLevel(string selection)
		{
			// The base class applies the selection first. The event is raised only after the form
			// is initialized and only if a handler is attached.
			base.ChangeAccessLevel (selection);

			if (this.formInited && this.Events[onAccessLevelChanged] != null)
			{
				CumulativeAccessCalculatorEventHandler method = (CumulativeAccessCalculatorEventHandler) this.Events[onAccessLevelChanged];
				CumulativeAccessCalculatorEventArgs eventArgs = new CumulativeAccessCalculatorEventArgs();

				IUserAccessLevel attribute = (IUserAccessLevel) this.attribute;

				// Handlers receive the user id, attribute id and new selection and are expected to
				// set eventArgs.CumulativeAccessLevel. With several handlers, all share one args
				// object, so the label shows whatever value is left last.
				method(attribute.User_id.Value, attribute.Attribute_id.Value, selection, eventArgs);

				this.CumulativeAccessValueLabel.Text = eventArgs.CumulativeAccessLevel;
			}
		}

		protected override void DisplayProfileSummary(CorpTaskAccessProfile prof)
		{
			IUserAccessLevel userAccess = (IUserAccessLevel) this.attribute;

			// A null override and the string "Unspecified" are treated alike. Override values
			// other than the three tested leave the summary unchanged.
			if (userAccess.OverrideAccessLevel.IsNull || userAccess.OverrideAccessLevel.Value == "Unspecified")
			{
                string inheritedAccessPage;
                
                // The program part is appended only when a program id is set, for example an id of
                // 7 adds "&program_id=7".
                string program_id_if_exists = this.attribute.SecurityAttribute.Program_id.IsNull ? "" : "&program_id=" + this.attribute.SecurityAttribute.Program_id.Value.ToString();

                // The user_id parameter comes from the attribute's Account_id.
                inheritedAccessPage = "servlet/com.norlania.servlets.WizardsServlet?cmd=inheritedcumulativecorptaskaccesscalculator&user_id=" + this.attribute.Account_id.Value + program_id_if_exists;

				this.NavigateTo(inheritedAccessPage);
			}

			else if (userAccess.OverrideAccessLevel.Value == "Limited")
			{
				base.DisplayProfileSummary (prof);
			}

			else if (userAccess.OverrideAccessLevel.Value == "Unlimited")
			{
				this.ClearProfileSummary ();
			}
		}

		private void NavigateTo(string url)
		{
			// The relative servlet path is turned into a full web URL by BrowserManager before the
			// embedded WebBrowser navigates to it.
			BrowserManager browserManager = new BrowserManager();
			string nUrl = browserManager.GetNORLANIAWebUrl(url);
			browserManager.NavigateToNORLANIAWebUrl(this.WebBrowser, nUrl);
		}
	}
}
