/*
 * Shows a workflow profile in an admin editor inherited from AdminRuleProfileEditor. SetData
 * stores the profile. Bind reads that stored profile, so it needs SetData to have run first. Bind
 * sets the name, description, program, version and table name on the inherited controls through
 * their SafeStringBind property. Each script parameter gets its own ScriptParameterPanel,
 * collected in a DataPanelHost that is then docked into ParamsPanel, and the admin parameters set
 * the disable checkbox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RulesEngine
{
    public class WorkflowEditor : AdminRuleProfileEditor
    {
        private System.ComponentModel.IContainer components = null;
        private WorkflowProfile profile;
        private Caldalix.UI.DataPanelHost host;

        public WorkflowEditor()
        {
            InitializeComponent();

            this.host = new Caldalix.UI.DataPanelHost();
            this.mainCaption = "Properties";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.ParamsPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // VersionValueLabel
            // 
            this.VersionValueLabel.Location = new System.Drawing.Point(97, 293);
            this.VersionValueLabel.Size = new System.Drawing.Size(271, 32);
            // 
            // TextBoxDescriptionValue
            // 
            this.TextBoxDescriptionValue.Location = new System.Drawing.Point(97, 85);
            this.TextBoxDescriptionValue.Size = new System.Drawing.Size(271, 79);
            this.TextBoxDescriptionValue.ReadOnly = true;
            // 
            // TextBoxNameValue
            // 
            this.TextBoxNameValue.Location = new System.Drawing.Point(97, 35);
            this.TextBoxNameValue.Size = new System.Drawing.Size(271, 32);
            this.TextBoxNameValue.ReadOnly = true;
            // 
            // LabelProgramValue
            // 
            this.LabelProgramValue.Location = new System.Drawing.Point(97, 185);
            this.LabelProgramValue.Size = new System.Drawing.Size(271, 32);
            // 
            // LabelTableValue
            // 
            this.LabelTableValue.Location = new System.Drawing.Point(97, 225);
            this.LabelTableValue.Size = new System.Drawing.Size(271, 32);
            // 
            // NoParamsLabel
            // 
            this.NoParamsLabel.Location = new System.Drawing.Point(97, 328);
            this.NoParamsLabel.Size = new System.Drawing.Size(271, 186);
            // 
            // ParamsPanel
            // 
            this.ParamsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamsPanel.Location = new System.Drawing.Point(97, 322);
            this.ParamsPanel.Size = new System.Drawing.Size(271, 186);
            // 
            // TypeValueLabel
            // 
            this.TypeValueLabel.Location = new System.Drawing.Point(97, 256);
            this.TypeValueLabel.Size = new System.Drawing.Size(271, 32);
            // 
            // Disabled
            //
            this.LabelDisabled.Size = new System.Drawing.Size(104, 32);
            this.LabelDisabled.Text = "Disabled:";
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Size = new System.Drawing.Size(88, 503);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Size = new System.Drawing.Size(383, 471);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(471, 507);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(471, 571);
            // 
            // WorkflowEditor
            // 
            this.Name = "WorkflowEditor";
            this.Size = new System.Drawing.Size(471, 579);
            this.ParamsPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void SetData(object data)
        {
            this.profile = (WorkflowProfile)data;
        }

        protected override void Bind()
        {
            bool needsSaveButton = true;

            // A null id marks a profile that has not yet been stored, so the header leaves out the
            // name.
            if (profile.WorkflowProfile_id.IsNull)
            {
                HeaderLabel.Text = "New workflow profile";
                
                
            }
            else
            {
                HeaderLabel.Text = "Workflow profile \"" + profile.Name.Value + "\"";
            }

            this.TextBoxNameValue.DataBindings.Add("SafeStringBind", this.profile, "Name");
            this.TextBoxDescriptionValue.DataBindings.Add("SafeStringBind", this.profile, "Description");
            this.LabelProgramValue.DataBindings.Add("SafeStringBind", this.profile, "ProgramName");
            this.VersionValueLabel.DataBindings.Add("SafeStringBind", this.profile, "Version");

            // With no table name, the read-only label is hidden and replaced by an editable text
            // box. The text box takes the label's location, size and parent, so the user can enter
            // a table name in the same spot.
            if (profile.TableName.IsNull || profile.TableName.IsEmpty)
            {
                /* Hide the Label and add a textbox */
                this.LabelTableValue.Visible = false;
                Caldalix.UI.ZenvitiaTextBox ds = new Caldalix.UI.ZenvitiaTextBox();
                ds.Location = LabelTableValue.Location;
                ds.Size = this.LabelTableValue.Size;
                ds.Parent = this.LabelTableValue.Parent;
                ds.DataBindings.Add("SafeStringBind", this.profile, "TableName");
            
                needsSaveButton = true;
            }
            else
            {
                this.LabelTableValue.DataBindings.Add("SafeStringBind", this.profile, "TableName");
            }



            if (profile.ParametersCollection.Count > 0)
            {
                // Clears whatever ParamsPanel already holds before the host docks the parameter
                // panels into it.
                ParamsPanel.Controls.Clear();
                needsSaveButton = true;
            }

            // loop thought all parameters, parameter panel will take care of setting up controls themselves
            for (int i = 0; i < profile.ParametersCollection.Count; i++)
            {
                ScriptParameter parameter = profile.ParametersCollection[i];

                ScriptParameterPanel panel = new ScriptParameterPanel();
                panel.Data = parameter;
                this.host.Add(panel);

                
            }
            
            //
            // Read the admin parameters if they exist.
            //
            this.RuleDisableCheckbox.Checked = false;
            // The checkbox ends up checked if any entry is named exactly "disabled" with the value
            // "true", and the comparisons are case-sensitive. With no such entry, the reset above
            // leaves it unchecked.
            for(int i = 0; i < this.profile.AdminParametersCollection.Count; ++i)
            {
                ScriptParameter parameter = profile.AdminParametersCollection[i];

                if (parameter.Name.Equals("disabled"))
                {
                    if (parameter.ParameterValue.Equals("true"))
                    {
                        this.RuleDisableCheckbox.Checked = true;
                    }
                }
            }

            // The checkbox and its label are enabled here only when the table label's text is not
            // "LOBBY"; otherwise they keep the state they already had.
            if (this.LabelTableValue != null && !this.LabelTableValue.Text.Equals("LOBBY"))
            {
                this.RuleDisableCheckbox.Enabled = true;
                this.LabelDisabled.Enabled = true;
            }

            if (needsSaveButton == false)
                this.SaveButton.Visible = false;

            // Docking and refreshing come after the loop, so the host shows every panel added
            // above.
            this.host.DockSite = ParamsPanel;
            this.host.Refresh();
            
        }
    }
}
