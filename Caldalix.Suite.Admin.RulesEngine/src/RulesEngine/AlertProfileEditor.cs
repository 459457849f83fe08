/*
 * Shows an alert profile's properties in an editor panel whose controls come from the base class,
 * and builds one panel per script parameter. SetData must store the profile before Bind runs,
 * because Bind reads it throughout. Bind binds the profile's text fields and checks any e-mail
 * base URL parameter against the system e-mail settings. It then sets the disabled checkbox from
 * the admin parameters. Parameter panels collect in a DataPanelHost, which is docked into
 * ParamsPanel only after all of them are added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NullableTypes;

using Caldalix.Suite.Admin.SystemSettings;
using Caldalix.Suite.Data;
using Caldalix.UI;
namespace Caldalix.Suite.Admin.RulesEngine
{
  public class AlertProfileEditor : AdminRuleProfileEditor
  {
    private System.ComponentModel.IContainer components;
    private AlertProfile profile;
    private DataPanelHost host;
    /// <summary>
    /// When false, Bind closes the form and warns if the system settings hold no e-mail base URL.
    /// </summary>
    private Boolean caller;

    public AlertProfileEditor(Boolean callerStatus)
    {
      this.InitializeComponent();
      this.caller = callerStatus;
      this.host = new DataPanelHost();
      this.mainCaption = "Properties";
    }

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(Boolean disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Only resizes controls inherited from the base editor and makes the name and description
    /// read-only; layout stays suspended until every change is made.
    /// </summary>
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
      this.VersionValueLabel.Size = new System.Drawing.Size(271, 32);
      // 
      // TextBoxDescriptionValue
      // 
      this.TextBoxDescriptionValue.Size = new System.Drawing.Size(271, 79);
      this.TextBoxDescriptionValue.ReadOnly = true;
      // 
      // TextBoxNameValue
      // 
      this.TextBoxNameValue.Size = new System.Drawing.Size(271, 32);
      this.TextBoxNameValue.ReadOnly = true;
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
      // 
      // TypeValueLabel
      // 
      this.TypeValueLabel.Size = new System.Drawing.Size(271, 32);
      // 
      // LabelDisabled
      // 
      this.LabelDisabled.Size = new System.Drawing.Size(104, 32);
      this.LabelDisabled.Text = "Disabled:";
      // 
      // ButtonPanel
      // 
      this.ButtonPanel.Size = new System.Drawing.Size(88, 492);
      // 
      // ClientPanel
      // 
      this.ClientPanel.Size = new System.Drawing.Size(383, 460);
      // 
      // ContentPanel
      // 
      this.ContentPanel.Size = new System.Drawing.Size(471, 496);
      // 
      // MainPanel
      // 
      this.MainPanel.Size = new System.Drawing.Size(471, 560);
      // 
      // AlertProfileEditor
      //       
      this.Name = "AlertProfileEditor";
      this.Size = new System.Drawing.Size(471, 568);
      this.ParamsPanel.ResumeLayout(false);
      this.ButtonPanel.ResumeLayout(false);
      this.messagePanel.ResumeLayout(false);
      this.ContentPanel.ResumeLayout(false);
      this.MainPanel.ResumeLayout(false);
      this.TopPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #region Data, and CanClose

    protected override void SetData(Object data)
    {
      // A non-null object that is not an AlertProfile throws here. A null is stored, and Bind then
      // fails on its first read.
      this.profile = (AlertProfile)data;
    }

    /// <summary>
    /// Closing is never blocked by pending edits.
    /// </summary>
    public override Boolean CanClose
    {
      get
      {
        return true;
      }
    }
    #endregion



    protected override void Bind()
    {
      Boolean bindTable = true;


      // A null id marks a profile not yet saved, so it has no name to show.
      if (this.profile.AlertProfile_id.IsNull)
        this.HeaderLabel.Text = "New alert profile";
      else
        this.HeaderLabel.Text = "Alert profile \"" + this.profile.Name.Value + "\"";

      this.TextBoxNameValue.DataBindings.Add("SafeStringBind", this.profile, "Name");
      this.TextBoxDescriptionValue.DataBindings.Add("SafeStringBind", this.profile, "Description");
      this.LabelProgramValue.DataBindings.Add("SafeStringBind", this.profile, "ProgramName");
      this.VersionValueLabel.DataBindings.Add("SafeStringBind", this.profile, "Version");

      // With no table name, an editable text box takes the hidden label's place, size and parent
      // so the name can be typed in.
      if (profile.TableName.IsNull || profile.TableName.IsEmpty) {
        this.LabelTableValue.Visible = false;
        ZenvitiaTextBox tb = new ZenvitiaTextBox();
        tb.Location = LabelTableValue.Location;
        tb.Size = LabelTableValue.Size;
        tb.Parent = LabelTableValue.Parent;
        tb.DataBindings.Add("SafeStringBind", this.profile, "TableName");
        bindTable = true;
      }
      else
        LabelTableValue.DataBindings.Add("SafeStringBind", this.profile, "TableName");

      if (this.profile.ParametersCollection.Count > 0)
      {
        // The panel's existing controls are removed only when parameter panels will replace them.
        this.ParamsPanel.Controls.Clear();
        bindTable = true;
      }

      for (Int32 i = 0; i < this.profile.ParametersCollection.Count; i++)
      {
        ScriptParameter sp = this.profile.ParametersCollection[i];
        ScriptParameterPanel panel = new ScriptParameterPanel();
        // The settings are read again for each parameter.
        SuiteEmailSettings sesettings = new SuiteEmailSettings();
        sesettings.Get();
        String sp1 = sp.DescName.ToString();



        // Matches when DescName is exactly "E-mail URL base" or "Email URL base".
        if (sp1 == "E-mail URL base" || sp1 == "Email URL base")
        {
          String strNull = "Null";
          // The URL counts as unset when its text is empty or the literal "Null".
          if (!string.IsNullOrEmpty(sesettings.EmailBaseURL.ToString()) && !strNull.Equals(sesettings.EmailBaseURL.ToString()))
          {
            // Reset the alert profile's e-mail base URL to the one from the system settings.
            if (sp.StringValue.ToString() != sesettings.EmailBaseURL.Value.ToString())
              sp.StringValue = (NullableString)sesettings.EmailBaseURL.Value.ToString();
          }
          else {
            // The stale value is cleared. For a false caller, the form closes, a warning is shown
            // and the loop stops, so later parameters get no panel, but the rest of Bind still
            // runs.
            sp.StringValue = (NullableString)(String)null;
            if (this.caller == false)
            { // close panel and return.
              this.Parent.FindForm().Close();
              MessageBox.Show("No Email Base URL is defined in System Settings. You must define this value prior to importing the rule", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
              break;
            }
          }
          // The URL panel is read-only whether or not a value was found.
          panel.Enabled = false;
        }
        panel.Data = sp;
        this.host.Add(panel);
      }

      this.RuleDisableCheckbox.Checked = false;

      // Override the enable/disable status of the rule.
      for (int p = 0; p < this.profile.AdminParametersCollection.Count; p++)
      {
        ScriptParameter sp = this.profile.AdminParametersCollection[p];
        // Any "disabled" entry whose value is "true" checks the box; other values leave it
        // unchecked.
        if (sp.Name.Equals((NullableString)"disabled"))
        {
          if (sp.ParameterValue.Equals((NullableString)"true"))
            this.RuleDisableCheckbox.Checked = true;
        }
      }

      // For the "LOBBY" table the disable controls are hidden; for other tables they are enabled.
      if (this.LabelTableValue != null)
        if (!(this.LabelTableValue.Text.Equals("LOBBY")))
        {
          this.RuleDisableCheckbox.Enabled = true;
          this.LabelDisabled.Enabled = true;
        }

      if (this.LabelTableValue != null)
        if (this.LabelTableValue.Text.Equals("LOBBY"))
        {
          this.RuleDisableCheckbox.Visible = false;
          this.LabelDisabled.Visible = false;
        }

      if (bindTable == false)
        SaveButton.Visible = false;

      // Docking after all panels are added lets one refresh lay them out.
      this.host.DockSite = this.ParamsPanel;
      this.host.Refresh();
    }
  }
}
