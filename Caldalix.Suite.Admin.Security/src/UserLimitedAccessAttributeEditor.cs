/*
 * A WinForms admin editor that shows one user's limited-access attribute: the inherited level, an
 * override chosen in a combo, and the cumulative result. SetData loads an IUserAccessLevel into
 * the labels and the combo. Combo changes are ignored until the Load event sets formInited. After
 * that, each new selection raises OnAccessLevelChanged, reads the recalculated cumulative level
 * back from the event args, and writes the override onto the same attribute object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NullableTypes;
using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
    //--------------------------------------------------------------//
    /// <summary>
    /// User limited access attribute editor.
    /// </summary>
    public class UserLimitedAccessAttributeEditor : AdminEditor
    {
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaLabel InheritedHeaderLabel;
        private Caldalix.UI.ZenvitiaLabel InheritedValueLabel;
        private Caldalix.UI.ZenvitiaLabel OverrideHeaderLabel;
        private Caldalix.UI.ZenvitiaLabel CumulativeValueLabel;
        private Caldalix.UI.ZenvitiaLabel CumulativeHeaderLabel;
        private Caldalix.UI.ZenvitiaComboBox OverrideAccessLevelCombo;
        /// <summary>
        /// Set by SetData and possibly null; the combo handler later writes the chosen override
        /// back into it.
        /// </summary>
        private Caldalix.Suite.Data.IUserAccessLevel attribute;
        /// <summary>
        /// Stays false until Load; the combo handler does nothing while it is false, so changes
        /// made during setup raise no event.
        /// </summary>
        private bool formInited;
        private Caldalix.UI.ZenvitiaPanel EditPanel;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel1;
        private Caldalix.UI.ZenvitiaLabel MembershipDetailLabel;
        private Caldalix.UI.ZenvitiaLabel ExplLabel;

        /// <summary>
        /// Key into base.Events for OnAccessLevelChanged; handlers are stored and looked up by this
        /// object's identity, not its value.
        /// </summary>
        private object onAccessLevelChanged = new object();
        //--------------------------------------------------------------//
        ///<summary>
        ///Constructor
        ///</summary>
        public UserLimitedAccessAttributeEditor()
        {
            InitializeComponent();
            mainCaption = "User Access";
            ExplLabel.Text = "- By setting this option this user will only be able to see matters for which they are listed as an active player.\n" +
                "- Their User Profile will control what information (tabs, fields and reports) they can access for each matter.  We recommend you give this user either the “Outside Counsel” or “Business Manager” View Profile (or a similar one). \n" +
                "- In addition they will only be able to see matters in Logical Groups that they have the right to access. ";
        }
        //--------------------------------------------------------------//
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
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
            this.EditPanel = new Caldalix.UI.ZenvitiaPanel();
            this.ExplLabel = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.MembershipDetailLabel = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
            this.OverrideAccessLevelCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.CumulativeValueLabel = new Caldalix.UI.ZenvitiaLabel();
            this.CumulativeHeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.OverrideHeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.InheritedValueLabel = new Caldalix.UI.ZenvitiaLabel();
            this.InheritedHeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.EditPanel.SuspendLayout();
            this.zenvitiaPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(352, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(96, 360);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.EditPanel);
            this.ClientPanel.Size = new System.Drawing.Size(352, 328);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(352, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(352, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 72);
            this.ContentPanel.Size = new System.Drawing.Size(448, 364);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
            this.NoDataLabel.Size = new System.Drawing.Size(448, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(448, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(448, 436);
            // 
            // TopPanel
            // 
            this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
            this.TopPanel.Size = new System.Drawing.Size(448, 32);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
            this.HeaderLabel.Size = new System.Drawing.Size(436, 20);
            this.HeaderLabel.Text = "Edit Attribute";
            // 
            // EditPanel
            // 
            this.EditPanel.Controls.Add(this.ExplLabel);
            this.EditPanel.Controls.Add(this.zenvitiaPanel1);
            this.EditPanel.Controls.Add(this.OverrideAccessLevelCombo);
            this.EditPanel.Controls.Add(this.CumulativeValueLabel);
            this.EditPanel.Controls.Add(this.CumulativeHeaderLabel);
            this.EditPanel.Controls.Add(this.OverrideHeaderLabel);
            this.EditPanel.Controls.Add(this.InheritedValueLabel);
            this.EditPanel.Controls.Add(this.InheritedHeaderLabel);
            this.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditPanel.Location = new System.Drawing.Point(2, 2);
            this.EditPanel.Name = "EditPanel";
            this.EditPanel.Size = new System.Drawing.Size(348, 324);
            this.EditPanel.TabIndex = 1;
            // 
            // ExplLabel
            // 
            this.ExplLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ExplLabel.Location = new System.Drawing.Point(16, 8);
            this.ExplLabel.Name = "ExplLabel";
            this.ExplLabel.Size = new System.Drawing.Size(324, 128);
            this.ExplLabel.TabIndex = 0;
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.zenvitiaPanel1.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.Default2;
            this.zenvitiaPanel1.Controls.Add(this.MembershipDetailLabel);
            this.zenvitiaPanel1.Controls.Add(this.zenvitiaLabel1);
            this.zenvitiaPanel1.Location = new System.Drawing.Point(16, 240);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Padding = new System.Windows.Forms.Padding(4);
            this.zenvitiaPanel1.Size = new System.Drawing.Size(320, 72);
            this.zenvitiaPanel1.TabIndex = 7;
            // 
            // MembershipDetailLabel
            // 
            this.MembershipDetailLabel.BackColor = System.Drawing.Color.Transparent;
            this.MembershipDetailLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MembershipDetailLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.MembershipDetailLabel.Location = new System.Drawing.Point(4, 22);
            this.MembershipDetailLabel.Name = "MembershipDetailLabel";
            this.MembershipDetailLabel.Size = new System.Drawing.Size(312, 46);
            this.MembershipDetailLabel.TabIndex = 1;
            // 
            // zenvitiaLabel1
            // 
            this.zenvitiaLabel1.BackColor = System.Drawing.Color.Transparent;
            this.zenvitiaLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.zenvitiaLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.zenvitiaLabel1.Location = new System.Drawing.Point(4, 4);
            this.zenvitiaLabel1.Name = "zenvitiaLabel1";
            this.zenvitiaLabel1.Size = new System.Drawing.Size(312, 18);
            this.zenvitiaLabel1.TabIndex = 0;
            this.zenvitiaLabel1.Text = "Access levels inherited through groups memberships:";
            // 
            // OverrideAccessLevelCombo
            // 
            this.OverrideAccessLevelCombo.Items.AddRange(new object[] {
            "Yes",
            "No",
            "Unspecified"});
            this.OverrideAccessLevelCombo.Location = new System.Drawing.Point(152, 174);
            this.OverrideAccessLevelCombo.Name = "OverrideAccessLevelCombo";
            this.OverrideAccessLevelCombo.Size = new System.Drawing.Size(160, 21);
            this.OverrideAccessLevelCombo.TabIndex = 4;
            this.OverrideAccessLevelCombo.SelectedIndexChanged += new System.EventHandler(this.OverrideAccessLevelCombo_SelectedIndexChanged);
            // 
            // CumulativeValueLabel
            // 
            this.CumulativeValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CumulativeValueLabel.Location = new System.Drawing.Point(152, 208);
            this.CumulativeValueLabel.Name = "CumulativeValueLabel";
            this.CumulativeValueLabel.Size = new System.Drawing.Size(188, 19);
            this.CumulativeValueLabel.TabIndex = 6;
            this.CumulativeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CumulativeHeaderLabel
            // 
            this.CumulativeHeaderLabel.Location = new System.Drawing.Point(8, 207);
            this.CumulativeHeaderLabel.Name = "CumulativeHeaderLabel";
            this.CumulativeHeaderLabel.Size = new System.Drawing.Size(136, 19);
            this.CumulativeHeaderLabel.TabIndex = 5;
            this.CumulativeHeaderLabel.Text = "Cumulative Access Level:";
            this.CumulativeHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OverrideHeaderLabel
            // 
            this.OverrideHeaderLabel.Location = new System.Drawing.Point(8, 178);
            this.OverrideHeaderLabel.Name = "OverrideHeaderLabel";
            this.OverrideHeaderLabel.Size = new System.Drawing.Size(136, 12);
            this.OverrideHeaderLabel.TabIndex = 3;
            this.OverrideHeaderLabel.Text = "Override Access Level:";
            this.OverrideHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InheritedValueLabel
            // 
            this.InheritedValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.InheritedValueLabel.Location = new System.Drawing.Point(152, 146);
            this.InheritedValueLabel.Name = "InheritedValueLabel";
            this.InheritedValueLabel.Size = new System.Drawing.Size(188, 16);
            this.InheritedValueLabel.TabIndex = 2;
            this.InheritedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InheritedHeaderLabel
            // 
            this.InheritedHeaderLabel.Location = new System.Drawing.Point(8, 146);
            this.InheritedHeaderLabel.Name = "InheritedHeaderLabel";
            this.InheritedHeaderLabel.Size = new System.Drawing.Size(136, 16);
            this.InheritedHeaderLabel.TabIndex = 1;
            this.InheritedHeaderLabel.Text = "Inherited Access Level:";
            this.InheritedHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserLimitedAccessAttributeEditor
            // 
            this.Name = "UserLimitedAccessAttributeEditor";
            this.Size = new System.Drawing.Size(448, 444);
            this.Load += new System.EventHandler(this.UserLimitedAccessAttributeEditor_Load);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.EditPanel.ResumeLayout(false);
            this.zenvitiaPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        //------------------------------------------------------------//
        protected override void SetData(object data)
        {
            attribute = (IUserAccessLevel)data;
            // Clears formInited while the combo Text is set programmatically, then restores the
            // previous value, so loading data never raises the event. Before Load it comes back as
            // false.
            bool wasInited = formInited;
            formInited = false;
            // The combo keeps Unspecified when attribute is null or when the override is null or
            // empty.
            this.OverrideAccessLevelCombo.Text = "Unspecified";
            if (null != attribute)
            {
                if (!attribute.OverrideAccessLevel.IsNull)
                    if (!attribute.OverrideAccessLevel.IsEmpty)
                        this.OverrideAccessLevelCombo.Text = attribute.OverrideAccessLevel.Value;
                // Null inherited or cumulative levels show as Unspecified; any other value is
                // shown as stored.
                InheritedValueLabel.Text = (attribute.InheritedAccessLevel.IsNull) ? "Unspecified" : attribute.InheritedAccessLevel.Value;
                CumulativeValueLabel.Text = (attribute.CumulativeAccessLevel.IsNull) ? "Unspecified" : attribute.CumulativeAccessLevel.Value;
                // A null explanation means there are no group-derived rights, so a fixed sentence
                // is shown instead.
                MembershipDetailLabel.Text= (attribute.InheritedAccessLevelExplanation.IsNull) ? "This user does not inherit any access rights from its group memberships." : attribute.InheritedAccessLevelExplanation.Value;
             }
            formInited = wasInited;
        }
        //------------------------------------------------------------//
        private void OverrideAccessLevelCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If no subscriber exists, nothing happens: the cumulative label is not refreshed and
            // the override is not saved to the attribute.
            if(formInited)
                if (base.Events[onAccessLevelChanged] != null)
                {
                    CumulativeAccessCalculatorEventHandler Handler = (CumulativeAccessCalculatorEventHandler)base.Events[onAccessLevelChanged];
                    CumulativeAccessCalculatorEventArgs evArgs = new CumulativeAccessCalculatorEventArgs();
                    // The handler is called synchronously and is expected to fill
                    // evArgs.CumulativeAccessLevel, which is read on the next line.
                    Handler(attribute.User_id.Value, attribute.Attribute_id.Value, OverrideAccessLevelCombo.Text, evArgs);
                    CumulativeValueLabel.Text = evArgs.CumulativeAccessLevel;
                    // The override is stored on the attribute only after the cumulative label has
                    // been updated from the handler's result.
                    attribute.OverrideAccessLevel = OverrideAccessLevelCombo.Text;
                }
        }

        private void UserLimitedAccessAttributeEditor_Load(object sender, System.EventArgs e)
        {
            // From here on, user selections in the combo raise OnAccessLevelChanged.
            formInited = true;
        }

        //------------------------------------------------------------//
        public event CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
        {
            // Handlers are kept in the component's shared EventHandlerList under
            // onAccessLevelChanged rather than in a delegate field.
            add { base.Events.AddHandler(onAccessLevelChanged, value); }
            remove { base.Events.RemoveHandler(onAccessLevelChanged, value); }
        }
        //------------------------------------------------------------//
    }
}
