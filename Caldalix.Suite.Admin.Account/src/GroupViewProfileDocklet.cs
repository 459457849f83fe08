/*
 * Lists view profiles for one group as checkboxes and records group membership on each profile
 * row. SetRootData stores the group, and SetDataList stores the ViewProfile_Groups rows that
 * InitListBox then turns into list items, so the list must be stored before InitListBox runs.
 * Checking an item writes the group's id into the matching row and unchecking clears it; either
 * change sets isDirty. The New Profile and Edit Profile buttons raise OnNew and OnEdit through the
 * Events list, and Edit passes the selected row's ViewProfile.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
	public class GroupViewProfileDocklet : AdminCheckedListBrowser
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// ViewProfile_Groups rows shown in CListItems, index for index. It stays null until
		/// SetDataList runs.
		/// </summary>
		private ArrayList groupProfiles;
        protected Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        protected Caldalix.UI.ZenvitiaButton EditButton;
        protected Caldalix.UI.ZenvitiaButton NewButton;

        /// <summary>
        /// Group whose Groups_id is written into a row when its item is checked. While it is null,
        /// CListItems_ItemCheck ignores checks.
        /// </summary>
        private Caldalix.Suite.Data.Group groups;

        /// <summary>
        /// Private keys for the Events list. Each instance gets its own keys, so handlers from
        /// separate docklets never mix.
        /// </summary>
        protected object onNew = new object();
        protected object onEdit = new object();


		public GroupViewProfileDocklet() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			mainCaption = "View Profiles";
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.EditButton = new Caldalix.UI.ZenvitiaButton();
            this.NewButton = new Caldalix.UI.ZenvitiaButton();
            this.ButtonPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.zenvitiaPanel1);
            this.ButtonPanel.Controls.Add(this.EditButton);
            this.ButtonPanel.Controls.Add(this.NewButton);
            this.ButtonPanel.Location = new System.Drawing.Point(368, 0);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(88, 320);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.zenvitiaPanel1, 0);
            // 
            // SaveButton
            // 
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(72, 23);
            // 
            // CListItems
            // 
            this.CListItems.Name = "CListItems";
            this.CListItems.Size = new System.Drawing.Size(368, 320);
            this.CListItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.CListItems_ItemCheck);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Name = "HeaderPanel";
            // 
            // MainPanel
            // 
            this.MainPanel.Name = "MainPanel";
            // 
            // TopPanel
            // 
            this.TopPanel.DockPadding.All = 4;
            this.TopPanel.Name = "TopPanel";
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Name = "HeaderLabel";
            // 
            // ContentPanel
            // 
            this.ContentPanel.Name = "ContentPanel";
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(1, 56);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(86, 1);
            this.zenvitiaPanel1.TabIndex = 9;
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(8, 112);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(72, 23);
            this.EditButton.TabIndex = 8;
            this.EditButton.Text = "Edit Profile";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(8, 75);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(72, 23);
            this.NewButton.TabIndex = 7;
            this.NewButton.Text = "New Profile";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // GroupViewProfileDocklet
            // 
            this.Name = "GroupViewProfileDocklet";
            this.ButtonPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		//==============================================================
		//EVENTS
		//NEW VIEW PROFILE
		public event EventHandler<Caldalix.Suite.Admin.NewEventArgs> OnNew
		{
			add { Events.AddHandler(onNew, value); }
			remove { Events.RemoveHandler(onNew, value);}
		}

		//EDIT VIEW PROFILE
		public event EventHandler<Caldalix.Suite.Admin.EditEventArgs> OnEdit
		{
			add { Events.AddHandler(onEdit, value); }
			remove { Events.RemoveHandler(onEdit, value);}
		}
 
		//=========================================================================
		#region ELEMENT CONTRACT
		protected override void SetRootData(object rootData)
		{
			// The cast throws if rootData is some other type. A null passes through, and checks
			// then only change the display.
			groups = (Caldalix.Suite.Data.Group)rootData;
		}

		protected override void SetDataList(ArrayList dataList)
		{
			// The list is kept by reference, so CListItems_ItemCheck edits the caller's row
			// objects directly.
			groupProfiles = dataList;
		}

		protected override void InitListBox()
		{
			CListItems.Items.Clear();
			if (groupProfiles != null)
			{
				// The typed foreach casts each element, so an element that is not a
				// ViewProfile_Groups throws.
				foreach (ViewProfile_Groups vg in groupProfiles)
				{
					string desc = vg.Description.Value;
					// The checkbox shows whether the profile row already has a group id. Items are
					// added in list order, so an item index is also an index into groupProfiles.
					CListItems.Items.Add(desc, !vg.Groups_id.IsNull);
				}

				// Selecting the first item gives Edit Profile a target straight away.
				if (CListItems.Items.Count > 0)
					CListItems.SelectedIndex = 0;
			}

		}

		//===================================================================
		private void CListItems_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// With no group set, checks change only the display and do not mark the docklet dirty.
			if (groups == null)
				return;

			// ItemCheck fires before the item's state changes, so e.NewValue is the state being
			// applied. e.Index finds the row through the ordering set up in InitListBox.
			ViewProfile_Groups vg = (ViewProfile_Groups)groupProfiles[e.Index];
			if (e.NewValue == CheckState.Checked)
			{
				vg.Groups_id = groups.Groups_id;
			}
			else
			{
				// Unchecking stores a null id, which InitListBox reads back as unchecked.
				vg.Groups_id = new NullableInt32();
			}
		
			// Set in both branches, so the docklet has unsaved changes whenever a group is set and
			// any check changes.
			isDirty = true;
		}
		#endregion

        //=================================================================
        #region Parent Contract

        private void NewButton_Click(object sender, System.EventArgs e)
        {
            NewItem();
        }


        private void EditButton_Click(object sender, System.EventArgs e)
        {
            EditSelectedItem();
        }


        protected virtual void NewItem()
        {
            // With no subscriber, clicking New Profile does nothing. The handler receives a null
            // sender.
            if (Events[onNew] != null)
            {
                // Events holds one combined delegate under onNew, so this single call reaches
                // every subscriber.
                EventHandler<NewEventArgs> handler = (EventHandler<NewEventArgs>)Events[onNew];
                NewEventArgs nea = new NewEventArgs();
                //no params

                handler(null, nea);
            }
        }


        protected virtual void EditSelectedItem()
        {
            if (Events[onEdit] != null)
            {
                EventHandler<EditEventArgs> handler = (EventHandler<EditEventArgs>)Events[onEdit];
                EditEventArgs eea = new EditEventArgs();
                // If no list is loaded or nothing is selected, the click is ignored and the event
                // is not raised.
                if (groupProfiles == null || CListItems.SelectedIndex < 0)
                    return;

                // SelectedIndex maps straight into groupProfiles because InitListBox adds items in
                // list order.
                ViewProfile_Groups vgp = (ViewProfile_Groups)groupProfiles[CListItems.SelectedIndex];
                if (vgp == null)
                    return;

                Caldalix.Suite.Data.ViewProfile vp = vgp.ViewProfile;
                eea.Data = vp;

                // Unlike NewItem, this passes the docklet itself as the sender.
                handler(this, eea);
            }
        }
        #endregion
    }
}
