// Written for this build from its caller (DatabaseAttributeImplementation.CopyDatabaseAccessProfile): CorpTaskAccessProfileCopy
// beside it, taller, with three checks for the access rights to copy.
namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Copy dialog with three extra checks for the database access rights to copy; each starts
	/// checked, and callers read them through the three bool properties below.
	/// </summary>
	public class DatabaseAccessProfileCopy : CorpTaskAccessProfileCopy
	{
		private Caldalix.UI.ZenvitiaCheckBox CopyTableAccessCheck;
		private Caldalix.UI.ZenvitiaCheckBox CopyColumnAccessCheck;
		private Caldalix.UI.ZenvitiaCheckBox CopyRowAccessCheck;

		public DatabaseAccessProfileCopy()
		{
			// Layout is suspended on both the panel and the form while the checks are added and
			// the buttons moved, then resumed at the end.
			this.BackPanel.SuspendLayout();
			this.SuspendLayout();
			// The checks sit 20 pixels apart at tops 72, 92 and 112, with tab indexes 5, 6 and 7.
			this.CopyTableAccessCheck = AddCopyCheck("CopyTableAccessCheck", "Copy table access rights", 72, 5);
			this.CopyColumnAccessCheck = AddCopyCheck("CopyColumnAccessCheck", "Copy column access rights", 92, 6);
			this.CopyRowAccessCheck = AddCopyCheck("CopyRowAccessCheck", "Copy row access rights", 112, 7);
			// BackPanel must hold controls named OkButton and CancelButton2, or the lookup gives
			// null and setting Top throws; 140 clears the last check, which ends at 112 + 18 =
			// 130.
			this.BackPanel.Controls["OkButton"].Top = 140;
			this.BackPanel.Controls["CancelButton2"].Top = 140;
			this.BackPanel.Size = new System.Drawing.Size(368, 176);
			this.ClientSize = new System.Drawing.Size(376, 210);
			this.Name = "DatabaseAccessProfileCopy";
			this.BackPanel.ResumeLayout(false);
			this.BackPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Each check is placed at x 96, 256 by 18, and is added to BackPanel.
		/// </summary>
		private Caldalix.UI.ZenvitiaCheckBox AddCopyCheck(string name, string text, int top, int tabIndex)
		{
			Caldalix.UI.ZenvitiaCheckBox check = new Caldalix.UI.ZenvitiaCheckBox();
			check.Checked = true;
			check.Location = new System.Drawing.Point(96, top);
			check.Name = name;
			check.Size = new System.Drawing.Size(256, 18);
			check.TabIndex = tabIndex;
			check.Text = text;
			this.BackPanel.Controls.Add(check);
			return check;
		}

		public bool CopyTableAccessRights
		{
			get { return CopyTableAccessCheck.Checked; }
		}

		public bool CopyColumnAccessRights
		{
			get { return CopyColumnAccessCheck.Checked; }
		}

		public bool CopyRowAccessRights
		{
			get { return CopyRowAccessCheck.Checked; }
		}
	}
}
