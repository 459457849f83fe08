/*
 * Provides the admin editor for the home page message: a multiline message box and two date
 * pickers grouped under Active Dates. These controls are bound to Message, FromDate and ToDate of
 * a HomePageMessage. SetData stores the cast object, and Bind binds the controls against it, so
 * binding depends on SetData having run first.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SuiteHomePageMessageSettingsEditor : AdminEditor
	{
	

		public SuiteHomePageMessageSettingsEditor()
			: base()
		{
			InitializeComponent();
			mainCaption = "Home Page Message";
		}

		protected override void SetData(object data)
		{
			// The cast throws InvalidCastException for any object that is not a HomePageMessage.
			this.data = (HomePageMessage)data;
			base.SetData (data);
		}

		protected override void Bind()
		{
			MessageText.DataBindings.Add("SafeStringBind", data, "Message"); 
			// The date pickers bind through SafeBind, while the text box uses SafeStringBind.
			FromDatePicker.DataBindings.Add("SafeBind", data, "FromDate"); 
			ToDatePicker.DataBindings.Add("SafeBind", data, "ToDate"); 
			base.Bind();
		}

	#region Protected

	#region Protected Methods
		protected override	void		Dispose (bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					// The container holds the two date pickers, which were created with it, so
					// this also disposes them.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.MessageText = new Caldalix.UI.ZenvitiaTextBox();
			this.MessageTextLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.FromDatePicker = new Caldalix.UI.ZenvitiaDateTimePicker(this.components);
			this.ToDatePicker = new Caldalix.UI.ZenvitiaDateTimePicker(this.components);
			this.ToLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.FromLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ActiveDatesGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ActiveDatesGroup.SuspendLayout();
			this.SuspendLayout();
			this.ClientPanel.Controls.Add(ActiveDatesGroup);
			this.ClientPanel.Controls.Add(this.MessageTextLabel);
			this.ClientPanel.Controls.Add(this.MessageText);
			this.MessageText.Location = new System.Drawing.Point(86, 24);
			this.MessageText.Multiline = true;
			this.MessageText.Name = "MessageText";
			this.MessageText.Size = new System.Drawing.Size(241, 93);
			this.MessageText.TabIndex = 0;
			this.MessageTextLabel.AssociatedControl = this.MessageText;
			this.MessageTextLabel.AutoSize = true;
			this.MessageTextLabel.Location = new System.Drawing.Point(22, 62);
			this.MessageTextLabel.Name = "MessageTextLabel";
			this.MessageTextLabel.Size = new System.Drawing.Size(53, 13);
			this.MessageTextLabel.TabIndex = 0;
			this.MessageTextLabel.Text = "Message:";

			this.FromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FromDatePicker.Location = new System.Drawing.Point(60, 27);
			this.FromDatePicker.Name = "FromDatePicker";
			this.FromDatePicker.Size = new System.Drawing.Size(223, 20);
			this.FromDatePicker.TabIndex = 1;
			
			this.ToDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ToDatePicker.Location = new System.Drawing.Point(61, 53);
			this.ToDatePicker.Name = "ToDatePicker";
			this.ToDatePicker.Size = new System.Drawing.Size(222, 20);
			this.ToDatePicker.TabIndex = 2;

			this.ToLabel.AssociatedControl = this.ToDatePicker;
			this.ToLabel.AutoSize = true;
			this.ToLabel.Location = new System.Drawing.Point(26, 57);
			this.ToLabel.Name = "ToLabel";
			this.ToLabel.Size = new System.Drawing.Size(23, 13);
			this.ToLabel.TabIndex = 2;
			this.ToLabel.Text = "To:";

			this.FromLabel.AssociatedControl = this.FromDatePicker;
			this.FromLabel.AutoSize = true;
			this.FromLabel.Location = new System.Drawing.Point(16, 31);
			this.FromLabel.Name = "FromLabel";
			this.FromLabel.Size = new System.Drawing.Size(33, 13);
			this.FromLabel.TabIndex = 1;
			this.FromLabel.Text = "From:";
			
			this.ActiveDatesGroup.Controls.Add(this.FromLabel);
			this.ActiveDatesGroup.Controls.Add(this.ToLabel);
			this.ActiveDatesGroup.Controls.Add(this.ToDatePicker);
			this.ActiveDatesGroup.Controls.Add(this.FromDatePicker);
			this.ActiveDatesGroup.Location = new System.Drawing.Point(26, 147);
			this.ActiveDatesGroup.Name = "ActiveDatesGroup";
			this.ActiveDatesGroup.Size = new System.Drawing.Size(301, 92);
			this.ActiveDatesGroup.TabIndex = 3;
			this.ActiveDatesGroup.TabStop = false;
			this.ActiveDatesGroup.Text = "Active Dates";
			//
			// SuiteHomePageMessageSettingsEditor
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SuiteHomePageMessageSettingsEditor";
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ActiveDatesGroup.ResumeLayout(false);
			this.ActiveDatesGroup.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	#endregion

	#endregion

	#region Private

	#region Private Members

	#endregion

	#endregion
		private HomePageMessage data;
		private System.ComponentModel.IContainer components;
		private ZenvitiaTextBox MessageText;
		private ZenvitiaFieldLabel MessageTextLabel;
		private ZenvitiaGroupBox ActiveDatesGroup;
        private ZenvitiaFieldLabel FromLabel;
        private ZenvitiaFieldLabel ToLabel;
        private ZenvitiaDateTimePicker FromDatePicker;
        private ZenvitiaDateTimePicker ToDatePicker;
	}
}
