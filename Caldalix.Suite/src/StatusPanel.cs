/*
 * Bottom-docked status bar with a login-name link, a status label, the assembly version and a web
 * link, laid out in a seven-column table. Label widths follow their text and font. Status text can
 * carry error styling and details, which open a dialog when the label is clicked. Clicking the
 * login name raises InfoClicked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

using Caldalix.UI;


namespace Caldalix.Suite
{
	/// <summary>
	/// Status bar showing the login name, status text, version and a web link.
	/// </summary>
	public class StatusPanel : ZenvitiaUserControl, IStatusService
	{
		private const DockStyle defaultDock = DockStyle.Bottom;
		
		private ZenvitiaLabel versionLabel;
		private ZenvitiaLinkLabel loginNameLabel;
		private string status;
		private string[] statusDetails;
		private System.ComponentModel.IContainer components;
		private ZenvitiaLinkLabel linkLabel;
		private ZenvitiaToolTip toolTip;
		private ZenvitiaLabel statusLabel;
		
		/// <summary>
		/// Key object under which InfoClicked handlers are stored in the control's Events list.
		/// </summary>
		protected object infoClicked = new object();

		public StatusPanel()
		{
			Dock = defaultDock;

			InitializeComponent();

			// Uses the version of the assembly containing this control.
			versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}

		[DefaultValue(DockStyle.Bottom)]
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set { base.Dock = value; }
		}

		public string LoginName
		{
			set { loginNameLabel.Text = value; }
			get { return loginNameLabel.Text; }
		}
		
		public string Status
		{
			// Routes through the IStatusService method with error false, which also clears any
			// stored details.
			set{
				((IStatusService)this).SetStatusText(value,false);
			}
			get{return status;}
		}
		
		private void AutoSizeLabel(Label label)
		{
			using(Graphics g = CreateGraphics())
			{
				SizeF size = g.MeasureString(label.Text, label.Font);
				// Rounds the measured width up, so the text is never clipped by a fractional
				// pixel.
				label.Width = (int) Math.Ceiling(size.Width);
			}
		}

		private void ZenvitiaPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			ZenvitiaPanel panel = (ZenvitiaPanel) sender;
			float centerX = panel.ClientRectangle.Width / 2f;
			e.Graphics.DrawLine(SystemPens.ControlDark, centerX, 0, centerX, panel.ClientRectangle.Height);
			// The second line is drawn one pixel to the right of the first in a lighter color,
			// which gives a dark-and-light pair.
			centerX++;
			e.Graphics.DrawLine(SystemPens.ControlLight, centerX, 0, centerX, panel.ClientRectangle.Height);
		}
		
		void IStatusService.ClearStatusText()
		{
			Status = null;
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.loginNameLabel = new ZenvitiaLinkLabel();
			this.versionLabel = new ZenvitiaLabel();
			this.statusLabel = new ZenvitiaLabel();
			this.linkLabel = new ZenvitiaLinkLabel();
			this.toolTip = new ZenvitiaToolTip(this.components);
			ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
			table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			table.ColumnCount = 7;
			table.ColumnStyles.Add(new ColumnStyle());
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24));
			table.ColumnStyles.Add(new ColumnStyle());
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24));
			table.ColumnStyles.Add(new ColumnStyle());
			table.Controls.Add(this.loginNameLabel, 0, 0);
			table.Controls.Add(this.versionLabel, 4, 0);
			table.Controls.Add(this.statusLabel, 2, 0);
			table.Controls.Add(this.linkLabel, 6, 0);
			table.Dock = DockStyle.Fill;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = "table";
			table.RowCount = 1;
			table.RowStyles.Add(new RowStyle(SizeType.Percent,100));
			table.Size = new System.Drawing.Size(536, 24);
			table.TabIndex = 0;
			// 
			// loginNameLabel
			// 
			this.loginNameLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.loginNameLabel.Location = new System.Drawing.Point(0, 0);
			this.loginNameLabel.Name = "loginNameLabel";
			this.loginNameLabel.Size = new System.Drawing.Size(40, 24);
			this.loginNameLabel.TabIndex = 0;
			this.loginNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.loginNameLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(loginNameLabel_MouseClick);
			this.loginNameLabel.FontChanged += new System.EventHandler(this.Label_FontChanged);
			this.loginNameLabel.TextChanged += new System.EventHandler(this.Label_TextChanged);
			// 
			// versionLabel
			// 
			this.versionLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.versionLabel.Location = new System.Drawing.Point(312, 0);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(72, 24);
			this.versionLabel.TabIndex = 2;
			this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.versionLabel.UseMnemonic = false;
			this.versionLabel.FontChanged += new System.EventHandler(this.Label_FontChanged);
			this.versionLabel.TextChanged += new System.EventHandler(this.Label_TextChanged);
			// 
			// statusLabel
			// 
			this.statusLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.statusLabel.AutoEllipsis = true;
			this.statusLabel.Location = new System.Drawing.Point(64, 0);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(224, 24);
			this.statusLabel.TabIndex = 1;
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.statusLabel.UseMnemonic = false;
			this.statusLabel.Click += new System.EventHandler(this.statusLabel_Click);
			// 
			// linkLabel
			// 
			this.linkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabel.Location = new System.Drawing.Point(408, 0);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new System.Drawing.Size(128, 24);
			this.linkLabel.TabIndex = 3;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "Caldalix";
			this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.linkLabel, "Visit Caldalix on the Web");
			this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			this.linkLabel.FontChanged += new System.EventHandler(this.Label_FontChanged);
			this.linkLabel.TextChanged += new System.EventHandler(this.Label_TextChanged);
			// 
			// StatusPanel
			// 
			this.Controls.Add(table);
			this.Name = "StatusPanel";
			this.Size = new System.Drawing.Size(536, 24);
			table.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		private void Label_FontChanged(object sender, EventArgs e)
		{
			AutoSizeLabel((Label) sender);
		}

		private void Label_TextChanged(object sender, EventArgs e)
		{
			AutoSizeLabel((Label) sender);
		}

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			linkLabel.LinkVisited = true;
			Process.Start("http://www.vendor.example/");
		}

		protected override void OnFontChanged(EventArgs e)
		{
			// The link text is drawn at 80% of the panel's font size; for example, 10 pt becomes 8
			// pt.
			linkLabel.Font = new Font(Font.FontFamily, Font.Size * .8F, Font.Style);
			base.OnFontChanged(e);
		}
		
		public void SetStatusText(string status, bool error)
		{
			this.status = ZenvitiaUtil.NullToEmptyString(status);

			if( this.status.EndsWith(".") ){
				// TrimEnd removes every trailing period, so "Saving..." is shown as "Saving",
				// while the stored status keeps the periods.
				statusLabel.Text = this.status.TrimEnd('.');
			}else{
				statusLabel.Text = this.status;
			}

			if(statusLabel.Text.Length > 0)
				statusLabel.Cursor = Cursors.Hand;
			else
				statusLabel.ResetCursor();

			if(error) {
				statusLabel.Font = new Font(Font, FontStyle.Bold);
				statusLabel.ForeColor = Color.Red;
			}else{
				statusLabel.ResetFont();
				statusLabel.ResetForeColor();
			}
			
			// Details are cleared on every call; the overload that takes details sets them again
			// afterwards.
			statusDetails = null;
		}
		
		public void SetStatusText(string status, string[] details, bool error)
		{
			SetStatusText(status, error);
			this.statusDetails = details;
		}
		
		public void SetStatusText(string status, string details, bool error)
		{
			string modStatus = status;
			// "Click Here: " is added only for errors where both the status and the details are
			// non-blank.
			if(details != null && details.Trim().Length>0 && status != null && status.Trim().Length>0){
				if(error){
					modStatus = "Click Here: " + status;
				}
			}
			// The details are always wrapped in a one-element array, even when null, so clicking
			// the label opens the error dialog rather than the plain message box.
			SetStatusText(modStatus, new string[]{details}, error);
		}

		private void statusLabel_Click(object sender, System.EventArgs e)
		{
			// A blank status with no details does nothing; otherwise, stored details select the
			// error dialog over the message box.
			if(status == null || status.Trim() == "")
			{
				if(this.statusDetails == null || this.statusDetails.Length == 0) {
					return; // Then just exit
				}		
			}
			if(this.statusDetails != null){
				UpdateErrorForm.ShowErrorDialog(this.status, this.statusDetails);
			}else{
				ZenvitiaMessageBox.ShowDialog(this.status, MessageBoxButtons.OK);
			}
		}

		public event EventHandler InfoClicked {
			add {Events.AddHandler(infoClicked, value);}
			remove {Events.RemoveHandler(infoClicked, value);}
		}
		private void loginNameLabel_MouseClick(object sender, LinkLabelLinkClickedEventArgs e)
		{
			EventHandler handler = (EventHandler)Events[infoClicked];
			if(handler != null){
				handler.Invoke(this, e);
			}
		}
	}
}
