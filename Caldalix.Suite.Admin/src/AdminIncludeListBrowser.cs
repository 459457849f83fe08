/*
 * Splits a list of objects between two list boxes, available and included, and lets the user move
 * items with buttons or double-clicks. Assigning DataList rebuilds both boxes, asks the AddItem
 * handlers which side each item belongs on, and marks the page clean. Any move that shifts at
 * least one item marks it dirty. Saving hands the loaded list to the OnSave handlers. CanClose
 * follows the dirty flag, so unsaved moves keep the page open until a save succeeds or
 * PrepareForForcedClose drops them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Base page for choosing which items of a list belong to a record: the available items on the
    /// left, the included ones on the right, and buttons to move them. Where each item starts is
    /// decided by the AddItem handlers; the host stores the result through OnSave, reading
    /// IncludedList and ExcludedList.
    /// </summary>
    public class AdminIncludeListBrowser : AdminPage
    {
        protected Caldalix.UI.ZenvitiaListBox excludeListbox;
        protected Caldalix.UI.ZenvitiaListBox includeListbox;
        protected Caldalix.UI.ZenvitiaPanel buttonPanel;
        protected Caldalix.UI.ZenvitiaButton SaveButton;
        private Caldalix.UI.ZenvitiaButton IncludeButton;
        private Caldalix.UI.ZenvitiaButton ExcludeButton;
        private Caldalix.UI.ZenvitiaButton IncludeAllButton;
        private Caldalix.UI.ZenvitiaButton ExcludeAllButton;
        private Caldalix.UI.ZenvitiaLabel excludeLabel;
        private Caldalix.UI.ZenvitiaLabel includeLabel;
        private Caldalix.UI.ZenvitiaPanel excludePanel;
        private Caldalix.UI.ZenvitiaPanel includePanel;
        private Caldalix.UI.ZenvitiaPanel savePanel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Key for this page's OnSave handlers in the component's Events list; the accessors and
        /// SaveData must use this same object.
        /// </summary>
        private object onSave = new object();

        /// <summary>
        /// Held only for hosts and handlers; nothing in this class reads it.
        /// </summary>
        private object rootData;
        private IList dataList;
        /// <summary>
        /// Only the ItemNamePlural setter updates the captions; until it runs, the labels keep
        /// their designer text.
        /// </summary>
        private string itemNamePlural = "items";
        /// <summary>
        /// Set when an item is moved; cleared when a new list is assigned and after a save the
        /// host did not cancel.
        /// </summary>
        protected bool isDirty = false;

        public event EventHandler<AddItemEventArgs> AddItem;

        public AdminIncludeListBrowser()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.excludePanel = new Caldalix.UI.ZenvitiaPanel();
            this.excludeListbox = new Caldalix.UI.ZenvitiaListBox();
            this.excludeLabel = new Caldalix.UI.ZenvitiaLabel();
            this.buttonPanel = new Caldalix.UI.ZenvitiaPanel();
            this.IncludeButton = new Caldalix.UI.ZenvitiaButton();
            this.ExcludeButton = new Caldalix.UI.ZenvitiaButton();
            this.IncludeAllButton = new Caldalix.UI.ZenvitiaButton();
            this.ExcludeAllButton = new Caldalix.UI.ZenvitiaButton();
            this.includePanel = new Caldalix.UI.ZenvitiaPanel();
            this.includeListbox = new Caldalix.UI.ZenvitiaListBox();
            this.includeLabel = new Caldalix.UI.ZenvitiaLabel();
            this.savePanel = new Caldalix.UI.ZenvitiaPanel();
            this.SaveButton = new Caldalix.UI.ZenvitiaButton();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.excludePanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.includePanel.SuspendLayout();
            this.savePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.includePanel);
            this.ContentPanel.Controls.Add(this.buttonPanel);
            this.ContentPanel.Controls.Add(this.excludePanel);
            this.ContentPanel.Controls.Add(this.savePanel);
            this.ContentPanel.Resize += new System.EventHandler(this.ContentPanel_Resize);
            // 
            // excludePanel
            // 
            this.excludePanel.Controls.Add(this.excludeListbox);
            this.excludePanel.Controls.Add(this.excludeLabel);
            this.excludePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.excludePanel.Location = new System.Drawing.Point(0, 4);
            this.excludePanel.Name = "excludePanel";
            this.excludePanel.Size = new System.Drawing.Size(164, 252);
            this.excludePanel.TabIndex = 0;
            // 
            // excludeLabel
            // 
            this.excludeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.excludeLabel.Name = "excludeLabel";
            this.excludeLabel.Size = new System.Drawing.Size(164, 20);
            this.excludeLabel.TabIndex = 0;
            this.excludeLabel.Text = "Available items";
            // 
            // excludeListbox
            // 
            this.excludeListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excludeListbox.Name = "excludeListbox";
            this.excludeListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.excludeListbox.Size = new System.Drawing.Size(164, 232);
            this.excludeListbox.TabIndex = 1;
            this.excludeListbox.DoubleClick += new System.EventHandler(this.IncludeButton_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.IncludeButton);
            this.buttonPanel.Controls.Add(this.ExcludeButton);
            this.buttonPanel.Controls.Add(this.IncludeAllButton);
            this.buttonPanel.Controls.Add(this.ExcludeAllButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(164, 4);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(40, 252);
            this.buttonPanel.TabIndex = 1;
            // 
            // IncludeButton
            // 
            this.IncludeButton.Location = new System.Drawing.Point(4, 40);
            this.IncludeButton.Name = "IncludeButton";
            this.IncludeButton.Size = new System.Drawing.Size(32, 23);
            this.IncludeButton.TabIndex = 0;
            this.IncludeButton.Text = ">";
            this.IncludeButton.Click += new System.EventHandler(this.IncludeButton_Click);
            // 
            // ExcludeButton
            // 
            this.ExcludeButton.Location = new System.Drawing.Point(4, 72);
            this.ExcludeButton.Name = "ExcludeButton";
            this.ExcludeButton.Size = new System.Drawing.Size(32, 23);
            this.ExcludeButton.TabIndex = 1;
            this.ExcludeButton.Text = "<";
            this.ExcludeButton.Click += new System.EventHandler(this.ExcludeButton_Click);
            // 
            // IncludeAllButton
            // 
            this.IncludeAllButton.Location = new System.Drawing.Point(4, 112);
            this.IncludeAllButton.Name = "IncludeAllButton";
            this.IncludeAllButton.Size = new System.Drawing.Size(32, 23);
            this.IncludeAllButton.TabIndex = 2;
            this.IncludeAllButton.Text = ">>";
            this.IncludeAllButton.Click += new System.EventHandler(this.IncludeAllButton_Click);
            // 
            // ExcludeAllButton
            // 
            this.ExcludeAllButton.Location = new System.Drawing.Point(4, 144);
            this.ExcludeAllButton.Name = "ExcludeAllButton";
            this.ExcludeAllButton.Size = new System.Drawing.Size(32, 23);
            this.ExcludeAllButton.TabIndex = 3;
            this.ExcludeAllButton.Text = "<<";
            this.ExcludeAllButton.Click += new System.EventHandler(this.ExcludeAllButton_Click);
            // 
            // includePanel
            // 
            this.includePanel.Controls.Add(this.includeListbox);
            this.includePanel.Controls.Add(this.includeLabel);
            this.includePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.includePanel.Location = new System.Drawing.Point(204, 4);
            this.includePanel.Name = "includePanel";
            this.includePanel.Size = new System.Drawing.Size(164, 252);
            this.includePanel.TabIndex = 2;
            // 
            // includeLabel
            // 
            this.includeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.includeLabel.Name = "includeLabel";
            this.includeLabel.Size = new System.Drawing.Size(164, 20);
            this.includeLabel.TabIndex = 0;
            this.includeLabel.Text = "Included items";
            // 
            // includeListbox
            // 
            this.includeListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.includeListbox.Name = "includeListbox";
            this.includeListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.includeListbox.Size = new System.Drawing.Size(164, 232);
            this.includeListbox.TabIndex = 1;
            this.includeListbox.DoubleClick += new System.EventHandler(this.ExcludeButton_Click);
            // 
            // savePanel
            // 
            this.savePanel.Controls.Add(this.SaveButton);
            this.savePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.savePanel.Location = new System.Drawing.Point(368, 4);
            this.savePanel.Name = "savePanel";
            this.savePanel.Size = new System.Drawing.Size(88, 252);
            this.savePanel.TabIndex = 3;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(8, 0);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // AdminIncludeListBrowser
            // 
            this.Name = "AdminIncludeListBrowser";
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.excludePanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.includePanel.ResumeLayout(false);
            this.savePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        public object RootData
        {
            get { return rootData; }
            set { rootData = value; }
        }

        /// <summary>
        /// Fills both boxes: each item goes to the included side when an AddItem handler says so,
        /// otherwise to the available side.
        /// </summary>
        public IList DataList
        {
            get { return dataList; }
            set
            {
                // The list is kept as given and is never changed by moves. The boxes hold the same
                // item objects, and only IncludedList and ExcludedList show where each item now
                // sits.
                dataList = value;
                excludeListbox.Items.Clear();
                includeListbox.Items.Clear();
                if (value != null)
                {
                    foreach (object item in value)
                    {
                        AddItemEventArgs args = new AddItemEventArgs(item);
                        // With no AddItem handler, Included stays false and every item lands on
                        // the available side. All handlers share one args object, so the last one
                        // to set Included wins.
                        if (AddItem != null)
                        {
                            AddItem(this, args);
                        }
                        if (args.Included)
                            includeListbox.Items.Add(item);
                        else
                            excludeListbox.Items.Add(item);
                    }
                }
                isDirty = false;
            }
        }

        public IList IncludedList
        {
            // Each read returns a new copy, so changing the returned list moves nothing between
            // the boxes.
            get { return new ArrayList(includeListbox.Items); }
        }

        public IList ExcludedList
        {
            get { return new ArrayList(excludeListbox.Items); }
        }

        /// <summary>
        /// Names the items in the box captions, e.g. "Available matter types".
        /// </summary>
        public string ItemNamePlural
        {
            get { return itemNamePlural; }
            set
            {
                itemNamePlural = value;
                excludeLabel.Text = "Available " + value;
                includeLabel.Text = "Included " + value;
            }
        }

        public event System.EventHandler<SaveEventArgs> OnSave
        {
            add { Events.AddHandler(onSave, value); }
            remove { Events.RemoveHandler(onSave, value); }
        }

        #endregion

        #region Moving items

        private void IncludeButton_Click(object sender, EventArgs e)
        {
            MoveItems(excludeListbox, includeListbox, false);
        }

        private void ExcludeButton_Click(object sender, EventArgs e)
        {
            MoveItems(includeListbox, excludeListbox, false);
        }

        private void IncludeAllButton_Click(object sender, EventArgs e)
        {
            MoveItems(excludeListbox, includeListbox, true);
        }

        private void ExcludeAllButton_Click(object sender, EventArgs e)
        {
            MoveItems(includeListbox, excludeListbox, true);
        }

        private void MoveItems(ListBox from, ListBox to, bool all)
        {
            // The items are copied first because removing from the source box while looping over
            // its own Items or SelectedItems would change that collection mid-loop. With all false
            // and nothing selected, the copy is empty and nothing changes.
            ArrayList items = all ? new ArrayList(from.Items) : new ArrayList(from.SelectedItems);
            foreach (object item in items)
            {
                from.Items.Remove(item);
                // Moved items go to the end of the target box, in the order they had in the
                // source.
                to.Items.Add(item);
            }
            // Only a real move dirties the page, so pressing ">" with nothing selected leaves it
            // clean.
            if (items.Count > 0)
            {
                isDirty = true;
            }
        }

        private void ContentPanel_Resize(object sender, EventArgs e)
        {
            // The two boxes share the width left beside the buttons.
            int width = (ContentPanel.ClientSize.Width - buttonPanel.Width - savePanel.Width) / 2;
            // Example: a client width of 456, less 40 for the buttons and 88 for save, leaves 328,
            // so the available side gets 164 and the filling include panel takes the rest. Any odd
            // pixel from the integer division goes to the include side. Widths that are zero or
            // negative on a very narrow page are skipped.
            if (width > 0)
            {
                excludePanel.Width = width;
            }
        }

        #endregion

        #region save internals

        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// OnSave receives the whole list; a save the host did not cancel clears the dirty flag. A
        /// ServerLogicException is shown as status and leaves the page dirty.
        /// </summary>
        private void SaveData()
        {
            SetStatusText("", false);
            // With no OnSave handler, nothing happens beyond the status reset, and the page stays
            // dirty.
            if (Events[onSave] != null)
            {
                System.EventHandler<SaveEventArgs> onSaveDelegate = (System.EventHandler<SaveEventArgs>)(Events[onSave]);
                SaveEventArgs args = new SaveEventArgs();
                // Data is the list as loaded, not the current split between the boxes.
                args.Data = dataList;
                try
                {
                    onSaveDelegate(this, args);
                    // A cancelled save keeps the page dirty and sets no "Data saved" text; any
                    // status the handler set is left as it is.
                    if (!args.Cancel)
                    {
                        isDirty = false;
                        SetStatusText("Data saved", false);
                    }
                }
                catch (Caldalix.Suite.ServerLogicException exception)
                {
                    // Only this exception type is caught; any other exception thrown by a handler
                    // leaves SaveData and reaches whoever called it, the Save click or ForceSave.
                    TraceUtil.TraceException(exception, true);
                    SetStatusText("Problem saving data: " + exception.Message, true);
                }
            }
        }

        public override bool CanClose
        {
            get { return !isDirty; }
        }

        public override void ForceSave()
        {
            // A save that is cancelled or fails here leaves the page dirty, so CanClose stays
            // false afterwards.
            base.ForceSave();
            SaveData();
        }

        public override void PrepareForForcedClose()
        {
            // Drops unsaved moves without saving, so CanClose turns true; the boxes keep their
            // current contents.
            isDirty = false;
        }

        #endregion
    }
}
