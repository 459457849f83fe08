using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// Could be used to replace <see cref="MessageBox"/>.
    /// </summary>
    public class ZenvitiaMessageBox : ZenvitiaForm
    {
        /// <summary>
        /// Gets or sets the message inside the message box.
        /// </summary>
        public string Message
        {
            get
            {
                // The message is stored only in the label's text. There is no separate field, so
                // designer text stays until a constructor overwrites it.
                return message.Text;
            }
            set
            {
                message.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption of the message box.
        /// </summary>
        public string Caption
        {
            get
            {
                // The caption is the form's own Text, shown in the title area.
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Create a new instance of the <see cref="ZenvitiaMessageBox"/> class.
        /// </summary>
        public ZenvitiaMessageBox()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                // This constructor only builds the controls and never calls SetupButtons. All four
                // buttons keep their designer state: visible, no DialogResult, no Click handler.
                // buttonConfig stays at its default, MessageBoxButtons.OK.
                InitializeComponent();
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMessageBox"/> class with
        /// the specified message.
        /// </summary>
        /// <param name="message"></param>
        public ZenvitiaMessageBox( string message )
            : this()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                // Every other constructor chains to this(), so the label and buttons exist before
                // these property and setup calls touch them.
                Message = message;
                Caption = "Message";
                SetupButtons( MessageBoxButtons.OK );
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMessageBox"/> class with
        /// the specified message and title.
        /// </summary>
        /// <param name="message">The message on the message box.</param>
        /// <param name="caption">The title of the message box.</param>
        public ZenvitiaMessageBox( string message, string caption )
            : this()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                Message = message;
                Caption = caption;
                SetupButtons( MessageBoxButtons.OK );
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMessageBox"/> class with
        /// the specified message and buttons.
        /// </summary>
        /// <param name="message">The message on the message box.</param>
        /// <param name="buttons">One of the <see cref="MessageBoxButtons"/> that 
        /// specifies the buttons that are shown on the message box.</param>
        public ZenvitiaMessageBox( string message, MessageBoxButtons buttons )
            : this()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                Message = message;
                Caption = "Message";
                SetupButtons( buttons );
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMessageBox"/> class with
        /// the specified message, title, and buttons.
        /// </summary>
        /// <param name="message">The message on the message box.</param>
        /// <param name="caption">The title of the message box.</param>
        /// <param name="buttons">One of the <see cref="MessageBoxButtons"/> that 
        /// specifies the buttons that are shown on the message box.</param>
        public ZenvitiaMessageBox( string message, string caption, MessageBoxButtons buttons )
            : this()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                Message = message;
                Caption = caption;
                SetupButtons( buttons );
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMessageBox"/> class with
        /// the specified message, buttons, and default button.
        /// </summary>
        /// <param name="message">The message on the message box.</param>
        /// <param name="buttons">One of the <see cref="MessageBoxButtons"/> that 
        /// specifies the buttons that are shown on the message box.</param>
        /// <param name="defButton">One of the <see cref="MessageBoxDefaultButton"/> 
        /// values that specifies the default button for the message box.</param>
        public ZenvitiaMessageBox( string message, MessageBoxButtons buttons, MessageBoxDefaultButton defButton )
            : this()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                Message = message;
                Caption = "Message";
                // SetupButtons must run before SetupDefaultButton, because SetupDefaultButton
                // reads buttonConfig to decide which button gets focus.
                SetupButtons( buttons );
                SetupDefaultButton( defButton );
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ZenvitiaMessageBox"/> class with
        /// the specified message, title, buttons, and default button.
        /// </summary>
        /// <param name="message">The message on the message box.</param>
        /// <param name="caption">The title of the message box.</param>
        /// <param name="buttons">One of the <see cref="MessageBoxButtons"/> that 
        /// specifies the buttons that are shown on the message box.</param>
        /// <param name="defButton">One of the <see cref="MessageBoxDefaultButton"/>, 
        /// values that specifies the default button for the message box.</param>
        public ZenvitiaMessageBox( string message, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defButton )
            : this()
        {
            using ( Caldalix.TraceUtil.TraceMethod() )
            {
                Message = message;
                Caption = caption;
                SetupButtons( buttons );
                // The same order applies here: the buttons are configured first, then the default
                // button is chosen from buttonConfig.
                SetupDefaultButton( defButton );
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="ZenvitiaMessageBox"/>,
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether to release both managed and unmanaged 
        /// resources (<see langword="true"/>); or to release only unmanaged resources 
        /// (<see langword="false"/>).
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose call, and only when it exists.
            // The base Form disposes the child controls.
            if ( disposing && components != null )
                components.Dispose();

            base.Dispose( disposing );
        }

        void Button_Click(object sender, System.EventArgs e)
        {
            // The DialogResult given to the button in SetupButtons is what a modal ShowDialog
            // returns once the form closes.
            Close();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        public static void Show( string message )
        {
            // Blocks until the box is closed. The pressed button is not reported; use ShowDialog
            // to get it.
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message );
            msgBox.Caption = "Message";
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        public static void Show( string message, string caption )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, caption, MessageBoxButtons.OK );
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        public static void Show( string message, string caption, MessageBoxButtons buttons )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, caption, buttons );
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        public static void Show( string message, MessageBoxButtons buttons )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, buttons );
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        /// <param name="defButton">The default button on the message box.</param>
        public static void Show( string message, MessageBoxButtons buttons, MessageBoxDefaultButton defButton )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, buttons, defButton );
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        /// <param name="defButton">The default button on the message box.</param>
        public static void Show( string message, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defButton )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, caption, buttons, defButton );
            msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        public static DialogResult ShowDialog( string message )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message );
            // Returns the DialogResult of the pressed button. Closing a modal form without a
            // button yields Cancel.
            return msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        public static DialogResult ShowDialog( string message, string caption )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, caption, MessageBoxButtons.OK );
            return msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        public static DialogResult ShowDialog( string message, string caption, MessageBoxButtons buttons )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, caption, buttons );
            return msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        public static DialogResult ShowDialog( string message, MessageBoxButtons buttons )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, buttons );
            return msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        /// <param name="defButton">The default button on the message box.</param>
        public static DialogResult ShowDialog( string message, MessageBoxButtons buttons, MessageBoxDefaultButton defButton )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, buttons, defButton );
            return msgBox.ShowDialog();
        }

        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="message">A message to be displayed in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        /// <param name="buttons">The buttons to display on the message box.</param>
        /// <param name="defButton">The default button on the message box.</param>
        public static DialogResult ShowDialog( string message, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defButton )
        {
            ZenvitiaMessageBox msgBox = new ZenvitiaMessageBox( message, caption, buttons, defButton );
            return msgBox.ShowDialog();
        }

        /// <summary>
        /// Shows only the buttons for the requested layout and gives each the DialogResult it
        /// returns. Any value other than OKCancel, YesNo or YesNoCancel falls to the OK-only
        /// layout. buttonConfig still records the value as passed.
        /// </summary>
        private void SetupButtons( MessageBoxButtons buttons )
        {
            // Recorded before the branches so that SetupDefaultButton can later map
            // Button1..Button3 to actual buttons.
            this.buttonConfig = buttons;
            if ( buttons == MessageBoxButtons.OKCancel )
            {
                okButton.Visible = true;
                cancelButton.Visible = true;
                yesButton.Visible = false;
                noButton.Visible = false;
                this.okButton.DialogResult = DialogResult.OK;
                this.okButton.Click += new System.EventHandler(this.Button_Click);
                this.cancelButton.DialogResult = DialogResult.Cancel;
                this.cancelButton.Click += new System.EventHandler(this.Button_Click);
            }
            else if( buttons == MessageBoxButtons.YesNo )
            {
                okButton.Visible = false;
                cancelButton.Visible = false;
                yesButton.Visible = true;
                noButton.Visible = true;
                this.yesButton.DialogResult = DialogResult.Yes;
                this.yesButton.Click += new System.EventHandler(this.Button_Click);
                this.noButton.DialogResult = DialogResult.No;
                this.noButton.Click += new System.EventHandler(this.Button_Click);
            }
            else if( buttons == MessageBoxButtons.YesNoCancel )
            {
                okButton.Visible = false;
                cancelButton.Visible = true;
                yesButton.Visible = true;
                noButton.Visible = true;
                this.yesButton.DialogResult = DialogResult.Yes;
                this.yesButton.Click += new System.EventHandler(this.Button_Click);
                this.noButton.DialogResult = DialogResult.No;
                this.noButton.Click += new System.EventHandler(this.Button_Click);
                this.cancelButton.DialogResult = DialogResult.Cancel;
                this.cancelButton.Click += new System.EventHandler(this.Button_Click);
            }
            else 
            {
                // AbortRetryIgnore and RetryCancel also end up here, showing a single OK button.
                okButton.Visible = true;
                cancelButton.Visible = false;
                yesButton.Visible = false;
                noButton.Visible = false;
                okButton.DialogResult = DialogResult.OK;
                okButton.Click += new System.EventHandler(this.Button_Click);
            }
        }

        /// <summary>
        /// Button1..Button3 count the visible buttons from left to right: Yes, No, Cancel or OK,
        /// Cancel. A number past the last button throws a plain Exception. A buttonConfig outside
        /// the four handled values matches no branch, so nothing gets focus and nothing throws.
        /// </summary>
        private void SetupDefaultButton( MessageBoxDefaultButton defButton )
        {
            if( defButton == MessageBoxDefaultButton.Button1 )
            {
                if ( buttonConfig == MessageBoxButtons.OK )
                {
                    // Select gives the button focus within the form, so Enter activates it once
                    // the box is shown.
                    okButton.Select();
                }
                else if ( buttonConfig == MessageBoxButtons.OKCancel )
                {
                    okButton.Select();
                }
                else if ( buttonConfig == MessageBoxButtons.YesNo )
                {
                    yesButton.Select();
                }
                else if ( buttonConfig == MessageBoxButtons.YesNoCancel )
                {
                    yesButton.Select();
                }
            }
            else if ( defButton == MessageBoxDefaultButton.Button2 )
            {
                if ( buttonConfig == MessageBoxButtons.OK )
                {
                    throw new Exception("You cannot select button 2 as the default becuase there is only one button.");
                }
                else if ( buttonConfig == MessageBoxButtons.OKCancel )
                {
                    cancelButton.Select();
                }
                else if ( buttonConfig == MessageBoxButtons.YesNo )
                {
                    noButton.Select();
                }
                else if ( buttonConfig == MessageBoxButtons.YesNoCancel )
                {
                    noButton.Select();
                }
            }
            else if ( defButton == MessageBoxDefaultButton.Button3 )
            {
                if ( buttonConfig == MessageBoxButtons.OK )
                {
                    throw new Exception("You cannot select button 3 as the default becuase there is only one button.");
                }
                else if ( buttonConfig == MessageBoxButtons.OKCancel )
                {
                    throw new Exception("You cannot select button 3 as the default becuase there are only two button.");
                }
                else if ( buttonConfig == MessageBoxButtons.YesNo )
                {
                    throw new Exception("You cannot select button 3 as the default becuase there are only two button.");
                }
                else if ( buttonConfig == MessageBoxButtons.YesNoCancel )
                {
                    // Only YesNoCancel has a third button, so it is the one layout where Button3
                    // is valid.
                    cancelButton.Select();
                }
            }
        }

        /// <summary>
        /// All four buttons dock Right and are added in the order Yes, No, OK, Cancel. Docking
        /// places the last-added control rightmost, so visible buttons read Yes, No, OK, Cancel
        /// from left to right. Hidden buttons take no space, which leaves no gaps. The form opens
        /// centred on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenvitiaMessageBox));
            this.buttonsPanel = new ZenvitiaPanel();
            this.yesButton = new ZenvitiaButton();
            this.noButton = new ZenvitiaButton();
            this.okButton = new ZenvitiaButton();
            this.cancelButton = new ZenvitiaButton();
            this.topPanel = new ZenvitiaPanel();
            this.message = new ZenvitiaLabel();
            this.spacer = new ZenvitiaSpacer();
            this.picture = new ZenvitiaPictureBox();
            this.BackPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.topPanel);
            this.BackPanel.Controls.Add(this.buttonsPanel);
            this.BackPanel.Location = new System.Drawing.Point(4, 32);
            this.BackPanel.Padding = new System.Windows.Forms.Padding(8);
            this.BackPanel.Size = new System.Drawing.Size(336, 196);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.yesButton);
            this.buttonsPanel.Controls.Add(this.noButton);
            this.buttonsPanel.Controls.Add(this.okButton);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(8, 164);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(320, 24);
            this.buttonsPanel.TabIndex = 2;
            // 
            // yesButton
            // 
            this.yesButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.yesButton.Location = new System.Drawing.Point(32, 0);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new System.Drawing.Size(72, 24);
            this.yesButton.TabIndex = 3;
            this.yesButton.Text = "Yes";
            // 
            // noButton
            // 
            this.noButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.noButton.Location = new System.Drawing.Point(104, 0);
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(72, 24);
            this.noButton.TabIndex = 2;
            this.noButton.Text = "No";
            // 
            // okButton
            // 
            this.okButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okButton.Location = new System.Drawing.Point(176, 0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(72, 24);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.Location = new System.Drawing.Point(248, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(72, 24);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // topPanel
            // 
            this.topPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.topPanel.Controls.Add(this.message);
            this.topPanel.Controls.Add(this.spacer);
            this.topPanel.Controls.Add(this.picture);
            this.topPanel.Location = new System.Drawing.Point(8, 8);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(320, 152);
            this.topPanel.TabIndex = 0;
            // 
            // message
            // 
            this.message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.message.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.message.Location = new System.Drawing.Point(56, 0);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(264, 152);
            this.message.TabIndex = 1;
            this.message.Text = "Message here";
            // 
            // spacer
            // 
            this.spacer.Location = new System.Drawing.Point(48, 0);
            this.spacer.Name = "spacer";
            this.spacer.Size = new System.Drawing.Size(8, 152);
            this.spacer.TabIndex = 0;
            // 
            // picture
            // 
            this.picture.BackColor = System.Drawing.Color.Transparent;
            this.picture.Dock = System.Windows.Forms.DockStyle.Left;
            this.picture.Image = ((System.Drawing.Image)(resources.GetObject("picture.Image")));
            this.picture.Location = new System.Drawing.Point(0, 0);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(48, 152);
            this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picture.TabIndex = 2;
            this.picture.TabStop = false;
            // 
            // ZenvitiaMessageBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(344, 232);
            this.Name = "ZenvitiaMessageBox";
            this.Padding = new System.Windows.Forms.Padding(4, 32, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message";
            this.BackPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.ResumeLayout(false);

        }
        ZenvitiaPanel buttonsPanel;
        ZenvitiaButton okButton;
        ZenvitiaLabel message;
        ZenvitiaPictureBox picture;
        System.ComponentModel.IContainer components;
        ZenvitiaSpacer spacer;
        ZenvitiaButton cancelButton;
        ZenvitiaButton yesButton;
        ZenvitiaButton noButton;
        ZenvitiaPanel topPanel;
        /// <summary>
        /// Written only by SetupButtons and read only by SetupDefaultButton. Before SetupButtons
        /// runs it holds OK, the enum's zero value.
        /// </summary>
        MessageBoxButtons buttonConfig;
    }
}
