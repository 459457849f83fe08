/*
 * Shows a modal dialog that lets the user pick one role from a list. The caller passes role
 * records through XmlRoles, each a dictionary with ROLE_ID and DESCRIPTION strings. On Load,
 * InitRoles turns them into RoleInfo entries and fills the combo box in the same order. On OK with
 * a valid selection, the chosen entry's id and description are copied into Role_id and Description
 * for the caller to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using Caldalix.UI;

namespace Caldalix.Suite.Authentication
{
	/// <summary>
	/// Summary description for FormRolePrompt.
	/// </summary>
	public class FormRolePrompt : System.Windows.Forms.Form
	{
		private Caldalix.UI.ZenvitiaButton ButtonCancel;
		private Caldalix.UI.ZenvitiaButton ButtonOK;
		private System.Windows.Forms.ComboBox ComboRoles;
		private Caldalix.UI.ZenvitiaLabel LabelRole;
		private System.ComponentModel.Container components = null;
        private Caldalix.UI.ZenvitiaPanel PanelSep;
        private Caldalix.UI.ZenvitiaPanel TopPanel;
        private Caldalix.UI.ZenvitiaLabel label5;
        private Caldalix.UI.ZenvitiaLabel label1;
		private ICollection xmlRoles;

        private IList<RoleInfo> availableRoles = new List<RoleInfo>();
        /// <summary>
        /// Stays 0, and description stays null, unless OK was accepted with a listed role selected,
        /// so read both only after an OK result.
        /// </summary>
        private int role_id;
        private string description;

		public FormRolePrompt()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before the form loads, because roles are read only in the Load handler.
		/// </summary>
		public ICollection XmlRoles
		{
			set{ xmlRoles=value; }
		}
		public int Role_id
		{
			get{ return role_id; }
		}
        public string Description
        {
            get{ return description; }
        }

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Wires ButtonOK_Click to the OK button and FormRolePrompt_Load to Load. Both buttons
		/// carry DialogResult values, so clicking either closes the modal dialog unless a handler
		/// resets it.
		/// </summary>
		private void InitializeComponent()
		{
            this.ButtonCancel = new Caldalix.UI.ZenvitiaButton();
            this.ButtonOK = new Caldalix.UI.ZenvitiaButton();
            this.ComboRoles = new System.Windows.Forms.ComboBox();
            this.LabelRole = new Caldalix.UI.ZenvitiaLabel();
            this.PanelSep = new Caldalix.UI.ZenvitiaPanel();
            this.TopPanel = new Caldalix.UI.ZenvitiaPanel();
            this.label1 = new Caldalix.UI.ZenvitiaLabel();
            this.label5 = new Caldalix.UI.ZenvitiaLabel();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(320, 160);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.TabIndex = 10;
            this.ButtonCancel.Text = "Cancel";
            // 
            // ButtonOK
            // 
            this.ButtonOK.BackColor = System.Drawing.Color.DarkGray;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(232, 160);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.TabIndex = 9;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ComboRoles
            // 
            this.ComboRoles.Location = new System.Drawing.Point(104, 73);
            this.ComboRoles.Name = "ComboRoles";
            this.ComboRoles.Size = new System.Drawing.Size(272, 21);
            this.ComboRoles.TabIndex = 11;
            // 
            // LabelRole
            // 
            this.LabelRole.Location = new System.Drawing.Point(8, 79);
            this.LabelRole.Name = "LabelRole";
            this.LabelRole.Size = new System.Drawing.Size(72, 23);
            this.LabelRole.TabIndex = 12;
            this.LabelRole.Text = "Select Role:";
            // 
            // PanelSep
            // 
            this.PanelSep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.PanelSep.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSep.Location = new System.Drawing.Point(0, 20);
            this.PanelSep.Name = "PanelSep";
            this.PanelSep.Size = new System.Drawing.Size(400, 6);
            this.PanelSep.TabIndex = 14;
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(400, 20);
            this.TopPanel.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Role:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            // 
            // FormRolePrompt
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 189);
            this.Controls.Add(this.PanelSep);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.LabelRole);
            this.Controls.Add(this.ComboRoles);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormRolePrompt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FormRolePrompt_Load);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void InitRoles()
		{
			string defaultRole="";
			// Used only to spot the first role read, whose description becomes the default text.
			int count=0;
			
			if(xmlRoles!=null)
			{
				foreach (IDictionary node in xmlRoles)
                {
                    // A non-numeric ROLE_ID throws FormatException. A missing one converts to 0.
                    RoleInfo xmlRole = new RoleInfo(Convert.ToInt32((string)node["ROLE_ID"]), (string)node["DESCRIPTION"]);
                    // Roles and combo items are added in the same order, so a combo index maps
                    // directly to an entry in availableRoles.
                    availableRoles.Add(xmlRole);
					ComboRoles.Items.Add(xmlRole.Description);
					// The first role read becomes the default text shown.
					if(count++==0)
						defaultRole = xmlRole.Description;
				}
                // Requires at least one role in xmlRoles.
                ComboRoles.SelectedIndex = 0;
                ComboRoles.Text = defaultRole;
			}
		}

        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            // The combo index doubles as the index into availableRoles. The dialog then closes
            // with OK through the button's DialogResult.
            if (ComboRoles.SelectedIndex < 0 || ComboRoles.SelectedIndex >= availableRoles.Count)
            {
                // No listed role is selected, so keep the dialog open.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            role_id = availableRoles[ComboRoles.SelectedIndex].Id;
            description = availableRoles[ComboRoles.SelectedIndex].Description;
        }

        /// <summary>
        /// Roles are loaded here rather than in the constructor, because the constructor runs
        /// before the caller can set XmlRoles.
        /// </summary>
        private void FormRolePrompt_Load(object sender, EventArgs e)
        {
            InitRoles();
        }
	}

    /// <summary>
    /// Keeps the numeric id next to the text shown in the combo box.
    /// </summary>
    internal class RoleInfo
    {
        public int Id;
        public string Description;
        internal RoleInfo(int Id, string description)
        {
            this.Id = Id;
            this.Description = description;
        }
    }
}
