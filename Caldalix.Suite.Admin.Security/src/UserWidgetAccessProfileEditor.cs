/*
 * Edits one user's access level for a security attribute, adding inherited and cumulative access
 * labels and an explanation panel to the inherited account editor. PrepareForDisplay fills these
 * labels from the IUserAccessLevel record held in the base `attribute` field. When the user picks
 * a level, ChangeAccessLevel raises OnAccessLevelChanged so a subscriber can compute the new
 * cumulative level. DisplayProfileSummary then shows, clears or loads a profile summary in the
 * embedded browser, depending on the record's override level.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.XPath;

using Caldalix;
using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Summary description for UserWidgetAccessProfileEditor.
	/// </summary>
	public class UserWidgetAccessProfileEditor : AccountWidgetAccessProfileEditor
	{
		#region member variables

		private ZenvitiaLabel InheritedAccessLabel;
		private ZenvitiaLabel InheritedAccessValueLabel;
		private ZenvitiaLabel CumulativeAccessLabel;
		private ZenvitiaLabel CumulativeAccessValueLabel;
		private ZenvitiaPanel ExplanationPanel;
		private ZenvitiaLabel InheritedAccessExplanationLabel;
		private ZenvitiaLabel InheritedAccessExplanationValueLabel;
		/// <summary>
		/// Each instance creates its own key, so handlers in the Events list belong to this editor
		/// only.
		/// </summary>
		private object onAccessLevelChanged = new object();

		#endregion

		#region constructor

		public UserWidgetAccessProfileEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region public properties

		public event CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
		{
			add { Events.AddHandler(onAccessLevelChanged, value); }
			remove { Events.RemoveHandler(onAccessLevelChanged, value); }
		}

		#endregion

		//-------------------------------------------------

		#region public methods

		public override void PrepareForDisplay()
		{
			base.PrepareForDisplay();

			// `attribute` must implement IUserAccessLevel; otherwise the cast throws.
			IUserAccessLevel rec = (IUserAccessLevel)attribute;

			// A null field is shown as "Unspecified" rather than left blank.
			InheritedAccessValueLabel.Text = rec.InheritedAccessLevel.IsNull ? "Unspecified" : rec.InheritedAccessLevel.Value;
			CumulativeAccessValueLabel.Text = rec.CumulativeAccessLevel.IsNull ? "Unspecified" : rec.CumulativeAccessLevel.Value;
			InheritedAccessExplanationValueLabel.Text = rec.InheritedAccessLevelExplanation.IsNull ? "This user does not inherit any access rights from its group memberships." : rec.InheritedAccessLevelExplanation.Value;
		}

		#endregion

		//-------------------------------------------------

		#region protected methods

		protected override void ChangeAccessLevel(string selection)
		{
			base.ChangeAccessLevel(selection);

			// Raised only after formInited is set and a handler is attached; otherwise the
			// cumulative label keeps its previous text.
			if (formInited && Events[onAccessLevelChanged] != null)
			{
				CumulativeAccessCalculatorEventHandler h = (CumulativeAccessCalculatorEventHandler)Events[onAccessLevelChanged];
				CumulativeAccessCalculatorEventArgs args = new CumulativeAccessCalculatorEventArgs();
				IUserAccessLevel rec = (IUserAccessLevel)attribute;

				// The handler fills args, and its CumulativeAccessLevel becomes the label text
				// below.
				h(rec.User_id.Value, rec.Attribute_id.Value, selection, args);

				CumulativeAccessValueLabel.Text = args.CumulativeAccessLevel;
			}
		}

		protected override void DisplayProfileSummary(WidgetAccessProfile prof)
		{
			IUserAccessLevel rec = (IUserAccessLevel)attribute;

			// For example, "Limited" shows the base summary and "Unlimited" clears it, while any
			// other non-null value matches neither branch and leaves the summary untouched; null
			// or "Unspecified" loads the inherited calculation page.
			if (!rec.OverrideAccessLevel.IsNull && rec.OverrideAccessLevel.Value != "Unspecified")
			{
				if (rec.OverrideAccessLevel.Value == "Limited")
					base.DisplayProfileSummary (prof);
				else if (rec.OverrideAccessLevel.Value == "Unlimited")
					ClearProfileSummary();
			}
			else
			{
				// With program id 7 and account id 42, the query ends "&user_id=42&program_id=7";
				// with no program id the program parameter is omitted.
				string prog = (attribute.SecurityAttribute.Program_id.IsNull ? "" : "&program_id=" + attribute.SecurityAttribute.Program_id.Value.ToString()) ;
				// The user_id parameter takes Account_id, while ChangeAccessLevel passes User_id
				// to its handler.
				string url = "servlet/com.norlania.servlets.AdminServlet?cmd=inheritedcumulativewidgetaccesscalculator&user_id="
					+ attribute.Account_id.Value + prog;

				NavigateTo(url);
			}
		}

		#endregion

		//-------------------------------------------------

		#region private methods

		void NavigateTo(string url)
		{
			// A new BrowserManager is created on each call.
			Caldalix.Suite.BrowserManager nav = new BrowserManager();
			// The relative servlet path goes through GetNORLANIAWebUrl before the embedded browser
			// navigates to it.
			string u = nav.GetNORLANIAWebUrl(url);
			nav.NavigateToNORLANIAWebUrl(this.WebBrowser, u);
		}

		#endregion

		//-------------------------------------------------

		#region code generated by designer

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only when disposing is true, but the base cleanup
			// always runs.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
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
			this.ExplanationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ExplanationPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.ClientColor;
			this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationValueLabel);
			this.ExplanationPanel.Controls.Add(this.InheritedAccessExplanationLabel);
			this.ExplanationPanel.Location = new System.Drawing.Point(264, 7);
			this.ExplanationPanel.Name = "ExplanationPanel";
			this.ExplanationPanel.Padding = new System.Windows.Forms.Padding(4);
			this.ExplanationPanel.Size = new System.Drawing.Size(164, 81);
			this.ExplanationPanel.TabIndex = 6;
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
			// UserWidgetAccessProfileEditor
			// 
			this.Name = "UserWidgetAccessProfileEditor";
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
	}
}
