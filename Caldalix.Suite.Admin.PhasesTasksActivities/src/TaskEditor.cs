/*
 * A WinForms editor for one task record. SetData stores the record; Bind links the name, code and
 * last-change controls to it. InternalValidateData accepts the record only when both name and code
 * are present. The parent form's title follows the task name, refreshed on bind and after each
 * validation of the name box.
 */
using System;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.PhasesTasksActivities
{
	public class TaskEditor : AdminEditor
	{
		private System.ComponentModel.IContainer components;
		
		private Caldalix.Suite.Data.Task data;
		private Caldalix.UI.ZenvitiaFieldLabel accaLabel;
		private Caldalix.UI.ZenvitiaTextBox accaText;
		private Caldalix.UI.ZenvitiaDataLabel lastChangedByData;
		private Caldalix.UI.ZenvitiaFieldLabel lastChangedByLabel;
		private Caldalix.UI.ZenvitiaFieldLabel lastChangedOnLabel;
		private Caldalix.UI.ZenvitiaTextBox taskNameText;
		private Caldalix.UI.ZenvitiaFieldLabel taskNameLabel;
		private Caldalix.UI.ZenvitiaDataLabel lastChangedOnData;

		
		public TaskEditor()
		{
			InitializeComponent();
		}
		
		
		protected override void Bind()
		{
			this.taskNameText.DataBindings.Add("SafeStringBind", this.data, "TaskName");
			this.accaText.DataBindings.Add("SafeStringBind", this.data, "Acca");
			this.lastChangedByData.DataBindings.Add("SafeStringBind", this.data, "ChangeBy");
			this.lastChangedOnData.DataBindings.Add("SafeDateTimeBind", this.data, "LastChange");
          // Only the value labels are hidden while Task_ID is null; their captions stay visible.
          this.lastChangedByData.Visible = ! this.data.Task_ID.IsNull;
			this.lastChangedOnData.Visible = ! this.data.Task_ID.IsNull;

			this.RefreshFormText();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
				this.components.Dispose();
				
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			this.taskNameText = new Caldalix.UI.ZenvitiaTextBox();
			this.taskNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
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
			this.ClientPanel.Controls.Add(this.taskNameLabel);
			this.ClientPanel.Controls.Add(this.taskNameText);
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
			this.HeaderLabel.Text = "Type the name and code for the task";
			// 
			// taskNameText
			// 
			this.taskNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.taskNameText.Location = new System.Drawing.Point(112, 8);
			this.taskNameText.Name = "taskNameText";
			this.taskNameText.Size = new System.Drawing.Size(146, 20);
			this.taskNameText.TabIndex = 1;
			this.taskNameText.Validated += new System.EventHandler(this.taskNameText_Validated);
			// 
			// taskNameLabel
			// 
			this.taskNameLabel.AssociatedControl = this.taskNameText;
			this.taskNameLabel.Location = new System.Drawing.Point(32, 6);
			this.taskNameLabel.Name = "taskNameLabel";
			this.taskNameLabel.Size = new System.Drawing.Size(72, 24);
			this.taskNameLabel.TabIndex = 1;
			this.taskNameLabel.Text = "&Task name:";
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
			this.accaText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.accaText.Location = new System.Drawing.Point(112, 40);
			this.accaText.Name = "accaText";
			this.accaText.Size = new System.Drawing.Size(146, 20);
			this.accaText.TabIndex = 3;
			// 
			// lastChangedByData
			// 
			this.lastChangedByData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lastChangedByData.Location = new System.Drawing.Point(112, 72);
			this.lastChangedByData.Name = "lastChangedByData";
			this.lastChangedByData.Size = new System.Drawing.Size(146, 24);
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
			this.lastChangedOnData.Size = new System.Drawing.Size(146, 24);
			this.lastChangedOnData.TabIndex = 7;
			// 
			// TaskEditor
			// 
			this.Name = "TaskEditor";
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


		protected override bool InternalValidateData()
		{
			return !this.data.TaskName.IsNull && !this.data.TaskName.IsEmpty
				&& !this.data.Acca.IsNull && !this.data.Acca.IsEmpty;
		}


		private void RefreshFormText()
		{
			// A whitespace-only name such as "   " trims to length 0, so the title falls back to
			// "Task".
			if (this.data.TaskName.IsNull || this.data.TaskName.Value.Trim().Length == 0)
				this.ParentForm.Text = "Task";
			else
				this.ParentForm.Text = this.data.TaskName.Value;
		}


		protected override void SetData(object data)
		{
			this.data = (Caldalix.Suite.Data.Task)data;
		}


		/// <summary>
		/// Validated fires after the default binding pushes the edit into the record, so
		/// RefreshFormText sees the new name.
		/// </summary>
		private void taskNameText_Validated(object sender, EventArgs e)
		{
			this.RefreshFormText();
		}
	}
}
