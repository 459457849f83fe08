/*
 * Edits one phase record inside the AdminEditor host. SetData stores the phase object, and Bind
 * then ties the name, code and last-change fields to controls and sets the parent form's title.
 * SetData must run before Bind, validation or a title refresh, because each of these dereferences
 * the stored object. Validation passes only when both name and code hold a value. When the name
 * box loses focus, the title is refreshed to show the current name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.PhasesTasksActivities
{
	/// <summary>
	/// Editor for an individual phase
	/// </summary>
	public class PhaseEditor : AdminEditor
	{
		private System.ComponentModel.IContainer components = null;

		private ZenvitiaTextBox phaseNameText;
		private ZenvitiaFieldLabel phaseNameLabel;
		private ZenvitiaFieldLabel accaLabel;
		private ZenvitiaTextBox accaText;
		private ZenvitiaDataLabel lastChangedByData;
		private ZenvitiaFieldLabel lastChangedByLabel;
		private ZenvitiaFieldLabel lastChangedOnLabel;
		private ZenvitiaDataLabel lastChangedOnData;

		private Data.Phase data;

		/// <summary>
		/// Constructor
		/// </summary>
		public PhaseEditor()
		{
			InitializeComponent();
		}

		#region Overrides

		/// <summary>
		/// Bind all controls
		/// </summary>
		protected override void Bind()
		{
			this.phaseNameText.DataBindings.Add("SafeStringBind", this.data, "PhaseName");
			this.accaText.DataBindings.Add("SafeStringBind", this.data, "Acca");
			this.lastChangedByData.DataBindings.Add("SafeStringBind", this.data, "ChangeBy");
			this.lastChangedOnData.DataBindings.Add("SafeDateTimeBind", this.data, "LastChange");

			// Only show the last changed details if this is not a new phase
			this.lastChangedByData.Visible = !this.data.Phase_ID.IsNull;
			// For a new phase Phase_ID is null, so the by/on values are hidden while their caption
			// labels stay shown.
			this.lastChangedOnData.Visible = !this.data.Phase_ID.IsNull;

			RefreshFormText();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.phaseNameText = new Caldalix.UI.ZenvitiaTextBox();
			this.phaseNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.accaLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.accaText = new Caldalix.UI.ZenvitiaTextBox();
			this.lastChangedByData = new Caldalix.UI.ZenvitiaDataLabel();
			this.lastChangedByLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.lastChangedOnLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.lastChangedOnData = new Caldalix.UI.ZenvitiaDataLabel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(300, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 153);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.lastChangedByLabel);
			this.ClientPanel.Controls.Add(this.lastChangedByData);
			this.ClientPanel.Controls.Add(this.phaseNameLabel);
			this.ClientPanel.Controls.Add(this.phaseNameText);
			this.ClientPanel.Controls.Add(this.accaLabel);
			this.ClientPanel.Controls.Add(this.accaText);
			this.ClientPanel.Controls.Add(this.lastChangedOnLabel);
			this.ClientPanel.Controls.Add(this.lastChangedOnData);
			this.ClientPanel.Size = new System.Drawing.Size(300, 121);
			this.ClientPanel.TabIndex = 0;
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(300, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(300, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(388, 157);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(388, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(388, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(388, 221);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(388, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(380, 16);
			this.HeaderLabel.Text = "Type the name and code for the phase";
			// 
			// phaseNameText
			// 
			this.phaseNameText.AllowUnsafeSqlLiteral = false;
			this.phaseNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.phaseNameText.Location = new System.Drawing.Point(112, 8);
			this.phaseNameText.Name = "phaseNameText";
			this.phaseNameText.Size = new System.Drawing.Size(129, 20);
			this.phaseNameText.TabIndex = 1;
			this.phaseNameText.Validated += new System.EventHandler(this.phaseNameText_Validated);
			// 
			// phaseNameLabel
			// 
			this.phaseNameLabel.AssociatedControl = this.phaseNameText;
			this.phaseNameLabel.Location = new System.Drawing.Point(32, 6);
			this.phaseNameLabel.Name = "phaseNameLabel";
			this.phaseNameLabel.Size = new System.Drawing.Size(72, 24);
			this.phaseNameLabel.TabIndex = 1;
			this.phaseNameLabel.Text = "&Phase name:";
			// 
			// accaLabel
			// 
			this.accaLabel.AssociatedControl = this.accaText;
			this.accaLabel.Location = new System.Drawing.Point(32, 38);
			this.accaLabel.Name = "accaLabel";
			this.accaLabel.Size = new System.Drawing.Size(72, 24);
			this.accaLabel.TabIndex = 3;
			this.accaLabel.Text = "&Code:";
			// 
			// accaText
			// 
			this.accaText.AllowUnsafeSqlLiteral = false;
			this.accaText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.accaText.Location = new System.Drawing.Point(112, 40);
			this.accaText.Name = "accaText";
			this.accaText.Size = new System.Drawing.Size(129, 20);
			this.accaText.TabIndex = 3;
			// 
			// lastChangedByData
			// 
			this.lastChangedByData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lastChangedByData.Location = new System.Drawing.Point(112, 72);
			this.lastChangedByData.Name = "lastChangedByData";
			this.lastChangedByData.Size = new System.Drawing.Size(129, 24);
			this.lastChangedByData.TabIndex = 5;
			// 
			// lastChangedByLabel
			// 
			this.lastChangedByLabel.AssociatedControl = this.lastChangedByData;
			this.lastChangedByLabel.Location = new System.Drawing.Point(8, 72);
			this.lastChangedByLabel.Name = "lastChangedByLabel";
			this.lastChangedByLabel.Size = new System.Drawing.Size(96, 24);
			this.lastChangedByLabel.TabIndex = 5;
			this.lastChangedByLabel.Text = "Last changed &by:";
			// 
			// lastChangedOnLabel
			// 
			this.lastChangedOnLabel.AssociatedControl = this.lastChangedOnData;
			this.lastChangedOnLabel.Location = new System.Drawing.Point(8, 104);
			this.lastChangedOnLabel.Name = "lastChangedOnLabel";
			this.lastChangedOnLabel.Size = new System.Drawing.Size(96, 24);
			this.lastChangedOnLabel.TabIndex = 7;
			this.lastChangedOnLabel.Text = "Last changed &on:";
			// 
			// lastChangedOnData
			// 
			this.lastChangedOnData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lastChangedOnData.Location = new System.Drawing.Point(112, 104);
			this.lastChangedOnData.Name = "lastChangedOnData";
			this.lastChangedOnData.Size = new System.Drawing.Size(129, 24);
			this.lastChangedOnData.TabIndex = 7;
			// 
			// PhaseEditor
			// 
			this.Name = "PhaseEditor";
			this.Size = new System.Drawing.Size(388, 229);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// implementation of validation
		/// </summary>
		/// <returns></returns>
		protected override bool InternalValidateData()
		{
			// A name made only of spaces passes this check, yet RefreshFormText still titles the
			// form "Phase".
			return (!(this.data.PhaseName.IsNull || this.data.PhaseName.IsEmpty) &&
				!(this.data.Acca.IsNull || this.data.Acca.IsEmpty) );
		}

		private void phaseNameText_Validated(object sender, System.EventArgs e)
		{
			// Runs after validation, when the default binding has already written the typed name
			// into data.
			RefreshFormText();
		}

		private void RefreshFormText()
		{
			// Null, empty or whitespace-only names fall back to the title "Phase".
			if (this.data.PhaseName.IsNull || this.data.PhaseName.Value.Trim().Length==0)
				this.ParentForm.Text = "Phase";
			else
				this.ParentForm.Text = this.data.PhaseName.Value;
		}

		/// <summary>
		/// Store the given object in the data variable.
		/// </summary>
		/// <param name="data"></param>
		protected override void SetData(Object data)
		{
			// The cast throws if the object is not a Phase.
			this.data = (Phase)data;
		}
	}
}
