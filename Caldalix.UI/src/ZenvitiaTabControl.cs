/*
 * Defines the argument types for tab events, a tab control that tracks which tab is being pressed
 * and paints and hit-tests tabs through ZenvitiaControlPaint, and a design-time designer for
 * ZenvitiaTabControlBase. Mouse presses and moves go first to the owning ZenvitiaForm, and the tab
 * control only updates its pressed tab when the form does not handle them. Releases bypass the
 * form and always select the tab under the pointer. The designer subscribes to the selection and
 * component-change services in Initialize and unsubscribes in Dispose. Its Add and Remove verbs
 * wrap each edit in a designer transaction and report it as a change to the Controls property.
 */
namespace Caldalix.UI
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;

	#region ZenvitiaTabEventArgs

	/// <summary>
	/// Provides data for tab control events.
	/// </summary>
	public class ZenvitiaTabEventArgs : EventArgs
	{
		#region Fields

		/// <summary>
		/// Represents the tab page the event occurs on.
		/// </summary>
		public readonly ZenvitiaTabPage TabPage;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ZenvitiaTabEventArgs"/> class.
		/// </summary>
		/// <param name="tabPage">
		/// The <see cref="ZenvitiaTabPage"/> of the <see cref="ZenvitiaTabControlBase"/> the event occurs on.
		/// </param>
		public ZenvitiaTabEventArgs(ZenvitiaTabPage tabPage)
		{
			// The page is checked with Exceptions.ThrowIfNull before being stored, so handlers can
			// read TabPage without a null test.
			Exceptions.ThrowIfNull(tabPage, "tabPage");

			TabPage = tabPage;
		}

		#endregion Constructors
	}

	#endregion ZenvitiaTabEventArgs

	#region ZenvitiaTabCancellableEventArgs

	/// <summary>
	/// Cancel starts out false as a field default, and handlers set it to true to ask whoever
	/// raised the event to skip the action.
	/// </summary>
	public class ZenvitiaTabCancelEventArgs : ZenvitiaTabEventArgs
	{
		#region Fields

		public bool Cancel;

		#endregion Fields

		#region Constructors

		public ZenvitiaTabCancelEventArgs(ZenvitiaTabPage tabPage) : base(tabPage)
		{
		}

		#endregion Constructors
	}

	#endregion ZenvitiaTabCancellableEventArgs

	#region ZenvitiaTabControl

	/// <summary>
	/// Represents a tab control.
	/// </summary>
	[
	ToolboxBitmap(typeof(TabControl))
	]
	public class ZenvitiaTabControl : ZenvitiaTabControlBase
	{
		#region Fields

		/// <summary>
		/// Index of the tab under a held mouse button, or -1 when none. It is passed to
		/// DrawTabControl so that tab is painted in its pressed state.
		/// </summary>
		private int pressedIndex = -1;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ZenvitiaTabControl"/> class.
		/// </summary>
		public ZenvitiaTabControl() : base()
		{
		}

		#endregion Constructors

		#region Properties

		protected override int TabPagePadding
		{
			get { return 3; }
		}

		#endregion Properties

		#region Methods

		protected override int MeasureTabStripHeight(Graphics graphics)
		{
			return ZenvitiaControlPaint.MeasureTabStripHeight(graphics, Font);
		}
		/// <summary>
		/// When the owning ZenvitiaForm reports the press handled, pressedIndex keeps its old value
		/// and the base class never sees the press.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			if (parentForm == null || !parentForm.PerformMouseDown(this, e))
			{
				// TabHitTest yields -1 outside every tab, as OnMouseUp relies on. Invalidate
				// repaints the newly pressed tab.
				pressedIndex = TabHitTest(new Point(e.X, e.Y));
				Invalidate();
				base.OnMouseDown(e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			if (parentForm == null || !parentForm.PerformMouseMove(this, e))
			{
				// Only drags update the pressed tab. Moving off a tab while holding a button sets
				// pressedIndex to -1, clearing the pressed look, and moving back onto it restores
				// it.
				if (e.Button != MouseButtons.None)
				{
					pressedIndex = TabHitTest(new Point(e.X, e.Y));
					Invalidate();
				}

				base.OnMouseMove(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Releases are never offered to the form. The pressed state is cleared before anything
			// else, so no tab stays drawn as pressed.
			pressedIndex = -1;

			// Set selected tab page.
			int hitTestIndex = TabHitTest(new Point(e.X, e.Y));
			// The release point alone picks the tab. Pressing on tab 2 and releasing on tab 0
			// selects tab 0, and releasing outside every tab leaves the selection unchanged.
			if (hitTestIndex != -1)
				SelectedIndex = hitTestIndex;

			// Taking focus here makes the Focused value handed to DrawTabControl true after a
			// click.
			Focus();

			base.OnMouseUp(e);
		}

		protected override void OnTabPageRemoved(ZenvitiaTabEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Once the last page is gone, no index can be valid, so the pressed state is reset.
			if (GetTabPages().Length == 0)
				pressedIndex = -1;

			base.OnTabPageRemoved(e);
		}

		protected override void PaintTabControl(Graphics graphics)
		{
			string[] captions;
			Color[] tabPageColors;
			bool[] tabPageIsPinned;
			// Fills three arrays with one entry per tab page, giving its caption, color and pinned
			// flag, for the painter.
			GetTabPageProperties(out captions, out tabPageColors, out tabPageIsPinned);

			// Paint control.
			ZenvitiaControlPaint.DrawTabControl(graphics, ClientRectangle, captions, Font, tabPageColors,
				tabPageIsPinned, SelectedIndex, pressedIndex, Focused);
		}

		/// <summary>
		/// A temporary Graphics is created to measure the captions and is disposed by the using
		/// block. This happens on every call, including each move made while a button is held.
		/// </summary>
		protected override int TabHitTest(Point point)
		{
			using (Graphics graphics = CreateGraphics())
			{
				return ZenvitiaControlPaint.TabHitTest(point, graphics, ClientRectangle, GetTabPageCaptions(), Font);
			}
		}

		#endregion Methods
	}

	#endregion ZenvitiaTabControl

	#region ZenvitiaTabControlDesigner

	/// <summary>
	/// UI type editor that allows users to edit the pages in a <see cref="ZenvitiaTabControlBase"/>.
	/// </summary>
	// ControlDesigner used to edit TabControls at design time using the Add/Remove verbs
	internal class ZenvitiaTabControlDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		#region Fields

		private DesignerVerbCollection designerVerbs;
		private DesignerVerb removeDesignerVerb;
		private bool tabControlSelected = false;

		#endregion Fields

		#region Public Methods

		/// <summary>
		/// Walks up the parent chain to the nearest enclosing ZenvitiaTabPage. For example, a
		/// button inside a panel on a page returns that page. Non-controls and controls outside any
		/// page return null.
		/// </summary>
		public static ZenvitiaTabPage GetTabPageOfComponent(object component)
		{
			if (!(component is Control))
				return null;

			for (Control comp = ((Control)component); comp != null; comp = comp.Parent)
			{
				if (comp is ZenvitiaTabPage)
					return (ZenvitiaTabPage)comp;
			}

			return null;
		}

		#endregion Public Methods

		#region Public Properties

		/// <summary>
		/// The verb collection is built once, but the Remove verb is re-enabled or disabled on
		/// every read, based on whether the control has any child controls.
		/// </summary>
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				if (designerVerbs == null)
				{
					removeDesignerVerb = new DesignerVerb("Remove Selected Tab", new EventHandler(RemoveTabPage));
					designerVerbs = new DesignerVerbCollection();

					designerVerbs.Add(new DesignerVerb("Add New Tab", new EventHandler(AddTabPage)));
					designerVerbs.Add(removeDesignerVerb);
				}

				removeDesignerVerb.Enabled = (Control.Controls.Count > 0);

				return designerVerbs;
			}
		}

		#endregion Public Properties

		#region Event Methods

		/// <summary>
		/// Does nothing when no designer host is available. A CheckoutException that equals
		/// Canceled aborts quietly, while any other is rethrown. The finally block commits the
		/// transaction even if a later step throws.
		/// </summary>
		private void AddTabPage(object sender, EventArgs e)
		{
			ZenvitiaTabControlBase tabControl = (ZenvitiaTabControlBase)Component;

			MemberDescriptor member = TypeDescriptor.GetProperties(Component)["Controls"];

			System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)GetService(typeof(System.ComponentModel.Design.IDesignerHost));
			if (host != null)
			{
				System.ComponentModel.Design.DesignerTransaction transaction = null;

				try
				{
					try
					{
						transaction = host.CreateTransaction("AddTabPage_" + Component.Site.Name);
						RaiseComponentChanging(member);
					}
					catch (System.ComponentModel.Design.CheckoutException ce)
					{
						if (ce == System.ComponentModel.Design.CheckoutException.Canceled)
							return;
						else
							throw ce;
					}

					// Create new tab page through designer host to ensure that the object type is sited correctly
					ZenvitiaTabPage tabPage = (ZenvitiaTabPage)host.CreateComponent(typeof(ZenvitiaTabPage));

					// Try using reflection to retrive an automatically generated name
					string tabPageNamingBase = null;

					// The Name the host assigned to the new page is read through TypeDescriptor
					// and becomes its caption, but only when the property is a string.
					PropertyDescriptor tabPageNameProperty = TypeDescriptor.GetProperties(tabPage)["Name"];
					if (tabPageNameProperty != null && tabPageNameProperty.PropertyType == typeof(string))
					{
						tabPageNamingBase = (string)tabPageNameProperty.GetValue(tabPage);
					}

					if (tabPageNamingBase != null)
					{
						tabPage.Text = tabPageNamingBase;
					}

					// Add the tab page to the tab control
					tabControl.Controls.Add(tabPage);

					// Set the new tab page as the current tab page of the tabControl
					tabControl.SelectedTabPage = tabPage;

					RaiseComponentChanged(member, null, null);
				}
				finally
				{
					if (transaction != null)
						transaction.Commit();
				}
			}
		}

		/// <summary>
		/// A change reported on this control's TabPages member is followed by a changing
		/// notification for Controls. Every change event also refreshes the Remove verb.
		/// </summary>
		private void ComponentChangeService_ComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			if (e.Component == Component)
			{
				if (e.Member != null)
				{
					if (e.Member.Name == "TabPages")
					{
						RaiseComponentChanging(TypeDescriptor.GetProperties(Component)["Controls"]);
					}
				}
			}

			// Refresh the removeDesignerVerb
			if (removeDesignerVerb != null)
			{
				removeDesignerVerb.Enabled = (Control.Controls.Count > 0);
			}
		}

		private void ComponentChangeService_ComponentChanging(object sender, System.ComponentModel.Design.ComponentChangingEventArgs e)
		{
			if (e.Component == Component && e.Member != null && e.Member.Name == "TabPages")
				RaiseComponentChanging(TypeDescriptor.GetProperties(Component)["Controls"]);
		}

		/// <summary>
		/// When the tab control gains focus at design time, focus is handed to the
		/// EventHandlerService focus window, if there is one.
		/// </summary>
		private void Control_GotFocus(object sender, EventArgs e)
		{
			System.Windows.Forms.Design.EventHandlerService eventService = (System.Windows.Forms.Design.EventHandlerService)GetService(typeof(System.Windows.Forms.Design.EventHandlerService));
			if (eventService != null && eventService.FocusWindow != null)
				eventService.FocusWindow.Focus();
		}

		/// <summary>
		/// Removes the same handlers Initialize added. Delegates compare equal by target and
		/// method, so the new delegate instances still detach them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				System.ComponentModel.Design.ISelectionService selectionService = (System.ComponentModel.Design.ISelectionService)GetService(typeof(System.ComponentModel.Design.ISelectionService));
				if (selectionService != null)
					selectionService.SelectionChanged -= new EventHandler(SelectionService_SelectionChanged);

				System.ComponentModel.Design.IComponentChangeService componentChangeService = (System.ComponentModel.Design.IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
				if (componentChangeService != null)
				{
					componentChangeService.ComponentChanging -= new System.ComponentModel.Design.ComponentChangingEventHandler(ComponentChangeService_ComponentChanging);
					componentChangeService.ComponentChanged -= new System.ComponentModel.Design.ComponentChangedEventHandler(ComponentChangeService_ComponentChanged);
				}
			}
			base.Dispose(disposing);
		}

		#endregion Event Methods

		#region Protected Methods

		/// <summary>
		/// The point arrives in screen coordinates and is converted to client ones. The control
		/// receives clicks only while the designer has it selected, so tab clicks switch pages
		/// instead of selecting the control.
		/// </summary>
		protected override bool GetHitTest(Point point)
		{
			if (tabControlSelected)
				return Control.ClientRectangle.Contains(Control.PointToClient(point));
			else
				return false;
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// The GotFocus subscription below is the only one that Dispose does not undo.
			System.ComponentModel.Design.ISelectionService selectionService = (System.ComponentModel.Design.ISelectionService)GetService(typeof(System.ComponentModel.Design.ISelectionService));
			if (selectionService != null)
				selectionService.SelectionChanged += new EventHandler(SelectionService_SelectionChanged);

			// Establish event handlers
			System.ComponentModel.Design.IComponentChangeService componentChange;
			componentChange = (System.ComponentModel.Design.IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
			if (componentChange != null)
			{
				componentChange.ComponentChanging += new System.ComponentModel.Design.ComponentChangingEventHandler(ComponentChangeService_ComponentChanging);
				componentChange.ComponentChanged += new System.ComponentModel.Design.ComponentChangedEventHandler(ComponentChangeService_ComponentChanged);
			}
			// TabControls designer needs to listen to focus changes or Designer.GotFocus() will never be called.
			((ZenvitiaTabControlBase)component).GotFocus += new EventHandler(Control_GotFocus);
		}

		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// Removes the currently selected page, and does nothing when there are no pages or no
		/// host. The transaction name combines the page's and the control's site names.
		/// </summary>
		private void RemoveTabPage(object sender, EventArgs e)
		{
			ZenvitiaTabControlBase tabControl = (ZenvitiaTabControlBase)this.Component;

			if (tabControl != null && tabControl.TabPages.Count > 0)
			{
				MemberDescriptor member = TypeDescriptor.GetProperties(Component)["Controls"];

				ZenvitiaTabPage tabPage = tabControl.SelectedTabPage;

				System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)GetService(typeof(System.ComponentModel.Design.IDesignerHost));

				if (host != null)
				{
					System.ComponentModel.Design.DesignerTransaction transaction = null;

					try
					{
						try
						{
							transaction = host.CreateTransaction("RemoveTabPage_" + tabPage.Site.Name + "_" + Component.Site.Name);
							RaiseComponentChanging(member);
						}
						catch (System.ComponentModel.Design.CheckoutException ce)
						{
							if (ce == System.ComponentModel.Design.CheckoutException.Canceled)
								return;
							else
								throw ce;
						}

						// Destroy the selected tab page
						host.DestroyComponent(tabPage);

						// Synchronize selection to the parent TabControl as the TabPage has been removed and we don't want invalid references
						// Selecting parent node does not work as the property using this control will show no selected item afterwards...

						System.ComponentModel.Design.ISelectionService selService = (System.ComponentModel.Design.ISelectionService)GetService(typeof(System.ComponentModel.Design.ISelectionService));
						// After the page is destroyed, selection moves to the tab control so that
						// no selection entry refers to the destroyed page.
						selService.SetSelectedComponents(new Component[] { tabControl });
						RaiseComponentChanged(member, null, null);
					}
					finally
					{
						if (transaction != null)
							transaction.Commit();
					}
				}
			}
		}

		private void SelectionService_SelectionChanged(object sender, EventArgs e)
		{
			System.ComponentModel.Design.ISelectionService selectionService = (System.ComponentModel.Design.ISelectionService)GetService(typeof(System.ComponentModel.Design.ISelectionService));
			// The flag is recomputed from scratch on every selection change.
			tabControlSelected = false;

			if (selectionService != null)
			{
				System.Collections.ICollection selectedComponents = selectionService.GetSelectedComponents();

				ZenvitiaTabControlBase tabControl = (ZenvitiaTabControlBase)this.Component;

				foreach (object component in selectedComponents)
				{
					// The flag becomes true when the tab control itself is among the selected
					// components.
					if (component == tabControl)
						tabControlSelected = true;

					ZenvitiaTabPage tabPage = GetTabPageOfComponent(component);
					// The first selected component that sits on one of this control's own pages
					// switches the control to that page and clears the flag. Selecting a text box
					// on page 2, for instance, brings page 2 to the front.
					if (tabPage != null && tabPage.Parent == tabControl)
					{
						tabControlSelected = false;
						tabControl.SelectedTabPage = tabPage;
						return;
					}
				}
			}
		}

		#endregion Private Methods
	}

	#endregion ZenvitiaTabControlDesigner
}
