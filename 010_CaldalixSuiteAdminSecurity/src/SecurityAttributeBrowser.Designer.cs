namespace Caldalix.Suite.Admin.Security
{
    partial class SecurityAttributeBrowser : AdminPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 445);
            this.splitter1.Size = new System.Drawing.Size(566, 3);
            // 
            // PageControl1
            // 
            this.PageControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PageControl1.Location = new System.Drawing.Point(0, 448);
            this.PageControl1.Size = new System.Drawing.Size(566, 200);
            // 
            // SecurityAttributeBrowser
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.PageControl1);
            this.Controls.Add(this.splitter1);
            this.Name = "SecurityAttributeBrowser";
            this.Size = new System.Drawing.Size(566, 648);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.PageControl1, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
