/*
 * A checked-list browser whose data overrides pass the list and root object straight to
 * AdminCheckedListBrowser, so all of its behaviour comes from that base class.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;

#endregion

namespace Caldalix.Suite.Admin.Security
{
	public class LogicalGroupProfileByUserBrowser : AdminCheckedListBrowser
	{
		private System.ComponentModel.IContainer components;

		public LogicalGroupProfileByUserBrowser()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Only resizes, moves and names controls the base class creates; no controls are added
		/// here.
		/// </summary>
		private void InitializeComponent()
		{
            this.HeaderLabel.Name = "HeaderLabel";
            this.SaveButton.Location = new System.Drawing.Point(390, 5);
            this.SaveButton.Name = "SaveButton";
            this.CListItems.Name = "CListItems";
            this.CListItems.Size = new System.Drawing.Size(443, 336);
            this.Name = "LogicalGroupProfileByUserBrowser";
            this.Size = new System.Drawing.Size(472, 392);

		}
		#endregion

        protected override void SetDataList(ArrayList dataList)
        {
            base.SetDataList(dataList);
        }
        protected override void SetRootData(object rootData)
        {
            base.SetRootData(rootData);
        }
    }
}
