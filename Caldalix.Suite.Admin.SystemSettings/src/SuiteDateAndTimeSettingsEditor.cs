using System;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// The Admin editor for the SuiteDateAndTimeSettings
    /// </summary>
    public partial class SuiteDateAndTimeSettingsEditor : AdminEditor
    {
        /// <summary>
        /// Local variable for the settings bound to this editor.
        /// </summary>
        private SuiteDateAndTimeSettings data;
        /// <summary>
        /// Constructor. Setups the editor, and adds the items to the combo boxes.
        /// </summary>
        public SuiteDateAndTimeSettingsEditor()
        {
            InitializeComponent();

            // These strings double as stored values, because each handler copies the combo's Text
            // into the settings.
            dateSeparatorComboBox.Items.Add("/");
            dateSeparatorComboBox.Items.Add(".");
            dateSeparatorComboBox.Items.Add("-");

            daySizeComboBox.Items.Add("One digit");
            daySizeComboBox.Items.Add("Two digits");

            monthSizeComboBox.Items.Add("One digit");
            monthSizeComboBox.Items.Add("Two digits");

            // This list has only one choice, so the year size can't be changed from this screen.
            yearSizeComboBox.Items.Add("Four digits");

            orderOfDateFieldsComboBox.Items.Add("month day year");
            orderOfDateFieldsComboBox.Items.Add("month year day");
            orderOfDateFieldsComboBox.Items.Add("year month day");
            orderOfDateFieldsComboBox.Items.Add("year day month");
            orderOfDateFieldsComboBox.Items.Add("day month year");
            orderOfDateFieldsComboBox.Items.Add("day year month");

            hoursComboBox.Items.Add("12-hour clock (am/pm)");
            hoursComboBox.Items.Add("24-hour clock");

            hourSizeComboBox.Items.Add("One digit");
            hourSizeComboBox.Items.Add("Two digits");

            secondsComboBox.Items.Add("Show");
            secondsComboBox.Items.Add("Hide");

            mainCaption = "Date and Time";
        }

        /// <summary>
        /// Sets the avaiable time zones for the combo box.
        /// </summary>
        public IExtBindingList AvailableTimeZones { set { availableTimeZones = value; } }

        private IExtBindingList availableTimeZones;

        /// <summary>
        /// Called automatically, pass the bound object in here.
        /// </summary>
        /// <param name="data">The entity bound to this editor. Should be a SuiteDateAndTimeSettings</param>
        protected override void SetData(object data)
        {
            // A non-settings object throws InvalidCastException here. The field is assigned before
            // the base call so it is already set for anything the base triggers.
            this.data = (SuiteDateAndTimeSettings)data;

            base.SetData(data);
        }

        /// <summary>
        /// Updates the object when the date separator combobox is changed.
        /// </summary>
        private void dateSeparatorIndexChanged(object sender, EventArgs e)
        {
            // Text is stored rather than the selected index, so the item strings added in the
            // constructor are the exact values written to the settings. Renaming an item changes
            // what gets saved.
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.DateSeparator = selectedItem;
            UpdateExample();
        }
        /// <summary>
        /// Updates the object when the day size combobox is changed.
        /// </summary>
        private void daySizeIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.DaySize = selectedItem;
            UpdateExample();
        }

        /// <summary>
        /// Updates the object when the month size combobox is changed.
        /// </summary>
        private void monthSizeIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.MonthSize = selectedItem;
            UpdateExample();
        }

        /// <summary>
        /// Updates the object when the year size combobox is changed.
        /// </summary>
        private void yearSizeIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.YearSize = selectedItem;
            UpdateExample();
        }

        /// <summary>
        /// Pops up a warning message, in this context, and then updates the object when the order of date fields combobox is changed.
        /// </summary>
        private void orderOfDateFieldsIndexChanged(object sender, EventArgs e)
        {
            //because we cannot know the culture-information of the user, nor can we set the culture-information of the user, we must warn them that they might have to configure their PCs regional settings.
            string warningMessage = "Please Note:  You may be required to make changes in your computer's Regional Settings to match this setting.";
            // The modal warning comes before the new order is stored, and it appears on every
            // change of selection, including reselecting the same order.
            ZenvitiaMessageBox.ShowDialog(warningMessage);
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.OrderOfDateFields = selectedItem;
            UpdateExample();
        }
        /// <summary>
        /// Updates the object when the hours combobox is changed.
        /// </summary>
        private void hoursIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.Hours = selectedItem;
            UpdateExample();
        }

        /// <summary>
        /// Updates the object when the hour size combobox is changed.
        /// </summary>
        private void hourSizeIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.HourSize = selectedItem;
            UpdateExample();
        }

        /// <summary>
        /// Updates the object when the seconds combobox is changed.
        /// </summary>
        private void secondsIndexChanged(object sender, EventArgs e)
        {
            string selectedItem = ((Caldalix.UI.ZenvitiaComboBox)sender).Text;
            data.Seconds = selectedItem;
            UpdateExample();
        }


        private void UpdateExample()
        {
            string example = data.getCurrentExample();
            // zenvitiaLabel10 holds the live example. Its designer text is only a placeholder until
            // this first runs.
            zenvitiaLabel10.Text = example;
        }

        private void setIsDefaulted()
        {
            if (data.isDefaulted)
            {
                // This appends to the current caption, so it expects the designer text and a
                // single call per Bind.
                groupBoxTimeZone.Text += " (Default Values)";
                groupBoxDateFormat.Text += " (Default Values)";
            }
        }

        private void updateIsDefaulted(object sender, EventArgs e)
        {
            // Clearing the flag on Save means the default marker disappears once the values have
            // been saved, whether or not anything was edited.
            data.isDefaulted = false;
            // These texts must match the designer captions, since they replace the " (Default
            // Values)" suffix that setIsDefaulted appended.
            groupBoxTimeZone.Text = "Time Zone:";
            groupBoxDateFormat.Text = "Date Format:";
        }


        /// <summary>
        /// Called by the editorProvider, automatically binds the controls to the bound data.
        /// </summary>
        protected override void Bind()
        {
            BaseTimeZoneCombo.DisplayMember = "FullDisplayName";
            BaseTimeZoneCombo.ValueMember = "FullDisplayName";
            // The display and value members are set before the data source, so the list binds once
            // with the right member. AvailableTimeZones must be assigned before Bind, because it
            // is only read here.
            BaseTimeZoneCombo.DataSource = availableTimeZones;
            BaseTimeZoneCombo.DataBindings.Add("SafeTextBind", data, "FullTimeZoneDisplayName");
            dateSeparatorComboBox.DataBindings.Add("SafeTextBind", data, "DateSeparator");
            daySizeComboBox.DataBindings.Add("SafeTextBind", data, "DaySize");
            monthSizeComboBox.DataBindings.Add("SafeTextBind", data, "MonthSize");
            yearSizeComboBox.DataBindings.Add("SafeTextBind", data, "YearSize");
            orderOfDateFieldsComboBox.DataBindings.Add("SafeTextBind", data, "OrderOfDateFields");
            hoursComboBox.DataBindings.Add("SafeTextBind", data, "Hours");
            hourSizeComboBox.DataBindings.Add("SafeTextBind", data, "HourSize");
            secondsComboBox.DataBindings.Add("SafeTextBind", data, "Seconds");

            UpdateExample();
            setIsDefaulted();

            // The handlers are attached only after the bindings and the first example are in
            // place. The values the bindings push in while loading then raise SelectedIndexChanged
            // with no handler listening, so opening the editor neither shows the regional-settings
            // warning nor writes back to the data.
            dateSeparatorComboBox.SelectedIndexChanged += new EventHandler(this.dateSeparatorIndexChanged);
            daySizeComboBox.SelectedIndexChanged += new EventHandler(this.daySizeIndexChanged);
            monthSizeComboBox.SelectedIndexChanged += new EventHandler(this.monthSizeIndexChanged);
            yearSizeComboBox.SelectedIndexChanged += new EventHandler(this.yearSizeIndexChanged);
            orderOfDateFieldsComboBox.SelectedIndexChanged += new EventHandler(this.orderOfDateFieldsIndexChanged);
            hoursComboBox.SelectedIndexChanged += new EventHandler(this.hoursIndexChanged);
            hourSizeComboBox.SelectedIndexChanged += new EventHandler(this.hourSizeIndexChanged);
            secondsComboBox.SelectedIndexChanged += new EventHandler(this.secondsIndexChanged);
            SaveButton.Click += new EventHandler(this.updateIsDefaulted);
            

            base.Bind();

        }
    }
}
