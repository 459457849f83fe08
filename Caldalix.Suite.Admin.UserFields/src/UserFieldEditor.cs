/*
 * Edits one user-defined field profile in an admin screen. The host fills the Registered* lists.
 * SetData then stores the profile and decides which controls are enabled, and Bind fills the
 * combos and data-binds them to the profile, so SetData must run before Bind. Picking a module,
 * tab or type raises ModuleSelected, TabSelected or TypeSelected, and setting RegisteredTabs or
 * RegisteredTypes rebinds those combos. The chosen data type drives the lookup category and edit
 * mask combos. Leaving Lookup, String or Number saves the current value in a last* field, and
 * returning restores it. Edit mask changes write straight into the profile, and
 * InternalValidateData checks the profile before a save.
 */
using Caldalix.Suite.Data;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using NullableTypes;
using Caldalix.UI;
using System.Drawing;
namespace Caldalix.Suite.Admin.UserFields
{
    using Tab = Caldalix.Suite.Data.Tab;

    /// <summary>
    /// Overrides SetData, Bind and InternalValidateData of the admin editor base, and reuses the
    /// base's panels, buttons and message label.
    /// </summary>
    public class UserFieldEditor : AdminEditor
    {
        #region "Mask Constants"

        /* Default Mask Value */
        private const string SSN_Mask = @"[\d]{3}-[\d]{2}-[\d]{4}";
        /// <summary>
        /// Takes a one- or two-digit month and day and a four-digit year. Like every pattern here,
        /// a stored mask is recognised only by exact text, so changing a string stops profiles that
        /// hold the old text from showing its caption.
        /// </summary>
        private const string Dates_Mask = @"[\d]{1,2}\/[\d]{1,2}\/[\d]{4}";
        /// <summary>
        /// The first digit of the area code is limited to 2 through 9.
        /// </summary>
        private const string Phone_Mask = @"[2-9][\d]{2}-[\d]{3}-[\d]{4}";
        /// <summary>
        /// The hour alternatives cover 00 to 23 and the minutes 00 to 59, so 23:59 fits the pattern
        /// and 24:00 does not.
        /// </summary>
        private const string Time_Mask = @"([0-1][0-9]|[2][0-3]):([0-5][0-9])";
        /// <summary>
        /// The three alternatives cover a number with a nonzero leading digit, a lone 0, or a bare
        /// fraction such as .5. Each allows at most two digits after the point and an optional
        /// leading minus.
        /// </summary>
        private const string Decimal_Mask = @"[-]?([1-9]{1}[0-9]{0,}(\.[0-9]{0,2})?|0(\.[0-9]{0,2})?|\.[0-9]{1,2})";
        /// <summary>
        /// Same shape as Decimal_Mask, followed by exactly one percent sign.
        /// </summary>
        private const string Percentage_Mask = @"[-]?([1-9]{1}[0-9]{0,}(\.[0-9]{0,2})?|0(\.[0-9]{0,2})?|\.[0-9]{1,2})[\%]{1}";
        private const string Integer_Mask = @"[-]?\d*";
        private const string USCurrency_Mask = @"\$?([\d]{1,3},?([\d]{3},?)*[\d]{3}(\.[\d]{0,2})?|[\d]{1,3}(\.[\d]{0,2})?|\.[\d]{1,2}?)";
        /// <summary>
        /// Unlike the others this entry is a plain word, not a pattern, but it is stored and
        /// matched by its text like the rest.
        /// </summary>
        private const string Currency_Mask = @"currency";

        /* Default Mask Caption */
        private const string SSN_Mask_Caption = "SSN (XXX-XX-XXXX)";
        /// <summary>
        /// Captions are what the combo lists and what goes into the profile's EditMaskLabel.
        /// MaskCaptionsList.IndexOf matches them by exact text, so typed text equal to a caption
        /// counts as that mask.
        /// </summary>
        private const string Dates_Mask_Caption = "Dates (XX/XX/XXXX)";
        private const string Phone_Mask_Caption = "Phone Number (XXX-XXX-XXXX)";
        private const string Time_Mask_Caption = "Time (HH:MM)";
        private const string Decimal_Mask_Caption = "Decimal Number (XX.XX)";
        private const string Percentage_Mask_Caption = "Percentage (%)";
        private const string USCurrency_Mask_Caption = "U.S. Currency ($)";
        private const string Integer_Mask_Caption = "Integer";
        private const string Currency_Mask_Caption = "Currency";

        #endregion
        #region "Members"

        private IContainer components;
        /// <summary>
        /// Maps property names to bools. When it is null, InitEditorControls leaves the editor
        /// unlocked.
        /// </summary>
        private Hashtable controlStatus;
        /// <summary>
        /// The profile being edited. SetData sets it, Bind binds the controls to it, and the mask
        /// handlers and validation read and write it directly.
        /// </summary>
        private Caldalix.Suite.Data.UserFieldProfile uf;
        /// <summary>
        /// Strings for the data type combo. InitDataTypeComboBox walks this list, so it must be set
        /// before Bind.
        /// </summary>
        private IList registeredDataTypes;
        /// <summary>
        /// LookupCode objects for the type combo. The masking helpers change their CodeName in
        /// place.
        /// </summary>
        private IList registeredTypes;
        /// <summary>
        /// Module objects bound as the module combo's DataSource. Its first entry works as a
        /// placeholder.
        /// </summary>
        private IList registeredModules;
        /// <summary>
        /// Tab objects bound as the tab combo's DataSource.
        /// </summary>
        private IList registeredTabs;
        /// <summary>
        /// LookupCodeCategory objects bound as the category combo's DataSource. They are read only
        /// when Bind runs.
        /// </summary>
        private IList registeredLookupCategories;

        private ZenvitiaPanel BackPanel;
        private ZenvitiaPanel DescriptEdit;
        private ZenvitiaFieldLabel EditMaskLabel;
        private ZenvitiaFieldLabel DataTypeLabel;
        private ZenvitiaComboBox DataTypeCombo;
        private ZenvitiaFieldLabel LookupCatLabel;
        private ZenvitiaComboBox LookupCatCombo;
        private ZenvitiaFieldLabel DescriptionLabel;
        private ZenvitiaTextBox DescriptionText;
        private ZenvitiaFieldLabel RequiredLabel;
        private ZenvitiaCheckBox RequiredCheck;
        private ZenvitiaFieldLabel PositionLabel;
        private ZenvitiaTextBox PositionText;
        private Caldalix.UI.HorizRule horizRule1;
        private ZenvitiaPanel ModuleEdit;
        private ZenvitiaFieldLabel TypeEditLabel;
        private ZenvitiaComboBox TypeEditCombo;
        private ZenvitiaFieldLabel TabEditLabel;
        private ZenvitiaComboBox TabEditCombo;
        private ZenvitiaFieldLabel ModuleEditLabel;
        private ZenvitiaComboBox ModuleEditCombo;
        private ZenvitiaCheckBox CopyColumnCustomizationsCheckbox;
        private ZenvitiaComboBox EditMaskCombo;

        #endregion

        /// <summary>
        /// The checkbox starts unchecked and hidden. Its visibility is changed through
        /// CopyColCustCheckBoxVisible.
        /// </summary>
        public UserFieldEditor()
            : base()
        {
            InitializeComponent();
            CopyColumnCustomizationsCheckbox.Checked = false;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region "Properties"

        /// <summary>
        /// Passes through to the base editor's message label.
        /// </summary>
        public string MessageText
        {
            get { return this.messageLabel.Text; }
            set { this.messageLabel.Text = value; }
        }

        public bool MessageVisible
        {
            get { return this.messagePanel.Visible; }
            set { this.messagePanel.Visible = value; }
        }

        /// <summary>
        /// Unlike RegisteredTabs and RegisteredTypes, setting this does not rebind anything. The
        /// list is read only when Bind calls InitDataTypeComboBox.
        /// </summary>
        public IList RegisteredDataTypes
        {
            get { return registeredDataTypes; }
            set { registeredDataTypes = value; }
        }

        /// <summary>
        /// Setting this does not rebind the module combo, so it must be set before Bind.
        /// </summary>
        public IList RegisteredModules
        {
            get { return registeredModules; }
            set { registeredModules = value; }
        }

        /// <summary>
        /// Setting the tabs rebinds the tab combo and re-evaluates the module-dependent data types.
        /// </summary>
        public IList RegisteredTabs
        {
            get { return registeredTabs; }
            set
            {
                registeredTabs = value;
                // The tab combo is rebound first. RefreshDataTypeComboBox then reads whichever
                // module is selected at that moment, and with none selected it changes nothing.
                RefreshTabComboBox();
                RefreshDataTypeComboBox();
            }
        }

        private bool isMultiEdit;
        /// <summary>
        /// When true, InternalValidateData skips every single-edit check and accepts the data.
        /// </summary>
        public bool IsMultiEdit
        {
            get { return isMultiEdit; }
            set { isMultiEdit = value; }
        }

        public bool CopyColCustCheckBoxVisible
        {
            get { return CopyColumnCustomizationsCheckbox.Visible; }
            set { CopyColumnCustomizationsCheckbox.Visible = value; }
        }

        public IList RegisteredTypes
        {
            get { return registeredTypes; }
            // Rebinds the type combo straight away. Blank code names in the shared objects are
            // relabelled for the selected module.
            set { registeredTypes = value; RefreshTypeComboBox(); }
        }
        public IList RegisteredLookupCategories
        {
            get { return registeredLookupCategories; }
            set { registeredLookupCategories = value; }
        }
        /// <summary>
        /// InitEditorControls reads this table during SetData, so it must be set before SetData. A
        /// later change has no effect until SetData runs again.
        /// </summary>
        public Hashtable ControlStatus
        {
            get { return controlStatus; }
            set { controlStatus = value; }
        }

        /// <summary>
        /// Null when nothing is selected. A non-null item of another type makes the cast throw.
        /// </summary>
        public Module SelectedModule
        {
            get { return (Module)(this.ModuleEditCombo.SelectedItem); }
        }

        public Tab SelectedTab
        {
            get { return (Tab)(this.TabEditCombo.SelectedItem); }
            // Selection goes by Tab_id, not by reference, so a separate Tab object with the same
            // id still selects its entry.
            set
            {
                SelectTab(value);
            }
        }

        /// <summary>
        /// Only toggles the combo. TabEditCombo_SelectedIndexChanged and InitEditorControls may
        /// change it again later.
        /// </summary>
        public bool TypeBoxEnabled
        {
            get { return this.TypeEditCombo.Enabled; }
            set { this.TypeEditCombo.Enabled = value; }
        }

        /// <summary>
        /// Index of the "- Court -" header in the type combo, or -1 when there is none.
        /// </summary>
        public int CourtHeaderPosition
        {
            get
            {
                return GetPositionOfCourtHeaderInComboBox();
            }
        }

        /// <summary>
        /// Index of the "- Company -" header in the type combo, or -1 when there is none.
        /// </summary>
        public int CompanyHeaderPosition
        {
            get
            {
                return GetPositionOfCompanyHeaderInComboBox();
            }
        }

        /// <summary>
        /// Setting a different index raises SelectedIndexChanged, which in turn raises
        /// TypeSelected.
        /// </summary>
        public int SelectedTypeCodePosition
        {
            get { return TypeEditCombo.SelectedIndex; }
            set { TypeEditCombo.SelectedIndex = value; }
        }

        /// <summary>
        /// MaskArray and MaskCaptionsArray are parallel: the caption at an index names the mask at
        /// the same index. EditMaskCombo items are added in this order, so SelectedIndex indexes
        /// MaskList directly.
        /// </summary>
        private string[] MaskArray =
            new string[]
            {
                SSN_Mask, Dates_Mask, Phone_Mask,
                Time_Mask, Decimal_Mask, Percentage_Mask, 
                Integer_Mask, Currency_Mask
            };
        /// <summary>
        /// Holds whichever pattern list was loaded last, either the full list or the number list.
        /// EditMaskCombo's items and MaskCaptionsList are rebuilt with it, so all three share
        /// indexes.
        /// </summary>
        private ArrayList MaskList;
        private string[] MaskCaptionsArray =
            new string[]
            {
                SSN_Mask_Caption, Dates_Mask_Caption,
                Phone_Mask_Caption, Time_Mask_Caption, 
                Decimal_Mask_Caption, Percentage_Mask_Caption,
                Integer_Mask_Caption, Currency_Mask_Caption
            };
        private ArrayList MaskCaptionsList;

        /// <summary>
        /// Parallel to NumberMaskCaptionsArray in the same way. Its length of 3 is what
        /// UIRefreshEditMask and SelectEditMask test to tell the two lists apart.
        /// </summary>
        private string[] NumberMaskArray =
            new string[]{
                Decimal_Mask, Integer_Mask, Currency_Mask  
            };

        private string[] NumberMaskCaptionsArray =
            new string[]{
                Decimal_Mask_Caption, Integer_Mask_Caption, Currency_Mask_Caption
            };


        #endregion
        #region Event Delegates

        /// <summary>
        /// Each editor instance has its own key object, so handlers added to one editor are stored
        /// and raised only for that editor.
        /// </summary>
        protected object moduleSelected = new object();

        /// <summary>
        /// Handlers are kept in the control's Events list under this key object, not in a delegate
        /// field.
        /// </summary>
        public event EventHandler ModuleSelected
        {
            add { Events.AddHandler(moduleSelected, value); }
            remove { Events.RemoveHandler(moduleSelected, value); }
        }

        protected object tabSelected = new object();

        public event EventHandler TabSelected
        {
            add { Events.AddHandler(tabSelected, value); }
            remove { Events.RemoveHandler(tabSelected, value); }
        }

        protected object typeSelected = new object();

        public event EventHandler TypeSelected
        {
            add { Events.AddHandler(typeSelected, value); }
            remove { Events.RemoveHandler(typeSelected, value); }
        }

        /// <summary>
        /// Looks up the combined handler stored under the key and calls it with this editor as the
        /// sender. With no handlers, nothing runs.
        /// </summary>
        protected virtual void OnModuleSelected(EventArgs e)
        {
            if (Events[moduleSelected] != null)
                ((EventHandler)(Events[moduleSelected]))(this, e);
        }

        /// <summary>
        /// Same pattern as OnModuleSelected, using the tab key.
        /// </summary>
        protected virtual void OnTabSelected(EventArgs e)
        {
            if (Events[tabSelected] != null)
                ((EventHandler)(Events[tabSelected]))(this, e);
        }

        /// <summary>
        /// Same pattern, using the type key.
        /// </summary>
        protected virtual void OnTypeSelected(EventArgs e)
        {
            if (Events[typeSelected] != null)
                ((EventHandler)(Events[typeSelected]))(this, e);
        }

        #endregion
        #region Module Edit Box Eventes

        private void ModuleEditCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 does not enable the tab combo, so the first module entry acts as a
            // placeholder.
            TabEditCombo.Enabled = (SelectedModule != null && ModuleEditCombo.SelectedIndex > 0);
            // Raised on every index change, including changes made in code or by data binding, not
            // only when the user picks.
            OnModuleSelected(e);
        }

        private void TabEditCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type can be picked only once a tab is selected.
            TypeEditCombo.Enabled = !(this.SelectedTab == null);
            // Raised after the type combo's enabled state is updated, so handlers already see the
            // new state.
            OnTabSelected(e);
        }

        /// <summary>
        /// Top-level tabs, with no parent, are bold; sub-tabs are indented five spaces. This
        /// matches the tooltip set in InitEditorControls. The "[New Tab...]" entry is italic, which
        /// replaces the bold.
        /// </summary>
        private void TabEditCombo_CustomizeItem(object sender, Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            // Items are Tab objects because RefreshTabComboBox binds registeredTabs. A null entry
            // gets no styling.
            Tab item = (Tab)this.TabEditCombo.Items[e.Index];

            if (item != null)
            {
                if (item.ParentTab_id.IsNull == true)
                {
                    e.FontStyle = FontStyle.Bold;
                }
                else
                {
                    e.DisplayText = "     " + e.DisplayText;
                }

                if (item.Caption == "[New Tab...]")
                {
                    e.FontStyle = FontStyle.Italic;
                }
            }
        }

        /// <summary>
        /// Codes with a negative id are drawn bold to set them apart from selectable codes.
        /// </summary>
        private void TypeEditCombo_CustomizeItem(object sender, Caldalix.UI.ZenvitiaCustomizeItemEventArgs e)
        {
            // Items are LookupCode objects bound from registeredTypes. A null entry gets no
            // styling.
            LookupCode item = (LookupCode)this.TypeEditCombo.Items[e.Index];

            if (item != null)
            {
                if (item.LookupCode_ID < 0)
                {
                    e.FontStyle = FontStyle.Bold;
                }
            }
        }

        private void TypeEditCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnTypeSelected(e);
        }

        /// <summary>
        /// Runs for user picks and also when Bind sets DataType through binding. That second case
        /// is how the category and mask combos are enabled after InitEditorControls disables them.
        /// </summary>
        private void DataTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            UIRefreshLookupCat();
            UIRefreshEditMask();
        }
        #endregion
        #region Combo Box Init Method

        /// <summary>
        /// Items are appended to whatever the combo already holds, then sorted.
        /// </summary>
        protected void InitDataTypeComboBox()
        {
            // Each element must be a string, since the foreach casts to string and throws on
            // anything else.
            foreach (string s in registeredDataTypes)
            {
                this.DataTypeCombo.Items.Add(s);
            }
            this.DataTypeCombo.Sorted = true;
        }

        protected void InitModuleComboBox()
        {
            // DisplayMember and ValueMember name properties of the module objects. Setting them
            // before DataSource binds with these members from the start.
            this.ModuleEditCombo.ValueMember = "Module_id";
            this.ModuleEditCombo.DisplayMember = "Name";
            this.ModuleEditCombo.DataSource = registeredModules;
            // Keeping the source order keeps the first module at index 0, which
            // ModuleEditCombo_SelectedIndexChanged treats as the placeholder.
            this.ModuleEditCombo.Sorted = false;
        }

        protected void InitLookupCategoryComboBox()
        {
            // The category combo keeps the list's own order.
            this.LookupCatCombo.DataSource = registeredLookupCategories;
            this.LookupCatCombo.ValueMember = "LookupCodeCategory_ID";
            this.LookupCatCombo.DisplayMember = "CategoryName";
            this.LookupCatCombo.Sorted = false;
        }

        protected void InitEditMaskComboBox()
        {
            // The lists are recreated on every call, so MaskList always matches the items added
            // just after.
            MaskList = new ArrayList();
            MaskCaptionsList = new ArrayList();

            this.EditMaskCombo.Items.Clear();
            this.EditMaskCombo.Sorted = false;

            // MaskArray and MaskCaptionsArray both hold eight entries. The loop uses
            // MaskArray.Length for both arrays.
            for (int index = 0; index < MaskArray.Length; index++)
            {
                MaskList.Add(MaskArray[index]);
                this.EditMaskCombo.Items.Add(MaskCaptionsArray[index]);
                MaskCaptionsList.Add(MaskCaptionsArray[index]);
            }
        }

        /// <summary>
        /// Same as InitEditMaskComboBox but with the three number masks. Afterwards MaskList.Count
        /// is 3, which marks this state elsewhere.
        /// </summary>
        protected void InitNumberEditMaskComboBox()
        {
            MaskList = new ArrayList();
            MaskCaptionsList = new ArrayList();

            this.EditMaskCombo.Items.Clear();
            this.EditMaskCombo.Sorted = false;

            for (int index = 0; index < NumberMaskArray.Length; index++)
            {
                MaskList.Add(NumberMaskArray[index]);
                this.EditMaskCombo.Items.Add(NumberMaskCaptionsArray[index]);
                MaskCaptionsList.Add(NumberMaskCaptionsArray[index]);
            }
        }

        protected void RefreshTabComboBox()
        {
            // Clearing DataSource first makes the combo rebind to the new list. An empty list
            // leaves it with no items.
            this.TabEditCombo.DataSource = null;

            if (!DataList.IsEmpty(registeredTabs))
            {
                this.TabEditCombo.DataSource = registeredTabs;
                // The combo shows CaptionDescriptionDisplay, which TabEditCombo_CustomizeItem then
                // bolds or indents.
                this.TabEditCombo.ValueMember = "Tab_id";
                this.TabEditCombo.DisplayMember = "CaptionDescriptionDisplay";
            }
        }

        /// <summary>
        /// Modules with an id below 50 offer "Select - Matter"; others do not. Removing first keeps
        /// a single copy, and removing an absent item does nothing. The combo is sorted, so the
        /// added item lands in sorted position.
        /// </summary>
        protected void RefreshDataTypeComboBox()
        {
            // With no module selected, or one whose id is null, the data type list is left as it
            // is. For example, Module_id 12 keeps one "Select - Matter" entry, while 50 or above
            // drops it.
            if (SelectedModule != null && SelectedModule.Module_id.IsNull == false)
            {
                if (SelectedModule.Module_id.Value < 50)
                {
                    this.DataTypeCombo.Items.Remove("Select - Matter");
                    this.DataTypeCombo.Items.Add("Select - Matter");
                }
                else
                {
                    this.DataTypeCombo.Items.Remove("Select - Matter");
                }
            }
        }

        protected void RefreshTypeComboBox()
        {
            this.TypeEditCombo.DataSource = null;

            if (!DataList.IsEmpty(registeredTypes))
            {
                // This changes the shared LookupCode objects in registeredTypes, not copies. Blank
                // names get the module's "all types" label before binding, so that row shows text.
                MaskEmptyTypesForTypeComboBox();
                this.TypeEditCombo.DataSource = registeredTypes;
                this.TypeEditCombo.ValueMember = "LookupCode_ID";
                this.TypeEditCombo.DisplayMember = "CodeName";
            }
        }

        private void MaskEmptyTypesForTypeComboBox()
        {
            // Only names equal to "" are replaced. For an Entity module a blank code becomes
            // "<<All Entity Types>>". A name that already holds a label is not empty and is left
            // alone.
            foreach (LookupCode code in registeredTypes)
            {
                if (code.CodeName == "")
                {
                    code.CodeName = GetTypeMaskLabel();
                }
            }
        }

        /// <summary>
        /// Reverses MaskEmptyTypesForTypeComboBox, turning the label back into a null code name.
        /// </summary>
        private void UnmaskEmptyTypesForTypeComboBox()
        {
            // Compares against the label for the module selected now. It only reverses the masking
            // if the same module is still selected as when the names were masked.
            foreach (LookupCode code in registeredTypes)
            {
                if (code.CodeName == GetTypeMaskLabel())
                {
                    code.CodeName = NullableTypes.NullableString.Null;
                }
            }
        }

        /// <summary>
        /// Requires a selected module; it is dereferenced without a check. Modules other than
        /// Entity/Matter get "", so their blank codes stay blank.
        /// </summary>
        private string GetTypeMaskLabel()
        {
            Module module = (Module)ModuleEditCombo.SelectedItem;
            if (module.Caption.Equals((NullableTypes.NullableString)"Entities")
                || module.Caption.Equals((NullableTypes.NullableString)"Entity"))
            {
                return "<<All Entity Types>>";
            }

            if (module.Caption.Equals((NullableTypes.NullableString)"Matters")
                || module.Caption.Equals((NullableTypes.NullableString)"Matter"))
            {
                return "<<All Matter Types>>";
            }

            // For other modules the label is "". Masking then writes "" over "", so blank codes
            // keep their blank text.
            return "";
        }
        #endregion

        #region Combo Box Edit Method

        /// <summary>
        /// Focus moves into the combo and back out so the cleared selection goes through the
        /// control's validation. The bound SelectedItem then writes it to the profile.
        /// </summary>
        private void ClearLookupCatComboSelection()
        {
            this.LookupCatCombo.Focus();
            this.LookupCatCombo.SelectedValue = NullableTypes.NullableInt32.Null;
            this.LookupCatLabel.Focus();
        }


        /// <summary>
        /// Each field keeps the last value for its group of data types for the editor's whole life.
        /// All three start empty.
        /// </summary>
        private NullableString lastEditMask = "";
        private NullableString lastNumberEditMask = "";
        /// <summary>
        /// Holds the category's name, not its id, and UIRefreshLookupCat finds it again with
        /// FindString.
        /// </summary>
        private NullableString lastLookupCat = "";
        private void UIRefreshLookupCat()
        {
            // FindString gives the index of the first item starting with the text,
            // case-insensitively. So this tests whether the selected entry is that first match.
            if (this.DataTypeCombo.SelectedIndex == this.DataTypeCombo.FindString("Lookup") ||
                this.DataTypeCombo.SelectedIndex == this.DataTypeCombo.FindString("Multi-Select"))
            {
                this.LookupCatCombo.Enabled = true;
                this.LookupCatLabel.Enabled = true;

                // FindString returns -1 when no item starts with the saved name, and setting
                // SelectedIndex to -1 clears the selection.
                this.LookupCatCombo.SelectedIndex = this.LookupCatCombo.FindString(lastLookupCat.ToString());
            }
            else
            {
                // Remember the category name before clearing, so choosing Lookup or Multi-Select
                // again reselects it.
                if (this.LookupCatCombo.SelectedItem != null)
                {
                    LookupCodeCategory cat = (LookupCodeCategory)this.LookupCatCombo.SelectedItem;
                    lastLookupCat = cat.CategoryName.Value;
                }
                ClearLookupCatComboSelection();

                this.LookupCatCombo.Enabled = false;
                this.LookupCatLabel.Enabled = false;
            }
        }

        private void UIRefreshEditMask()
        {
            if (this.DataTypeCombo.SelectedIndex == this.DataTypeCombo.FindString("String"))
            {
                // Reloads all eight masks each time String is chosen, which clears the items
                // before the saved mask is restored.
                InitEditMaskComboBox();
                this.EditMaskLabel.Enabled = true;
                this.EditMaskCombo.Enabled = true;

                // Restore the mask saved when String was last left. If it is a known pattern, show
                // its caption instead of the raw pattern, e.g. [\d]{3}-[\d]{2}-[\d]{4} shows as
                // "SSN (XXX-XX-XXXX)".
                this.EditMaskCombo.Text = lastEditMask.ToString();

                // The Text assignment above raises TextChanged. A raw pattern is not a caption, so
                // the profile briefly gets it as both mask and label. Setting the caption
                // afterwards matches a caption, so the profile is left as it was.
                int index = MaskList.IndexOf(lastEditMask.ToString());
                if (index > -1)
                {
                    this.EditMaskCombo.Text = MaskCaptionsList[index].ToString();
                }
            }
            else if (this.DataTypeCombo.SelectedIndex == this.DataTypeCombo.FindString("Number"))
            {
                // Replaces MaskList with the three number masks, so MaskList.Count becomes 3.
                InitNumberEditMaskComboBox();
                this.EditMaskLabel.Enabled = true;
                this.EditMaskCombo.Enabled = true;

                // Number keeps its own saved mask, separate from String's, so switching between
                // the two does not carry a mask across.
                this.EditMaskCombo.Text = lastNumberEditMask.ToString();

                int index = MaskList.IndexOf(lastNumberEditMask.ToString());
                if (index > -1)
                {
                    this.EditMaskCombo.Text = MaskCaptionsList[index].ToString();
                }
            }
            else
            {

                // Leaving String or Number: save what the mask combo shows so it can be restored
                // later. Only the number list has exactly three entries (the full list has eight),
                // so a count of 3 means the number masks were loaded. A known caption is saved as
                // its pattern. For example, "Integer" is saved as [-]?\d* and typed text is saved
                // as it stands.
                if (MaskList.Count == 3)
                {
                    lastNumberEditMask = this.EditMaskCombo.Text;

                    int index = MaskCaptionsList.IndexOf(this.EditMaskCombo.Text);
                    if (index > -1)
                    {
                        lastNumberEditMask = MaskList[index].ToString();
                    }
                }
                else
                {
                    lastEditMask = this.EditMaskCombo.Text;

                    int index = MaskCaptionsList.IndexOf(this.EditMaskCombo.Text);
                    if (index > -1)
                    {
                        lastEditMask = MaskList[index].ToString();
                    }
                }

                // Clearing the text raises TextChanged. Since "" is not a caption, this writes an
                // empty mask and label into the profile.
                this.EditMaskCombo.Text = "";
                this.EditMaskCombo.Enabled = false;
                this.EditMaskLabel.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// base.SetData runs first; data must be a UserFieldProfile.
        /// </summary>
        protected override void SetData(object data)
        {
            base.SetData(data);
            // Any other type throws InvalidCastException here. A null passes the cast and leaves
            // uf null.
            uf = (UserFieldProfile)data;
            // InitEditorControls reads controlStatus, so ControlStatus has to be set before
            // SetData is called.
            InitEditorControls();
        }

        /// <summary>
        /// A null controlStatus means all of module, tab and type can be chosen. Otherwise they are
        /// locked and each listed property is enabled from controlStatus. That table must hold a
        /// bool for every name in the list; a missing or non-bool entry throws on the cast.
        /// </summary>
        private void InitEditorControls()
        {
            if (controlStatus == null)
            {
                this.ModuleEdit.Visible = true;
                this.ModuleEditCombo.Enabled = true;
                this.TabEditCombo.Enabled = true;
                this.TypeEditCombo.Enabled = true;
            }
            else
            {
                this.ModuleEdit.Visible = true;
                this.ModuleEditCombo.Enabled = false;
                this.TabEditCombo.Enabled = false;
                this.TypeEditCombo.Enabled = false;
                // The tooltip is created only in the locked branch, once per call.
                System.Windows.Forms.ToolTip infoTip = new System.Windows.Forms.ToolTip();
                infoTip.SetToolTip(this.TabEditCombo, "Tabs are bold font and sub-tabs are regular font.");

                // Names in the list that match no case below are ignored.
                foreach (string propertyName in SuiteUtil.GetUserFieldProfileUIPropertiesList())
                {
                    switch (propertyName)
                    {
                        case "Description":
                            {
                                this.DescriptionText.Enabled = (bool)controlStatus[propertyName];
                                this.DescriptionLabel.Enabled = (bool)controlStatus[propertyName];
                                break;
                            }
                        case "FieldPosition":
                            {
                                this.PositionText.Enabled = (bool)controlStatus[propertyName];
                                this.PositionLabel.Enabled = (bool)controlStatus[propertyName];
                                break;
                            }
                        case "UserEditMask":
                            {
                                this.EditMaskCombo.Enabled = (bool)controlStatus[propertyName];
                                this.EditMaskLabel.Enabled = (bool)controlStatus[propertyName];
                                break;
                            }
                        case "Required":
                            {
                                this.RequiredCheck.Enabled = (bool)controlStatus[propertyName];
                                this.RequiredLabel.Enabled = (bool)controlStatus[propertyName];
                                break;
                            }
                        case "LookupCodeCategoryName":
                            {
                                this.LookupCatCombo.Enabled = (bool)controlStatus[propertyName];
                                this.LookupCatLabel.Enabled = (bool)controlStatus[propertyName];
                                break;
                            }
                    }
                }

                // When controlStatus is set, the data type stays locked whatever the table says.
                this.DataTypeCombo.Enabled = false;
                this.DataTypeLabel.Enabled = false;
            }

            // Lookup category and edit mask start disabled. DataTypeCombo_SelectedIndexChanged
            // enables them again to match the chosen data type.
            this.LookupCatCombo.Enabled = false;
            this.LookupCatLabel.Enabled = false;
            this.EditMaskLabel.Enabled = false;
            this.EditMaskCombo.Enabled = false;
        }

        protected override void Bind()
        {
            InitDataTypeComboBox();
            InitModuleComboBox();
            InitLookupCategoryComboBox();
            // The full mask list is loaded first. Binding DataType below may replace it with the
            // number list through DataTypeCombo_SelectedIndexChanged.
            InitEditMaskComboBox();

            // The combos are filled above before these bindings are added, so each bound value has
            // items to match against.
            this.ModuleEditCombo.DataBindings.Add("SelectedItem", uf, "RelatedModule");
            this.TabEditCombo.DataBindings.Add("SelectedItem", uf, "RelatedTab");
            // Select the bound tab by matching Tab_id rather than the object itself. uf.RelatedTab
            // must not be null here.
            SelectTab();
            this.TypeEditCombo.DataBindings.Add("SafeTextBind", uf, "Type_Cd");
            this.DescriptionText.DataBindings.Add("SafeStringBind", uf, "Description");
            this.DataTypeCombo.DataBindings.Add("SafeTextBind", uf, "DataType");
            this.PositionText.DataBindings.Add("SafeInt32Bind", uf, "FieldPosition");
            this.RequiredCheck.DataBindings.Add("SafeStringBind", uf, "Required");

            // uf.RelatedLookupCodeCategory must not be null, because SelectLookupCat reads its
            // CategoryName.
            this.LookupCatCombo.DataBindings.Add("SelectedItem", uf, "RelatedLookupCodeCategory");
            // Also records lastLookupCat, so switching the data type away from and back to Lookup
            // restores this category.
            SelectLookupCat();

            this.TabEditCombo.SelectedIndexChanged += TabEditCombo_SelectedIndexChanged;

            // InitEditorControls disabled this combo, so it is enabled here only if binding
            // DataType selected String or Number and fired DataTypeCombo_SelectedIndexChanged.
            // Only then is MaskList the list matching the data type.
            if (this.EditMaskCombo.Enabled == true)
            {
                SelectEditMask();
            }
        }

        /// <summary>
        /// Matching on Tab_id finds the entry even when RelatedTab is a separate object with the
        /// same id. The first match wins, and no match leaves the selection unchanged.
        /// </summary>
        private void SelectTab()
        {
            Tab currentItem = null;
            for(int i=0; i<this.TabEditCombo.Items.Count; i++)
            {
                currentItem = (Tab)this.TabEditCombo.Items[i];
                if (currentItem.Tab_id.Equals(uf.RelatedTab.Tab_id))
                {
                    this.TabEditCombo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Leaves the selection unchanged when no tab has the same Tab_id; selectTab must not be
        /// null.
        /// </summary>
        private void SelectTab(Tab selectTab)
        {
            // Same search as SelectTab() above, but against the given tab instead of the
            // profile's.
            Tab currentItem = null;
            for (int i = 0; i < this.TabEditCombo.Items.Count; i++)
            {
                currentItem = (Tab)this.TabEditCombo.Items[i];
                if (currentItem.Tab_id.Equals(selectTab.Tab_id))
                {
                    this.TabEditCombo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Matches on CategoryName rather than id. The first match wins, and no match leaves both
        /// the selection and lastLookupCat unchanged.
        /// </summary>
        private void SelectLookupCat()
        {
            LookupCodeCategory currentItem = null;
            for (int i = 0; i < this.LookupCatCombo.Items.Count; i++)
            {
                currentItem = (LookupCodeCategory)this.LookupCatCombo.Items[i];
                if (currentItem.CategoryName.Equals(uf.RelatedLookupCodeCategory.CategoryName))
                {
                    this.LookupCatCombo.SelectedIndex = i;
                    lastLookupCat = currentItem.CategoryName;
                    return;
                }
            }
        }

        /// <summary>
        /// MaskList is the list for the bound data type here, because Bind calls this only when
        /// that type enabled the mask combo.
        /// </summary>
        private void SelectEditMask()
        {
            if (uf.UserEditMask.ToString() != null)
            {
                int index = MaskList.IndexOf(uf.UserEditMask.ToString());
                if (index > -1)
                {
                    // Selecting the index shows the caption. TextChanged recognises the caption
                    // and so leaves the profile's mask untouched.
                    this.EditMaskCombo.SelectedIndex = index;
                }
                else
                {
                    // Custom text goes through TextChanged, which writes it back as both mask and
                    // label.
                    this.EditMaskCombo.Text = uf.UserEditMask.ToString();
                }

                // A count of 3 means the number masks are loaded, so the stored mask is what
                // Number restores; otherwise String restores it.
                if (MaskList.Count == 3)
                {
                    lastNumberEditMask = uf.UserEditMask;
                }
                else
                {
                    lastEditMask = uf.UserEditMask;
                }
            }
        }

        /// <summary>
        /// Returns -1 when no "- Court -" entry exists, since the loop then ends with intPos equal
        /// to Count.
        /// </summary>
        private int GetPositionOfCourtHeaderInComboBox()
        {
            // Every item must be a LookupCode. For example, with items [A, "- Court -", B] the
            // loop breaks at 1 and the method returns 1.
            int intPos = 0;
            LookupCode code = null;
            for (intPos = 0; intPos < this.TypeEditCombo.Items.Count; intPos++)
            {
                code = (LookupCode)this.TypeEditCombo.Items[intPos];
                if (code.CodeName == "- Court -")
                    break;
            }
            if (intPos < this.TypeEditCombo.Items.Count) return intPos;
            return (-1);
        }

        /// <summary>
        /// Returns -1 when no "- Company -" entry exists, as above.
        /// </summary>
        private int GetPositionOfCompanyHeaderInComboBox()
        {
            // Same scan as the court header search, for "- Company -".
            int intPos = 0;
            LookupCode code = null;
            for (intPos = 0; intPos < this.TypeEditCombo.Items.Count; intPos++)
            {
                code = (LookupCode)this.TypeEditCombo.Items[intPos];
                if (code.CodeName == "- Company -")
                    break;
            }
            if (intPos < this.TypeEditCombo.Items.Count) return intPos;
            return (-1);
        }
        protected override bool InternalValidateData()
        {
            // The flag picks the rule set; multi-edit skips every check below.
            if (isMultiEdit == true)
            {
                return ValidateForMultiEdit();
            }
            else
            {
                return ValidateForSingleEdit();
            }
        }

        /// <summary>
        /// Checks run in this order and stop at the first failure, so only one warning shows per
        /// attempt.
        /// </summary>
        private bool ValidateForSingleEdit()
        {
            // Each failure shows a warning dialog and returns false, which InternalValidateData
            // passes on to the base editor.
            if (uf.Module_ID.IsNull == true)
            {
                ZenvitiaMessageBox.ShowDialog("Please select a module", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }

            if (uf.Tab_ID.IsNull == true)
            {
                ZenvitiaMessageBox.ShowDialog("Please select a lookup", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }

            // "- Company -" and "- Court -" are section headers in the type list. They count as no
            // type but get their own message.
            if (uf.Type_Cd.IsNull == true || uf.Type_Cd.Value == "- Company -" || uf.Type_Cd.Value == "- Court -")
            {
                if (!uf.Type_Cd.IsNull && (uf.Type_Cd.Value == "- Company -" || uf.Type_Cd.Value == "- Court -"))
                {
                    ZenvitiaMessageBox.ShowDialog("Please select a valid type code.  You currently have selected a section title."
                    , "Warning", MessageBoxButtons.OKCancel);
                }
                else
                {
                    ZenvitiaMessageBox.ShowDialog("Please select a type code", "Warning", MessageBoxButtons.OKCancel);
                }
                return false;
            }

            if (uf.Description.IsNull == true || uf.Description.IsEmpty)
            {
                ZenvitiaMessageBox.ShowDialog("Please input a description", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }

            if (uf.DataType.IsNull == true || uf.DataType.IsEmpty)
            {
                ZenvitiaMessageBox.ShowDialog("Please input a data type", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }

            // For Lookup and Multi-Select, -1 means no category. Any other type must not carry a
            // positive category; 0 or null passes.
            if (uf.DataType == "Lookup" || uf.DataType == "Multi-Select")
            {
                // A null category, or the value -1, both count as no category for these two types.
                if (uf.LookupCategory.IsNull || uf.LookupCategory.Value == -1)
                {
                    ZenvitiaMessageBox.ShowDialog("Please input a lookup category", "Warning", MessageBoxButtons.OKCancel);
                    return false;
                }
            }
            else
            {
                if (!uf.LookupCategory.IsNull && uf.LookupCategory.Value > 0)
                {
                    ZenvitiaMessageBox.ShowDialog("Lookup category is only needed for data types of 'Lookup' and 'Multi-Select'"
                    , "Warning", MessageBoxButtons.OKCancel);
                    return false;
                }
            }

            // uf.RelatedTab must not be null here. The caption is compared exactly, so the italic
            // "[New Tab...]" entry can be picked but not saved.
            if (uf.RelatedTab.Caption == "[New Tab...]")
            {
                ZenvitiaMessageBox.ShowDialog("Tab caption cannot be [New Tab...]", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every multi-edit is accepted as valid without checks.
        /// </summary>
        private bool ValidateForMultiEdit()
        {
            return true;
        }

        /// <summary>
        /// Each template is built once, on first use of this class.
        /// </summary>
        private static class DataTemplates
        {
            public static readonly Caldalix.Suite.Data.DataTemplate AutoMatterNumber;
            public static readonly Caldalix.Suite.Data.DataTemplate Company;
            public static readonly Caldalix.Suite.Data.DataTemplate LogicalGroup;
            public static readonly Caldalix.Suite.Data.DataTemplate LookupCode;
            public static readonly Caldalix.Suite.Data.DataTemplate LookupCodeCategory;
            public static readonly Caldalix.Suite.Data.DataTemplate Person;

            static DataTemplates()
            {
                AutoMatterNumber = Caldalix.Suite.Admin.AdminTemplates.GetAutoMatterNumberTemplate();
                Company = Caldalix.Suite.Admin.AdminTemplates.GetCompanyTemplate();
                LogicalGroup = Caldalix.Suite.Admin.AdminTemplates.GetLogicalGroupTemplate();
                LookupCode = Caldalix.Suite.Admin.AdminTemplates.GetLookupCodeTemplate();
                LookupCodeCategory = Caldalix.Suite.Admin.AdminTemplates.GetLookupCodeCategoryTemplate();
                Person = Caldalix.Suite.Admin.AdminTemplates.GetPersonTemplate();
            }
        }

        /// <summary>
        /// Builds the child controls, lays them out inside the base editor's panels and wires the
        /// event handlers. The edit mask combo uses the DropDown style, so a mask can be typed as
        /// well as picked.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackPanel = new ZenvitiaPanel();
            this.CopyColumnCustomizationsCheckbox = new ZenvitiaCheckBox();
            this.DescriptEdit = new ZenvitiaPanel();
            this.EditMaskCombo = new ZenvitiaComboBox();
            this.EditMaskLabel = new ZenvitiaFieldLabel();
            this.DataTypeLabel = new ZenvitiaFieldLabel();
            this.DataTypeCombo = new ZenvitiaComboBox();
            this.LookupCatLabel = new ZenvitiaFieldLabel();
            this.LookupCatCombo = new ZenvitiaComboBox();
            this.DescriptionLabel = new ZenvitiaFieldLabel();
            this.DescriptionText = new ZenvitiaTextBox();
            this.RequiredLabel = new ZenvitiaFieldLabel();
            this.RequiredCheck = new ZenvitiaCheckBox();
            this.PositionLabel = new ZenvitiaFieldLabel();
            this.PositionText = new ZenvitiaTextBox();
            this.horizRule1 = new Caldalix.UI.HorizRule();
            this.ModuleEdit = new ZenvitiaPanel();
            this.TypeEditLabel = new ZenvitiaFieldLabel();
            this.TypeEditCombo = new ZenvitiaComboBox();
            this.TabEditLabel = new ZenvitiaFieldLabel();
            this.TabEditCombo = new ZenvitiaComboBox();
            this.ModuleEditLabel = new ZenvitiaFieldLabel();
            this.ModuleEditCombo = new ZenvitiaComboBox();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.BackPanel.SuspendLayout();
            this.DescriptEdit.SuspendLayout();
            this.ModuleEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(456, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 357);
            // 
            // SaveButton
            // 
            this.SaveButton.TabIndex = 10;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.BackPanel);
            this.ClientPanel.Size = new System.Drawing.Size(456, 325);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(456, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(456, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(544, 361);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(544, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(544, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(544, 425);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(544, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(536, 16);
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.CopyColumnCustomizationsCheckbox);
            this.BackPanel.Controls.Add(this.DescriptEdit);
            this.BackPanel.Controls.Add(this.horizRule1);
            this.BackPanel.Controls.Add(this.ModuleEdit);
            this.BackPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackPanel.Location = new System.Drawing.Point(0, 0);
            this.BackPanel.Name = "BackPanel";
            this.BackPanel.Size = new System.Drawing.Size(456, 325);
            this.BackPanel.TabIndex = 0;
            // 
            // CopyColumnCustomizationsCheckbox
            // 
            this.CopyColumnCustomizationsCheckbox.AutoSize = true;
            this.CopyColumnCustomizationsCheckbox.Location = new System.Drawing.Point(179, 298);
            this.CopyColumnCustomizationsCheckbox.Name = "CopyColumnCustomizationsCheckbox";
            this.CopyColumnCustomizationsCheckbox.Size = new System.Drawing.Size(161, 17);
            this.CopyColumnCustomizationsCheckbox.TabIndex = 97;
            this.CopyColumnCustomizationsCheckbox.Text = "Copy Column Customizations";
            this.CopyColumnCustomizationsCheckbox.UseVisualStyleBackColor = true;
            this.CopyColumnCustomizationsCheckbox.Visible = false;
            // 
            // DescriptEdit
            // 
            this.DescriptEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptEdit.Controls.Add(this.EditMaskCombo);
            this.DescriptEdit.Controls.Add(this.EditMaskLabel);
            this.DescriptEdit.Controls.Add(this.DataTypeLabel);
            this.DescriptEdit.Controls.Add(this.DataTypeCombo);
            this.DescriptEdit.Controls.Add(this.LookupCatLabel);
            this.DescriptEdit.Controls.Add(this.LookupCatCombo);
            this.DescriptEdit.Controls.Add(this.DescriptionLabel);
            this.DescriptEdit.Controls.Add(this.DescriptionText);
            this.DescriptEdit.Controls.Add(this.RequiredLabel);
            this.DescriptEdit.Controls.Add(this.RequiredCheck);
            this.DescriptEdit.Controls.Add(this.PositionLabel);
            this.DescriptEdit.Controls.Add(this.PositionText);
            this.DescriptEdit.Location = new System.Drawing.Point(56, 140);
            this.DescriptEdit.Name = "DescriptEdit";
            this.DescriptEdit.Size = new System.Drawing.Size(385, 143);
            this.DescriptEdit.TabIndex = 96;
            // 
            // EditMaskCombo
            // 
            this.EditMaskCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EditMaskCombo.DropDownStyle = ComboBoxStyle.DropDown;
            this.EditMaskCombo.DropDownWidth = 285;
            this.EditMaskCombo.Location = new System.Drawing.Point(100, 96);
            this.EditMaskCombo.Name = "EditMaskCombo";
            this.EditMaskCombo.Size = new System.Drawing.Size(280, 21);
            this.EditMaskCombo.TabIndex = 22;
            this.EditMaskCombo.TextChanged += new System.EventHandler(this.EditMaskCombo_TextChanged);
            this.EditMaskCombo.DropDownClosed += new System.EventHandler(this.EditMaskCombo_DropDownClosed);
            // 
            // EditMaskLabel
            // 
            this.EditMaskLabel.AssociatedControl = this.EditMaskCombo;
            this.EditMaskLabel.Location = new System.Drawing.Point(-44, 96);
            this.EditMaskLabel.Name = "EditMaskLabel";
            this.EditMaskLabel.Size = new System.Drawing.Size(136, 16);
            this.EditMaskLabel.TabIndex = 22;
            this.EditMaskLabel.Text = "Edit Mask:";
            // 
            // DataTypeLabel
            // 
            this.DataTypeLabel.AssociatedControl = this.DataTypeCombo;
            this.DataTypeLabel.Location = new System.Drawing.Point(-44, 32);
            this.DataTypeLabel.Name = "DataTypeLabel";
            this.DataTypeLabel.Size = new System.Drawing.Size(136, 16);
            this.DataTypeLabel.TabIndex = 13;
            this.DataTypeLabel.Text = "Data Type:";
            // 
            // DataTypeCombo
            // 
            this.DataTypeCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataTypeCombo.Location = new System.Drawing.Point(100, 32);
            this.DataTypeCombo.Name = "DataTypeCombo";
            this.DataTypeCombo.Size = new System.Drawing.Size(280, 21);
            this.DataTypeCombo.TabIndex = 12;
            this.DataTypeCombo.SelectedIndexChanged += new System.EventHandler(this.DataTypeCombo_SelectedIndexChanged);
            // 
            // LookupCatLabel
            // 
            this.LookupCatLabel.AssociatedControl = this.LookupCatCombo;
            this.LookupCatLabel.Location = new System.Drawing.Point(-44, 57);
            this.LookupCatLabel.Name = "LookupCatLabel";
            this.LookupCatLabel.Size = new System.Drawing.Size(136, 16);
            this.LookupCatLabel.TabIndex = 17;
            this.LookupCatLabel.Text = "Lookup Category:";
            // 
            // LookupCatCombo
            // 
            this.LookupCatCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LookupCatCombo.Location = new System.Drawing.Point(100, 57);
            this.LookupCatCombo.Name = "LookupCatCombo";
            this.LookupCatCombo.Size = new System.Drawing.Size(280, 21);
            this.LookupCatCombo.TabIndex = 17;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AssociatedControl = this.DescriptionText;
            this.DescriptionLabel.Location = new System.Drawing.Point(-45, 5);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(136, 16);
            this.DescriptionLabel.TabIndex = 11;
            this.DescriptionLabel.Text = "Description:";
            // 
            // DescriptionText
            // 
            this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionText.Location = new System.Drawing.Point(99, 5);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(280, 20);
            this.DescriptionText.TabIndex = 10;
            // 
            // RequiredLabel
            // 
            this.RequiredLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RequiredLabel.AssociatedControl = this.RequiredCheck;
            this.RequiredLabel.Location = new System.Drawing.Point(196, 120);
            this.RequiredLabel.Name = "RequiredLabel";
            this.RequiredLabel.Size = new System.Drawing.Size(136, 16);
            this.RequiredLabel.TabIndex = 21;
            this.RequiredLabel.Text = "Required:";
            // 
            // RequiredCheck
            // 
            this.RequiredCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RequiredCheck.Location = new System.Drawing.Point(340, 120);
            this.RequiredCheck.Name = "RequiredCheck";
            this.RequiredCheck.Size = new System.Drawing.Size(14, 14);
            this.RequiredCheck.TabIndex = 21;
            // 
            // PositionLabel
            // 
            this.PositionLabel.AssociatedControl = this.PositionText;
            this.PositionLabel.Location = new System.Drawing.Point(-44, 120);
            this.PositionLabel.Name = "PositionLabel";
            this.PositionLabel.Size = new System.Drawing.Size(136, 16);
            this.PositionLabel.TabIndex = 19;
            this.PositionLabel.Text = "Position:";
            // 
            // PositionText
            // 
            this.PositionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PositionText.Location = new System.Drawing.Point(100, 120);
            this.PositionText.Name = "PositionText";
            this.PositionText.Size = new System.Drawing.Size(37, 20);
            this.PositionText.TabIndex = 19;
            // 
            // horizRule1
            // 
            this.horizRule1.Location = new System.Drawing.Point(12, 124);
            this.horizRule1.Name = "horizRule1";
            this.horizRule1.Size = new System.Drawing.Size(378, 2);
            // 
            // ModuleEdit
            // 
            this.ModuleEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ModuleEdit.Controls.Add(this.TypeEditLabel);
            this.ModuleEdit.Controls.Add(this.TypeEditCombo);
            this.ModuleEdit.Controls.Add(this.TabEditLabel);
            this.ModuleEdit.Controls.Add(this.TabEditCombo);
            this.ModuleEdit.Controls.Add(this.ModuleEditLabel);
            this.ModuleEdit.Controls.Add(this.ModuleEditCombo);
            this.ModuleEdit.Location = new System.Drawing.Point(92, 20);
            this.ModuleEdit.Name = "ModuleEdit";
            this.ModuleEdit.Size = new System.Drawing.Size(352, 95);
            this.ModuleEdit.TabIndex = 94;
            // 
            // TypeEditLabel
            // 
            this.TypeEditLabel.AssociatedControl = this.TypeEditCombo;
            this.TypeEditLabel.Location = new System.Drawing.Point(5, 68);
            this.TypeEditLabel.Name = "TypeEditLabel";
            this.TypeEditLabel.Size = new System.Drawing.Size(49, 21);
            this.TypeEditLabel.TabIndex = 3;
            this.TypeEditLabel.Text = "Type:";
            // 
            // TypeEditCombo
            // 
            this.TypeEditCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TypeEditCombo.Enabled = false;
            this.TypeEditCombo.Location = new System.Drawing.Point(62, 68);
            this.TypeEditCombo.Name = "TypeEditCombo";
            this.TypeEditCombo.Size = new System.Drawing.Size(280, 21);
            this.TypeEditCombo.TabIndex = 3;
            this.TypeEditCombo.SelectedIndexChanged += new System.EventHandler(this.TypeEditCombo_SelectedIndexChanged);
            this.TypeEditCombo.CustomizeItem += new System.EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.TypeEditCombo_CustomizeItem);
            // 
            // TabEditLabel
            // 
            this.TabEditLabel.AssociatedControl = this.TabEditCombo;
            this.TabEditLabel.Location = new System.Drawing.Point(19, 32);
            this.TabEditLabel.Name = "TabEditLabel";
            this.TabEditLabel.Size = new System.Drawing.Size(35, 21);
            this.TabEditLabel.TabIndex = 1;
            this.TabEditLabel.Text = "Tab:";
            // 
            // TabEditCombo
            // 
            this.TabEditCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabEditCombo.Enabled = false;
            this.TabEditCombo.Location = new System.Drawing.Point(62, 32);
            this.TabEditCombo.Name = "TabEditCombo";
            this.TabEditCombo.Size = new System.Drawing.Size(280, 21);
            this.TabEditCombo.TabIndex = 1;
            this.TabEditCombo.SelectedIndexChanged += new System.EventHandler(this.TabEditCombo_SelectedIndexChanged);
            this.TabEditCombo.CustomizeItem += new System.EventHandler<Caldalix.UI.ZenvitiaCustomizeItemEventArgs>(this.TabEditCombo_CustomizeItem);
            // 
            // ModuleEditLabel
            // 
            this.ModuleEditLabel.AssociatedControl = this.ModuleEditCombo;
            this.ModuleEditLabel.Location = new System.Drawing.Point(2, 8);
            this.ModuleEditLabel.Name = "ModuleEditLabel";
            this.ModuleEditLabel.Size = new System.Drawing.Size(52, 21);
            this.ModuleEditLabel.TabIndex = 0;
            this.ModuleEditLabel.Text = "Module:";
            // 
            // ModuleEditCombo
            // 
            this.ModuleEditCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ModuleEditCombo.Location = new System.Drawing.Point(62, 8);
            this.ModuleEditCombo.Name = "ModuleEditCombo";
            this.ModuleEditCombo.Size = new System.Drawing.Size(280, 21);
            this.ModuleEditCombo.TabIndex = 0;
            this.ModuleEditCombo.SelectedIndexChanged += new System.EventHandler(this.ModuleEditCombo_SelectedIndexChanged);
            // 
            // UserFieldEditor
            // 
            this.Name = "UserFieldEditor";
            this.Size = new System.Drawing.Size(544, 433);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.BackPanel.ResumeLayout(false);
            this.BackPanel.PerformLayout();
            this.DescriptEdit.ResumeLayout(false);
            this.DescriptEdit.PerformLayout();
            this.ModuleEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Picking from the list stores the pattern and its caption. Typed text is stored as both
        /// the mask and the label.
        /// </summary>
        private void EditMaskCombo_DropDownClosed(object sender, EventArgs e)
        {
            // Set first to cover typed text; a picked index below then overwrites it with the
            // caption.
            uf.EditMaskLabel = this.EditMaskCombo.Text;
            if (this.EditMaskCombo.SelectedIndex > -1)
            {
                // SelectedIndex indexes MaskList because items were added in list order. For
                // example, index 6 in the full list stores [-]?\d* with the caption "Integer".
                uf.UserEditMask = MaskList[this.EditMaskCombo.SelectedIndex].ToString();
                uf.EditMaskLabel = MaskCaptionsList[this.EditMaskCombo.SelectedIndex].ToString();
            }
            else
            {
                uf.UserEditMask = this.EditMaskCombo.Text;
            }
        }

        /// <summary>
        /// Text equal to a known caption is left to DropDownClosed, which stores the matching
        /// pattern. Anything else is treated as a custom mask.
        /// </summary>
        private void EditMaskCombo_TextChanged(object sender, EventArgs e)
        {
            // Also runs when code sets Text, as UIRefreshEditMask and SelectEditMask do. For
            // example, typing "Time (HH:MM)" matches a caption and writes nothing, while typing
            // \d{5} writes \d{5} as both mask and label.
            if (MaskCaptionsList.IndexOf(this.EditMaskCombo.Text) == -1)
            {
                uf.UserEditMask = this.EditMaskCombo.Text;
                uf.EditMaskLabel = this.EditMaskCombo.Text;
            }
        }
    }
}
