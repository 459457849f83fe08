/*
 * Shows the relationship records passed in as the data list in a checked list, and a check mark
 * ties a record to the lookup code passed in as root data. InitListBox reads the list stored by
 * SetDataList, and the check handler writes through the lookup code stored by SetRootData. Both
 * must be set before the box is filled and edited. Checking an item copies the lookup code's
 * CodeName into that relationship's EntityType_cd, and unchecking clears it. Edits therefore land
 * on the relationship objects themselves, not on a copy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.Types
{
    public class EntityTypePositionDocklet : AdminCheckedListBrowser
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Relationship objects from SetDataList; while null, InitListBox leaves the box empty.
        /// </summary>
        ArrayList typeRelClasses = null;
        /// <summary>
        /// Lookup code whose CodeName is written into checked relationships; while null, checking
        /// items changes no data.
        /// </summary>
        LookupCode lookupCode = null;
        /// <summary>
        /// Relationships in the same order as the box's items, so an item index finds its
        /// relationship even when entries without a description are skipped.
        /// </summary>
        ArrayList shownRelationships = new ArrayList();

        public EntityTypePositionDocklet()
        {
            InitializeComponent();
            this.mainCaption = "Associated Position Types";
        }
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
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Name = "ButtonPanel";
            // 
            // SaveButton
            // 
            this.SaveButton.Name = "SaveButton";
            // 
            // CListItems
            // 
            this.CListItems.Name = "CListItems";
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
            this.ContentPanel.DockPadding.Top = 4;
            this.ContentPanel.Name = "ContentPanel";
            // 
            // EntityTypePositionDocklet
            // 
            this.Name = "EntityTypePositionDocklet";
            this.ButtonPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Because we are an admincheckbox we know what the datalist will be.   
        /// Simply cast to the proper type for this browser.
        /// </summary>
        protected override void SetDataList(ArrayList dataList)
        {
            typeRelClasses = (ArrayList)dataList;
        }

        protected override void SetRootData(Object rootData)
        {
            // Throws InvalidCastException if the root data is not a LookupCode; null passes
            // through and turns off check handling.
            lookupCode = (LookupCode)rootData;
        }

        protected override void InitListBox()
        {
            // The items and shownRelationships are always cleared and refilled together so their
            // indexes stay aligned.
            CListItems.Items.Clear();
            shownRelationships.Clear();
            if (typeRelClasses != null)
            {
                IEnumerator myEnumerator = typeRelClasses.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    PermanentRelationship relationship = (PermanentRelationship)myEnumerator.Current;
                    
                    string display;
                    NullableString n = relationship.RelationshipClassDescription;
                    display = n.IsNull ? null : n.Value;

                    // Relationships with a null or empty description are left out of both lists;
                    // e.g. with three relationships where the second has none, the box gets two
                    // items and item 1 maps to the third relationship.
                    if (!string.IsNullOrEmpty(display))
                    {
                        shownRelationships.Add(relationship);
                        // The starting check shows whether any EntityType_cd is set, whichever
                        // code it holds.
                        CListItems.Items.Add(display, !relationship.EntityType_cd.IsNull);
                    }
                }

                if (CListItems.Items.Count > 0)
                {
                    CListItems.SelectedIndex = 0;
                }
            }
        }

        private void CListItems_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // Without a lookup code the check mark still changes on screen, but no relationship is
            // updated.
            if (lookupCode == null)
            {
                return;
            }

            // e.Index is looked up in shownRelationships, not typeRelClasses, because skipped
            // entries would shift positions.
            PermanentRelationship relationship = (PermanentRelationship)shownRelationships[e.Index];
            // NewValue is the state after the change; any state but Checked, Indeterminate
            // included, clears the code.
            if (e.NewValue == System.Windows.Forms.CheckState.Checked)
            {
                relationship.EntityType_cd = lookupCode.CodeName;
            }
            else
            {
                relationship.EntityType_cd = NullableString.Null;
            }
        }
    }
}
