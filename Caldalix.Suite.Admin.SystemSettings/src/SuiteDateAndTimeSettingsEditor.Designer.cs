namespace Caldalix.Suite.Admin.SystemSettings
{
    partial class SuiteDateAndTimeSettingsEditor
    {
        private System.ComponentModel.IContainer components = null;

        private Caldalix.UI.ZenvitiaLabel zenvitiaLabelTimeZone;
        private Caldalix.UI.ZenvitiaComboBox BaseTimeZoneCombo;
        private System.Windows.Forms.GroupBox groupBoxDateFormat;
        private System.Windows.Forms.GroupBox groupBoxTimeZone;
        private Caldalix.UI.ZenvitiaComboBox dateSeparatorComboBox;
        private Caldalix.UI.ZenvitiaComboBox secondsComboBox;
        private Caldalix.UI.ZenvitiaComboBox hourSizeComboBox;
        private Caldalix.UI.ZenvitiaComboBox hoursComboBox;
        private Caldalix.UI.ZenvitiaComboBox orderOfDateFieldsComboBox;
        private Caldalix.UI.ZenvitiaComboBox yearSizeComboBox;
        private Caldalix.UI.ZenvitiaComboBox monthSizeComboBox;
        private Caldalix.UI.ZenvitiaComboBox daySizeComboBox;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel10;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.zenvitiaLabelTimeZone = new Caldalix.UI.ZenvitiaLabel();
            this.BaseTimeZoneCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.groupBoxTimeZone = new System.Windows.Forms.GroupBox();
            this.groupBoxDateFormat = new System.Windows.Forms.GroupBox();
            this.secondsComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.hourSizeComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.hoursComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.orderOfDateFieldsComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.yearSizeComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.monthSizeComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.daySizeComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.dateSeparatorComboBox = new Caldalix.UI.ZenvitiaComboBox();
            this.zenvitiaLabel10 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel2 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel3 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel4 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel5 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel6 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel7 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel8 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel zenvitiaLabel9 = new Caldalix.UI.ZenvitiaLabel();
            Caldalix.UI.ZenvitiaLabel exampleDateFormat = new Caldalix.UI.ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.groupBoxTimeZone.SuspendLayout();
            this.groupBoxDateFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Size = new System.Drawing.Size(89, 313);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.groupBoxDateFormat);
            this.ClientPanel.Controls.Add(this.groupBoxTimeZone);
            this.ClientPanel.Size = new System.Drawing.Size(367, 281);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 317);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(456, 405);
            // 
            // zenvitiaLabel1
            // 
            zenvitiaLabel1.AutoSize = true;
            zenvitiaLabel1.Location = new System.Drawing.Point(7, 30);
            zenvitiaLabel1.Name = "zenvitiaLabel1";
            zenvitiaLabel1.Size = new System.Drawing.Size(82, 13);
            zenvitiaLabel1.TabIndex = 3;
            zenvitiaLabel1.Text = "Date Separator:";
            // 
            // zenvitiaLabel2
            // 
            zenvitiaLabel2.AutoSize = true;
            zenvitiaLabel2.Location = new System.Drawing.Point(7, 56);
            zenvitiaLabel2.Name = "zenvitiaLabel2";
            zenvitiaLabel2.Size = new System.Drawing.Size(52, 13);
            zenvitiaLabel2.TabIndex = 4;
            zenvitiaLabel2.Text = "Day Size:";
            // 
            // zenvitiaLabel3
            // 
            zenvitiaLabel3.AutoSize = true;
            zenvitiaLabel3.Location = new System.Drawing.Point(7, 83);
            zenvitiaLabel3.Name = "zenvitiaLabel3";
            zenvitiaLabel3.Size = new System.Drawing.Size(63, 13);
            zenvitiaLabel3.TabIndex = 5;
            zenvitiaLabel3.Text = "Month Size:";
            // 
            // zenvitiaLabel4
            // 
            zenvitiaLabel4.AutoSize = true;
            zenvitiaLabel4.Location = new System.Drawing.Point(7, 110);
            zenvitiaLabel4.Name = "zenvitiaLabel4";
            zenvitiaLabel4.Size = new System.Drawing.Size(55, 13);
            zenvitiaLabel4.TabIndex = 6;
            zenvitiaLabel4.Text = "Year Size:";
            // 
            // zenvitiaLabel5
            // 
            zenvitiaLabel5.AutoSize = true;
            zenvitiaLabel5.Location = new System.Drawing.Point(7, 137);
            zenvitiaLabel5.Name = "zenvitiaLabel5";
            zenvitiaLabel5.Size = new System.Drawing.Size(106, 13);
            zenvitiaLabel5.TabIndex = 7;
            zenvitiaLabel5.Text = "Order Of Date Fields:";
            // 
            // zenvitiaLabel6
            // 
            zenvitiaLabel6.AutoSize = true;
            zenvitiaLabel6.Location = new System.Drawing.Point(7, 164);
            zenvitiaLabel6.Name = "zenvitiaLabel6";
            zenvitiaLabel6.Size = new System.Drawing.Size(38, 13);
            zenvitiaLabel6.TabIndex = 8;
            zenvitiaLabel6.Text = "Hours:";
            // 
            // zenvitiaLabel7
            // 
            zenvitiaLabel7.AutoSize = true;
            zenvitiaLabel7.Location = new System.Drawing.Point(7, 191);
            zenvitiaLabel7.Name = "zenvitiaLabel7";
            zenvitiaLabel7.Size = new System.Drawing.Size(56, 13);
            zenvitiaLabel7.TabIndex = 9;
            zenvitiaLabel7.Text = "Hour Size:";
            // 
            // zenvitiaLabel8
            // 
            zenvitiaLabel8.AutoSize = true;
            zenvitiaLabel8.Location = new System.Drawing.Point(7, 218);
            zenvitiaLabel8.Name = "zenvitiaLabel8";
            zenvitiaLabel8.Size = new System.Drawing.Size(52, 13);
            zenvitiaLabel8.TabIndex = 10;
            zenvitiaLabel8.Text = "Seconds:";
            // 
            // zenvitiaLabel9
            // 
            zenvitiaLabel9.AutoSize = true;
            zenvitiaLabel9.Location = new System.Drawing.Point(7, 243);
            zenvitiaLabel9.Name = "zenvitiaLabel9";
            zenvitiaLabel9.Size = new System.Drawing.Size(50, 13);
            zenvitiaLabel9.TabIndex = 11;
            zenvitiaLabel9.Text = "Example:";
            // 
            // zenvitiaLabelTimeZone
            // 
            this.zenvitiaLabelTimeZone.AutoSize = true;
            this.zenvitiaLabelTimeZone.Location = new System.Drawing.Point(7, 29);
            this.zenvitiaLabelTimeZone.Name = "zenvitiaLabelTimeZone";
            this.zenvitiaLabelTimeZone.Size = new System.Drawing.Size(61, 13);
            this.zenvitiaLabelTimeZone.TabIndex = 2;
            this.zenvitiaLabelTimeZone.Text = "Time Zone:";
            // 
            // BaseTimeZoneCombo
            // 
            this.BaseTimeZoneCombo.FormattingEnabled = true;
            this.BaseTimeZoneCombo.Location = new System.Drawing.Point(72, 26);
            this.BaseTimeZoneCombo.Name = "BaseTimeZoneCombo";
            this.BaseTimeZoneCombo.Size = new System.Drawing.Size(267, 21);
            this.BaseTimeZoneCombo.TabIndex = 1;
            // 
            // groupBoxTimeZone
            // 
            this.groupBoxTimeZone.Controls.Add(this.zenvitiaLabelTimeZone);
            this.groupBoxTimeZone.Controls.Add(this.BaseTimeZoneCombo);
            this.groupBoxTimeZone.Location = new System.Drawing.Point(7, 8);
            this.groupBoxTimeZone.Name = "groupBoxTimeZone";
            this.groupBoxTimeZone.Size = new System.Drawing.Size(357, 64);
            this.groupBoxTimeZone.TabIndex = 4;
            this.groupBoxTimeZone.TabStop = false;
            this.groupBoxTimeZone.Text = "Time Zone:";
            // 
            // groupBoxDateFormat
            // 
            this.groupBoxDateFormat.Controls.Add(this.zenvitiaLabel10);
            this.groupBoxDateFormat.Controls.Add(exampleDateFormat);
            this.groupBoxDateFormat.Controls.Add(this.secondsComboBox);
            this.groupBoxDateFormat.Controls.Add(this.hourSizeComboBox);
            this.groupBoxDateFormat.Controls.Add(this.hoursComboBox);
            this.groupBoxDateFormat.Controls.Add(this.orderOfDateFieldsComboBox);
            this.groupBoxDateFormat.Controls.Add(this.yearSizeComboBox);
            this.groupBoxDateFormat.Controls.Add(this.monthSizeComboBox);
            this.groupBoxDateFormat.Controls.Add(this.daySizeComboBox);
            this.groupBoxDateFormat.Controls.Add(this.dateSeparatorComboBox);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel9);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel8);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel7);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel6);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel5);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel4);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel3);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel2);
            this.groupBoxDateFormat.Controls.Add(zenvitiaLabel1);
            this.groupBoxDateFormat.Location = new System.Drawing.Point(7, 79);
            this.groupBoxDateFormat.Name = "groupBoxDateFormat";
            this.groupBoxDateFormat.Size = new System.Drawing.Size(357, 276);
            this.groupBoxDateFormat.TabIndex = 5;
            this.groupBoxDateFormat.TabStop = false;
            this.groupBoxDateFormat.Text = "Date Format:";
            // 
            // secondsComboBox
            // 
            this.secondsComboBox.FormattingEnabled = true;
            this.secondsComboBox.Location = new System.Drawing.Point(130, 215);
            this.secondsComboBox.Name = "secondsComboBox";
            this.secondsComboBox.Size = new System.Drawing.Size(209, 21);
            this.secondsComboBox.TabIndex = 9;
            // 
            // hourSizeComboBox
            // 
            this.hourSizeComboBox.FormattingEnabled = true;
            this.hourSizeComboBox.Location = new System.Drawing.Point(130, 188);
            this.hourSizeComboBox.Name = "hourSizeComboBox";
            this.hourSizeComboBox.Size = new System.Drawing.Size(209, 21);
            this.hourSizeComboBox.TabIndex = 8;
            // 
            // hoursComboBox
            // 
            this.hoursComboBox.FormattingEnabled = true;
            this.hoursComboBox.Location = new System.Drawing.Point(130, 161);
            this.hoursComboBox.Name = "hoursComboBox";
            this.hoursComboBox.Size = new System.Drawing.Size(209, 21);
            this.hoursComboBox.TabIndex = 7;
            // 
            // orderOfDateFieldsComboBox
            // 
            this.orderOfDateFieldsComboBox.FormattingEnabled = true;
            this.orderOfDateFieldsComboBox.Location = new System.Drawing.Point(130, 134);
            this.orderOfDateFieldsComboBox.Name = "orderOfDateFieldsComboBox";
            this.orderOfDateFieldsComboBox.Size = new System.Drawing.Size(209, 21);
            this.orderOfDateFieldsComboBox.TabIndex = 6;
            // 
            // yearSizeComboBox
            // 
            this.yearSizeComboBox.FormattingEnabled = true;
            this.yearSizeComboBox.Location = new System.Drawing.Point(130, 107);
            this.yearSizeComboBox.Name = "yearSizeComboBox";
            this.yearSizeComboBox.Size = new System.Drawing.Size(209, 21);
            this.yearSizeComboBox.TabIndex = 5;
            // 
            // monthSizeComboBox
            // 
            this.monthSizeComboBox.FormattingEnabled = true;
            this.monthSizeComboBox.Location = new System.Drawing.Point(130, 80);
            this.monthSizeComboBox.Name = "monthSizeComboBox";
            this.monthSizeComboBox.Size = new System.Drawing.Size(209, 21);
            this.monthSizeComboBox.TabIndex = 4;
            // 
            // daySizeComboBox
            // 
            this.daySizeComboBox.FormattingEnabled = true;
            this.daySizeComboBox.Location = new System.Drawing.Point(130, 53);
            this.daySizeComboBox.Name = "daySizeComboBox";
            this.daySizeComboBox.Size = new System.Drawing.Size(209, 21);
            this.daySizeComboBox.TabIndex = 3;
            // 
            // dateSeparatorComboBox
            // 
            this.dateSeparatorComboBox.FormattingEnabled = true;
            this.dateSeparatorComboBox.Location = new System.Drawing.Point(130, 26);
            this.dateSeparatorComboBox.Name = "dateSeparatorComboBox";
            this.dateSeparatorComboBox.Size = new System.Drawing.Size(209, 21);
            this.dateSeparatorComboBox.TabIndex = 2;
            // 
            // exampleDateFormat
            // 
            exampleDateFormat.AutoSize = true;
            exampleDateFormat.Location = new System.Drawing.Point(127, 243);
            exampleDateFormat.Name = "exampleDateFormat";
            exampleDateFormat.Size = new System.Drawing.Size(0, 13);
            exampleDateFormat.TabIndex = 20;
            // 
            // zenvitiaLabel10
            // 
            this.zenvitiaLabel10.AutoSize = true;
            this.zenvitiaLabel10.Location = new System.Drawing.Point(130, 243);
            this.zenvitiaLabel10.Name = "zenvitiaLabel10";
            this.zenvitiaLabel10.Size = new System.Drawing.Size(73, 13);
            this.zenvitiaLabel10.TabIndex = 21;
            this.zenvitiaLabel10.Text = "Example Time";
            // 
            // SuiteDateAndTimeSettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SuiteDateAndTimeSettingsEditor";
            this.Size = new System.Drawing.Size(456, 413);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.groupBoxTimeZone.ResumeLayout(false);
            this.groupBoxTimeZone.PerformLayout();
            this.groupBoxDateFormat.ResumeLayout(false);
            this.groupBoxDateFormat.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
