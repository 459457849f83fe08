/*
 * Hosts a column of verb buttons beside the page's content area and turns each click into an event
 * for outside handlers. A click calls a Verb method, which reads SelectedItem, puts it into event
 * args and calls a Raise method. After New, Edit, Delete and Copy, the page shows any status the
 * handler wrote back; Summary and Configure show nothing. SelectedItem always returns null here,
 * so a subclass with a real list must override it before Edit can get past its check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// Base page for lists of records. The buttons on the right raise the verbs (new, edit, delete,
    /// copy, summary, configure) for the selected item; the handlers attached by the module manager
    /// do the work and report back through Cancel and Status.
    /// </summary>
    public class AdminBrowser : AdminPage
    {
        #region Declarations
        protected Caldalix.UI.ZenvitiaPanel ButtonPanel;
        protected Caldalix.UI.ZenvitiaButton NewButton;
        protected Caldalix.UI.ZenvitiaButton EditButton;
        protected Caldalix.UI.ZenvitiaButton DeleteButton;
        /// <summary>
        /// Copy, Summary and Configure start hidden, as does the second rule below them, so a
        /// subclass must make them visible to offer those verbs.
        /// </summary>
        protected Caldalix.UI.ZenvitiaButton CopyButton;
        protected Caldalix.UI.HorizRule HorizRule;
        protected Caldalix.UI.ZenvitiaButton SummaryButton;
        protected Caldalix.UI.ZenvitiaButton ConfigureButton;
        protected Caldalix.UI.HorizRule horizRule1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by browsers whose rows are edited in place; such a browser checks its rows for
        /// unsaved changes before it closes.
        /// </summary>
        protected bool isEditable = false;
        #endregion

        #region Events
        /// <summary>
        /// Handlers may set Cancel and Status on the args. When several handlers are attached to
        /// one event they all share one args object, so the last one to write a value decides what
        /// is shown.
        /// </summary>
        public event EventHandler<NewEventArgs> OnNew;
        public event EventHandler<EditEventArgs> OnEdit;
        public event EventHandler<DeleteEventArgs> OnDelete;
        public event EventHandler<CopyEventArgs> OnCopy;
        public event EventHandler<DataItemEventArgs> OnSummary;
        public event EventHandler<DataItemEventArgs> OnConfigure;
        #endregion

        public AdminBrowser()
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
            this.ButtonPanel = new Caldalix.UI.ZenvitiaPanel();
            this.NewButton = new Caldalix.UI.ZenvitiaButton();
            this.EditButton = new Caldalix.UI.ZenvitiaButton();
            this.DeleteButton = new Caldalix.UI.ZenvitiaButton();
            this.CopyButton = new Caldalix.UI.ZenvitiaButton();
            this.HorizRule = new Caldalix.UI.HorizRule();
            this.SummaryButton = new Caldalix.UI.ZenvitiaButton();
            this.ConfigureButton = new Caldalix.UI.ZenvitiaButton();
            this.horizRule1 = new Caldalix.UI.HorizRule();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ButtonPanel);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.horizRule1);
            this.ButtonPanel.Controls.Add(this.ConfigureButton);
            this.ButtonPanel.Controls.Add(this.SummaryButton);
            this.ButtonPanel.Controls.Add(this.HorizRule);
            this.ButtonPanel.Controls.Add(this.CopyButton);
            this.ButtonPanel.Controls.Add(this.DeleteButton);
            this.ButtonPanel.Controls.Add(this.EditButton);
            this.ButtonPanel.Controls.Add(this.NewButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonPanel.Location = new System.Drawing.Point(368, 4);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(88, 252);
            this.ButtonPanel.TabIndex = 1;
            // 
            // NewButton
            // 
            this.NewButton.Location = new System.Drawing.Point(8, 8);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(72, 23);
            this.NewButton.TabIndex = 1;
            this.NewButton.Text = "New";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(8, 40);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(72, 23);
            this.EditButton.TabIndex = 2;
            this.EditButton.Text = "Edit";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(8, 72);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(72, 23);
            this.DeleteButton.TabIndex = 3;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // CopyButton
            // 
            this.CopyButton.Location = new System.Drawing.Point(8, 104);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(72, 23);
            this.CopyButton.TabIndex = 4;
            this.CopyButton.Text = "Copy";
            this.CopyButton.Visible = false;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // HorizRule
            // 
            this.HorizRule.Location = new System.Drawing.Point(8, 136);
            this.HorizRule.Name = "HorizRule";
            this.HorizRule.Size = new System.Drawing.Size(72, 2);
            this.HorizRule.TabIndex = 5;
            // 
            // SummaryButton
            // 
            this.SummaryButton.Location = new System.Drawing.Point(8, 146);
            this.SummaryButton.Name = "SummaryButton";
            this.SummaryButton.Size = new System.Drawing.Size(72, 23);
            this.SummaryButton.TabIndex = 6;
            this.SummaryButton.Text = "Summary";
            this.SummaryButton.Visible = false;
            this.SummaryButton.Click += new System.EventHandler(this.SummaryButton_Click);
            // 
            // ConfigureButton
            // 
            this.ConfigureButton.Location = new System.Drawing.Point(8, 178);
            this.ConfigureButton.Name = "ConfigureButton";
            this.ConfigureButton.Size = new System.Drawing.Size(72, 23);
            this.ConfigureButton.TabIndex = 7;
            this.ConfigureButton.Text = "Configure";
            this.ConfigureButton.Visible = false;
            this.ConfigureButton.Click += new System.EventHandler(this.ConfigureButton_Click);
            // 
            // horizRule1
            // 
            this.horizRule1.Location = new System.Drawing.Point(8, 210);
            this.horizRule1.Name = "horizRule1";
            this.horizRule1.Size = new System.Drawing.Size(72, 2);
            this.horizRule1.TabIndex = 8;
            this.horizRule1.Visible = false;
            // 
            // AdminBrowser
            // 
            this.Name = "AdminBrowser";
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The text of the New button (some browsers import instead of creating).
        /// </summary>
        public string NewButtonCaption
        {
            get { return this.NewButton.Text; }
            set { this.NewButton.Text = value; }
        }

        /// <summary>
        /// The item the verbs act on; the base browser has no list, so nothing is selected.
        /// </summary>
        [Browsable(false)]
        public virtual DataItem SelectedItem
        {
            // Because this is null, EditSelectedItem on the base page always stops at its "Select
            // an item to edit" message, and the other verbs pass null as their data.
            get { return null; }
        }

        /// <summary>
        /// The control a list is docked into.
        /// </summary>
        [Browsable(false)]
        public virtual Control ListDockSite
        {
            // Returns the same ContentPanel that already holds the right-docked button panel, so a
            // list added here sits beside the buttons.
            get { return this.ContentPanel; }
        }

        #endregion

        #region Verbs

        /// <summary>
        /// Empty here, and nothing in this class calls it, so a subclass decides when and how to
        /// refresh.
        /// </summary>
        protected virtual void RefreshDisplay()
        {
        }

        protected virtual void NewItem()
        {
            // The status text is reset before the verb is raised, so if the handler writes no
            // Status, the empty text is what remains.
            SetStatusText("", false);
            RaiseOnNew(new NewEventArgs());
        }

        /// <summary>
        /// Edit needs a selected item; without one the user is told so and nothing is raised.
        /// </summary>
        protected virtual void EditSelectedItem()
        {
            SetStatusText("", false);
            if (SelectedItem == null)
            {
                SetStatusText("Select an item to edit", true);
                return;
            }
            // SelectedItem is read twice, once for the check and once here, so an override should
            // return the same item on both reads.
            EditEventArgs args = new EditEventArgs();
            args.Data = SelectedItem;
            RaiseOnEdit(args);
        }

        /// <summary>
        /// The handler confirms and deletes; it receives null when nothing is selected.
        /// </summary>
        protected virtual void DeleteSelectedItem()
        {
            SetStatusText("", false);
            DeleteEventArgs args = new DeleteEventArgs();
            args.Data = SelectedItem;
            RaiseOnDelete(args);
        }

        protected virtual void CopySelectedItem()
        {
            // Like delete, copy is raised even when nothing is selected, so the handler must cope
            // with null Data.
            SetStatusText("", false);
            CopyEventArgs args = new CopyEventArgs();
            args.Data = SelectedItem;
            RaiseOnCopy(args);
        }

        #endregion

        #region Raise methods

        protected virtual void RaiseOnNew(NewEventArgs e)
        {
            // With no handler attached, nothing is raised and the status stays as the verb method
            // left it.
            if (OnNew != null)
            {
                OnNew(this, e);
                // The verb methods never pass null, but a subclass could call this directly with
                // null; the check then skips reading Cancel and Status.
                if (e != null)
                    ShowVerbStatus(e.Cancel, e.Status);
            }
        }

        protected virtual void RaiseOnEdit(EditEventArgs e)
        {
            if (OnEdit != null)
            {
                OnEdit(this, e);
                if (e != null)
                    ShowVerbStatus(e.Cancel, e.Status);
            }
        }

        protected virtual void RaiseOnDelete(DeleteEventArgs e)
        {
            if (OnDelete != null)
            {
                OnDelete(this, e);
                if (e != null)
                    ShowVerbStatus(e.Cancel, e.Status);
            }
        }

        protected virtual void RaiseOnCopy(CopyEventArgs e)
        {
            if (OnCopy != null)
            {
                OnCopy(this, e);
                if (e != null)
                    ShowVerbStatus(e.Cancel, e.Status);
            }
        }

        protected virtual void RaiseOnSummary(DataItemEventArgs e)
        {
            // Summary and Configure report nothing back, so no status is shown after them.
            if (OnSummary != null)
            {
                OnSummary(this, e);
            }
        }

        protected virtual void RaiseOnConfigure(DataItemEventArgs e)
        {
            if (OnConfigure != null)
            {
                OnConfigure(this, e);
            }
        }

        /// <summary>
        /// A cancelled verb shows its status as an error; otherwise a status is shown only when the
        /// handler gave one.
        /// </summary>
        private void ShowVerbStatus(bool cancel, string status)
        {
            // Example: Cancel true with Status "Item in use" shows that text flagged as an error,
            // while Cancel true with an empty Status leaves the status unchanged.
            if (status != null && status != "")
            {
                SetStatusText(status, cancel);
            }
        }

        #endregion

        #region Button hooks

        private void NewButton_Click(object sender, EventArgs e)
        {
            NewItem();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            EditSelectedItem();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            DeleteSelectedItem();
        }

        private void CopyButton_Click(object sender, EventArgs e)
        {
            CopySelectedItem();
        }

        private void SummaryButton_Click(object sender, EventArgs e)
        {
            // These two skip the Verb methods, so no status reset happens before raising, and
            // SelectedItem may be null here too.
            RaiseOnSummary(new DataItemEventArgs(SelectedItem));
        }

        private void ConfigureButton_Click(object sender, EventArgs e)
        {
            RaiseOnConfigure(new DataItemEventArgs(SelectedItem));
        }

        #endregion
    }
}
