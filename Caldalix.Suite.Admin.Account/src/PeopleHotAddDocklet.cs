/*
 * Provides a WinForms editor panel for quickly adding a person. It lays out name, federal number,
 * status, gender, flag and optional WorldView site controls. Bind wires each control to a property
 * of the Person held in the inherited Data, and fills the combos from GenderObject options,
 * StatusCodes and, when WVEnabled is set, WVGroups. InternalValidateData then copies defaults and
 * derived fields from the combo selections onto the Person before base validation runs.
 * StatusCodes, WVGroups and WVEnabled must be set before Bind runs, because Bind reads them.
 */
namespace Caldalix.Suite.Admin.Account
{
    using System.Windows.Forms;

    using Caldalix.UI;
    using Caldalix.Suite.Data;

    public class PeopleHotAddDocklet : AdminEditor
    {
        private System.ComponentModel.IContainer components = null;

        private ZenvitiaLabel FirstNameLabel;

        private ZenvitiaLabel NicknameLabel;

        private ZenvitiaLabel PrefixLabel;

        private ZenvitiaLabel LastNameLabel;

        private ZenvitiaLabel MiddleNameLabel;

        private ZenvitiaLabel SSNLabel;

        private ZenvitiaLabel SuffixLabel;

        private ZenvitiaCheckBox AffiliateCheck;

        private ZenvitiaLabel StatusLabel;

        private ZenvitiaTextBox NicknameText;

        private ZenvitiaTextBox SuffixText;

        private ZenvitiaTextBox PrefixText;

        private ZenvitiaTextBox LastNameText;

        private ZenvitiaTextBox MiddleNameText;

        private ZenvitiaTextBox FirstNameText;

        private ZenvitiaCheckBox HideDataCheck;

        private ZenvitiaLabel GenderLabel;

        private ZenvitiaComboBox StatusCombo;

        private ZenvitiaComboBox GenderCombo;

        private ZenvitiaTextBox SSNText;

        private ZenvitiaComboBox worldViewCombo;

        private ZenvitiaLabel worldViewLabel;

        public PeopleHotAddDocklet()
        {
            InitializeComponent();
        }

        protected override void Bind()
        {
            base.Bind();

            // Each text box binds its SafeStringBind property to the named Person property, so
            // edits flow back into Data through standard data binding.
            this.FirstNameText.DataBindings.Add(new Binding("SafeStringBind", Data, "FirstName"));
            this.MiddleNameText.DataBindings.Add(new Binding("SafeStringBind", Data, "MiddleName"));
            this.LastNameText.DataBindings.Add(new Binding("SafeStringBind", Data, "LastName"));
            this.PrefixText.DataBindings.Add(new Binding("SafeStringBind", Data, "Prefix"));
            this.SuffixText.DataBindings.Add(new Binding("SafeStringBind", Data, "Suffix"));
            this.NicknameText.DataBindings.Add(new Binding("SafeStringBind", Data, "Nickname"));
            this.SSNText.DataBindings.Add(new Binding("SafeStringBind", Data, "FederalNumber"));
            // Both check boxes bind SafeStringBind rather than Checked; a null Affiliate is later
            // defaulted to "F" during validation.
            this.AffiliateCheck.DataBindings.Add(new Binding("SafeStringBind", Data, "Affiliate"));
            this.HideDataCheck.DataBindings.Add(new Binding("SafeStringBind", Data, "HideData"));

            // DisplayMember shows the description, while ValueMember makes SelectedValue write the
            // abbreviation into Gender.
            this.GenderCombo.DataSource = GenderObject.GetGenderOptions();
            this.GenderCombo.DisplayMember = "GenderDescription";
            this.GenderCombo.ValueMember = "GenderAbbreviation";
            this.GenderCombo.DataBindings.Add(new Binding("SelectedValue", Data, "Gender"));

            // CodeName serves as both display text and value, so Status_cd receives the shown
            // name; the matching category id is copied separately during validation.
            this.StatusCombo.DataSource = StatusCodes;
            this.StatusCombo.DisplayMember = "CodeName";
            this.StatusCombo.ValueMember = "CodeName";
            this.StatusCombo.DataBindings.Add(new Binding("SelectedValue", Data, "Status_cd"));

            // When disabled, the site controls are hidden and never bound, so this combo leaves
            // LogicalGroup_ID untouched.
            if (WVEnabled)
            {
                this.worldViewCombo.Visible = true;
                this.worldViewLabel.Visible = true;
                this.worldViewCombo.DataSource = WVGroups;
                this.worldViewCombo.DisplayMember = "Description";
                this.worldViewCombo.ValueMember = "LogicalGroup_ID";
                this.worldViewCombo.DataBindings.Add(new Binding("SelectedValue", Data, "LogicalGroup_ID"));
            }
            else
            {
                this.worldViewCombo.Visible = false;
                this.worldViewLabel.Visible = false;
            }
        }

        protected override bool InternalValidateData()
        {
            // The cast assumes Data holds a Person; any other type throws InvalidCastException.
            Person p = (Person) base.Data;

            if (p.Affiliate.IsNull)
            {
                p.Affiliate = "F";
            }

            // With no status selected, Status_cat is cleared to null; otherwise it takes the
            // category id of the selected LookupCode.
            var selectedLookup = this.StatusCombo.SelectedItem == null ? null : (LookupCode)this.StatusCombo.SelectedItem;
            if (selectedLookup == null)
            {
                p.Status_cat = NullableTypes.NullableInt32.Null;
            }
            else
            {
                p.Status_cat = selectedLookup.LookupCodeCategory_ID;
            }

            if (this.WVEnabled)
            {
                var selected = this.worldViewCombo.SelectedItem == null ? null : (LogicalGroup)this.worldViewCombo.SelectedItem;

                // A missing site blocks the save and skips base validation, but the Affiliate and
                // Status_cat changes already made to p remain.
                if (selected == null)
                {
                    MessageBox.Show(this, "Please select a WorldView Site.", "Hot Add Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The value is copied from the selected group, in addition to the SelectedValue
                // binding on the same property.
                p.LogicalGroup_ID = selected.LogicalGroup_id;
            }

            // Base validation runs only after all the fields above are filled.
            return base.InternalValidateData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the inherited panels while controls are added and positioned,
        /// then resumed at the end so the layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.FirstNameLabel = new ZenvitiaLabel();
            this.MiddleNameLabel = new ZenvitiaLabel();
            this.LastNameLabel = new ZenvitiaLabel();
            this.PrefixLabel = new ZenvitiaLabel();
            this.NicknameLabel = new ZenvitiaLabel();
            this.SSNLabel = new ZenvitiaLabel();
            this.StatusLabel = new ZenvitiaLabel();
            this.AffiliateCheck = new ZenvitiaCheckBox();
            this.SuffixLabel = new ZenvitiaLabel();
            this.GenderLabel = new ZenvitiaLabel();
            this.HideDataCheck = new ZenvitiaCheckBox();
            this.FirstNameText = new ZenvitiaTextBox();
            this.MiddleNameText = new ZenvitiaTextBox();
            this.LastNameText = new ZenvitiaTextBox();
            this.PrefixText = new ZenvitiaTextBox();
            this.SuffixText = new ZenvitiaTextBox();
            this.NicknameText = new ZenvitiaTextBox();
            this.SSNText = new ZenvitiaTextBox();
            this.GenderCombo = new ZenvitiaComboBox();
            this.StatusCombo = new ZenvitiaComboBox();
            this.worldViewLabel = new ZenvitiaLabel();
            this.worldViewCombo = new ZenvitiaComboBox();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Size = new System.Drawing.Size(89, 303);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.worldViewCombo);
            this.ClientPanel.Controls.Add(this.worldViewLabel);
            this.ClientPanel.Controls.Add(this.StatusCombo);
            this.ClientPanel.Controls.Add(this.GenderCombo);
            this.ClientPanel.Controls.Add(this.SSNText);
            this.ClientPanel.Controls.Add(this.NicknameText);
            this.ClientPanel.Controls.Add(this.SuffixText);
            this.ClientPanel.Controls.Add(this.PrefixText);
            this.ClientPanel.Controls.Add(this.LastNameText);
            this.ClientPanel.Controls.Add(this.MiddleNameText);
            this.ClientPanel.Controls.Add(this.FirstNameText);
            this.ClientPanel.Controls.Add(this.HideDataCheck);
            this.ClientPanel.Controls.Add(this.GenderLabel);
            this.ClientPanel.Controls.Add(this.SuffixLabel);
            this.ClientPanel.Controls.Add(this.AffiliateCheck);
            this.ClientPanel.Controls.Add(this.StatusLabel);
            this.ClientPanel.Controls.Add(this.SSNLabel);
            this.ClientPanel.Controls.Add(this.NicknameLabel);
            this.ClientPanel.Controls.Add(this.PrefixLabel);
            this.ClientPanel.Controls.Add(this.LastNameLabel);
            this.ClientPanel.Controls.Add(this.MiddleNameLabel);
            this.ClientPanel.Controls.Add(this.FirstNameLabel);
            this.ClientPanel.Size = new System.Drawing.Size(367, 271);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 307);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(456, 395);
            // 
            // FirstNameLabel
            // 
            this.FirstNameLabel.Location = new System.Drawing.Point(8, 8);
            this.FirstNameLabel.Name = "FirstNameLabel";
            this.FirstNameLabel.Size = new System.Drawing.Size(72, 16);
            this.FirstNameLabel.TabIndex = 0;
            this.FirstNameLabel.Text = "First Name:";
            this.FirstNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MiddleNameLabel
            // 
            this.MiddleNameLabel.Location = new System.Drawing.Point(8, 32);
            this.MiddleNameLabel.Name = "MiddleNameLabel";
            this.MiddleNameLabel.Size = new System.Drawing.Size(72, 16);
            this.MiddleNameLabel.TabIndex = 1;
            this.MiddleNameLabel.Text = "Middle Name:";
            this.MiddleNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LastNameLabel
            // 
            this.LastNameLabel.Location = new System.Drawing.Point(8, 56);
            this.LastNameLabel.Name = "LastNameLabel";
            this.LastNameLabel.Size = new System.Drawing.Size(72, 16);
            this.LastNameLabel.TabIndex = 2;
            this.LastNameLabel.Text = "Last Name:";
            this.LastNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PrefixLabel
            // 
            this.PrefixLabel.Location = new System.Drawing.Point(8, 80);
            this.PrefixLabel.Name = "PrefixLabel";
            this.PrefixLabel.Size = new System.Drawing.Size(72, 16);
            this.PrefixLabel.TabIndex = 3;
            this.PrefixLabel.Text = "Prefix:";
            this.PrefixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NicknameLabel
            // 
            this.NicknameLabel.Location = new System.Drawing.Point(8, 104);
            this.NicknameLabel.Name = "NicknameLabel";
            this.NicknameLabel.Size = new System.Drawing.Size(72, 16);
            this.NicknameLabel.TabIndex = 4;
            this.NicknameLabel.Text = "Nickname:";
            this.NicknameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SSNLabel
            // 
            this.SSNLabel.Location = new System.Drawing.Point(8, 129);
            this.SSNLabel.Name = "SSNLabel";
            this.SSNLabel.Size = new System.Drawing.Size(72, 16);
            this.SSNLabel.TabIndex = 5;
            this.SSNLabel.Text = "SSN#:";
            this.SSNLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(8, 152);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(72, 16);
            this.StatusLabel.TabIndex = 6;
            this.StatusLabel.Text = "Status:";
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffiliateCheck
            // 
            this.AffiliateCheck.Location = new System.Drawing.Point(80, 184);
            this.AffiliateCheck.Name = "AffiliateCheck";
            this.AffiliateCheck.Size = new System.Drawing.Size(88, 17);
            this.AffiliateCheck.TabIndex = 9;
            this.AffiliateCheck.Text = "Affiliate";
            this.AffiliateCheck.UseVisualStyleBackColor = true;
            // 
            // SuffixLabel
            // 
            this.SuffixLabel.Location = new System.Drawing.Point(184, 80);
            this.SuffixLabel.Name = "SuffixLabel";
            this.SuffixLabel.Size = new System.Drawing.Size(48, 16);
            this.SuffixLabel.TabIndex = 8;
            this.SuffixLabel.Text = "Suffix:";
            this.SuffixLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GenderLabel
            // 
            this.GenderLabel.Location = new System.Drawing.Point(184, 104);
            this.GenderLabel.Name = "GenderLabel";
            this.GenderLabel.Size = new System.Drawing.Size(48, 16);
            this.GenderLabel.TabIndex = 9;
            this.GenderLabel.Text = "Gender:";
            this.GenderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HideDataCheck
            // 
            this.HideDataCheck.Location = new System.Drawing.Point(80, 216);
            this.HideDataCheck.Name = "HideDataCheck";
            this.HideDataCheck.Size = new System.Drawing.Size(264, 17);
            this.HideDataCheck.TabIndex = 10;
            this.HideDataCheck.Text = "Make person editable in Secretariat only";
            this.HideDataCheck.UseVisualStyleBackColor = true;
            // 
            // FirstNameText
            // 
            this.FirstNameText.Location = new System.Drawing.Point(80, 8);
            this.FirstNameText.Name = "FirstNameText";
            this.FirstNameText.Size = new System.Drawing.Size(264, 20);
            this.FirstNameText.TabIndex = 0;
            // 
            // MiddleNameText
            // 
            this.MiddleNameText.Location = new System.Drawing.Point(80, 32);
            this.MiddleNameText.Name = "MiddleNameText";
            this.MiddleNameText.Size = new System.Drawing.Size(264, 20);
            this.MiddleNameText.TabIndex = 1;
            // 
            // LastNameText
            // 
            this.LastNameText.Location = new System.Drawing.Point(80, 56);
            this.LastNameText.Name = "LastNameText";
            this.LastNameText.Size = new System.Drawing.Size(264, 20);
            this.LastNameText.TabIndex = 2;
            // 
            // PrefixText
            // 
            this.PrefixText.Location = new System.Drawing.Point(80, 80);
            this.PrefixText.Name = "PrefixText";
            this.PrefixText.Size = new System.Drawing.Size(96, 20);
            this.PrefixText.TabIndex = 3;
            // 
            // SuffixText
            // 
            this.SuffixText.Location = new System.Drawing.Point(240, 80);
            this.SuffixText.Name = "SuffixText";
            this.SuffixText.Size = new System.Drawing.Size(104, 20);
            this.SuffixText.TabIndex = 4;
            // 
            // NicknameText
            // 
            this.NicknameText.Location = new System.Drawing.Point(80, 104);
            this.NicknameText.Name = "NicknameText";
            this.NicknameText.Size = new System.Drawing.Size(96, 20);
            this.NicknameText.TabIndex = 5;
            // 
            // SSNText
            // 
            this.SSNText.Location = new System.Drawing.Point(80, 128);
            this.SSNText.Name = "SSNText";
            this.SSNText.Size = new System.Drawing.Size(264, 20);
            this.SSNText.TabIndex = 7;
            // 
            // GenderCombo
            // 
            this.GenderCombo.FormattingEnabled = true;
            this.GenderCombo.Location = new System.Drawing.Point(240, 104);
            this.GenderCombo.Name = "GenderCombo";
            this.GenderCombo.Size = new System.Drawing.Size(104, 21);
            this.GenderCombo.TabIndex = 6;
            // 
            // StatusCombo
            // 
            this.StatusCombo.FormattingEnabled = true;
            this.StatusCombo.Location = new System.Drawing.Point(80, 152);
            this.StatusCombo.Name = "StatusCombo";
            this.StatusCombo.Size = new System.Drawing.Size(136, 21);
            this.StatusCombo.TabIndex = 8;
            // 
            // worldViewLabel
            // 
            this.worldViewLabel.Location = new System.Drawing.Point(8, 241);
            this.worldViewLabel.Name = "worldViewLabel";
            this.worldViewLabel.Size = new System.Drawing.Size(64, 28);
            this.worldViewLabel.TabIndex = 11;
            this.worldViewLabel.Text = "WorldView Site:";
            this.worldViewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // worldViewCombo
            // 
            this.worldViewCombo.FormattingEnabled = true;
            this.worldViewCombo.Location = new System.Drawing.Point(80, 246);
            this.worldViewCombo.Name = "worldViewCombo";
            this.worldViewCombo.Size = new System.Drawing.Size(264, 21);
            this.worldViewCombo.TabIndex = 12;
            // 
            // PeopleHotAddDocklet
            // 
            this.Name = "PeopleHotAddDocklet";
            this.Size = new System.Drawing.Size(456, 403);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets WVGroups.
        /// </summary>
        public IExtBindingList WVGroups { get; set; }

        /// <summary>
        /// Gets or sets StatusCodes.
        /// </summary>
        public IExtBindingList StatusCodes { get; set; }

        public User User { get; set; }
        /// <summary>
        /// Bind and InternalValidateData both read this flag, so it decides both whether the site
        /// controls show and whether a site is required.
        /// </summary>
        public bool WVEnabled { get; set; }
    }
}
