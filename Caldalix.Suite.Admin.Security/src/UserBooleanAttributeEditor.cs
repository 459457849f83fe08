/*
 * A Windows Forms editor that shows a user's inherited, override and cumulative access levels for
 * one attribute, and lets the override be picked from a drop-down. SetData fills the labels and
 * combo from an IUserAccessLevel. Once Load has run, each combo selection is passed to
 * OnAccessLevelChanged subscribers, which return the new cumulative level in the event args; the
 * editor then shows that level and writes the selection back to the attribute. The formInited flag
 * keeps changes made while filling the form from counting as edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	public class UserBooleanAttributeEditor : Caldalix.Suite.Admin.AdminEditor
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Key for this event in the Events handler list.
		/// </summary>
		object onAccessLevelChanged = new object();

		/// <summary>
		/// Raised when the override access level is changed.
		/// </summary>
		public event Caldalix.Suite.Admin.Security.CumulativeAccessCalculatorEventHandler OnAccessLevelChanged
		{
			// Handlers are stored under the onAccessLevelChanged key object, so adding several
			// combines them into one multicast delegate under that key.
			add{Events.AddHandler(onAccessLevelChanged, value);}
			remove{Events.RemoveHandler(onAccessLevelChanged, value);}
		}

		/// <summary>
		/// Creates a new instance of UserBooleanAttributeEditor.
		/// </summary>
		public UserBooleanAttributeEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mainCaption = "User Access";
		}

		/// <summary>
		/// Changes the display of the Override Access Level drop-down to
		/// Yes, No, Unspecified.
		/// </summary>
		public void ChangeItemsToYesNo()
		{
			// Keep "Unspecified" as an item, because SetData selects it by that exact text.
			OverrideAccessLevelCombo.Items.Clear();
			OverrideAccessLevelCombo.Items.AddRange(new object[] {
																	 "Yes",
																	 "No",
																	 "Unspecified"});
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are disposed only on an explicit Dispose, not from a finalizer; the
			// base class is always given its turn.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.EditPanel = new Caldalix.UI.ZenvitiaPanel();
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
            this.ButtonPanel.Size = new System.Drawing.Size(96, 212);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.EditPanel);
            this.ClientPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ClientPanel.Size = new System.Drawing.Size(352, 180);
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
            this.ContentPanel.Size = new System.Drawing.Size(448, 216);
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
            this.MainPanel.Size = new System.Drawing.Size(448, 288);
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
            this.EditPanel.Controls.Add(this.zenvitiaPanel1);
            this.EditPanel.Controls.Add(this.OverrideAccessLevelCombo);
            this.EditPanel.Controls.Add(this.CumulativeValueLabel);
            this.EditPanel.Controls.Add(this.CumulativeHeaderLabel);
            this.EditPanel.Controls.Add(this.OverrideHeaderLabel);
            this.EditPanel.Controls.Add(this.InheritedValueLabel);
            this.EditPanel.Controls.Add(this.InheritedHeaderLabel);
            this.EditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditPanel.Location = new System.Drawing.Point(2, 2);
            this.EditPanel.Margin = new System.Windows.Forms.Padding(0);
            this.EditPanel.Name = "EditPanel";
            this.EditPanel.Size = new System.Drawing.Size(348, 176);
            this.EditPanel.TabIndex = 1;
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zenvitiaPanel1.Controls.Add(this.MembershipDetailLabel);
            this.zenvitiaPanel1.Controls.Add(this.zenvitiaLabel1);
            this.zenvitiaPanel1.Location = new System.Drawing.Point(16, 120);
            this.zenvitiaPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(320, 44);
            this.zenvitiaPanel1.TabIndex = 6;
            // 
            // MembershipDetailLabel
            // 
            this.MembershipDetailLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MembershipDetailLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.MembershipDetailLabel.Location = new System.Drawing.Point(0, 18);
            this.MembershipDetailLabel.Margin = new System.Windows.Forms.Padding(0);
            this.MembershipDetailLabel.Name = "MembershipDetailLabel";
            this.MembershipDetailLabel.Size = new System.Drawing.Size(320, 26);
            this.MembershipDetailLabel.TabIndex = 13;
            // 
            // zenvitiaLabel1
            // 
            this.zenvitiaLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.zenvitiaLabel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.zenvitiaLabel1.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.zenvitiaLabel1.Name = "zenvitiaLabel1";
            this.zenvitiaLabel1.Size = new System.Drawing.Size(320, 18);
            this.zenvitiaLabel1.TabIndex = 12;
            this.zenvitiaLabel1.Text = "Access levels inherited through groups memberships:";
            // 
            // OverrideAccessLevelCombo
            // 
            this.OverrideAccessLevelCombo.Items.AddRange(new object[] {
                                                                        "Allow",
                                                                        "Deny",
                                                                        "Unspecified"});
            this.OverrideAccessLevelCombo.Location = new System.Drawing.Point(152, 54);
            this.OverrideAccessLevelCombo.Margin = new System.Windows.Forms.Padding(0);
            this.OverrideAccessLevelCombo.Name = "OverrideAccessLevelCombo";
            this.OverrideAccessLevelCombo.Size = new System.Drawing.Size(160, 21);
            this.OverrideAccessLevelCombo.TabIndex = 3;
            this.OverrideAccessLevelCombo.SelectedIndexChanged += new System.EventHandler(this.OverrideAccessLevelCombo_SelectedIndexChanged);
            // 
            // CumulativeValueLabel
            // 
            this.CumulativeValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CumulativeValueLabel.Location = new System.Drawing.Point(152, 94);
            this.CumulativeValueLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CumulativeValueLabel.Name = "CumulativeValueLabel";
            this.CumulativeValueLabel.Size = new System.Drawing.Size(188, 19);
            this.CumulativeValueLabel.TabIndex = 5;
            this.CumulativeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CumulativeHeaderLabel
            // 
            this.CumulativeHeaderLabel.Location = new System.Drawing.Point(8, 93);
            this.CumulativeHeaderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CumulativeHeaderLabel.Name = "CumulativeHeaderLabel";
            this.CumulativeHeaderLabel.Size = new System.Drawing.Size(136, 19);
            this.CumulativeHeaderLabel.TabIndex = 4;
            this.CumulativeHeaderLabel.Text = "Cumulative Access Level:";
            this.CumulativeHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OverrideHeaderLabel
            // 
            this.OverrideHeaderLabel.Location = new System.Drawing.Point(8, 58);
            this.OverrideHeaderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.OverrideHeaderLabel.Name = "OverrideHeaderLabel";
            this.OverrideHeaderLabel.Size = new System.Drawing.Size(136, 12);
            this.OverrideHeaderLabel.TabIndex = 2;
            this.OverrideHeaderLabel.Text = "Override Access Level:";
            this.OverrideHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InheritedValueLabel
            // 
            this.InheritedValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InheritedValueLabel.Location = new System.Drawing.Point(152, 16);
            this.InheritedValueLabel.Margin = new System.Windows.Forms.Padding(0);
            this.InheritedValueLabel.Name = "InheritedValueLabel";
            this.InheritedValueLabel.Size = new System.Drawing.Size(188, 16);
            this.InheritedValueLabel.TabIndex = 1;
            this.InheritedValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // InheritedHeaderLabel
            // 
            this.InheritedHeaderLabel.Location = new System.Drawing.Point(8, 16);
            this.InheritedHeaderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.InheritedHeaderLabel.Name = "InheritedHeaderLabel";
            this.InheritedHeaderLabel.Size = new System.Drawing.Size(136, 16);
            this.InheritedHeaderLabel.TabIndex = 0;
            this.InheritedHeaderLabel.Text = "Inherited Access Level:";
            this.InheritedHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserBooleanAttributeEditor
            // 
            this.Name = "UserBooleanAttributeEditor";
            this.Size = new System.Drawing.Size(448, 296);
            this.Load += new System.EventHandler(this.UserBooleanAttributeEditor_Load);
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

		Caldalix.UI.ZenvitiaLabel InheritedHeaderLabel;
		Caldalix.UI.ZenvitiaLabel InheritedValueLabel;
		Caldalix.UI.ZenvitiaLabel OverrideHeaderLabel;
		Caldalix.UI.ZenvitiaLabel CumulativeValueLabel;
		Caldalix.UI.ZenvitiaLabel CumulativeHeaderLabel;
		Caldalix.UI.ZenvitiaComboBox OverrideAccessLevelCombo;

		/// <summary>
		/// The object from the last SetData call, possibly null; the selection handler reads its
		/// ids and writes its override.
		/// </summary>
		Caldalix.Suite.Data.IUserAccessLevel attribute;
		/// <summary>
		/// This flag is false until Load runs; SetData clears it while filling the form and then
		/// restores it.
		/// </summary>
		bool formInited;

		Caldalix.UI.ZenvitiaPanel EditPanel;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel1;
        private Caldalix.UI.ZenvitiaLabel MembershipDetailLabel;

		/// <summary>
		/// Sets the data object. This object must implement IUserAccessLevel.
		/// </summary>
		/// <param name="data"></param>
		protected override void SetData(object data)
		{
			// A non-null object of another type throws InvalidCastException here; null is
			// accepted.
			attribute = (Caldalix.Suite.Data.IUserAccessLevel)data;
			// Saving and restoring the flag keeps the form's state across reloads. For example,
			// after Load the flag is true; SetData clears it, sets Text so the selection handler
			// returns without effect, then sets it back to true.
			bool wasInited = formInited;
			formInited = false;
			// Shown when there is no attribute or its override is null or empty.
			OverrideAccessLevelCombo.Text = "Unspecified";

			if(attribute != null)
			{
				if(! attribute.OverrideAccessLevel.IsNull)
					if(! attribute.OverrideAccessLevel.IsEmpty)
						OverrideAccessLevelCombo.Text = attribute.OverrideAccessLevel.Value;
				// When attribute is null, these three labels keep the text from the previous
				// SetData call.
				InheritedValueLabel.Text = attribute.InheritedAccessLevel.IsNull ? "Unspecified" : attribute.InheritedAccessLevel.Value;
				CumulativeValueLabel.Text = attribute.CumulativeAccessLevel.IsNull ? "Unspecified" : attribute.CumulativeAccessLevel.Value;
				MembershipDetailLabel.Text = attribute.InheritedAccessLevelExplanation.IsNull ? "This user does not inherit any access rights from its group memberships." : attribute.InheritedAccessLevelExplanation.Value;
			}
			formInited = wasInited;
		}

		private void OverrideAccessLevelCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Until Load has run, selection changes made while filling the form, such as SetData
			// setting Text, neither raise OnAccessLevelChanged nor write back to the attribute.
			// With no handler subscribed, a selection is never stored either.
			if(formInited && Events[onAccessLevelChanged] != null)
			{
                // This is the combined delegate, so every subscriber runs in turn and they all
                // share the same args object.
                CumulativeAccessCalculatorEventHandler eventHandlers = (CumulativeAccessCalculatorEventHandler)Events[onAccessLevelChanged];
				Caldalix.Suite.Admin.Security.CumulativeAccessCalculatorEventArgs args = new Caldalix.Suite.Admin.Security.CumulativeAccessCalculatorEventArgs();
				// The combo's display text, not its index, is what handlers and the attribute
				// receive.
				eventHandlers(attribute.User_id.Value, attribute.Attribute_id.Value, this.OverrideAccessLevelCombo.Text, args);
				// The label shows whatever CumulativeAccessLevel holds after the last handler
				// returns; a handler that sets nothing leaves the value the new args started with.
				CumulativeValueLabel.Text = args.CumulativeAccessLevel;

				// The override is written back only after the handlers have returned the
				// recalculated cumulative level.
				attribute.OverrideAccessLevel = (NullableTypes.NullableString)OverrideAccessLevelCombo.Text;
			}
		}

		/// <summary>
		/// Hooked to the control's Load event in InitializeComponent.
		/// </summary>
		private void UserBooleanAttributeEditor_Load(object sender, System.EventArgs e)
		{
			// From here on, combo changes are treated as user edits.
			formInited = true;
		}
	}
}
