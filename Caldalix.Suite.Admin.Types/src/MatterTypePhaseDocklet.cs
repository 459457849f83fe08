/*
 * Shows which phases are linked to one lookup code as a checked list, and writes check changes
 * back into the phase records. SetDataList supplies the phase records and SetRootData supplies the
 * lookup code. InitListBox adds one item per record, in order, and checks each one whose
 * MatterType_cd is already set. The ItemCheck handler then stores the code's name in the record or
 * clears it to null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Types
{
	public class MatterTypePhaseDocklet : Caldalix.Suite.Admin.AdminCheckedListBrowser
	{
		private System.ComponentModel.IContainer components = null;
		ArrayList typePhases;
		Caldalix.Suite.Data.LookupCode lookupCode;
	
		public MatterTypePhaseDocklet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mainCaption = "Associated Phases";
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// CListItems
			// 
			this.CListItems.CheckOnClick = true;
			this.CListItems.SelectedIndexChanged += new System.EventHandler(this.CListItems_SelectedIndexChanged);
			this.CListItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CListItems_ItemCheck);
			// 
			// MatterTypePhaseDocklet
			// 
			this.Name = "MatterTypePhaseDocklet";
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		protected override void SetDataList(ArrayList dataList)
		{
			// The list is kept by reference, so ItemCheck edits these same records in place.
			typePhases = dataList;
		}

		protected override void SetRootData(object rootData)
		{
			// A null rootData leaves lookupCode null, and ItemCheck then ignores every check
			// change.
			lookupCode = (Caldalix.Suite.Data.LookupCode)rootData;
		}

		protected override void InitListBox()
		{
			CListItems.Items.Clear();
			if (typePhases != null)
			{
				foreach (Caldalix.Suite.Data.MatterTypePhase typePhase in typePhases)
				{
					// The label is the phase's Acca value, a dash and then the phase name.
					CListItems.Items.Add(typePhase.Phase.Acca.Value + " - " + typePhase.Phase.PhaseName.Value
						, !typePhase.MatterType_cd.IsNull);
				}
				if (CListItems.Items.Count > 0)
				{
					CListItems.SelectedIndex = 0;
				}
			}
		}

		private void CListItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void CListItems_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (lookupCode == null)
				return;

			// e.Index can be used directly because InitListBox added exactly one item per record,
			// in list order.
			Caldalix.Suite.Data.MatterTypePhase typePhase = (Caldalix.Suite.Data.MatterTypePhase)typePhases[e.Index];

			// ItemCheck fires before the box changes, so NewValue is the state being applied.
			if (e.NewValue == CheckState.Checked)
				typePhase.MatterType_cd = lookupCode.CodeName;
			else
				typePhase.MatterType_cd = NullableTypes.NullableString.Null;
		}
	}
}
