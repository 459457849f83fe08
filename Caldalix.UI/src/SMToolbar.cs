/*
 * Builds toolbars of flat launch buttons and stacks them in a scrolling host panel. Each button
 * carries its ISMToolBarObject in Tag, and a click hands that object to the toolbar's
 * LaunchDockSite. SMToolBarHost keeps the toolbars in a list, and Add and Remove only mark it
 * dirty. Refresh rebuilds the host's children, docking each toolbar to the top and darkening every
 * second one. The host panel joins the UI the first time DockSite is set to a control.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Collections.Generic;



namespace Caldalix.UI
{
	// Toolbar - always dock at the top

	[ToolboxItem(false)]
	public class SMToolBar : Panel
	{
		private IContainer components;
		private bool darkened = false;									// Darken the background
		private int startPos;

		private ImageList imageList;

		private ISMToolBarDockSite launchDockSite;

		private string caption = "";

		public SMToolBar()
		{
			InitializeComponent();

			this.BackColor = System.Drawing.Color.Transparent;
			this.Height = 110;
			Dock = DockStyle.Top;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		public bool Darkened
		{
			get { return darkened; }
			set
			{
				if (value != darkened)
				{
					darkened = value;
					Invalidate();
				}
			}
		}

		public string Caption
		{
			get { return caption; }
			set
			{
				if (value != caption)
				{
					caption = value;
					Invalidate();
				}
			}
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				if (value != imageList)
				{
					imageList = value;
					Invalidate();
				}
			}
		}

		protected override Padding DefaultMargin
		{
			get { return new Padding(0, 0, 0, 0); }
		}




	
		public ISMToolBarDockSite LaunchDockSite
		{
			get { return launchDockSite; }
			set { launchDockSite = value; }
		}

		/// <summary>
		/// Buttons are laid out left to right from the running startPos offset. The first sits at
		/// Left 22 and moves startPos to 94 (22 + 50 + 22), so the second sits at 116.
		/// </summary>
		public Button AddButton(ISMToolBarObject obj)
		{
			int PADDING = 22;
			int CAPTION_PADDING = 20;
			int WIDTH = 50;
			int HEIGHT = 38;
			Button newBtn = new Button();
			newBtn.Width = WIDTH;
			newBtn.Height = HEIGHT;
			newBtn.Top = 22;
			newBtn.Left = PADDING + startPos;
			newBtn.FlatStyle = FlatStyle.Flat;
			newBtn.Tag = obj;
			newBtn.Click += new EventHandler(LaunchObject);

			Controls.Add(newBtn);

			startPos += PADDING + WIDTH + PADDING;

			// Add a Label
			Label lblCaption = new Label();
			lblCaption.Text = obj.Caption;
			lblCaption.Top = newBtn.Top + newBtn.Height + 4;
			lblCaption.Left = newBtn.Left - CAPTION_PADDING;
			lblCaption.Width = newBtn.Width + CAPTION_PADDING * 2;
			// The caption fills down to 4 pixels above the toolbar's bottom: with the default
			// height 110 and Top 64 (22 + 38 + 4) it gets 42 pixels. It is also 20 pixels wider
			// than the button on each side.
			lblCaption.Height = Height - lblCaption.Top - 4;
			lblCaption.TextAlign = ContentAlignment.TopCenter;
			lblCaption.ForeColor = Color.FromArgb(0, 0, 0);
			Controls.Add(lblCaption);

			return newBtn;
		}

		private void LaunchObject(object sender, EventArgs e)
		{
			// cast to button, 
			Button btn = (Button)sender;
			// .. get tag, cast to an object
			if (btn.Tag is ISMToolBarObject)
			{
				// LaunchDockSite must be set before a button is clicked, since the tag object is
				// handed straight to it.
				launchDockSite.Launch((ISMToolBarObject)btn.Tag);
			}
		}
	}



	// Hosts all the toolbars
	public class SMToolBarHost
	{
		private Panel host;
		private IList<SMToolBar> toolbars;

		private bool isDirty = false;

		private Control dockSite;


		public SMToolBarHost()
		{
			host = new Panel();
			host.BackColor = Color.Transparent;
			host.AutoScroll = true;
			toolbars = new List<SMToolBar>();
		}

		public SMToolBar this[int index]
		{
			get { return toolbars[index]; }
		}

		// Toolbars get hosted at the DockSite/dockSite
		public Control DockSite
		{
			get { return dockSite; }
			set 
			{ 
				dockSite = value;

				// Only the first non-null site receives the host panel; later assignments store
				// the control but leave the panel where it is.
				if (dockSite != null && host.Parent == null)
				{
					host.Parent = dockSite;
					host.Dock = DockStyle.Fill;
				}
			}
		}

		public int Count
		{
			get { return toolbars.Count; }
		}

		public void Add(SMToolBar toolbar)
		{
			toolbars.Add(toolbar);
			isDirty = true;
		}

		public void Remove(SMToolBar toolbar)
		{
			toolbars.Remove(toolbar);
			isDirty = true;
		}

		public void RemoveAll()
		{
			if (toolbars == null)
				return;

			toolbars.Clear();
		}

		public void Refresh()
		{
			if (isDirty)
				Redraw();
		}

		/// <summary>
		/// Redraw the toolbars
		/// </summary>
		private void Redraw()
		{
			try 
			{
				host.SuspendLayout();

				host.Controls.Clear();

				// WinForms docks the last-added control first, so adding in reverse leaves
				// toolbars[0] at the top and keeps list order from top to bottom.
				for (int i = toolbars.Count - 1; i >= 0; i--)
				{
					SMToolBar toolbar = toolbars[i];
					toolbar.Parent = host;
					toolbar.Dock = DockStyle.Top;

					// Odd indexes are darkened, giving alternating stripes that start with the
					// second toolbar.
					if (i % 2 != 0)
					{
						toolbar.Darkened = true;
					}
					else
					{
						toolbar.Darkened = false;
					}
				}
			}
			finally
			{
				host.ResumeLayout();
				host.Invalidate();
			}
		}
	}
}
