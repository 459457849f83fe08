using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// The dialog a record is opened in: one tab per page (editor, summary, related lists) and a
    /// status line the pages write to through IStatusService. The form does not close while a page
    /// has unsaved changes, until the user has said whether to save them.
    /// </summary>
    public class DetailsForm : ZenvitiaForm
    {
        private Caldalix.UI.ZenvitiaLabel HeaderLabel;
        private System.Windows.Forms.TabControl PageTabs;
        private StatusDocklet statusDocklet;
        private System.ComponentModel.IContainer components = null;

        private List<IAdminPage> pages = new List<IAdminPage>();

        public DetailsForm()
        {
            InitializeComponent();
            // Pages find the status line through the form's services (AdminPage.SetStatusText).
            this.ServiceContainer.AddService(typeof(IStatusService), this.statusDocklet);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.PageTabs = new System.Windows.Forms.TabControl();
            this.statusDocklet = new StatusDocklet();
            this.BackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.PageTabs);
            this.BackPanel.Controls.Add(this.HeaderLabel);
            this.BackPanel.Controls.Add(this.statusDocklet);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.HeaderLabel.Size = new System.Drawing.Size(592, 24);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HeaderLabel.UseMnemonic = false;
            this.HeaderLabel.Visible = false;
            // 
            // PageTabs
            // 
            this.PageTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PageTabs.Location = new System.Drawing.Point(0, 24);
            this.PageTabs.Name = "PageTabs";
            this.PageTabs.SelectedIndex = 0;
            this.PageTabs.Size = new System.Drawing.Size(592, 398);
            this.PageTabs.TabIndex = 1;
            this.PageTabs.SelectedIndexChanged += new System.EventHandler(this.PageTabs_SelectedIndexChanged);
            // 
            // statusDocklet
            // 
            this.statusDocklet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusDocklet.Location = new System.Drawing.Point(0, 422);
            this.statusDocklet.Name = "statusDocklet";
            this.statusDocklet.Size = new System.Drawing.Size(592, 24);
            this.statusDocklet.TabIndex = 2;
            // 
            // DetailsForm
            // 
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.MinimizeBox = false;
            this.Name = "DetailsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Details";
            this.BackPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// A line shown above the tabs; null or empty hides it.
        /// </summary>
        public string HeaderText
        {
            get { return this.HeaderLabel.Text; }
            set
            {
                this.HeaderLabel.Text = value;
                this.HeaderLabel.Visible = (value != null && value != "");
            }
        }

        public int TabCount
        {
            get { return this.PageTabs.TabCount; }
        }

        public int SelectedIndex
        {
            get { return this.PageTabs.SelectedIndex; }
            set { this.PageTabs.SelectedIndex = value; }
        }

        #endregion

        #region Pages

        /// <summary>
        /// Adds the page as the last tab, captioned with the page's caption.
        /// </summary>
        public void AddTab(IAdminPage page)
        {
            TabPage tabPage = new TabPage(page.Caption);
            tabPage.Tag = page;
            page.Dock = DockStyle.Fill;
            // Under Mono a tab control sizes its pages only once its window exists: a page filling a
            // new 200x100 tab page squeezes its anchored boxes below zero width, too wide for good after.
            tabPage.Bounds = this.PageTabs.DisplayRectangle;
            page.Display.Parent = tabPage;
            page.OnBringToFocus += new EventHandler(Page_OnBringToFocus);
            this.pages.Add(page);
            this.PageTabs.TabPages.Add(tabPage);
        }

        /// <summary>
        /// Creates the form and its pages' windows ahead of ShowDialog, so the work of building
        /// them is done before the dialog appears.
        /// </summary>
        public void Preload()
        {
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            foreach (IAdminPage page in this.pages)
            {
                IntPtr handle = page.Display.Handle;
            }
            this.PerformLayout();
        }

        /// <summary>
        /// Asks, for each page with unsaved changes, whether to save them now, starting the
        /// question with prependMessage; Yes saves the page, No leaves it as it is.
        /// </summary>
        public void CheckDetailsAndSaveIfNecessary(string prependMessage)
        {
            foreach (IAdminPage page in this.pages)
            {
                if (!page.CanClose)
                {
                    SelectPage(page);
                    string message = prependMessage + "\n\nThe changes on \"" + page.Caption + "\" have not been saved. Save them now?";
                    DialogResult result = ZenvitiaMessageBox.ShowDialog(message, "Unsaved Changes", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        page.ForceSave();
                    }
                }
            }
        }

        /// <summary>
        /// For each page with unsaved changes the user chooses: Yes saves it (and the form stays
        /// open if the save did not clear the changes), No drops the changes, Cancel keeps the form
        /// open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (IAdminPage page in this.pages)
            {
                if (!page.CanClose)
                {
                    SelectPage(page);
                    string message = "The changes on \"" + page.Caption + "\" have not been saved. Save them before closing?";
                    DialogResult result = ZenvitiaMessageBox.ShowDialog(message, "Unsaved Changes", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        page.ForceSave();
                        if (!page.CanClose)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        page.PrepareForForcedClose();
                        // Mono validates every box on close and starts the closing cancelled when a box's
                        // value could not be written back (an empty list box): dropping the changes closes.
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                        break;
                    }
                }
            }
            base.OnFormClosing(e);
        }

        private void SelectPage(IAdminPage page)
        {
            foreach (TabPage tabPage in this.PageTabs.TabPages)
            {
                if (tabPage.Tag == page)
                {
                    this.PageTabs.SelectedTab = tabPage;
                    break;
                }
            }
        }

        private void Page_OnBringToFocus(object sender, EventArgs e)
        {
            SelectPage(sender as IAdminPage);
        }

        private void PageTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tabPage = this.PageTabs.SelectedTab;
            if (tabPage != null && tabPage.Tag is IAdminPage)
            {
                ((IAdminPage)tabPage.Tag).BringToFocus();
            }
        }

        #endregion
    }
}
