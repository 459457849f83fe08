/*
 * A list box that adds standard verbs (add, edit, delete and refresh) with their events,
 * enablement, visibility and caption formats. It also provides alternating row colours, a
 * CustomizeItem event and line-by-line wheel scrolling. Most verb members only forward to a
 * StandardVerbHelper, which InitializeComponent creates before the constructor builds the other
 * helpers. The item collection returned from CreateItemCollection sets HorizontalExtent back to
 * zero when a change leaves the list empty. Mouse presses and moves go first to the enclosing
 * ZenvitiaForm, and WndProc rewrites wheel messages into repeated vertical scroll messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaListBox.
	/// </summary>
	[ToolboxBitmap(typeof(ListBox))]
	public class ZenvitiaListBox : ListBox, IStandardVerbControl
	{
		/// <summary>
		/// Applied in the constructor and named by the DefaultValue attribute on
		/// HorizontalScrollbar, so the designer writes that property only when it differs.
		/// </summary>
		public const bool DefaultHorizontalScrollbar = true;
		
		public const bool DefaultIntegralHeight = false;
		
		/// <summary>
		/// Win32 message numbers used by WndProc: it intercepts the wheel message and sends the
		/// scroll message in its place.
		/// </summary>
		private const int WM_MOUSEWHEEL = 0x020A;
		
		private const int WM_VSCROLL = 0x0115;
		
		/// <summary>
		/// Item collection that tells its owner to zero HorizontalExtent once the list becomes
		/// empty, so scroll width left over from removed items does not persist.
		/// </summary>
		public class ZenvitiaObjectCollection : ObjectCollection
		{
			private ZenvitiaListBox owner;
			
			public ZenvitiaObjectCollection(ZenvitiaListBox owner)
				: base(owner)
			{
				Exceptions.ThrowIfNull(owner, "owner");
				
				this.owner = owner;
			}
			
			public override object this[int index]
			{
				get
				{
					return base[index];
				}
				set
				{
					base[index] = value;
					ResetHorizontalExtent();
				}
			}
			
			/// <summary>
			/// These members hide rather than override, so they run only when called through a
			/// ZenvitiaObjectCollection reference; calls through a plain ObjectCollection reference
			/// skip the extent reset.
			/// </summary>
			public new int Add(object value)
			{
				int result = base.Add (value);
				ResetHorizontalExtent();
				
				return result;
			}
			
			public new void AddRange(object[] value)
			{
				base.AddRange (value);
				ResetHorizontalExtent();
			}
			
			public new void AddRange(ObjectCollection value)
			{
				base.AddRange (value);
				ResetHorizontalExtent();
			}
			
			/// <summary>
			/// Clear is a real override, so unlike the hiding members it resets the extent
			/// whichever reference type it is called through.
			/// </summary>
			public override void Clear()
			{
				base.Clear();
				ResetHorizontalExtent();
			}
			
			public new void Insert(int index, object value)
			{
				base.Insert (index, value);
				ResetHorizontalExtent();
			}
			
			public new void Remove(object value)
			{
				base.Remove (value);
				ResetHorizontalExtent();
			}
			
			public new void RemoveAt(int index)
			{
				base.RemoveAt (index);
				ResetHorizontalExtent();
			}
			
			/// <summary>
			/// Acts only when Count is 0. For example, removing the last of three items zeroes the
			/// extent, while removing one of three leaves it unchanged.
			/// </summary>
			private void ResetHorizontalExtent()
			{
				if (Count == 0)
				{
					owner.ResetHorizontalExtent();
				}
			}
		}
		
		/// <summary>
		/// Backing delegate for CustomizeItem; it stays null until a handler subscribes.
		/// </summary>
		private EventHandler<ZenvitiaCustomizeItemEventArgs> customizeItem;
		
		private readonly AlternatingBackColorHelper alternatingBackColorHelper;
		private readonly ListBoxHelper listBoxHelper;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Not readonly because InitializeComponent assigns it, and a readonly field can only be
		/// assigned in a constructor or initializer. Every verb property, verb event and
		/// ContextMenu reads it.
		/// </summary>
		private StandardVerbHelper standardVerbHelper;

		public ZenvitiaListBox()
		{			
			// Must run first: it creates components and standardVerbHelper, which the forwarding
			// members rely on.
			InitializeComponent();
			
			// alternatingBackColorHelper is built before listBoxHelper because listBoxHelper takes
			// it as an argument.
			alternatingBackColorHelper = new AlternatingBackColorHelper(this);
			listBoxHelper = new ListBoxHelper(this, alternatingBackColorHelper);
			
			// Sets the base values to the constants declared by the DefaultValue attributes on
			// HorizontalScrollbar and IntegralHeight, so the designer's notion of the default
			// matches the real initial state.
			base.HorizontalScrollbar = ZenvitiaListBox.DefaultHorizontalScrollbar;
			base.IntegralHeight = ZenvitiaListBox.DefaultIntegralHeight;
		}

		/// <summary>
		/// Hidden from the property grid, IntelliSense and designer serialization, but still
		/// readable and writable from code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override DrawMode DrawMode
		{
			get
			{
				return base.DrawMode;				
			}
			set
			{
				base.DrawMode = value;
			}
		}
		
		/// <summary>
		/// The verb events keep no handlers in this class. Subscriptions are stored in
		/// standardVerbHelper, and OnAddNewItem, OnDeleteItem, OnEditItem and OnRefreshList raise
		/// them through it.
		/// </summary>
		[Description("Occurs when the user tries to add a new item to the list.")]
		[Category("Standard Verbs")]
		public event EventHandler AddNewItem
		{
			add
			{
				standardVerbHelper.AddNewItem += value;
			}
			remove
			{
				standardVerbHelper.AddNewItem -= value;
			}
		}

		[Category("Behavior")]
        [Description("Occurs before an item is drawn, allowing you to change the appearance of individual items in the list.")]
		public event EventHandler<ZenvitiaCustomizeItemEventArgs> CustomizeItem
		{
			// Synchronized accessors lock on this instance while combining delegates, so
			// concurrent subscribe and unsubscribe calls do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.customizeItem += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.customizeItem -= value;
			}
		}

		[Category("Standard Verbs")]
        [Description("Occurs when the user tries to delete an item from the list.")]
		public event EventHandler DeleteItem
		{
			add
			{
				standardVerbHelper.DeleteItem += value;
			}
			remove
			{
				standardVerbHelper.DeleteItem -= value;
			}
		}

		[Category("Standard Verbs")]
		[Description("Occurs when the user tries to edit an item in the list.")]
		public event EventHandler EditItem
		{
			add
			{
				standardVerbHelper.EditItem += value;
			}
			remove
			{
				standardVerbHelper.EditItem -= value;
			}
		}

		[Category("Standard Verbs")]
		[Description("Occurs when the user tries to refresh the list.")]
		public event EventHandler RefreshList
		{
			add
			{
				standardVerbHelper.RefreshList += value;
			}
			remove
			{
				standardVerbHelper.RefreshList -= value;
			}
		}
		
		[DefaultValue(true)]
        [Description("Determines whether the user can add a new item to the list.")]
		[Category("Standard Verbs")]
		public bool AddNewItemEnabled
		{
			get
			{
				return standardVerbHelper.AddNewItemEnabled;
			}
			set
			{
				standardVerbHelper.AddNewItemEnabled = value;
			}
		}
		
		[Category("Standard Verbs")]
        [Description("Determines whether the user can add a new item to the list.")]
		[DefaultValue(true)]
		public bool AddNewItemVisible
		{
			get
			{
				return standardVerbHelper.AddNewItemVisible;
			}
			set
			{
				standardVerbHelper.AddNewItemVisible = value;
			}
		}

		[DefaultValue(true)]
        [Description("Determines whether the control has a ledger appearance with different background colors in alternating rows.")]
        [Category("Colors")]
        public bool AlternateBackColors
		{
			get
			{
				return alternatingBackColorHelper.AlternateBackColors;
			}
			set
			{
				alternatingBackColorHelper.AlternateBackColors = value;
			}
		}
		
		/// <summary>
		/// The menu is stored and returned through standardVerbHelper rather than directly through
		/// the base ContextMenu property.
		/// </summary>
		public override ContextMenu ContextMenu
		{
			get
			{
				return standardVerbHelper.ContextMenu;
			}
			set
			{
				standardVerbHelper.ContextMenu = value;
			}
		}
		
		protected override Padding DefaultMargin
		{
			get
			{
				return new Padding(0, 0, 0, 0);
			}
		}

		[Description("Determines whether the user can delete an item from the list.")]
		[DefaultValue(true)]
		[Category("Standard Verbs")]
		public bool DeleteItemEnabled
		{
			get
			{
				return standardVerbHelper.DeleteItemEnabled;
			}
			set
			{
				standardVerbHelper.DeleteItemEnabled = value;
			}
		}
		
		[Category("Standard Verbs")]
        [Description("Determines whether the user can delete an item from the list.")]
		[DefaultValue(true)]
		public bool DeleteItemVisible
		{
			get
			{
				return standardVerbHelper.DeleteItemVisible;
			}
			set
			{
				standardVerbHelper.DeleteItemVisible = value;
			}
		}
		
		[Category("Standard Verbs")]
		[DefaultValue(true)]
		[Description("Determines whether the user can edit an item in the list.")]
		public bool EditItemEnabled
		{
			get
			{
				return standardVerbHelper.EditItemEnabled;
			}
			set
			{
				standardVerbHelper.EditItemEnabled = value;
			}
		}
		
		[Category("Standard Verbs")]
        [Description("Determines whether the user can edit an item in the list.")]
        [DefaultValue(true)]
		public bool EditItemVisible
		{
			get
			{
				return standardVerbHelper.EditItemVisible;
			}
			set
			{
				standardVerbHelper.EditItemVisible = value;
			}
		}
		
		/// <summary>
		/// Redeclared with new only to attach a DefaultValue matching the constant applied in the
		/// constructor.
		/// </summary>
		[DefaultValue(ZenvitiaListBox.DefaultHorizontalScrollbar)]
		public new bool HorizontalScrollbar
		{
			get
			{
				return base.HorizontalScrollbar;
			}
			set
			{
				base.HorizontalScrollbar = value;
			}
		}
		
		[DefaultValue(ZenvitiaListBox.DefaultIntegralHeight)]
		public new bool IntegralHeight
		{
			get
			{
				return base.IntegralHeight;
			}
			set
			{
				base.IntegralHeight = value;
			}
		}
		
		[Category("Standard Verbs")]
		[DefaultValue("Items")]
        [Description("Determines the plural form of the kind of items contained in the list.")]
		public string ItemNamePlural
		{
			get
			{
				return standardVerbHelper.ItemNamePlural;
			}
			set
			{
				standardVerbHelper.ItemNamePlural = value;
			}
		}
		
		[RefreshProperties(RefreshProperties.All)]
		[Category("Standard Verbs")]
		[DefaultValue("Item")]
        [Description("Determines the singular form of the kind of items contained in the list.")]
		public string ItemNameSingular
		{
			get
			{
				return standardVerbHelper.ItemNameSingular;
			}
			set
			{
				standardVerbHelper.ItemNameSingular = value;
			}
		}
		
		[Category("Behavior")]
		[DefaultValue(ZenvitiaItemSizing.Fixed)]
        [Description("Determines the item sizing mode for the control.")]
		public ZenvitiaItemSizing ItemSizing
		{
			set
			{
				listBoxHelper.ItemSizing = value;
			}
			get
			{
				return listBoxHelper.ItemSizing;
			}
		}
		
		[Description("Determines whether the user can refresh the list.")]
		[DefaultValue(true)]
		[Category("Standard Verbs")]
		public bool RefreshListEnabled
		{
			get
			{
				return standardVerbHelper.RefreshListEnabled;
			}
			set
			{
				standardVerbHelper.RefreshListEnabled = value;
			}
		}
		
        [Description("Determines whether the user can refresh the list.")]
		[Category("Standard Verbs")]
        [DefaultValue(true)]
		public bool RefreshListVisible
		{
			get
			{
				return standardVerbHelper.RefreshListVisible;
			}
			set
			{
				standardVerbHelper.RefreshListVisible = value;
			}
		}
		
		/// <summary>
		/// Counts selected indices, so in single-selection mode the result is 0 or 1.
		/// </summary>
		int IStandardVerbControl.SelectedItemsCount
		{
			get
			{
				return SelectedIndices.Count;
			}
		}
		
		/// <summary>
		/// Text of the first selected item as produced by GetItemText, which applies DisplayMember
		/// and formatting. Returns null when nothing is selected.
		/// </summary>
		string IStandardVerbControl.SelectedItemText
		{
			get
			{
				if (SelectedItems.Count > 0)
				{
					return GetItemText(SelectedItems[0]);
				}
				else
				{
					return null;
				}
			}
		}
		
		[Category("Standard Verbs")]
		[DefaultValue("&Add New {0}...")]
        [Description("Formats the “add new item” standard verb.")]
		public string VerbFormatAddNewItem
		{
			get
			{
				return standardVerbHelper.VerbFormatAddNewItem;
			}
			set
			{
				standardVerbHelper.VerbFormatAddNewItem = value;
			}
		}

		[Category("Standard Verbs")]
        [DefaultValue("&Delete {0}")]
        [Description("Formats the “delete item” standard verb.")]
		public string VerbFormatDeleteItem
		{
			get
			{
				return standardVerbHelper.VerbFormatDeleteItem;
			}
			set
			{
				standardVerbHelper.VerbFormatDeleteItem = value;
			}
		}
		
		[Category("Standard Verbs")]
		[DefaultValue("&Edit {0}...")]
        [Description("Formats the “edit item” standard verb.")]
		public string VerbFormatEditItem
		{
			get
			{
				return standardVerbHelper.VerbFormatEditItem;
			}
			set
			{
				standardVerbHelper.VerbFormatEditItem = value;
			}
		}

		[Category("Standard Verbs")]
		[DefaultValue("&Refresh {0}")]
        [Description("Formats the “refresh list” standard verb.")]
		public string VerbFormatRefreshList
		{
			get
			{
				return standardVerbHelper.VerbFormatRefreshList;
			}
			set
			{
				standardVerbHelper.VerbFormatRefreshList = value;
			}
		}
		
		/// <summary>
		/// Overridden so that the Items property is backed by a ZenvitiaObjectCollection; ListBox
		/// calls this to create its item collection.
		/// </summary>
		protected override ListBox.ObjectCollection CreateItemCollection()
		{
			return new ZenvitiaObjectCollection(this);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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
		
		/// <summary>
		/// The container created here is passed to the StandardVerbHelper and disposed along with
		/// the control in Dispose.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			standardVerbHelper = new StandardVerbHelper(components, this);
		}

		protected virtual void OnAddNewItem(EventArgs e)
		{
			standardVerbHelper.OnAddNewItem(e);
		}
		
		protected virtual void OnCustomizeItem(ZenvitiaCustomizeItemEventArgs e)
		{
			// The null check runs before the subscriber check, so even a raise with no listeners
			// rejects a null argument.
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			if (customizeItem != null)
			{
				customizeItem(this, e);
			}
		}
		
		protected virtual void OnDeleteItem(EventArgs e)
		{
			standardVerbHelper.OnDeleteItem(e);
		}
		
		protected virtual void OnEditItem(EventArgs e)
		{
			standardVerbHelper.OnEditItem(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			
			// The enclosing ZenvitiaForm gets the first chance to handle the press. The base
			// handler runs, and raises MouseDown, only when there is no such form or its
			// PerformMouseDown returns false.
			ZenvitiaForm form = FindForm() as ZenvitiaForm;
			if (form == null || !form.PerformMouseDown(this, e))
			{
				base.OnMouseDown(e);
			}
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");
			
			ZenvitiaForm form = FindForm() as ZenvitiaForm;
			// Same routing as OnMouseDown, but through PerformMouseMove.
			if (form == null || !form.PerformMouseMove(this, e))
			{
				base.OnMouseMove(e);
			}
		}

		protected virtual void OnRefreshList(EventArgs e)
		{
			standardVerbHelper.OnRefreshList(e);
		}
	
		/// <summary>
		/// Public entry points that let code outside the class raise the protected OnCustomizeItem
		/// and OnDrawItem.
		/// </summary>
		public void PerformCustomizeItem(ZenvitiaCustomizeItemEventArgs e)
		{
			OnCustomizeItem(e);
		}
		
		public void PerformDrawItem(DrawItemEventArgs e)
		{
			OnDrawItem(e);
		}
		
		/// <summary>
		/// Setting HorizontalExtent to 0 removes any extra horizontal scroll width; the item
		/// collection calls this when it becomes empty.
		/// </summary>
		public void ResetHorizontalExtent()
		{
			HorizontalExtent = 0;
		}

		protected override void WndProc(ref Message m)
		{
			// Translate mouse wheel messages into line-by-line vertical scroll messages.
			if (m.Msg == WM_MOUSEWHEEL)
			{
				Message m2 = new Message();
				m2.HWnd = Handle;
				m2.Msg = WM_VSCROLL;
				// The wheel delta sits in the high word of WParam. Shifting by 16 and casting to
				// short keeps its sign, giving 120 per notch forward and −120 per notch backward
				// on a standard wheel.
				int i = unchecked((short)(m.WParam.ToInt64() >> 16));
				// Integer division truncates toward zero. A delta of 240 gives 2 notches, while a
				// partial delta of 60 gives 0, so the message is consumed without scrolling.
				int times = i / SystemInformation.MouseWheelScrollDelta;
				// A negative delta means the wheel turned toward the user, so wParam 1 (line down)
				// is used and the count is made positive; otherwise wParam 0 (line up) is used.
				if (times < 0)
				{
					m2.WParam = new IntPtr(1);
					
					times = Math.Abs(times);
				}
				else
				{
					m2.WParam = new IntPtr(0);
				}
				
				// Sends one scroll message per line: with 2 notches and MouseWheelScrollLines of
				// 3, the loop runs 6 times. Each recursive call reaches base.WndProc because m2 is
				// not a wheel message.
				for (int j = 1; j <= times * SystemInformation.MouseWheelScrollLines; ++j)
				{
					WndProc(ref m2);
				}

				// Returning here keeps the original wheel message from reaching the base handler,
				// so only the synthesized scroll messages move the list.
				return;
			}
			
			base.WndProc(ref m);
		}
		
		/// <summary>
		/// These explicit interface events forward to the control's own events, so callers holding
		/// an IStandardVerbControl subscribe to this control's DoubleClick, KeyDown, MouseDown and
		/// MouseUp.
		/// </summary>
		event EventHandler IStandardVerbControl.DoubleClick
		{
			add
			{
				DoubleClick += value;
			}
			remove
			{
				DoubleClick -= value;
			}
		}
		
		event KeyEventHandler IStandardVerbControl.KeyDown
		{
			add
			{
				KeyDown += value;
			}
			remove
			{
				KeyDown -= value;
			}
		}
		
		event MouseEventHandler IStandardVerbControl.MouseDown
		{
			add
			{
				MouseDown += value;
			}
			remove
			{
				MouseDown -= value;
			}
		}
		
		event MouseEventHandler IStandardVerbControl.MouseUp
		{
			add
			{
				MouseUp += value;
			}
			remove
			{
				MouseUp -= value;
			}
		}
		
		/// <summary>
		/// Runs the delegate on the thread that owns the control's handle, via Control.Invoke.
		/// </summary>
		object IStandardVerbControl.Invoke(Delegate method)
		{
			return Invoke(method);
		}
	}
}
