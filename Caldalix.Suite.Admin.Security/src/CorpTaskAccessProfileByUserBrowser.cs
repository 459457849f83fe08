using System.ComponentModel;
using System.Drawing;

using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Both overrides below only forward to the base class and add no behaviour of their own.
	/// </summary>
	public class CorpTaskAccessProfileByUserBrowser : AdminCheckedListBrowser
	{
		private System.ComponentModel.IContainer components;

		public CorpTaskAccessProfileByUserBrowser()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null) 
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Name = "HeaderLabel";
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(390, 5);
			this.SaveButton.Name = "SaveButton";
			// 
			// CListItems
			// 
			this.CListItems.Name = "CListItems";
			this.CListItems.Size = new System.Drawing.Size(443, 336);
			// 
			// CorpTaskAccessProfileByUserBrowser
			// 
			this.Name = "CorpTaskAccessProfileByUserBrowser";
			this.Size = new System.Drawing.Size(472, 392);
		}
		#endregion

		/// <summary>
		/// Passing the list straight through keeps the base checked-list behaviour unchanged.
		/// </summary>
		protected override void SetDataList (System.Collections.ArrayList dataList)
		{
			base.SetDataList (dataList);
		}

		protected override void SetRootData (object rootData)
		{
			base.SetRootData (rootData);
		}
	}
}
