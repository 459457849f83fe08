/*
 * Edits a group's description inside the shared admin editor layout. The designer code places a
 * label and a text box in a two-column table within the client panel. SetData keeps the given
 * object as the group, and Bind links the text box to that group's Description, so SetData must
 * run first.
 */
namespace Caldalix.Suite.Admin.Account
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Caldalix.UI;
	using Caldalix.Suite.Data;
	using Caldalix.Suite.Admin;

	public class GroupEditor : Caldalix.Suite.Admin.AdminEditor
	{
		private ZenvitiaFieldLabel LabelDescription;
		private ZenvitiaTextBox TextDescription;
		private Caldalix.Suite.Data.Group groups;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public GroupEditor() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.mainCaption = "Base Info";
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelDescription = new ZenvitiaFieldLabel();
			this.TextDescription = new ZenvitiaTextBox();
			ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(363, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(89, 274);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new System.Drawing.Size(363, 242);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(363, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(363, 24);
			// 
			// SummaryButton
			// 
			this.SummaryButton.Visible = true;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 70);
			this.ContentPanel.Size = new System.Drawing.Size(452, 278);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
			this.NoDataLabel.Size = new System.Drawing.Size(452, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
			this.HeaderPanel.Size = new System.Drawing.Size(452, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Location = new System.Drawing.Point(2, 10);
			this.MainPanel.Size = new System.Drawing.Size(452, 348);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(452, 30);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(440, 18);
			// 
			// table
			// 
			table.AutoSize = true;
			table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.Controls.Add(this.LabelDescription, 0, 0);
			table.Controls.Add(this.TextDescription, 1, 0);
			table.Dock = System.Windows.Forms.DockStyle.Top;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = "table";
			table.RowCount = 1;
			table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			table.Size = new System.Drawing.Size(363, 32);
			table.TabIndex = 0;
			// 
			// LabelDescription
			// 
			this.LabelDescription.AssociatedControl = this.TextDescription;
			this.LabelDescription.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelDescription.Location = new System.Drawing.Point(0, 0);
			this.LabelDescription.Name = "LabelDescription";
			this.LabelDescription.Size = new System.Drawing.Size(72, 32);
			this.LabelDescription.TabIndex = 0;
			this.LabelDescription.Text = "Description:";
			// 
			// TextDescription
			// 
			this.TextDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextDescription.Location = new System.Drawing.Point(80, 6);
			this.TextDescription.Name = "TextDescription";
			this.TextDescription.Size = new System.Drawing.Size(283, 20);
			this.TextDescription.TabIndex = 1;
			// 
			// GroupEditor
			// 
			this.Name = "GroupEditor";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void SetData(object data)
		{
			base.SetData(data);
			// A non-Group object throws InvalidCastException here, while null passes through
			// unchanged.
			this.groups = (Caldalix.Suite.Data.Group) data;
		}

		protected override void Bind()
		{
			// The text box property "SafeStringBind" is bound rather than Text.
			this.TextDescription.DataBindings.Add("SafeStringBind", groups, "Description");
		}
	}
}
