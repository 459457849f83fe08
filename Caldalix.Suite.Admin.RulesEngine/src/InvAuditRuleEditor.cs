/*
 * Shows a script job profile for editing. SetData stores the ScriptJob; Bind then sets the header,
 * binds name, description and execution level, and wraps each parameter in a ScriptParameterPanel
 * added to the shared host, which is docked into ParamsPanel. Bind reads the stored profile, so
 * SetData must run first.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.SystemSettings;

namespace Caldalix.Suite.Admin
{
	public partial class InvAuditRuleEditor : AdminEditor
	{
		#region Global declarations
		private IContainer components;
		private ScriptJob profile;
		private DataPanelHost host;
		#endregion

		public InvAuditRuleEditor()
		{
			InitializeComponent();

			host = new DataPanelHost();
			mainCaption = "Properties";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void SetData(object data)
		{
			profile = ((Caldalix.Suite.Data.ScriptJob) (data));
		}

		protected override void Bind()
		{
			// A null id marks a profile not yet saved, so the header shows no script path.
			if (profile.ScriptJob_id.IsNull)
			{
				this.HeaderLabel.Text = "New invoice audit rule profile";
			}
			else
			{
				this.HeaderLabel.Text = "Invoice Audit Rule Profile \"" + profile.ScriptPath.Value + "\"";
			}

			LabelNameValue.DataBindings.Add("SafeStringBind", profile, "Name");
			LabelDescriptionValue.DataBindings.Add("SafeStringBind", profile, "Description");
			ExecCombo.DataBindings.Add("SafeTextBind", profile, "ExecutionLevelStr");

			// This also removes the designer's NoParamsLabel, so that message does not show once
			// Bind runs.
			ParamsPanel.Controls.Clear();
			Caldalix.Suite.Data.Extension extension = profile;
			for (int i = 0; i < extension.ParametersCollection.Count; i++)
			{
				Caldalix.Suite.Data.ScriptParameter param = extension.ParametersCollection[i];
				ScriptParameterPanel panel = new ScriptParameterPanel();

				panel.Data = param;
				host.Add(panel);
			}
			host.DockSite = ParamsPanel;
			host.Refresh();
		}
	}
}
