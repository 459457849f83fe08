/*
 * An administrator uses this settings editor to choose a type and a role for the primary legal,
 * client and vendor contacts, to switch private matters and primary contact info on or off, and to
 * see the company entity text, which cannot be edited here. SetData stores the ECGeneralSettings
 * object, and Bind then ties eight controls to its properties, so SetData has to run first. The
 * three type combos each get a copy of one shared player-type list, while each role combo has its
 * own role list. Clicks on the browse button and changes in a type combo are raised as public
 * events, so an outside listener can react, for example by filling a role list or the entity text
 * through the public properties.
 */
namespace Caldalix.Suite.Admin.SystemSettings
{
    public class ECGeneralSettingsEditor : AdminEditor
    {
        /// <summary>
        /// This is the settings object that Bind attaches the controls to, so edits in the UI flow
        /// into it.
        /// </summary>
        private ECGeneralSettings data;
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaPanel primaryContactPanel;
        private Caldalix.UI.ZenvitiaPanel contactPanel;
        private Caldalix.UI.ZenvitiaComboBox primaryVendorContactCombo;
        private Caldalix.UI.ZenvitiaComboBox primaryClientContactCombo;
        private Caldalix.UI.ZenvitiaComboBox primaryLegalContactCombo;
        private Caldalix.UI.ZenvitiaComboBox primaryVendorContactRoleCombo;
        private Caldalix.UI.ZenvitiaComboBox primaryClientContactRoleCombo;
        private Caldalix.UI.ZenvitiaComboBox primaryLegalContactRoleCombo;
        /// <summary>
        /// This panel fills the space below contactPanel and holds the table with the entity text,
        /// browse button and private-matters check.
        /// </summary>
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaTextBox ourCompanyEntityText;
        private Caldalix.UI.ZenvitiaCheckBox enablePrivateMattersCheck;
        private Caldalix.UI.ZenvitiaButton ourCompanyEntityBrowseButton;
        /// <summary>
        /// Whether this box is checked decides whether contactPanel, with all six contact combos,
        /// is enabled.
        /// </summary>
        private Caldalix.UI.ZenvitiaCheckBox usePrimaryContactInfoCheck;

        /// <summary>
        /// The editor does not pick the entity itself: a listener is expected to do so and show the
        /// result through OurCompanyEntityDisplayText.
        /// </summary>
        public event System.EventHandler BrowseForOurCompanyEntity;
        public event System.EventHandler SelectedPrimaryClientContactPlayerTypeChanged;
        public event System.EventHandler SelectedPrimaryLegalContactPlayerTypeChanged;
        public event System.EventHandler SelectedPrimaryVendorContactPlayerTypeChanged;
        public ECGeneralSettingsEditor()
        {
            InitializeComponent();
            mainCaption = "General";
        }
        /// <summary>
        /// The text box is read-only, so this setter is the only way the shown entity text changes.
        /// </summary>
        public string OurCompanyEntityDisplayText
        {
            get { return ourCompanyEntityText.Text; }
            set { ourCompanyEntityText.Text = value; }
        }
        public System.Collections.IList PlayerTypes
        {
            get { return (System.Collections.IList)primaryClientContactCombo.DataSource; }
            set
            {
                // Each combo gets its own ArrayList copy, because combos bound to the same list
                // instance share one position in the binding context and selecting in one would
                // move the others. A null value clears all three, and the getter returns the
                // client combo's copy, not the list that was passed in.
                primaryClientContactCombo.DataSource = value == null ? null : new System.Collections.ArrayList(value);
                primaryLegalContactCombo.DataSource = value == null ? null : new System.Collections.ArrayList(value);
                primaryVendorContactCombo.DataSource = value == null ? null : new System.Collections.ArrayList(value);
            }
        }
        public string PlayerTypesDisplayMember
        {
            // The getter reads only the client combo and relies on the setter having kept all
            // three combos the same.
            get { return primaryClientContactCombo.DisplayMember; }
            set
            {
                primaryClientContactCombo.DisplayMember = value;
                primaryLegalContactCombo.DisplayMember = value;
                primaryVendorContactCombo.DisplayMember = value;
            }
        }
        public string PlayerTypesValueMember
        {
            get { return primaryClientContactCombo.ValueMember; }
            set
            {
                primaryClientContactCombo.ValueMember = value;
                primaryLegalContactCombo.ValueMember = value;
                primaryVendorContactCombo.ValueMember = value;
            }
        }
        /// <summary>
        /// The role-list setters below reset DisplayMember to "CodeName", so a value set here is
        /// lost if a role list is assigned after it.
        /// </summary>
        public string RoleTypesDisplayMember
        {
            get { return primaryClientContactRoleCombo.DisplayMember; }
            set
            {
                primaryClientContactRoleCombo.DisplayMember = value;
                primaryLegalContactRoleCombo.DisplayMember = value;
                primaryVendorContactRoleCombo.DisplayMember = value;
            }
        }
        public string RoleTypesValueMember
        {
            get { return primaryClientContactRoleCombo.ValueMember; }
            set
            {
                primaryClientContactRoleCombo.ValueMember = value;
                primaryLegalContactRoleCombo.ValueMember = value;
                primaryVendorContactRoleCombo.ValueMember = value;
            }
        }
        public System.Collections.IList PrimaryClientContactRoleTypes
        {
            get { return (System.Collections.IList)primaryClientContactRoleCombo.DataSource; }
            set
            {
                // The list is copied, like the player types, and the display member is forced to
                // "CodeName" every time it is assigned.
                primaryClientContactRoleCombo.DataSource = value == null ? null : new System.Collections.ArrayList(value);
                primaryClientContactRoleCombo.DisplayMember = "CodeName";
            }
        }
        public System.Collections.IList PrimaryLegalContactRoleTypes
        {
            get { return (System.Collections.IList)primaryLegalContactRoleCombo.DataSource; }
            set
            {
                primaryLegalContactRoleCombo.DataSource = value == null ? null : new System.Collections.ArrayList(value);
                primaryLegalContactRoleCombo.DisplayMember = "CodeName";
            }
        }
        public System.Collections.IList PrimaryVendorContactRoleTypes
        {
            get { return (System.Collections.IList)primaryVendorContactRoleCombo.DataSource; }
            set
            {
                primaryVendorContactRoleCombo.DataSource = value == null ? null : new System.Collections.ArrayList(value);
                primaryVendorContactRoleCombo.DisplayMember = "CodeName";
            }
        }
        public object SelectedPrimaryClientContactPlayerType
        {
            // This returns the whole selected item, not SelectedValue, or null when nothing is
            // selected; it is meant to be read by listeners of the matching changed event.
            get { return primaryClientContactCombo.SelectedItem; }
        }
        public object SelectedPrimaryLegalContactPlayerType
        {
            get { return primaryLegalContactCombo.SelectedItem; }
        }
        public object SelectedPrimaryVendorContactPlayerType
        {
            get { return primaryVendorContactCombo.SelectedItem; }
        }
        /// <summary>
        /// The bindings use SelectedValue, which goes through ValueMember: once a value member is
        /// set, the settings properties receive that member of the chosen item rather than the item
        /// itself. base.Bind runs only after all eight bindings are added.
        /// </summary>
        protected override void Bind()
        {
            primaryLegalContactCombo.DataBindings.Add("SelectedValue", data, "PrimaryLegalContactType");
            primaryLegalContactRoleCombo.DataBindings.Add("SelectedValue", data, "PrimaryLegalContactRole");
            primaryClientContactCombo.DataBindings.Add("SelectedValue", data, "PrimaryClientContactType");
            primaryClientContactRoleCombo.DataBindings.Add("SelectedValue", data, "PrimaryClientContactRole");
            primaryVendorContactCombo.DataBindings.Add("SelectedValue", data, "PrimaryVendorContactType");
            primaryVendorContactRoleCombo.DataBindings.Add("SelectedValue", data, "PrimaryVendorContactRole");
            enablePrivateMattersCheck.DataBindings.Add("SafeBind", data, "EnablePrivateMatters");
            usePrimaryContactInfoCheck.DataBindings.Add("SafeBind", data, "UsePrimaryContactInfo");
            base.Bind();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end. From top to
        /// bottom, ClientPanel holds the checkbox panel, contactPanel with a three-row table of
        /// label, type combo and role combo, and the entity and private-matters table. The method
        /// also hooks the type-combo, browse and checkbox handlers.
        /// </summary>
        private void InitializeComponent()
        {
            primaryVendorContactCombo = new Caldalix.UI.ZenvitiaComboBox();
            primaryClientContactCombo = new Caldalix.UI.ZenvitiaComboBox();
            primaryLegalContactCombo = new Caldalix.UI.ZenvitiaComboBox();
            primaryVendorContactRoleCombo = new Caldalix.UI.ZenvitiaComboBox();
            primaryClientContactRoleCombo = new Caldalix.UI.ZenvitiaComboBox();
            primaryLegalContactRoleCombo = new Caldalix.UI.ZenvitiaComboBox();
            ourCompanyEntityText = new Caldalix.UI.ZenvitiaTextBox();
            enablePrivateMattersCheck = new Caldalix.UI.ZenvitiaCheckBox();
            ourCompanyEntityBrowseButton = new Caldalix.UI.ZenvitiaButton();
            primaryContactPanel = new Caldalix.UI.ZenvitiaPanel();
            usePrimaryContactInfoCheck = new Caldalix.UI.ZenvitiaCheckBox();
            contactPanel = new Caldalix.UI.ZenvitiaPanel();
            zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            Caldalix.UI.ZenvitiaGroupBox primaryContactsGroup = new Caldalix.UI.ZenvitiaGroupBox();
            Caldalix.UI.ZenvitiaTableLayoutPanel primaryContactsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            Caldalix.UI.ZenvitiaFieldLabel primaryLegalContactLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            Caldalix.UI.ZenvitiaFieldLabel primaryClientContactLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            Caldalix.UI.ZenvitiaFieldLabel primaryVendorContactLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            Caldalix.UI.ZenvitiaTableLayoutPanel otherTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            Caldalix.UI.ZenvitiaFieldLabel ourCompanyEntityLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            Caldalix.UI.ZenvitiaFieldLabel enablePrivateMattersLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            ButtonPanel.SuspendLayout();
            ClientPanel.SuspendLayout();
            messagePanel.SuspendLayout();
            ContentPanel.SuspendLayout();
            MainPanel.SuspendLayout();
            TopPanel.SuspendLayout();
            primaryContactsGroup.SuspendLayout();
            primaryContactsTable.SuspendLayout();
            otherTable.SuspendLayout();
            primaryContactPanel.SuspendLayout();
            contactPanel.SuspendLayout();
            zenvitiaPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ButtonPanel
            // 
            ButtonPanel.Location = new System.Drawing.Point(460, 4);
            ButtonPanel.Size = new System.Drawing.Size(88, 251);
            // 
            // ClientPanel
            // 
            ClientPanel.Controls.Add(zenvitiaPanel1);
            ClientPanel.Controls.Add(contactPanel);
            ClientPanel.Controls.Add(primaryContactPanel);
            ClientPanel.Size = new System.Drawing.Size(460, 219);
            // 
            // messagePanel
            // 
            messagePanel.Size = new System.Drawing.Size(460, 32);
            // 
            // messageLabel
            // 
            messageLabel.Size = new System.Drawing.Size(460, 24);
            // 
            // ContentPanel
            // 
            ContentPanel.Size = new System.Drawing.Size(548, 255);
            // 
            // NoDataLabel
            // 
            NoDataLabel.Size = new System.Drawing.Size(548, 40);
            // 
            // HeaderPanel
            // 
            HeaderPanel.Size = new System.Drawing.Size(548, 8);
            // 
            // MainPanel
            // 
            MainPanel.Size = new System.Drawing.Size(548, 319);
            // 
            // TopPanel
            // 
            TopPanel.Size = new System.Drawing.Size(548, 24);
            // 
            // HeaderLabel
            // 
            HeaderLabel.Size = new System.Drawing.Size(540, 16);
            // 
            // primaryContactsGroup
            // 
            primaryContactsGroup.AutoSize = true;
            primaryContactsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            primaryContactsGroup.Controls.Add(primaryContactsTable);
            primaryContactsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryContactsGroup.Location = new System.Drawing.Point(0, 0);
            primaryContactsGroup.Name = "primaryContactsGroup";
            primaryContactsGroup.Size = new System.Drawing.Size(470, 145);
            primaryContactsGroup.TabIndex = 23;
            primaryContactsGroup.TabStop = false;
            // 
            // primaryContactsTable
            // 
            primaryContactsTable.AutoSize = true;
            primaryContactsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            primaryContactsTable.ColumnCount = 3;
            primaryContactsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            primaryContactsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            primaryContactsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            primaryContactsTable.Controls.Add(primaryVendorContactCombo, 1, 2);
            primaryContactsTable.Controls.Add(primaryClientContactCombo, 1, 1);
            primaryContactsTable.Controls.Add(primaryLegalContactCombo, 1, 0);
            primaryContactsTable.Controls.Add(primaryLegalContactLabel, 0, 0);
            primaryContactsTable.Controls.Add(primaryClientContactLabel, 0, 1);
            primaryContactsTable.Controls.Add(primaryVendorContactLabel, 0, 2);
            primaryContactsTable.Controls.Add(primaryVendorContactRoleCombo, 2, 2);
            primaryContactsTable.Controls.Add(primaryClientContactRoleCombo, 2, 1);
            primaryContactsTable.Controls.Add(primaryLegalContactRoleCombo, 2, 0);
            primaryContactsTable.Dock = System.Windows.Forms.DockStyle.Top;
            primaryContactsTable.Location = new System.Drawing.Point(12, 21);
            primaryContactsTable.Name = "primaryContactsTable";
            primaryContactsTable.RowCount = 3;
            primaryContactsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            primaryContactsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            primaryContactsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            primaryContactsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            primaryContactsTable.Size = new System.Drawing.Size(446, 111);
            primaryContactsTable.TabIndex = 11;
            // 
            // primaryVendorContactCombo
            // 
            primaryVendorContactCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryVendorContactCombo.Location = new System.Drawing.Point(141, 82);
            primaryVendorContactCombo.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
            primaryVendorContactCombo.Name = "primaryVendorContactCombo";
            primaryVendorContactCombo.Size = new System.Drawing.Size(146, 21);
            primaryVendorContactCombo.TabIndex = 7;
            primaryVendorContactCombo.SelectedIndexChanged += new System.EventHandler(primaryVendorContactCombo_SelectedIndexChanged);
            // 
            // primaryClientContactCombo
            // 
            primaryClientContactCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryClientContactCombo.Location = new System.Drawing.Point(141, 45);
            primaryClientContactCombo.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
            primaryClientContactCombo.Name = "primaryClientContactCombo";
            primaryClientContactCombo.Size = new System.Drawing.Size(146, 21);
            primaryClientContactCombo.TabIndex = 4;
            primaryClientContactCombo.SelectedIndexChanged += new System.EventHandler(primaryClientContactCombo_SelectedIndexChanged);
            // 
            // primaryLegalContactCombo
            // 
            primaryLegalContactCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryLegalContactCombo.Location = new System.Drawing.Point(141, 8);
            primaryLegalContactCombo.Margin = new System.Windows.Forms.Padding(4, 8, 4, 8);
            primaryLegalContactCombo.Name = "primaryLegalContactCombo";
            primaryLegalContactCombo.Size = new System.Drawing.Size(146, 21);
            primaryLegalContactCombo.TabIndex = 1;
            primaryLegalContactCombo.SelectedIndexChanged += new System.EventHandler(primaryLegalContactCombo_SelectedIndexChanged);
            // 
            // primaryLegalContactLabel
            // 
            primaryLegalContactLabel.AssociatedControl = primaryLegalContactCombo;
            primaryLegalContactLabel.Dock = System.Windows.Forms.DockStyle.Left;
            primaryLegalContactLabel.Location = new System.Drawing.Point(0, 0);
            primaryLegalContactLabel.Name = "primaryLegalContactLabel";
            primaryLegalContactLabel.Size = new System.Drawing.Size(133, 37);
            primaryLegalContactLabel.TabIndex = 0;
            primaryLegalContactLabel.Text = "Primary &legal contact:";
            // 
            // primaryClientContactLabel
            // 
            primaryClientContactLabel.AssociatedControl = primaryClientContactCombo;
            primaryClientContactLabel.Dock = System.Windows.Forms.DockStyle.Left;
            primaryClientContactLabel.Location = new System.Drawing.Point(0, 37);
            primaryClientContactLabel.Name = "primaryClientContactLabel";
            primaryClientContactLabel.Size = new System.Drawing.Size(133, 37);
            primaryClientContactLabel.TabIndex = 3;
            primaryClientContactLabel.Text = "Primary &client contact:";
            // 
            // primaryVendorContactLabel
            // 
            primaryVendorContactLabel.AssociatedControl = primaryVendorContactCombo;
            primaryVendorContactLabel.Dock = System.Windows.Forms.DockStyle.Left;
            primaryVendorContactLabel.Location = new System.Drawing.Point(0, 94);
            primaryVendorContactLabel.Name = "primaryVendorContactLabel";
            primaryVendorContactLabel.Size = new System.Drawing.Size(133, 37);
            primaryVendorContactLabel.TabIndex = 6;
            primaryVendorContactLabel.Text = "Primary &vendor contact:";
            // 
            // primaryVendorContactRoleCombo
            // 
            primaryVendorContactRoleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryVendorContactRoleCombo.Location = new System.Drawing.Point(295, 82);
            primaryVendorContactRoleCombo.Margin = new System.Windows.Forms.Padding(4, 8, 12, 8);
            primaryVendorContactRoleCombo.Name = "primaryVendorContactRoleCombo";
            primaryVendorContactRoleCombo.Size = new System.Drawing.Size(139, 21);
            primaryVendorContactRoleCombo.TabIndex = 8;
            // 
            // primaryClientContactRoleCombo
            // 
            primaryClientContactRoleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryClientContactRoleCombo.Location = new System.Drawing.Point(295, 45);
            primaryClientContactRoleCombo.Margin = new System.Windows.Forms.Padding(4, 8, 12, 8);
            primaryClientContactRoleCombo.Name = "primaryClientContactRoleCombo";
            primaryClientContactRoleCombo.Size = new System.Drawing.Size(139, 21);
            primaryClientContactRoleCombo.TabIndex = 5;
            // 
            // primaryLegalContactRoleCombo
            // 
            primaryLegalContactRoleCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            primaryLegalContactRoleCombo.Location = new System.Drawing.Point(295, 8);
            primaryLegalContactRoleCombo.Margin = new System.Windows.Forms.Padding(4, 8, 12, 8);
            primaryLegalContactRoleCombo.Name = "primaryLegalContactRoleCombo";
            primaryLegalContactRoleCombo.Size = new System.Drawing.Size(139, 21);
            primaryLegalContactRoleCombo.TabIndex = 2;
            // 
            // otherTable
            // 
            otherTable.AutoSize = true;
            otherTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            otherTable.ColumnCount = 3;
            otherTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            otherTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            otherTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            otherTable.Controls.Add(ourCompanyEntityText, 1, 0);
            otherTable.Controls.Add(ourCompanyEntityLabel, 0, 0);
            otherTable.Controls.Add(enablePrivateMattersLabel, 0, 1);
            otherTable.Controls.Add(enablePrivateMattersCheck, 1, 1);
            otherTable.Controls.Add(ourCompanyEntityBrowseButton, 2, 0);
            otherTable.Dock = System.Windows.Forms.DockStyle.Top;
            otherTable.Location = new System.Drawing.Point(0, 0);
            otherTable.Name = "otherTable";
            otherTable.RowCount = 2;
            otherTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            otherTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            otherTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            otherTable.Size = new System.Drawing.Size(460, 68);
            otherTable.TabIndex = 13;
            // 
            // ourCompanyEntityText
            // 
            ourCompanyEntityText.Dock = System.Windows.Forms.DockStyle.Fill;
            ourCompanyEntityText.Location = new System.Drawing.Point(134, 8);
            ourCompanyEntityText.Margin = new System.Windows.Forms.Padding(4, 8, 2, 8);
            ourCompanyEntityText.Name = "ourCompanyEntityText";
            ourCompanyEntityText.ReadOnly = true;
            ourCompanyEntityText.Size = new System.Drawing.Size(300, 20);
            ourCompanyEntityText.TabIndex = 15;
            // 
            // ourCompanyEntityLabel
            // 
            ourCompanyEntityLabel.Dock = System.Windows.Forms.DockStyle.Left;
            ourCompanyEntityLabel.Location = new System.Drawing.Point(0, 0);
            ourCompanyEntityLabel.Name = "ourCompanyEntityLabel";
            ourCompanyEntityLabel.Size = new System.Drawing.Size(126, 36);
            ourCompanyEntityLabel.TabIndex = 7;
            ourCompanyEntityLabel.Text = "&Our company’s entity:";
            // 
            // enablePrivateMattersLabel
            // 
            enablePrivateMattersLabel.AssociatedControl = enablePrivateMattersCheck;
            enablePrivateMattersLabel.Dock = System.Windows.Forms.DockStyle.Left;
            enablePrivateMattersLabel.Location = new System.Drawing.Point(0, 36);
            enablePrivateMattersLabel.Name = "enablePrivateMattersLabel";
            enablePrivateMattersLabel.Size = new System.Drawing.Size(126, 32);
            enablePrivateMattersLabel.TabIndex = 18;
            enablePrivateMattersLabel.Text = "Enable p&rivate matters:";
            // 
            // enablePrivateMattersCheck
            // 
            otherTable.SetColumnSpan(enablePrivateMattersCheck, 2);
            enablePrivateMattersCheck.Location = new System.Drawing.Point(134, 36);
            enablePrivateMattersCheck.Name = "enablePrivateMattersCheck";
            enablePrivateMattersCheck.Size = new System.Drawing.Size(14, 32);
            enablePrivateMattersCheck.TabIndex = 18;
            enablePrivateMattersCheck.UseVisualStyleBackColor = true;
            // 
            // ourCompanyEntityBrowseButton
            // 
            ourCompanyEntityBrowseButton.Location = new System.Drawing.Point(438, 8);
            ourCompanyEntityBrowseButton.Margin = new System.Windows.Forms.Padding(2, 8, 0, 8);
            ourCompanyEntityBrowseButton.Name = "ourCompanyEntityBrowseButton";
            ourCompanyEntityBrowseButton.Size = new System.Drawing.Size(22, 20);
            ourCompanyEntityBrowseButton.TabIndex = 16;
            ourCompanyEntityBrowseButton.Text = "...";
            ourCompanyEntityBrowseButton.UseVisualStyleBackColor = true;
            ourCompanyEntityBrowseButton.Click += new System.EventHandler(ourCompanyEntityBrowseButton_Click);
            // 
            // primaryContactPanel
            // 
            primaryContactPanel.AutoSize = true;
            primaryContactPanel.Controls.Add(usePrimaryContactInfoCheck);
            primaryContactPanel.Dock = System.Windows.Forms.DockStyle.Top;
            primaryContactPanel.Location = new System.Drawing.Point(0, 0);
            primaryContactPanel.Name = "primaryContactPanel";
            primaryContactPanel.Size = new System.Drawing.Size(460, 21);
            primaryContactPanel.TabIndex = 13;
            // 
            // usePrimaryContactInfoCheck
            // 
            usePrimaryContactInfoCheck.Dock = System.Windows.Forms.DockStyle.Top;
            usePrimaryContactInfoCheck.Location = new System.Drawing.Point(0, 0);
            usePrimaryContactInfoCheck.Name = "usePrimaryContactInfoCheck";
            usePrimaryContactInfoCheck.Padding = new System.Windows.Forms.Padding(4, 4, 0, 0);
            usePrimaryContactInfoCheck.Size = new System.Drawing.Size(460, 21);
            usePrimaryContactInfoCheck.TabIndex = 21;
            usePrimaryContactInfoCheck.Text = "Use Primary Contact Information";
            usePrimaryContactInfoCheck.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            usePrimaryContactInfoCheck.UseVisualStyleBackColor = true;
            usePrimaryContactInfoCheck.CheckedChanged += new System.EventHandler(usePrimaryContactInfoCheck_CheckedChanged);
            // 
            // contactPanel
            // 
            contactPanel.Controls.Add(primaryContactsGroup);
            contactPanel.Dock = System.Windows.Forms.DockStyle.Top;
            contactPanel.Location = new System.Drawing.Point(0, 21);
            contactPanel.Name = "contactPanel";
            contactPanel.Size = new System.Drawing.Size(460, 145);
            contactPanel.TabIndex = 14;
            // 
            // zenvitiaPanel1
            // 
            zenvitiaPanel1.Controls.Add(otherTable);
            zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            zenvitiaPanel1.Location = new System.Drawing.Point(0, 166);
            zenvitiaPanel1.Name = "zenvitiaPanel1";
            zenvitiaPanel1.Size = new System.Drawing.Size(460, 90);
            zenvitiaPanel1.TabIndex = 15;
            // 
            // ECGeneralSettingsEditor
            // 
            Name = "ECGeneralSettingsEditor";
            Size = new System.Drawing.Size(548, 364);
            ButtonPanel.ResumeLayout(false);
            ClientPanel.ResumeLayout(false);
            ClientPanel.PerformLayout();
            messagePanel.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            MainPanel.ResumeLayout(false);
            TopPanel.ResumeLayout(false);
            primaryContactsGroup.ResumeLayout(false);
            primaryContactsGroup.PerformLayout();
            primaryContactsTable.ResumeLayout(false);
            otherTable.ResumeLayout(false);
            otherTable.PerformLayout();
            primaryContactPanel.ResumeLayout(false);
            contactPanel.ResumeLayout(false);
            contactPanel.PerformLayout();
            zenvitiaPanel1.ResumeLayout(false);
            zenvitiaPanel1.PerformLayout();
            ResumeLayout(false);
        }
        /// <summary>
        /// The delegate is copied to a local first, so a listener removed between the null check
        /// and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnBrowseForOurCompanyEntity(System.EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            System.EventHandler handler = BrowseForOurCompanyEntity;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        /// The same raise pattern as above, used for the vendor type combo.
        /// </summary>
        protected virtual void OnSelectedPrimaryVendorContactPlayerTypeChanged(System.EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            System.EventHandler handler = SelectedPrimaryVendorContactPlayerTypeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        protected virtual void OnSelectedPrimaryClientContactPlayerTypeChanged(System.EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            System.EventHandler handler = SelectedPrimaryClientContactPlayerTypeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        protected virtual void OnSelectedPrimaryLegalContactPlayerTypeChanged(System.EventArgs e)
        {
            Caldalix.Exceptions.ThrowIfNull(e, "e");
            System.EventHandler handler = SelectedPrimaryLegalContactPlayerTypeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        /// This handler passes EventArgs.Empty rather than forwarding the click arguments.
        /// </summary>
        private void ourCompanyEntityBrowseButton_Click(object sender, System.EventArgs e)
        {
            OnBrowseForOurCompanyEntity(System.EventArgs.Empty);
        }
        /// <summary>
        /// SelectedIndexChanged also fires when the list or a binding changes the selection in
        /// code, so listeners see those changes as well as user picks.
        /// </summary>
        private void primaryVendorContactCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnSelectedPrimaryVendorContactPlayerTypeChanged(e);
        }
        private void primaryClientContactCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnSelectedPrimaryClientContactPlayerTypeChanged(e);
        }
        private void primaryLegalContactCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnSelectedPrimaryLegalContactPlayerTypeChanged(e);
        }
        /// <summary>
        /// An object of another type throws an InvalidCastException, while null is stored as null.
        /// </summary>
        protected override void SetData(object data)
        {
            this.data = (ECGeneralSettings)data;
        }
        /// <summary>
        /// The contact combos can be used only while the box is checked.
        /// </summary>
        private void usePrimaryContactInfoCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            contactPanel.Enabled = usePrimaryContactInfoCheck.Checked;
        }
        /// <summary>
        /// CheckedChanged fires only on an actual change. If the box keeps its initial unchecked
        /// state, the handler above never runs and contactPanel stays enabled, so callers can use
        /// this method to bring the two back in step.
        /// </summary>
        public void SetPrimaryContactCheck()
        {
            contactPanel.Enabled = usePrimaryContactInfoCheck.Checked;
        }
    }
}
