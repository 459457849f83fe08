using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Account
{
	partial class UserMembershipDocklet
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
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
            // 
            // CListItems
            // 
            this.CListItems.Name = "CListItems";
            this.CListItems.SelectedIndexChanged += new System.EventHandler(this.CListItems_SelectedIndexChanged);
            this.CListItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CListItems_ItemCheck);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Name = "HeaderLabel";
            // 
            // SaveButton
            // 
            this.SaveButton.Name = "SaveButton";
            // 
            // UserMembershipDocklet
            // 
            this.Name = "UserMembershipDocklet";
        }

		#endregion
	}
}
