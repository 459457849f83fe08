using System;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// The top level control of a launched module: a header with the module's icon, caption and
    /// enabler check box, and one tab per page the module manager adds. SMModuleManager docks it
    /// into the dock site.
    /// </summary>
    public class ModuleMainDocklet : ZenvitiaUserControl
    {
        private Caldalix.UI.ZenvitiaPanel HeaderPanel;
        private System.Windows.Forms.PictureBox IconPicture;
        private Caldalix.UI.ZenvitiaLabel CaptionLabel;
        private Caldalix.UI.ZenvitiaCheckBox EnablerCheckBox;
        private System.Windows.Forms.TabControl PageTabs;
        private System.ComponentModel.IContainer components = null;

        private BaseAdminModule module;
        private Icon icon;
        private bool moduleClosedRaised = false;

        /// <summary>
        /// Raised once, when the docklet is taken out of its dock site or disposed.
        /// </summary>
        public event EventHandler ModuleClosed;

        public ModuleMainDocklet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The header shows the module's caption, or its category when the caption is blank.
        /// </summary>
        public ModuleMainDocklet(BaseAdminModule module) : this()
        {
            this.module = module;
            if (module.Caption != null && module.Caption != "")
                this.CaptionLabel.Text = module.Caption;
            else
                this.CaptionLabel.Text = module.Category;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RaiseModuleClosed();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.HeaderPanel = new Caldalix.UI.ZenvitiaPanel();
            this.IconPicture = new System.Windows.Forms.PictureBox();
            this.CaptionLabel = new Caldalix.UI.ZenvitiaLabel();
            this.EnablerCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.PageTabs = new System.Windows.Forms.TabControl();
            this.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.CaptionLabel);
            this.HeaderPanel.Controls.Add(this.EnablerCheckBox);
            this.HeaderPanel.Controls.Add(this.IconPicture);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Padding = new System.Windows.Forms.Padding(4);
            this.HeaderPanel.Size = new System.Drawing.Size(456, 32);
            this.HeaderPanel.TabIndex = 0;
            // 
            // IconPicture
            // 
            this.IconPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.IconPicture.Location = new System.Drawing.Point(4, 4);
            this.IconPicture.Name = "IconPicture";
            this.IconPicture.Size = new System.Drawing.Size(24, 24);
            this.IconPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.IconPicture.TabIndex = 0;
            this.IconPicture.TabStop = false;
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CaptionLabel.Location = new System.Drawing.Point(28, 4);
            this.CaptionLabel.Name = "CaptionLabel";
            this.CaptionLabel.Size = new System.Drawing.Size(344, 24);
            this.CaptionLabel.TabIndex = 1;
            this.CaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CaptionLabel.UseMnemonic = false;
            // 
            // EnablerCheckBox
            // 
            this.EnablerCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.EnablerCheckBox.Location = new System.Drawing.Point(372, 4);
            this.EnablerCheckBox.Name = "EnablerCheckBox";
            this.EnablerCheckBox.Size = new System.Drawing.Size(80, 24);
            this.EnablerCheckBox.TabIndex = 2;
            this.EnablerCheckBox.Text = "Enabled";
            this.EnablerCheckBox.CheckedChanged += new System.EventHandler(this.EnablerCheckBox_CheckedChanged);
            // 
            // PageTabs
            // 
            this.PageTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PageTabs.Enabled = false;
            this.PageTabs.Location = new System.Drawing.Point(0, 32);
            this.PageTabs.Name = "PageTabs";
            this.PageTabs.SelectedIndex = 0;
            this.PageTabs.Size = new System.Drawing.Size(456, 320);
            this.PageTabs.TabIndex = 1;
            this.PageTabs.SelectedIndexChanged += new System.EventHandler(this.PageTabs_SelectedIndexChanged);
            // 
            // ModuleMainDocklet
            // 
            this.Controls.Add(this.PageTabs);
            this.Controls.Add(this.HeaderPanel);
            this.Name = "ModuleMainDocklet";
            this.Size = new System.Drawing.Size(456, 352);
            this.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        /// <summary>
        /// The pages can be used only while the module is enabled.
        /// </summary>
        public bool ModuleEnabled
        {
            get { return this.EnablerCheckBox.Checked; }
            set
            {
                this.EnablerCheckBox.Checked = value;
                this.PageTabs.Enabled = value;
            }
        }

        /// <summary>
        /// Whether the user sees the enabler check box; a module that is always on hides it.
        /// </summary>
        public bool ShowEnabler
        {
            get { return this.EnablerCheckBox.Visible; }
            set { this.EnablerCheckBox.Visible = value; }
        }

        /// <summary>
        /// The module's icon, shown left of the caption; null clears it.
        /// </summary>
        public Icon Icon
        {
            get { return this.icon; }
            set
            {
                this.icon = value;
                this.IconPicture.Image = (value == null) ? null : value.ToBitmap();
            }
        }

        #endregion

        #region Pages

        /// <summary>
        /// Adds the page as a tab, captioned with the page's caption. A page that asks to be brought
        /// to focus gets its tab selected.
        /// </summary>
        public void AddPage(IAdminPage page)
        {
            TabPage tabPage = new TabPage(page.Caption);
            tabPage.Tag = page;
            page.Dock = DockStyle.Fill;
            page.Display.Parent = tabPage;
            page.OnBringToFocus += new EventHandler(Page_OnBringToFocus);
            this.PageTabs.TabPages.Add(tabPage);
        }

        private void Page_OnBringToFocus(object sender, EventArgs e)
        {
            foreach (TabPage tabPage in this.PageTabs.TabPages)
            {
                if (tabPage.Tag == sender)
                {
                    this.PageTabs.SelectedTab = tabPage;
                    break;
                }
            }
        }

        private void PageTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A page that waits on the server lets clicks through: one may have opened another module,
            // which disposed this one, before the tab's change is announced.
            if (this.IsDisposed)
                return;
            TabPage tabPage = this.PageTabs.SelectedTab;
            if (tabPage != null && tabPage.Tag is IAdminPage)
            {
                ((IAdminPage)tabPage.Tag).BringToFocus();
            }
        }

        #endregion

        private void EnablerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.PageTabs.Enabled = this.EnablerCheckBox.Checked;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.Parent == null)
            {
                RaiseModuleClosed();
            }
        }

        private void RaiseModuleClosed()
        {
            if (moduleClosedRaised)
                return;
            moduleClosedRaised = true;
            if (ModuleClosed != null)
            {
                ModuleClosed(this, EventArgs.Empty);
            }
        }
    }
}
