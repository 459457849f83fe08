/*
 * Hosts a checked list of items on an admin page and saves that list through subscriber events.
 * Callers assign RootData and DataList, and each setter stores the value and calls a virtual hook.
 * DataList also rebuilds the list through InitListBox and clears the dirty flag. Saving starts
 * from the Save button or ForceSave and runs InternalValidateData, then the OnValidate handlers,
 * then the OnSave handlers, passing the stored list as event data. After Unselect All, or after a
 * save that leaves nothing checked, the second-to-last item is checked again when the list has at
 * least two items.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin {
    public class AdminCheckedListBrowser : AdminPage {
        protected Caldalix.UI.ZenvitiaPanel ButtonPanel;
        protected Caldalix.UI.ZenvitiaButton SaveButton;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel2;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaButton SelectAllButton;
        private Caldalix.UI.ZenvitiaButton UnSelectAllButton;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel3;
        protected Caldalix.UI.ZenvitiaCheckedListBox CListItems;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keys for the OnSave and OnValidate handlers in the component's Events list; each new
        /// object is a distinct key, so the two events never share handlers.
        /// </summary>
        private object onSave = new object();
        private object onValidate = new object();

        private object rootData;
        private System.Collections.ArrayList dataList;
        /// <summary>
        /// Set back to false by the DataList setter and by a save that no handler cancels. It is
        /// protected, so derived classes can set it, and CanClose refuses to close while it is
        /// true.
        /// </summary>
        protected bool isDirty = false;

        public AdminCheckedListBrowser() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ButtonPanel = new Caldalix.UI.ZenvitiaPanel();
            this.SaveButton = new Caldalix.UI.ZenvitiaButton();
            this.zenvitiaPanel2 = new Caldalix.UI.ZenvitiaPanel();
            this.zenvitiaPanel3 = new Caldalix.UI.ZenvitiaPanel();
            this.CListItems = new Caldalix.UI.ZenvitiaCheckedListBox();
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.SelectAllButton = new Caldalix.UI.ZenvitiaButton();
            this.UnSelectAllButton = new Caldalix.UI.ZenvitiaButton();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.zenvitiaPanel2.SuspendLayout();
            this.zenvitiaPanel3.SuspendLayout();
            this.zenvitiaPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.zenvitiaPanel2);
            this.ContentPanel.Controls.Add(this.ButtonPanel);
            this.ContentPanel.Size = new System.Drawing.Size(456, 288);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(456, 352);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.SaveButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonPanel.Location = new System.Drawing.Point(367, 4);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(89, 284);
            this.ButtonPanel.TabIndex = 1;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveButton.Location = new System.Drawing.Point(8, 0);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // zenvitiaPanel2
            // 
            this.zenvitiaPanel2.Controls.Add(this.zenvitiaPanel3);
            this.zenvitiaPanel2.Controls.Add(this.zenvitiaPanel1);
            this.zenvitiaPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenvitiaPanel2.Location = new System.Drawing.Point(0, 4);
            this.zenvitiaPanel2.Name = "zenvitiaPanel2";
            this.zenvitiaPanel2.Size = new System.Drawing.Size(367, 284);
            this.zenvitiaPanel2.TabIndex = 4;
            // 
            // zenvitiaPanel3
            // 
            this.zenvitiaPanel3.Controls.Add(this.CListItems);
            this.zenvitiaPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenvitiaPanel3.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaPanel3.Name = "zenvitiaPanel3";
            this.zenvitiaPanel3.Size = new System.Drawing.Size(367, 254);
            this.zenvitiaPanel3.TabIndex = 3;
            // 
            // CListItems
            // 
            this.CListItems.CheckOnClick = false;
            this.CListItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CListItems.HorizontalScrollbar = true;
            this.CListItems.Location = new System.Drawing.Point(0, 0);
            this.CListItems.Name = "CListItems";
            this.CListItems.Size = new System.Drawing.Size(367, 254);
            this.CListItems.TabIndex = 2;
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Controls.Add(this.SelectAllButton);
            this.zenvitiaPanel1.Controls.Add(this.UnSelectAllButton);
            this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 254);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(367, 30);
            this.zenvitiaPanel1.TabIndex = 2;
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectAllButton.Location = new System.Drawing.Point(219, 6);
            this.SelectAllButton.Name = "SelectAllButton";
            this.SelectAllButton.Size = new System.Drawing.Size(72, 24);
            this.SelectAllButton.TabIndex = 1;
            this.SelectAllButton.Text = "Select All";
            this.SelectAllButton.UseVisualStyleBackColor = true;
            this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
            // 
            // UnSelectAllButton
            // 
            this.UnSelectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.UnSelectAllButton.Location = new System.Drawing.Point(295, 6);
            this.UnSelectAllButton.Name = "UnSelectAllButton";
            this.UnSelectAllButton.Size = new System.Drawing.Size(72, 24);
            this.UnSelectAllButton.TabIndex = 0;
            this.UnSelectAllButton.Text = "Unselect All";
            this.UnSelectAllButton.UseVisualStyleBackColor = true;
            this.UnSelectAllButton.Click += new System.EventHandler(this.UnSelectAllButton_Click);
            // 
            // AdminCheckedListBrowser
            // 
            this.Name = "AdminCheckedListBrowser";
            this.Size = new System.Drawing.Size(456, 360);
            this.Load += new System.EventHandler(this.AdminCheckedListBrowser_Load);
            this.FontChanged += new System.EventHandler(this.AdminCheckedListBrowser_FontChanged);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.zenvitiaPanel2.ResumeLayout(false);
            this.zenvitiaPanel3.ResumeLayout(false);
            this.zenvitiaPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public object RootData {
            set {
                this.rootData = value;
                SetRootData(value);
            }
            get {
                return rootData;
            }
        }
        /// <summary>
        /// The hooks run before isDirty is cleared, so any flag set while a derived class fills or
        /// rebuilds the list is discarded and a newly assigned list counts as unchanged.
        /// </summary>
        public System.Collections.ArrayList DataList {
            set {
                this.dataList = value;
                SetDataList(value);
                InitListBox();
                isDirty = false;
            }
            get {
                return dataList;
            }
        }
        public bool IsDirty {
            get {
                return isDirty;
            }
        }
        public event System.EventHandler<SaveEventArgs> OnSave {
            add { Events.AddHandler(onSave, value); }
            remove { Events.RemoveHandler(onSave, value); }
        }
        public event System.EventHandler<ValidateEventArgs> OnValidate {
            add { Events.AddHandler(onValidate, value); }
            remove { Events.RemoveHandler(onValidate, value); }
        }
        protected virtual void SetRootData(object rootData) {
        }
        protected virtual void SetDataList(System.Collections.ArrayList dataList) {
        }
        /// <summary>
        /// Derived classes return false to stop a save before any OnValidate or OnSave handler
        /// runs; the default lets every save go on.
        /// </summary>
        protected virtual bool InternalValidateData() {
            return true;
        }
        protected virtual void InitListBox() {
        }
        private void SaveButton_Click(object sender, System.EventArgs e) {
            SaveData();
        }
        private void AdminCheckedListBrowser_Load(object sender, System.EventArgs e) {
        }
        private void AdminCheckedListBrowser_FontChanged(object sender, System.EventArgs e) {
            // Keeps the header label in a bold form of whatever font the control now uses.
            HeaderLabel.Font = new Font(this.Font, FontStyle.Bold);
        }

        #region save internals
        /// <summary>
        /// Each stage can stop the save: a false from InternalValidateData, or a Cancel set by the
        /// OnValidate handlers, shows "Validation failed!" and returns. With no OnSave handlers
        /// attached nothing is saved and the status stays cleared.
        /// </summary>
        private void SaveData() {
            Cursor saveCursor = this.Cursor;
            SetStatusText("", false);
            if (!InternalValidateData()) {
                SetStatusText("Validation failed!", true);
                return;
            }

            // All OnValidate handlers receive one shared args object that carries dataList, and
            // Cancel is read only after every handler has run.
            if (Events[onValidate] != null) {
                System.EventHandler<ValidateEventArgs> onValidateDelegate = (System.EventHandler<ValidateEventArgs>)(Events[onValidate]);
                ValidateEventArgs args = new ValidateEventArgs();
                args.Data = dataList;
                onValidateDelegate(this, args);
                if (args.Cancel) {
                    SetStatusText("Validation failed!", true);
                    return;
                }
            }
            if (Events[onSave] != null) {
                System.EventHandler<SaveEventArgs> onSaveDelegate = (System.EventHandler<SaveEventArgs>)(Events[onSave]);
                SaveEventArgs args = new SaveEventArgs();
                args.Data = dataList;
                // Only ServerLogicException is caught and reported in the status text; any other
                // exception leaves this method. A Cancel set by an OnSave handler leaves isDirty
                // and the cleared status unchanged.
                try {
                    onSaveDelegate(this, args);
                    if (!args.Cancel) {
                        isDirty = false;
                        SetStatusText("Data saved", false);
                    }
                } catch (Caldalix.Suite.ServerLogicException exception) {
                    TraceUtil.TraceException(exception, true);
                    SetStatusText("Problem saving data: " + exception.Message, true);
                }
            }
            this.Cursor = saveCursor;
            // Select summaries if there are no items checked
            if (CListItems.CheckedItems.Count == 0 && CListItems.Items.Count >= 2) {
                CListItems.SetItemChecked(CListItems.Items.Count - 2, true);
            }
        }
        public override bool CanClose {
            get {
                return !isDirty;
            }
        }
        /// <summary>
        /// The base ForceSave runs first, then the normal save path, which still stops on failed
        /// validation.
        /// </summary>
        public override void ForceSave() {
            base.ForceSave();
            SaveData();
        }
        #endregion

        private void SelectAllButton_Click(object sender, EventArgs e) {
            SetAllItemsChecked(true);
        }
        /// <summary>
        /// Unchecking clears every item and then checks the item at Count - 2 again, so with four
        /// items only index 2 stays checked. Checking sets every item.
        /// </summary>
        private void SetAllItemsChecked(bool @checked) {
            for (int i = 0; i < CListItems.Items.Count; i++) {
                CListItems.SetItemChecked(i, @checked);
            }
            // Check summary items when UNchecking
            if (!@checked && CListItems.Items.Count >= 2) {
                CListItems.SetItemChecked(CListItems.Items.Count - 2, true);
            }
        }
        private void UnSelectAllButton_Click(object sender, EventArgs e) {
            SetAllItemsChecked(false);
        }
    }
}
