/*
 * Shows a modal prompt for the System account password and passes the typed text to a
 * caller-supplied delegate. OnValidate must be set before OK is pressed, or the click throws.
 * Cancel, or Escape through CancelButton, closes the form with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin
{
	public class SystemLoginPromptForm : ZenvitiaForm
	{
		private ZenvitiaLabel HeaderLabel;
		private ZenvitiaLabel LabelPassword;
		private ZenvitiaTextBox TextPassword;
		private ZenvitiaButton ButtonOK;
		private ZenvitiaButton ButtonCancel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set through OnValidate; it takes the typed password and returns true to accept it.
		/// </summary>
		private ValidateSysUserDelegate onValidate;

		public SystemLoginPromptForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderLabel = new ZenvitiaLabel();
			this.LabelPassword = new ZenvitiaLabel();
			this.TextPassword = new ZenvitiaTextBox();
			this.ButtonOK = new ZenvitiaButton();
			this.ButtonCancel = new ZenvitiaButton();
			this.BackPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BackPanel
			// 
			this.BackPanel.Controls.Add( this.ButtonCancel );
			this.BackPanel.Controls.Add( this.ButtonOK );
			this.BackPanel.Controls.Add( this.TextPassword );
			this.BackPanel.Controls.Add( this.LabelPassword );
			this.BackPanel.Controls.Add( this.HeaderLabel );
			this.BackPanel.Name = "BackPanel";
			this.BackPanel.Size = new System.Drawing.Size(368, 150);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Anchor = ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right );
			this.HeaderLabel.Location = new System.Drawing.Point(8, 8);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(352, 32);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.Text = "This is a protected resource accessible only by the System account.  Please enter the password for the System account.";
			this.HeaderLabel.UseMnemonic = false;
			// 
			// LabelPassword
			// 
			this.LabelPassword.Location = new System.Drawing.Point(8, 51);
			this.LabelPassword.Name = "LabelPassword";
			this.LabelPassword.Size = new System.Drawing.Size(144, 24);
			this.LabelPassword.TabIndex = 1;
			this.LabelPassword.Text = "System account password:";
			// 
			// TextPassword
			// 
			this.TextPassword.Anchor = ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right );
			this.TextPassword.Location = new System.Drawing.Point(152, 48);
			this.TextPassword.Name = "TextPassword";
			this.TextPassword.PasswordChar = '*';
			this.TextPassword.Size = new System.Drawing.Size(208, 21);
			this.TextPassword.TabIndex = 2;
			this.TextPassword.Text = "";
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ( AnchorStyles.Top | AnchorStyles.Right );
			this.ButtonOK.Location = new System.Drawing.Point(208, 80);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(72, 24);
			this.ButtonOK.TabIndex = 3;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler( this.ButtonOK_Click );
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ( AnchorStyles.Top | AnchorStyles.Right );
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(288, 80);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(72, 24);
			this.ButtonCancel.TabIndex = 4;
			this.ButtonCancel.Text = "Cancel";
			// 
			// SystemLoginPromptForm
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(368, 150);
			this.Name = "SystemLoginPromptForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "System Account Login";
			this.BackPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion

		public ValidateSysUserDelegate OnValidate
		{
			get { return onValidate; }
			set { onValidate = value; }
		}

		private void ButtonOK_Click( object sender, System.EventArgs e )
		{
			if( onValidate != null )
			{
				// On false, DialogResult stays unset, so the form remains open for another try.
				if( onValidate( TextPassword.Text ) )
				{
					this.DialogResult = DialogResult.OK;
					return;
				}
			}
			else
			{
				throw new Exception( "Password validation failed: OnValidate property not initialized." );
			}
		}
	}
}
