#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;

#endregion


namespace Caldalix.UI
{
  /// <summary>
  /// A tree view that looks the same as the tree view supplied by Visual Studio.
  /// </summary>
  [ToolboxBitmap(typeof(TreeView))]
  public class ZenvitiaTreeView : TreeView, IStandardVerbControl
  {
    /// <summary>
    /// Constructs and initializes all data relevant for the ZenvitiaTreeView class.
    /// </summary>
    public ZenvitiaTreeView() 
      : base()
    {
      // InitializeComponent must run first, because it creates standardVerbHelper. Every verb
      // property and event, including ContextMenu, dereferences that helper.
      this.InitializeComponent();
      // ShowLines is false here, which matches its DefaultValue attribute, so the designer only
      // writes the value when it is turned on.
      this.ShowLines = defaultShowLines;
    }


    #region Properties

    /// <summary>
    /// Gets or sets whether the “add” button is enabled.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can add a new item to the list.")]
    [DefaultValue(true)]
    public bool AddNewItemEnabled
    {
      get { return standardVerbHelper.AddNewItemEnabled; }
      set { standardVerbHelper.AddNewItemEnabled = value; }
    }

    /// <summary>
    /// Gets or sets whether the “add button” is visible..
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can add a new item to the list.")]
    [DefaultValue(true)]
    public bool AddNewItemVisible
    {
      get { return standardVerbHelper.AddNewItemVisible; }
      set { standardVerbHelper.AddNewItemVisible = value; }
    }

    /// <summary>
    /// Gets or sets the context menu used for this control.
    /// </summary>
    public override System.Windows.Forms.ContextMenu ContextMenu
    {
      // The context menu is held by the verb helper, not by the base TreeView property.
      get { return standardVerbHelper.ContextMenu; }
      set { standardVerbHelper.ContextMenu = value; }
    }

    /// <summary>
    /// Gets the margin by default.
    /// </summary>
    protected override Padding DefaultMargin
    {
      get { return new System.Windows.Forms.Padding(0, 0, 0, 0); }
    }

    /// <summary>
    /// Gets or sets whether the “delete” button is enabled.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can delete an item from the list.")]
    [DefaultValue(true)]
    public bool DeleteItemEnabled
    {
      get { return standardVerbHelper.DeleteItemEnabled; }
      set { standardVerbHelper.DeleteItemEnabled = value; }
    }

    /// <summary>
    /// Gets or sets whether the “delete button” is visible..
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can delete an item from the list.")]
    [DefaultValue(true)]
    public bool DeleteItemVisible
    {
      get { return standardVerbHelper.DeleteItemVisible; }
      set { standardVerbHelper.DeleteItemVisible = value; }
    }

    /// <summary>
    /// Gets or sets whether the “edit” button is enabled.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can edit an item in the list.")]
    [DefaultValue(true)]
    public bool EditItemEnabled
    {
      get { return standardVerbHelper.EditItemEnabled; }
      set { standardVerbHelper.EditItemEnabled = value; }
    }

    /// <summary>
    /// Gets or sets whether the “edit button” is visible..
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can edit an item in the list.")]
    [DefaultValue(true)]
    public bool EditItemVisible
    {
      get { return standardVerbHelper.EditItemVisible; }
      set { standardVerbHelper.EditItemVisible = value; }
    }

    /// <summary>
    /// Gets or sets the plural name for items.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines the plural form of the kind of items contained in the list.")]
    [DefaultValue("Items")]
    public string ItemNamePlural
    {
      get { return standardVerbHelper.ItemNamePlural; }
      set { standardVerbHelper.ItemNamePlural = value; }
    }

    /// <summary>
    /// Gets or sets the singular name for items.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines the singular form of the kind of items contained in the list.")]
    [DefaultValue("Item")]
    [RefreshProperties(RefreshProperties.All)]
    public string ItemNameSingular
    {
      // RefreshProperties.All makes the property grid reread every property after this one
      // changes, so any values that depend on the singular name are redisplayed.
      get { return standardVerbHelper.ItemNameSingular; }
      set { standardVerbHelper.ItemNameSingular = value; }
    }

    /// <summary>
    /// Gets the collection of tree nodes, hidden from the designer.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new TreeNodeCollection Nodes
    {
      get
      {
        // Nodes is hidden from the designer, so tree contents are never written into designer code
        // and must be filled at run time.
        return base.Nodes;
      }
    }

    /// <summary>
    /// Gets or sets whether the “refresh” button is enabled.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can refresh the list.")]
    [DefaultValue(true)]
    public bool RefreshListEnabled
    {
      get { return standardVerbHelper.RefreshListEnabled; }
      set { standardVerbHelper.RefreshListEnabled = value; }
    }

    /// <summary>
    /// Gets or sets whether the “refresh button” is visible..
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Determines whether the user can refresh the list.")]
    [DefaultValue(true)]
    public bool RefreshListVisible
    {
      get { return standardVerbHelper.RefreshListVisible; }
      set { standardVerbHelper.RefreshListVisible = value; }
    }

    /// <summary>
    /// Indicates whether a (single) item is selected in the tree view.
    /// </summary>
    int IStandardVerbControl.SelectedItemsCount
    {
      // A TreeView selects at most one node, so the count is only ever 0 or 1.
      get { return (SelectedNode == null ? 0 : 1); }
    }

    /// <summary>
    /// Returns the text of the selected item in the tree view, or null if none is selected.
    /// </summary>
    string IStandardVerbControl.SelectedItemText
    {
      get
      {
        // With no selection this returns null, not an empty string.
        return SelectedNode == null ? null : SelectedNode.Text;
      }
    }

    /// <summary>
    /// Indicates whether tree lines are drawn.
    /// </summary>
    [DefaultValue(defaultShowLines)]
    public bool ShowLines
    {
      get { return base.ShowLines; }
      set { base.ShowLines = value; }
    }

    /// <summary>
    /// Gets or sets the tree view node substituter.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ITreeViewNodeSubstituter TreeViewNodeSubstituter
    {
      get { return treeViewNodeSubstituter; }
      set { treeViewNodeSubstituter = value; }
    }

    /// <summary>
    /// Gets or sets the contents of a right-click item. 
    /// This needs to contain "{0}" - that is where the object type will be.
    /// </summary>
    /// <example>
    /// "&Add New {0}..."
    /// </example>
    [Category("Standard Verbs")]
    [Description("Formats the “add new item” standard verb.")]
    [DefaultValue("&Add New {0}...")]
    public string VerbFormatAddNewItem
    {
      // The format is stored in the helper. A value without "{0}" shows no item name in the menu
      // text.
      get { return standardVerbHelper.VerbFormatAddNewItem; }
      set { standardVerbHelper.VerbFormatAddNewItem = value; }
    }

    /// <summary>
    /// Gets or sets the contents of a right-click item. 
    /// This needs to contain "{0}" - that is where the object type will be.
    /// </summary>
    /// <example>
    /// "&Delete {0}"
    /// </example>
    [Category("Standard Verbs")]
    [Description("Formats the “delete item” standard verb.")]
    [DefaultValue("&Delete {0}")]
    public string VerbFormatDeleteItem
    {
      get { return standardVerbHelper.VerbFormatDeleteItem; }
      set { standardVerbHelper.VerbFormatDeleteItem = value; }
    }

    /// <summary>
    /// Gets or sets the contents of a right-click item. 
    /// This needs to contain "{0}" - that is where the object type will be.
    /// </summary>
    /// <example>
    /// "&Edit {0}..."
    /// </example>
    [Category("Standard Verbs")]
    [Description("Formats the “edit item” standard verb.")]
    [DefaultValue("&Edit {0}...")]
    public string VerbFormatEditItem
    {
      get { return standardVerbHelper.VerbFormatEditItem; }
      set { standardVerbHelper.VerbFormatEditItem = value; }
    }

    /// <summary>
    /// Gets or sets the contents of a right-click item. 
    /// This needs to contain "{0}" - that is where the object type will be.
    /// </summary>
    /// <example>
    /// "&Refresh {0}"
    /// </example>
    [Category("Standard Verbs")]
    [Description("Formats the “refresh list” standard verb.")]
    [DefaultValue("&Refresh {0}")]
    public string VerbFormatRefreshList
    {
      get { return standardVerbHelper.VerbFormatRefreshList; }
      set { standardVerbHelper.VerbFormatRefreshList = value; }
    }

    #region Designer support

    /// <summary>
    /// Forwards the request to the standard verb helper.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Occurs when the user tries to add a new item to the list.")]
    public event EventHandler AddNewItem
    {
      // Handlers are stored on the helper, so subscribing here is the same as subscribing on the
      // helper.
      add { standardVerbHelper.AddNewItem += value; }
      remove { standardVerbHelper.AddNewItem -= value; }
    }

    /// <summary>
    /// Forwards the request to the standard verb helper.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Occurs when the user tries to delete an item from the list.")]
    public event EventHandler DeleteItem
    {
      add { standardVerbHelper.DeleteItem += value; }
      remove { standardVerbHelper.DeleteItem -= value; }
    }

    /// <summary>
    /// Forwards the request to the standard verb helper.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Occurs when the user tries to edit an item in the list.")]
    public event EventHandler EditItem
    {
      add { standardVerbHelper.EditItem += value; }
      remove { standardVerbHelper.EditItem -= value; }
    }

    /// <summary>
    /// Forwards the request to the standard verb helper.
    /// </summary>
    [Category("Standard Verbs")]
    [Description("Occurs when the user tries to refresh the list.")]
    public event EventHandler RefreshList
    {
      add { standardVerbHelper.RefreshList += value; }
      remove { standardVerbHelper.RefreshList -= value; }
    }

    #endregion
    #endregion


    #region Protected methods

    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The container created in InitializeComponent owns the verb helper, so disposing the
      // container also disposes the helper.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.standardVerbHelper = new StandardVerbHelper(this.components, this);
    }
    #endregion

    /// <summary>
    /// Raises the AddNewItem event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> object that contains the event data.</param>
    protected virtual void OnAddNewItem(EventArgs e)
    {
      // These protected virtual hooks raise events only through the helper. Overrides that skip
      // the call to the helper suppress the event.
      standardVerbHelper.OnAddNewItem(e);
    }

    /// <summary>
    /// Avoids selecting a new node if the substituter wants to provide a new node.
    /// </summary>
    /// <param name="e">A <see cref="TreeViewCancelEventArgs"/> object that contains the event data.</param>
    protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
    {
      // If there is no known substitute, don't worry about it.
      if (treeViewNodeSubstituter == null)
      {
        // With no substituter set, selection behaves exactly as a plain TreeView.
        base.OnBeforeSelect(e);
        return;
      }

      // See if there is a substitute. 
      TreeNode newSelection = treeViewNodeSubstituter.Substitute(e.Node, e.Action);

      // If the substitute returns the same node, then leave it as is.
      if (newSelection == e.Node)
      {
        // When the substituter returns the requested node, the selection goes ahead without
        // change.
        base.OnBeforeSelect(e);
        return;
      }

      // Okay - there is a different node to select. Do so.
      e.Cancel = true;
      // The original selection is cancelled before base.OnBeforeSelect, so BeforeSelect handlers
      // see the cancel. Setting SelectedNode afterwards starts a new selection, which passes
      // through this method again. A substituter that never returns its input will keep
      // redirecting.
      base.OnBeforeSelect(e);
      SelectedNode = newSelection;
    }

    /// <summary>
    /// Raises the DeleteItem event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> object that contains the event data.</param>
    protected virtual void OnDeleteItem(EventArgs e)
    {
      standardVerbHelper.OnDeleteItem(e);
    }

    /// <summary>
    /// Raises the EditItem event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> object that contains the event data.</param>
    protected virtual void OnEditItem(EventArgs e)
    {
      standardVerbHelper.OnEditItem(e);
    }

    /// <summary>
    /// Masks the mouse down and gives it to the parent form to possibly lift up. 
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");
      ZenvitiaForm theZenvitiaForm = FindForm() as ZenvitiaForm;
      // The hosting ZenvitiaForm may take the press. The tree's own MouseDown then does not fire, and
      // neither do the verb helper's MouseDown handlers subscribed through the interface.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseDown(this, e))
      {
        base.OnMouseDown(e);
      }
    }

    /// <summary>
    /// Masks the mouse move and gives it to the parent form to possibly lift up. 
    /// </summary>
    /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      Exceptions.ThrowIfNull(e, "e");

      ZenvitiaForm theZenvitiaForm = FindForm() as ZenvitiaForm;
      // A move the form takes is not raised on the tree.
      if (theZenvitiaForm == null || !theZenvitiaForm.PerformMouseMove(this, e))
      {
        base.OnMouseMove(e);
      }
    }

    /// <summary>
    /// Raises the RefreshList event.
    /// </summary>
    /// <param name="e">A <see cref="EventArgs"/> object that contains the event data.</param>
    protected virtual void OnRefreshList(EventArgs e)
    {
      standardVerbHelper.OnRefreshList(e);
    }

    #endregion


    #region Private methods
    #region Designer support

    /// <summary>
    /// Exposes the DoubleClick event.
    /// </summary>
    event EventHandler IStandardVerbControl.DoubleClick
    {
      add { this.DoubleClick += value; }
      remove { this.DoubleClick -= value; }
    }

    /// <summary>
    /// Exposes the KeyDown event.
    /// </summary>
    event KeyEventHandler IStandardVerbControl.KeyDown
    {
      add { this.KeyDown += value; }
      remove { this.KeyDown -= value; }
    }

    /// <summary>
    /// Exposes the MouseDown event.
    /// </summary>
    event MouseEventHandler IStandardVerbControl.MouseDown
    {
      add { this.MouseDown += value; }
      remove { this.MouseDown -= value; }
    }

    /// <summary>
    /// Exposes the MouseUp event.
    /// </summary>
    event MouseEventHandler IStandardVerbControl.MouseUp
    {
      add { this.MouseUp += value; }
      remove { this.MouseUp -= value; }
    }

    /// <summary>
    /// Exposes the Invoke method.
    /// </summary>
    object IStandardVerbControl.Invoke(Delegate e)
    {
      // This lets the helper marshal calls onto the UI thread that owns this control.
      return this.Invoke(e);
    }

    #endregion
    #endregion


    #region Private members

    /// <summary>
    ///  use it to dispose components
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Helps with standard verbs.
    /// </summary>
    private StandardVerbHelper standardVerbHelper;

    /// <summary>
    /// Substitutes one of the nodes for another.
    /// </summary>
    private ITreeViewNodeSubstituter treeViewNodeSubstituter;

    #endregion


    /// <summary>
    /// True when tree lines are to be shown by default.
    /// </summary>
    const bool defaultShowLines = false;
  }
}
