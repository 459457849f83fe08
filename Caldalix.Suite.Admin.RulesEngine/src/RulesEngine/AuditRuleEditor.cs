/*
 * Fills the rule profile editor from one AuditRuleProfile: SetData stores the profile, then Bind
 * binds its fields to the inherited controls and builds the parameter panels. When the profile has
 * no table name, an editable text box is laid over the table label so a name can be entered. Each
 * script parameter gets its own ScriptParameterPanel in the host, and the host is docked into
 * ParamsPanel only after all of them are added. Admin parameters set the Disabled checkbox, which
 * is hidden for the LOBBY table.
 */
using System;
using System.Xml.XPath;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Caldalix.UI;
using Caldalix.Suite;
using NullableTypes;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.SystemSettings;

namespace Caldalix.Suite.Admin.RulesEngine
{
	/// <summary>
	/// Defines the user interface for editing a validation rule profile.
	/// </summary>
	public class AuditRuleEditor : AdminRuleProfileEditor
	{
		#region Constructor, Dispose and accessors

		private AuditRuleProfile profile;
		private DataPanelHost host;

		/// <summary>
		/// Creates a new default editor for validation rule profiles.
		/// </summary>
		public AuditRuleEditor()
		{
			InitializeComponent();
			host = new DataPanelHost();
			mainCaption = "Properties";
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Designer code

		System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			ParamsPanel.SuspendLayout();
			ButtonPanel.SuspendLayout();
			messagePanel.SuspendLayout();
			ContentPanel.SuspendLayout();
			MainPanel.SuspendLayout();
			TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// VersionValueLabel
			// 
			this.VersionValueLabel.Size = new System.Drawing.Size(271, 32);
			// 
			// TextBoxDescriptionValue
			// 
			this.TextBoxDescriptionValue.Enabled = false;
			this.TextBoxDescriptionValue.Size = new System.Drawing.Size(271, 79);
			// 
			// TextBoxNameValue
			// 
			this.TextBoxNameValue.Enabled = false;
			this.TextBoxNameValue.Size = new System.Drawing.Size(271, 32);
			// 
			// LabelProgramValue
			// 
			this.LabelProgramValue.Size = new System.Drawing.Size(271, 32);
			// 
			// LabelTableValue
			// 
			this.LabelTableValue.Size = new System.Drawing.Size(271, 32);
			// 
			// NoParamsLabel
			// 
			this.NoParamsLabel.Size = new System.Drawing.Size(271, 176);
			// 
			// ParamsPanel
			// 
			this.ParamsPanel.Size = new System.Drawing.Size(271, 176);

			this.TypeValueLabel.Size = new System.Drawing.Size(271, 32);

			this.LabelDisabled.Size = new System.Drawing.Size(104, 32);
			this.LabelDisabled.Text = "Disabled:";

			this.ButtonPanel.Size = new System.Drawing.Size(88, 495);
			this.ClientPanel.Size = new System.Drawing.Size(383, 463);
			this.ContentPanel.Size = new System.Drawing.Size(471, 499);
			this.MainPanel.Size = new System.Drawing.Size(471, 563);

			// 
			// AuditRuleEditor
			// 
			this.Name = "AuditRuleEditor";
			this.Size = new System.Drawing.Size(471, 571);
			this.ParamsPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Other stuff

		protected override void SetData(object data)
		{
			// Bind reads this field, so SetData must run before it. Data of any other type throws
			// InvalidCastException here.
			profile = (AuditRuleProfile)data;
		}

		protected override void Bind()
		{
			bool defaultParmFilled = true;

			// A null id marks a profile that has not been saved yet, so the header leaves out the
			// name.
			if (profile.AuditRuleProfile_id.IsNull)
				HeaderLabel.Text = "New Validation Rule profile";
			else
				HeaderLabel.Text = "Validation Rule profile \"" + profile.Name.Value + "\"";
		
			TextBoxNameValue.DataBindings.Add("SafeStringBind", profile, "Name");
			TextBoxDescriptionValue.DataBindings.Add("SafeStringBind", profile, "Description");
			LabelProgramValue.DataBindings.Add("SafeStringBind", profile, "ProgramName");		
			VersionValueLabel.DataBindings.Add("SafeStringBind", profile, "Version");
			
			// The new text box takes the label's location, size and parent, so it sits in the same
			// spot and writes the typed name back to TableName.
			if(profile.TableName.IsNull || profile.TableName.IsEmpty) {
				// Create a separate text box for the table name in place of LabelTableValue
				LabelTableValue.Visible = false; // Don't show label since we won't set the text for it
				ZenvitiaTextBox tableName = new ZenvitiaTextBox();
				tableName.Location = LabelTableValue.Location;
				tableName.Size = LabelTableValue.Size;
				tableName.Parent = LabelTableValue.Parent;
				tableName.DataBindings.Add("SafeStringBind", profile, "TableName");
				defaultParmFilled = true;
			}
			else {
				LabelTableValue.DataBindings.Add("SafeStringBind", profile, "TableName");   
			}
			
			// ParamsPanel is emptied only when there are parameters to show, so a profile with
			// none keeps the panel's existing content.
			if(profile.ParametersCollection.Count > 0) {
				ParamsPanel.Controls.Clear();
				defaultParmFilled = true;
			}

			for (int ii = 0; ii < profile.ParametersCollection.Count; ii++)
			{
				ScriptParameter p = profile.ParametersCollection[ii];

				ScriptParameterPanel panel = new ScriptParameterPanel();
				panel.Data = p;
				host.Add(panel);
			}

			// By default, the check is unchecked.
			RuleDisableCheckbox.Checked = false;

			// Only an admin parameter named exactly "disabled" with the value exactly "true"
			// checks the box. Any other value, or no such parameter, leaves it unchecked.
			for (int ii = 0; ii < profile.AdminParametersCollection.Count; ii++)
			{
				ScriptParameter p = profile.AdminParametersCollection[ii];

				if(p.Name.Equals((NullableString)"disabled"))
				{
					if (p.ParameterValue.Equals((NullableString)"true"))
					{
						RuleDisableCheckbox.Checked = true;
					}
				}
			}

			// Whether the rule can be disabled here depends on the table label's text. For any
			// text other than LOBBY, the checkbox and its label are enabled; for LOBBY, the next
			// block hides both.
			if ((LabelTableValue != null) && (!LabelTableValue.Text.Equals("LOBBY")))
			{
				RuleDisableCheckbox.Enabled = true;
				LabelDisabled.Enabled = true;
			}

			if ((LabelTableValue != null) && (LabelTableValue.Text.Equals("LOBBY")))
			{
				RuleDisableCheckbox.Visible = false;
				LabelDisabled.Visible = false;
			}

			// Do not permit the save until the parameters are filled in.
			if (!defaultParmFilled)
			{
				SaveButton.Visible = false;
			}

			// DockSite is set after every panel has been added, then Refresh places the whole set
			// of parameter panels into ParamsPanel at once.
			host.DockSite = ParamsPanel;
			host.Refresh();
		}

		#endregion
	}
}
