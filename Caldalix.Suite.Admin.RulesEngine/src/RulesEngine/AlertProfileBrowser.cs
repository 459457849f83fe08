/*
 * Lists the alert profiles held in the inherited Data list in a grid whose four read-only columns
 * are bound to Name, ProgramName, TableName and Description. The Enable Alerts checkbox turns the
 * grid and button panels on and off and passes its change on as ModuleEnabledChanged. The detailed
 * logging checkbox passes its change on as ProfilingEnabledChanged. The Configure button calls the
 * handlers registered through OnSetup, which are kept in the component's Events list under a
 * private key. Before each row paints, its profile is checked: a missing script turns the row red,
 * and a disabled rule draws it in the strike-out font, each with a tooltip on every cell.
 */
namespace Caldalix.Suite.Admin.RulesEngine
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using Caldalix.Suite.Data;
  using Caldalix.UI;

  /// <summary>
  /// Grid browser over the alert profiles in Data. The "Enable Alerts" checkbox decides whether the
  /// grid and its buttons can be used.
  /// </summary>
  public class AlertProfileBrowser : AdminGridBrowser
  {
    private Caldalix.UI.ZenvitiaButton SetupButton;
    private Caldalix.UI.ZenvitiaDataGridView grid;
    private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn nameColumn;
    private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn programNameColumn;
    private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn tableNameColumn;
    private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn descriptionColumn;
    private Caldalix.UI.ZenvitiaCheckBox enabledCheckBox;
    private Caldalix.UI.ZenvitiaCheckBox ProfilingCheckbox;
    private System.ComponentModel.IContainer components;

    public AlertProfileBrowser()
    {
      InitializeComponent();
      this.mainCaption = "Alerts";
      // The grid only exists after InitializeComponent has run, so this assignment has to come
      // after that call or AdminGrid would receive null.
      this.AdminGrid = grid;
    }


    #region Events & Properties
    /// <summary>
    /// Key for the OnSetup handlers in the Events list. Handlers are found by this object's
    /// identity, so it must stay the same instance for the life of the control.
    /// </summary>
    private Object onSetup = new Object();

    /// <summary>
    /// Both events are raised only from the checkbox handlers, so they fire for user clicks and for
    /// the property setters alike.
    /// </summary>
    public event EventHandler ModuleEnabledChanged;
    public event EventHandler ProfilingEnabledChanged;

    /// <summary>
    /// Setting this raises CheckedChanged only when the value changes. That change re-enables the
    /// panels and raises ModuleEnabledChanged.
    /// </summary>
    public Boolean ModuleEnabled
    {
      get { return enabledCheckBox.Checked; }
      set { enabledCheckBox.Checked = value; }
    }
    /// <summary>
    /// Like ModuleEnabled, setting this goes through the checkbox, so ProfilingEnabledChanged is
    /// raised by ProfilingCheckbox_CheckedChanged.
    /// </summary>
    public Boolean ProfilingEnabled
    {
      get { return ProfilingCheckbox.Checked; }
      set { ProfilingCheckbox.Checked = value;  }
    }
    #endregion

    #region Component Designer generated code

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
    /// The panels start disabled here, the New button is relabelled Import, and each column takes
    /// its value from the profile property named in DataPropertyName.
    /// </summary>
    private void InitializeComponent()
    {
      this.ProfilingCheckbox = new Caldalix.UI.ZenvitiaCheckBox();
      this.SetupButton = new Caldalix.UI.ZenvitiaButton();
      this.enabledCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
      this.grid = new Caldalix.UI.ZenvitiaDataGridView();
      this.nameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
      this.programNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
      this.tableNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
      this.descriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
      Caldalix.UI.ZenvitiaPanel enabledPanel = new Caldalix.UI.ZenvitiaPanel();
      Caldalix.UI.HorizRule enabledHorizRule = new Caldalix.UI.HorizRule();
      this.GridClientPanel.SuspendLayout();
      this.ButtonPanel.SuspendLayout();
      this.ContentPanel.SuspendLayout();
      this.MainPanel.SuspendLayout();
      this.TopPanel.SuspendLayout();
      enabledPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.SuspendLayout();
      // 
      // GridClientPanel
      // 
      this.GridClientPanel.Controls.Add(this.grid);
      this.GridClientPanel.Enabled = false;
      this.GridClientPanel.Location = new System.Drawing.Point(4, 36);
      this.GridClientPanel.Size = new System.Drawing.Size(360, 197);
      // 
      // ButtonPanel
      // 
      this.ButtonPanel.Enabled = false;
      this.ButtonPanel.Location = new System.Drawing.Point(364, 36);
      this.ButtonPanel.Size = new System.Drawing.Size(88, 197);
      // 
      // NewButton
      // 
      this.NewButton.Text = "Import";
      // 
      // HorizRule
      // 
      this.HorizRule.Size = new System.Drawing.Size(68, 2);
      // 
      // horizRule1
      // 
      this.horizRule1.Size = new System.Drawing.Size(65, 2);
      // 
      // ContentPanel
      // 
      this.ContentPanel.Controls.Add(enabledPanel);
      this.ContentPanel.Location = new System.Drawing.Point(0, 107);
      this.ContentPanel.Padding = new System.Windows.Forms.Padding(4);
      this.ContentPanel.Size = new System.Drawing.Size(456, 237);
      this.ContentPanel.Controls.SetChildIndex(enabledPanel, 0);
      this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
      this.ContentPanel.Controls.SetChildIndex(this.GridClientPanel, 0);
      // 
      // NoDataLabel
      // 
      this.NoDataLabel.Location = new System.Drawing.Point(0, 67);
      // 
      // TopPanel
      // 
      this.TopPanel.Size = new System.Drawing.Size(456, 67);
      // 
      // HeaderLabel
      // 
      this.HeaderLabel.Text = "Alerts";
      // 
      // enabledPanel
      // 
      enabledPanel.Controls.Add(this.ProfilingCheckbox);
      enabledPanel.Controls.Add(this.SetupButton);
      enabledPanel.Controls.Add(enabledHorizRule);
      enabledPanel.Controls.Add(this.enabledCheckBox);
      enabledPanel.Dock = System.Windows.Forms.DockStyle.Top;
      enabledPanel.Location = new System.Drawing.Point(4, 4);
      enabledPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      enabledPanel.Name = "enabledPanel";
      enabledPanel.Size = new System.Drawing.Size(448, 32);
      enabledPanel.TabIndex = 0;
      // 
      // ProfilingCheckbox
      // 
      this.ProfilingCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ProfilingCheckbox.AutoSize = true;
      this.ProfilingCheckbox.Location = new System.Drawing.Point(310, 3);
      this.ProfilingCheckbox.Name = "ProfilingCheckbox";
      this.ProfilingCheckbox.Size = new System.Drawing.Size(136, 17);
      this.ProfilingCheckbox.TabIndex = 3;
      this.ProfilingCheckbox.Text = "Enable detailed logging";
      this.ProfilingCheckbox.UseVisualStyleBackColor = true;
      this.ProfilingCheckbox.CheckedChanged += new System.EventHandler(this.ProfilingCheckbox_CheckedChanged);
      // 
      // SetupButton
      // 
      this.SetupButton.AutoSize = true;
      this.SetupButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.SetupButton.Location = new System.Drawing.Point(88, 0);
      this.SetupButton.Name = "SetupButton";
      this.SetupButton.Size = new System.Drawing.Size(78, 22);
      this.SetupButton.TabIndex = 1;
      this.SetupButton.Text = "Configure ...";
      this.SetupButton.Click += new System.EventHandler(this.SetupButton_Click);
      // 
      // enabledHorizRule
      // 
      enabledHorizRule.Dock = System.Windows.Forms.DockStyle.Bottom;
      enabledHorizRule.Location = new System.Drawing.Point(0, 30);
      enabledHorizRule.Name = "enabledHorizRule";
      enabledHorizRule.Size = new System.Drawing.Size(448, 2);
      // 
      // enabledCheckBox
      // 
      this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.enabledCheckBox.Location = new System.Drawing.Point(0, 0);
      this.enabledCheckBox.Name = "enabledCheckBox";
      this.enabledCheckBox.Size = new System.Drawing.Size(448, 24);
      this.enabledCheckBox.TabIndex = 0;
      this.enabledCheckBox.Text = "Enable Alerts";
      this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.enabledCheckBox_CheckedChanged);
      // 
      // grid
      // 
      this.grid.AlternatingRowsDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { BackColor = System.Drawing.Color.FromArgb(236, 241, 250) };
      this.grid.ColumnHeadersDefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft, BackColor = System.Drawing.SystemColors.Control, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))), ForeColor = System.Drawing.SystemColors.WindowText, SelectionBackColor = System.Drawing.SystemColors.Highlight, SelectionForeColor = System.Drawing.SystemColors.HighlightText, WrapMode = System.Windows.Forms.DataGridViewTriState.False};
      this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.nameColumn, this.programNameColumn, this.tableNameColumn, this.descriptionColumn});
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.Location = new System.Drawing.Point(0, 0);
      this.grid.Name = "grid";
      this.grid.Size = new System.Drawing.Size(360, 197);
      this.grid.TabIndex = 0;
      this.grid.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grid_RowPrePaint);
      // 
      // nameColumn
      // 
      this.nameColumn.DataPropertyName = "Name";
      this.nameColumn.HeaderText = "Name";
      this.nameColumn.Name = "nameColumn";
      this.nameColumn.ReadOnly = true;
      this.nameColumn.Width = 60;
      // 
      // programNameColumn
      // 
      this.programNameColumn.DataPropertyName = "ProgramName";
      this.programNameColumn.HeaderText = "Program";
      this.programNameColumn.Name = "programNameColumn";
      this.programNameColumn.ReadOnly = true;
      this.programNameColumn.Width = 71;
      // 
      // tableNameColumn
      // 
      this.tableNameColumn.DataPropertyName = "TableName";
      this.tableNameColumn.HeaderText = "Table";
      this.tableNameColumn.Name = "tableNameColumn";
      this.tableNameColumn.ReadOnly = true;
      this.tableNameColumn.Width = 59;
      // 
      // descriptionColumn
      // 
      this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.descriptionColumn.DataPropertyName = "Description";
      this.descriptionColumn.HeaderText = "Description";
      this.descriptionColumn.Name = "descriptionColumn";
      this.descriptionColumn.ReadOnly = true;
      // 
      // AlertProfileBrowser
      // 
      this.Name = "AlertProfileBrowser";
      this.NewButtonCaption = "Import";
      this.GridClientPanel.ResumeLayout(false);
      this.ButtonPanel.ResumeLayout(false);
      this.ContentPanel.ResumeLayout(false);
      this.MainPanel.ResumeLayout(false);
      this.TopPanel.ResumeLayout(false);
      enabledPanel.ResumeLayout(false);
      enabledPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    #region Event Handlers

    /// <summary>Handle setup button click</summary>
    /// <remarks>Generates configuration event</remarks>
    private void SetupButton_Click(object sender, EventArgs e)
    {
      // Handlers are looked up by the onSetup key, the same key OnSetup registers them under.
      EventHandler handler = (EventHandler)Events[onSetup];
      EventArgs args = new EventArgs();
      handler(this,args);
    }

    /// <summary>Registers for setup events</summary>
    public event EventHandler OnSetup
    {
      // Adding a handler under the same onSetup key combines it with the handlers already stored,
      // so one click calls all of them in the order they were added.
      add
      {
        Events.AddHandler(onSetup, value);
      }
      remove
      {
        Events.RemoveHandler(onSetup, value);
      }
    }
    #endregion

    /// <summary>
    /// These methods hide or disable a control outright, and nothing in this class sets it back.
    /// </summary>
    public void SetDisallowNew() {
      this.NewButton.Visible = false;
    }

    public void SetDisallowDelete() {
      this.DeleteButton.Visible = false;
    }

    public void SetDisallowProfilingToggling() {
      this.ProfilingCheckbox.Enabled = false;
    }

    public void SetDisallowAvailibilityToggling() {
      this.enabledCheckBox.Enabled = false;
    }

    /// <summary>
    /// The argument is used as the Visible value: true shows the checkbox, false hides it.
    /// </summary>
    public void hideEnableAlertsControl(bool visible) {
      this.enabledCheckBox.Visible = visible;
    }


    #region AvailableCheckBox Changed event

    /// <summary>
    /// The grid and button panels start disabled in the designer, so only this handler makes them
    /// usable.
    /// </summary>
    private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // Both panels are updated before the event is raised, so handlers already see the new
      // enabled state.
      this.GridClientPanel.Enabled = enabledCheckBox.Checked;
      this.ButtonPanel.Enabled = enabledCheckBox.Checked;
      OnModuledEnabledChanged(EventArgs.Empty);
    }

    /// <summary>
    /// The null check lets the event be raised when nothing has subscribed.
    /// </summary>
    protected virtual void OnModuledEnabledChanged(EventArgs e)
    {
      if (ModuleEnabledChanged != null)
      {
        ModuleEnabledChanged(this, e);
      }
    }

    protected virtual void OnProfilingEnabledChanged(EventArgs e)
    {
      if (ProfilingEnabledChanged != null)
      {
        ProfilingEnabledChanged(this, e);
      }
    }


    #endregion

    private void grid_RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
    {
      // Assumes grid row N is Data[N] and that every item is an AlertProfile. A different element
      // type throws InvalidCastException while painting.
      AlertProfile ap = (AlertProfile)((IList)this.Data)[e.RowIndex];


      if (ap.MissingScript.IsTrue)
      {
        grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Red;
        for (int x = 0; x < grid.Rows[e.RowIndex].Cells.Count; x++)
          grid.Rows[e.RowIndex].Cells[x].ToolTipText = "Error: The system is unable to locate the script associated with this record.";
      }


      // Runs after the missing-script check. When both apply, this tooltip replaces the
      // missing-script one, but the red background stays.
      if (ap.isRuleDisabled())
      {
        grid.Rows[e.RowIndex].DefaultCellStyle.Font = this.strikeoutFont;
        for (int x = 0; x < grid.Rows[e.RowIndex].Cells.Count; x++)
          grid.Rows[e.RowIndex].Cells[x].ToolTipText = "This rule is currently disabled.";
      }
    }

    /// <summary>
    /// Unlike the Enable Alerts handler, this one changes no panel state and only passes the change
    /// on.
    /// </summary>
    private void ProfilingCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      OnProfilingEnabledChanged(EventArgs.Empty);
    }
  }
}
