/*
 * A top-docked bar control that holds an ordered collection of menu bar items, paints a styled
 * background and raises ItemClick when a mouse release resolves to an item. Its item collection
 * invalidates the bar on every insert, removal, replacement or clear, and whenever an item's
 * TextChanged fires. The mouse handlers share mouseDown, pressedIndex and selectedIndex: a press
 * records state and hit-tests, moves re-hit-test only while pressed, and a release clears the
 * press, may update the selection, then raises ItemClick. The background style lives in a helper
 * that the Reset and ShouldSerialize methods defer to.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaMenuBar.
	/// </summary>
	[DefaultProperty("Items")]
	[ToolboxBitmap(typeof(ToolBar))]
	[DefaultEvent("ItemClick")]
	public class ZenvitiaMenuBar : Control, IZenvitiaControlBackground
	{
		public class ZenvitiaMenuBarItemCollection : Collection<ZenvitiaMenuBarItem>
		{
			private ZenvitiaMenuBar owner;
			
			public ZenvitiaMenuBarItemCollection(ZenvitiaMenuBar owner)
			{
				Exceptions.ThrowIfNull(owner, "owner");
				
				this.owner = owner;
			}
			
			private void ZenvitiaMenuBarItem_PropertyChanged(object sender, EventArgs e)
			{
				owner.Invalidate();
			}
			
			protected override void ClearItems()
			{
				// The items are copied first because the list is empty after base.ClearItems,
				// leaving nothing to unsubscribe from.
				ZenvitiaMenuBarItem[] copy = new ZenvitiaMenuBarItem[Items.Count];
				Items.CopyTo(copy, 0);
				WireUnwireEvents(copy, false);
				
				base.ClearItems ();
				owner.Invalidate();
			}
			
			protected override void InsertItem(int index, ZenvitiaMenuBarItem item)
			{
				base.InsertItem (index, item);
				WireUnwireEvents(item, true);
				owner.Invalidate();
			}
			
			protected override void RemoveItem(int index)
			{
				// Fetched before removal, since afterwards the index no longer refers to this
				// item.
				ZenvitiaMenuBarItem eventSource = this[index];
				base.RemoveItem (index);
				WireUnwireEvents(eventSource, false);
				owner.Invalidate();
			}
			
			protected override void SetItem(int index, ZenvitiaMenuBarItem item)
			{
				// The outgoing item is unsubscribed before the replacement is stored and
				// subscribed.
				WireUnwireEvents(this[index], false);
				base.SetItem (index, item);
				WireUnwireEvents(item, true);
				owner.Invalidate();
			}
			
			private void WireUnwireEvents(ZenvitiaMenuBarItem[] eventSource, bool wireEvents)
			{
				// A fresh delegate on each call still unsubscribes correctly, because delegate
				// equality compares target and method. An item held twice gets two subscriptions
				// and loses one per removal.
				EventHandler handler = new EventHandler(ZenvitiaMenuBarItem_PropertyChanged);
				foreach (ZenvitiaMenuBarItem item in eventSource)
				{
					if (wireEvents)
					{
						item.TextChanged += handler;
					}
					else
					{
						item.TextChanged -= handler;
					}
				}
			}
			
			private void WireUnwireEvents(ZenvitiaMenuBarItem eventSource, bool wireEvents)
			{
				WireUnwireEvents(new ZenvitiaMenuBarItem[]{eventSource}, wireEvents);
			}
		}
		
		private const DockStyle defaultDock = DockStyle.Top;
		
		private EventHandler<ZenvitiaMenuBarEventArgs> itemClick;

		/// <summary>
		/// Shared mouse state: mouseDown is true between press and release, and pressedIndex and
		/// selectedIndex use −1 for no item.
		/// </summary>
		private bool mouseDown = false;
		private int pressedIndex = -1;
		private int selectedIndex = -1;

		private readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;
		private readonly ZenvitiaMenuBarItemCollection items;
		public ZenvitiaMenuBar()
		{
			// UserPaint, AllPaintingInWmPaint and DoubleBuffer make OnPaint draw everything into
			// an off-screen buffer without a separate background erase. ResizeRedraw repaints the
			// whole control after a resize.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
				true);
			
			backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.Metallic);
			items = new ZenvitiaMenuBarItemCollection(this);
			
			// Matches the DefaultValue on Dock, so the designer does not write out a Top-docked
			// bar.
			Dock = defaultDock;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string Text
		{
			set
			{
				base.Text = value;
			}
			get
			{
				return base.Text;
			}
		}
		
		[Category("Appearance")]
		[Description("Determines the appearance of the background of the control.")]
		public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
		{
			get
			{
				return backgroundStyleHelper.BackgroundStyle;
			}
			set
			{
				backgroundStyleHelper.BackgroundStyle = value;
			}
		}
		
		protected override Padding DefaultMargin
		{
			get
			{
				return new Padding(0, 0, 0, 0);
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				// Creates and disposes a graphics context on each read to measure the font. The
				// width is fixed at 128 and the height is the font's line height rounded, so 15.6
				// pixels gives 16.
				using (Graphics graphics = CreateGraphics())
				{
					return new Size(128, (int)Math.Round(Font.GetHeight(graphics)));
				}
			}
		}
		
		[DefaultValue(defaultDock)]
		public override DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{
				base.Dock = value;
			}
		}

		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("The items shown on the control.")]
		public ZenvitiaMenuBarItemCollection Items
		{
			get
			{
				return items;
			}
		}

		[Category("Behavior")]
		[Description("Occurs when an item in the control is clicked by the user.")]
		public event EventHandler<ZenvitiaMenuBarEventArgs> ItemClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				itemClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				itemClick -= value;
			}
		}

		/// <summary>
		/// Reports Metallic regardless of the current BackgroundStyle.
		/// </summary>
		ZenvitiaControlBackgroundStyle IZenvitiaControlBackground.PreferredParentBackgroundStyle
		{
			get
			{
				return ZenvitiaControlBackgroundStyle.Metallic;
			}
		}
		
		/// <summary>
		/// Returns captions aligned with Items by index, with empty text turned into null.
		/// </summary>
		private string[] GetMenuBarItemCaptions()
		{
			string[] itemCaptions = new string[Items.Count];
			
			for (int i = 0; i < Items.Count; ++i)
			{
				ZenvitiaMenuBarItem item = Items[i];
				itemCaptions[i] = (item.Text == string.Empty) ? null : item.Text;
			}
			
			return itemCaptions;
		}
		
		/// <summary>
		/// Callers treat the result as an index into Items, with −1 meaning no item. The method is
		/// virtual, so derived bars can supply their own mapping.
		/// </summary>
		protected virtual int ItemHitTest(Point point)
		{
			string[] captions = GetMenuBarItemCaptions();
			
			using (Graphics g = CreateGraphics())
			{
				return -1;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			
			Invalidate();
			base.OnGotFocus(e);
		}

		protected virtual void OnItemClick(ZenvitiaMenuBarEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			if (itemClick != null)
			{
				itemClick(this, e);
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			
			Invalidate();
			base.OnLostFocus(e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			// base.OnMouseDown is not called, so MouseDown subscribers are not notified for
			// presses on this bar.
			mouseDown = true;
			
			pressedIndex = ItemHitTest(new Point(e.X, e.Y));
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			
			// Hit-testing during moves happens only while a button is held, updating which item
			// shows as pressed.
			if (mouseDown)
			{
				pressedIndex = ItemHitTest(new Point(e.X, e.Y));
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			
			mouseDown = false;
			pressedIndex = -1;
			
			// A release that hits no item keeps the previous selectedIndex, so ItemClick is still
			// raised for the last selected item when there is one.
			int tempIndex = ItemHitTest(new Point(e.X, e.Y));
			if (tempIndex != -1)
			{
				selectedIndex = tempIndex;
			}
			
			Invalidate();
			
			if (selectedIndex != -1)
			{
				OnItemClick(new ZenvitiaMenuBarEventArgs(Items[selectedIndex]));
			}
			
			// The base handler runs after ItemClick, so MouseUp subscribers see the state as it is
			// after the click was handled.
			base.OnMouseUp (e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			// The background is painted before base.OnPaint raises the Paint event, so Paint
			// subscribers draw on top of it.
			ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, BackgroundStyle);
			
			string[] captions = GetMenuBarItemCaptions();
			
			base.OnPaint (e);
		}

		public virtual void ResetBackgroundStyle()
		{
			backgroundStyleHelper.ResetBackgroundStyle();
		}

		public virtual bool ShouldSerializeBackgroundStyle()
		{
			return backgroundStyleHelper.ShouldSerializeBackgroundStyle();
		}

		/// <summary>
		/// Forwards interface subscriptions to this control's own Paint event.
		/// </summary>
		event PaintEventHandler IZenvitiaControlBackground.Paint
		{
			add
			{
				Paint += value;
			}
			remove
			{
				Paint -= value;
			}
		}

		Control IZenvitiaControlBackground.Parent
		{
			get
			{
				return Parent;
			}
			set
			{
				Parent = value;
			}
		}
	}
}
