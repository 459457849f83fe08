#pragma warning disable 1591

using Caldalix.UI;

namespace Caldalix.Suite.Admin.Account
{
    partial class LDAPUserListBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ZenvitiaPanel zenvitiaPanel4;
        private ZenvitiaPanel StatusPanel;
        private ZenvitiaLabel StatusLabel;
        private ZenvitiaPanel ButtonPanel;
        private ZenvitiaButton CancelButton;
        private ZenvitiaButton SelectButton;
        private ZenvitiaDataGridView ListView;
        private ZenvitiaDataGridViewTextBoxColumn DisName;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.zenvitiaPanel4 = new ZenvitiaPanel();
            this.ButtonPanel = new ZenvitiaPanel();
            this.CancelButton = new ZenvitiaButton();
            this.SelectButton = new ZenvitiaButton();
            this.StatusPanel = new ZenvitiaPanel();
            this.StatusLabel = new ZenvitiaLabel();
            this.ListView = new ZenvitiaDataGridView();
            this.DisName = new ZenvitiaDataGridViewTextBoxColumn();

            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ButtonPanel.SuspendLayout();
            StatusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            ((System.Windows.Forms.Control)ContentPanel).Controls.Add((System.Windows.Forms.Control)ListView);
            ((System.Windows.Forms.Control)ContentPanel).Controls.Add((System.Windows.Forms.Control)StatusPanel);
            ((System.Windows.Forms.Control)ContentPanel).Controls.Add((System.Windows.Forms.Control)ButtonPanel);
            ((System.Windows.Forms.Control)ContentPanel).Size = new System.Drawing.Size(382, 311);
            // 
            // NoDataLabel
            // 
            ((System.Windows.Forms.Control)NoDataLabel).Size = new System.Drawing.Size(382, 40);
            // 
            // HeaderPanel
            // 
            ((System.Windows.Forms.Control)HeaderPanel).Size = new System.Drawing.Size(382, 8);
            // 
            // MainPanel
            // 
            ((System.Windows.Forms.Control)MainPanel).Size = new System.Drawing.Size(382, 375);
            // 
            // TopPanel
            // 
            ((System.Windows.Forms.Control)TopPanel).Size = new System.Drawing.Size(382, 24);
            // 
            // HeaderLabel
            // 
            ((System.Windows.Forms.Control)HeaderLabel).Size = new System.Drawing.Size(374, 16);
            ((System.Windows.Forms.Control)HeaderLabel).Text = "People List";
            //
            //zenvitiaPanel4
            //
            ((System.Windows.Forms.Control)zenvitiaPanel4).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)zenvitiaPanel4).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)zenvitiaPanel4).Name = "zenvitiaPanel4";
            ((System.Windows.Forms.Control)zenvitiaPanel4).Size = new System.Drawing.Size(382, 383);
            ((System.Windows.Forms.Control)zenvitiaPanel4).TabIndex = 3;
            // 
            // ButtonPanel
            // 
            ((System.Windows.Forms.Control)ButtonPanel).Controls.Add((System.Windows.Forms.Control)CancelButton);
            ((System.Windows.Forms.Control)ButtonPanel).Controls.Add((System.Windows.Forms.Control)SelectButton);
            ((System.Windows.Forms.Control)ButtonPanel).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)ButtonPanel).Location = new System.Drawing.Point(0, 277);
            ((System.Windows.Forms.Control)ButtonPanel).Name = "ButtonPanel";
            ((System.Windows.Forms.Control)ButtonPanel).Size = new System.Drawing.Size(382, 34);
            ((System.Windows.Forms.Control)ButtonPanel).TabIndex = 5;
            // 
            // CancelButton
            // 
            ((System.Windows.Forms.Control)CancelButton).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ((System.Windows.Forms.Control)CancelButton).Location = new System.Drawing.Point(296, 5);
            ((System.Windows.Forms.Control)CancelButton).Name = "CancelButton";
            ((System.Windows.Forms.Control)CancelButton).Size = new System.Drawing.Size(75, 23);
            ((System.Windows.Forms.Control)CancelButton).TabIndex = 1;
            ((System.Windows.Forms.Control)CancelButton).Text = "Cancel";
            ((System.Windows.Forms.ButtonBase)CancelButton).UseVisualStyleBackColor = true;
            // 
            // SelectButton
            // 
            ((System.Windows.Forms.Control)SelectButton).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ((System.Windows.Forms.Control)SelectButton).Location = new System.Drawing.Point(208, 5);
            ((System.Windows.Forms.Control)SelectButton).Name = "SelectButton";
            ((System.Windows.Forms.Control)SelectButton).Size = new System.Drawing.Size(75, 23);
            ((System.Windows.Forms.Control)SelectButton).TabIndex = 0;
            ((System.Windows.Forms.Control)SelectButton).Text = "Select";
            ((System.Windows.Forms.ButtonBase)SelectButton).UseVisualStyleBackColor = true;
            ((System.Windows.Forms.Control)SelectButton).Click += new System.EventHandler(SelectButton_Click);
            // 
            // StatusPanel
            // 
            ((System.Windows.Forms.Control)StatusPanel).Controls.Add((System.Windows.Forms.Control)StatusLabel);
            ((System.Windows.Forms.Control)StatusPanel).Dock = System.Windows.Forms.DockStyle.Bottom;
            ((System.Windows.Forms.Control)StatusPanel).Location = new System.Drawing.Point(0, 257);
            ((System.Windows.Forms.Control)StatusPanel).Name = "StatusPanel";
            ((System.Windows.Forms.Control)StatusPanel).Size = new System.Drawing.Size(382, 20);
            ((System.Windows.Forms.Control)StatusPanel).TabIndex = 6;
            // 
            // StatusLabel
            // 
            ((System.Windows.Forms.Control)StatusLabel).AutoSize = true;
            ((System.Windows.Forms.Control)StatusLabel).Location = new System.Drawing.Point(8, 6);
            ((System.Windows.Forms.Control)StatusLabel).Name = "StatusLabel";
            ((System.Windows.Forms.Control)StatusLabel).Size = new System.Drawing.Size(0, 13);
            ((System.Windows.Forms.Control)StatusLabel).TabIndex = 0;
            // 
            // ListView
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
            this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DisName});
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 4);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(382, 253);
            this.ListView.TabIndex = 7;
            this.ListView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListView_CellDoubleClick);
            // 
            // DisName
            // 
            this.DisName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DisName.HeaderText = "Distinguished Name";
            this.DisName.Name = "DisName";
            this.DisName.ReadOnly = true;
            this.DisName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // LDAPUserListBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(zenvitiaPanel4);
            this.Name = "LDAPUserListBrowser";
            this.Size = new System.Drawing.Size(382, 383);
            this.Controls.SetChildIndex(zenvitiaPanel4, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ButtonPanel.ResumeLayout(false);
            StatusPanel.ResumeLayout(false);
            StatusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 1591
