/*
 * Builds one row of a parameter editor: a name label filling the left and a fixed-width value area
 * docked to the right, whose editor control Init picks from the bound parameter's type. String,
 * integer and float parameters get a combo box filled from the '$'-separated lookup list when
 * there is one, and a text box otherwise. Dates get a date picker and booleans a check box. The
 * proxy and integration types get a button that opens a configuration dialog. Edits go back
 * through data bindings, or for the buttons by writing the dialog's text into StringValue, and the
 * integration dialog also receives AllParametersCollection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin {
    /// <summary>
    /// A panel displaying a script parameter and its current value.
    /// </summary>
    public class ScriptParameterPanel : DataPanel {
        /// <summary>
        /// Holds the type-specific editor that Init creates; clicks on its empty area raise the
        /// panel-clicked notification through Panel_Click.
        /// </summary>
        private ZenvitiaPanel PanelValue;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.PanelValue = new Caldalix.UI.ZenvitiaPanel();
            this.PanelName = new Caldalix.UI.ZenvitiaPanel();
            this.LabelName = new Caldalix.UI.ZenvitiaDataLabel();
            this.PanelName.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelValue
            // 
            this.PanelValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelValue.Location = new System.Drawing.Point(264, 0);
            this.PanelValue.Name = "PanelValue";
            this.PanelValue.Padding = new System.Windows.Forms.Padding(8, 2, 8, 2);
            this.PanelValue.Size = new System.Drawing.Size(148, 30);
            this.PanelValue.TabIndex = 1;
            this.PanelValue.Click += new System.EventHandler(this.Panel_Click);
            // 
            // PanelName
            // 
            this.PanelName.Controls.Add(this.LabelName);
            this.PanelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelName.Location = new System.Drawing.Point(4, 0);
            this.PanelName.Name = "PanelName";
            this.PanelName.Size = new System.Drawing.Size(260, 30);
            this.PanelName.TabIndex = 2;
            // 
            // LabelName
            // 
            this.LabelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelName.Location = new System.Drawing.Point(0, 0);
            this.LabelName.Name = "LabelName";
            this.LabelName.Size = new System.Drawing.Size(260, 30);
            this.LabelName.TabIndex = 0;
            // 
            // ScriptParameterPanel
            // 
            this.Controls.Add(this.PanelName);
            this.Controls.Add(this.PanelValue);
            this.Name = "ScriptParameterPanel";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 2);
            this.Size = new System.Drawing.Size(416, 32);
            this.PanelName.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private ZenvitiaPanel PanelName;
        private ZenvitiaDataLabel LabelName;
    

        /// <summary>
        /// Assigned only in Init from the base class's data, so it stays null until then.
        /// </summary>
        ScriptParameter parameter;
        public ScriptParameter Parameter {
            get { return parameter; }
        }

        /// <summary>
        /// Handed to the integration-info dialog. It starts as an empty collection, and the setter
        /// stores whatever it is given, including null.
        /// </summary>
        ScriptParameters allParameters = new ScriptParameters();
        public ScriptParameters AllParametersCollection {
            get { return allParameters; }
            set { allParameters = value; }
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public ScriptParameterPanel() {
            InitializeComponent();
        }

        /// <summary>
        /// Populate the data fields on this panel with data.
        /// </summary>
        protected override void Init() {
            // The cast throws if data is not a ScriptParameter, and every branch below reads
            // parameter, so this assignment must come first.
            parameter = (ScriptParameter)data;

            // A type outside the ones tested here gets no editor, which leaves PanelValue empty
            // while the name label is still bound.
            if(parameter.Type == ScriptParameter.type_str
                || parameter.Type==ScriptParameter.type_int
                || parameter.Type==ScriptParameter.type_float) {
                // This is a string/integer/double parameter of any size - we'll
                // display a container.
                Control innerControl = null;

                if(!parameter.Lookups.IsNull && !parameter.Lookups.IsEmpty) {
                    // if this string/int is associated with a Lookup we'll display
                    // a combo box containing the possible values
                    innerControl = new ZenvitiaComboBox();

                    String values = parameter.Lookups.Value;
                    // Empty entries are dropped, so "A$B$$C" yields the three items A, B and C.
                    String[] items = values.Split(new char[] { '$' },
                         StringSplitOptions.RemoveEmptyEntries);
                    ((ComboBox)innerControl).Items.AddRange(items);

                    // The combo box binds SafeTextBind for all three types, whereas the text-box
                    // path below binds a type-specific property for each.
                    if (parameter.Type == ScriptParameter.type_str) {
                        innerControl.DataBindings.Add("SafeTextBind", parameter, "StringValue");
                    }
                    else if(parameter.Type == ScriptParameter.type_int) {
                        innerControl.DataBindings.Add("SafeTextBind", parameter, "IntValue");
                    }
                    else if (parameter.Type == ScriptParameter.type_float) {
                        innerControl.DataBindings.Add("SafeTextBind", parameter, "DoubleValue");
                    }
                }
                else {
                    // otherwise if it is not a lookup, we'll show the value
                    // in a plain textbox.
                    innerControl = new ZenvitiaTextBox();
                    if(parameter.Type == ScriptParameter.type_str) {
                        innerControl.DataBindings.Add("SafeStringBind", parameter, "StringValue");
                    }
                    else if(parameter.Type == ScriptParameter.type_int) {
                        innerControl.DataBindings.Add("SafeInt32Bind", parameter, "IntValue");
                    }
                    else if(parameter.Type == ScriptParameter.type_float) {
                        innerControl.DataBindings.Add("SafeDoubleBind", parameter, "DoubleValue");
                    }
                }

                // Filling PanelValue lets the editor take the 148-pixel value area less its
                // 8-pixel side padding.
                innerControl.Parent = PanelValue;
                innerControl.Dock = DockStyle.Fill;
            }
            else if(parameter.Type == ScriptParameter.type_date) {
                // DATES
                ZenvitiaDateTimePicker innerControl = new ZenvitiaDateTimePicker();
                innerControl.Parent = PanelValue;
                innerControl.Dock = DockStyle.Fill;
                innerControl.DataBindings.Add("SafeBind", parameter, "DateValue");
            }
            else if(parameter.Type == ScriptParameter.type_bool) {
                // BOOLEAN (check box)
                ZenvitiaCheckBox innerControl = new ZenvitiaCheckBox();
                innerControl.Parent = PanelValue;
                innerControl.Dock = DockStyle.Fill;
                innerControl.DataBindings.Add("SafeBind", parameter, "BoolValue");
            }
            else if(parameter.Type == ScriptParameter.type_proxy) {
                ZenvitiaButton innerControl = new ZenvitiaButton();
                innerControl.Parent = PanelValue;
                innerControl.Text = "HTTP Proxy...";
                innerControl.Dock = DockStyle.Fill;
                innerControl.Tag = parameter;
                innerControl.Click += proxy_Click;
            }
            else if(parameter.Type == ScriptParameter.type_lhint) {
                ZenvitiaButton innerControl = new ZenvitiaButton();
                innerControl.Parent = PanelValue;
                innerControl.Text = "Integration Info...";
                // Unlike the proxy button, this one docks to the bottom of the value area instead
                // of filling it.
                innerControl.Dock = DockStyle.Bottom;
                innerControl.Tag = parameter;
                innerControl.Click += lhint_Click;
            }

            // Any exception from binding the description is swallowed, so the label stays blank
            // and Init still completes.
            try {
                // give the line a label describing this parameter
                LabelName.DataBindings.Add("SafeStringBind", parameter, "DescName");
            }
            catch(Exception) {
            }
        }

        /// <summary>
        /// The parameter comes from the Tag set in Init. The dialog opens with the current string,
        /// or null when that is null or empty, and the new text is written back only on OK, so
        /// cancelling leaves the value as it was.
        /// </summary>
        private void proxy_Click(object sender, EventArgs e) {
            ZenvitiaButton button = sender as ZenvitiaButton;
            if(button != null) {
                ScriptParameter p = button.Tag as ScriptParameter;
                if(p != null) {
                    string currentProxy = null;
                    if(!p.StringValue.IsNull && !p.StringValue.IsEmpty) {
                        currentProxy = p.StringValue.Value;
                    }
                    ProxyConfiguration gui = new ProxyConfiguration(currentProxy);
                    if(gui.ShowDialog() == DialogResult.OK) {
                        p.StringValue = gui.CurrentText;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as proxy_Click, but the dialog is also given
        /// AllParametersCollection along with the current XML text.
        /// </summary>
        private void lhint_Click(object sender, EventArgs e) {
            ZenvitiaButton button = sender as ZenvitiaButton;
            if(button != null) {
                ScriptParameter p = button.Tag as ScriptParameter;
                if(p != null) {
                    string currentXml = null;
                    if(!p.StringValue.IsNull && !p.StringValue.IsEmpty) {
                        currentXml = p.StringValue.Value;
                    }
                    LegalHoldConfiguration gui = new LegalHoldConfiguration(currentXml, AllParametersCollection);
                    if(gui.ShowDialog() == DialogResult.OK) {
                        p.StringValue = gui.CurrentText;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards clicks on the value area to the base class's panel-clicked notification.
        /// </summary>
        private void Panel_Click(object sender, EventArgs e) {
            TriggerPanelClickedEvent();
        }
    }
}
