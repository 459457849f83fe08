/*
 * Declares callback delegate shapes and contracts for wizards, extended binding lists, code
 * builders, event sinks, serializable components and application hosting. IWizard and IWizardPage
 * refer to each other: a page is handed its wizard, and the wizard moves between pages and gathers
 * shared properties in its dictionary.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Caldalix
{
    public delegate void ActionDelegate();
    public delegate void ActionDelegateObj( object obj );
    public delegate bool BoolActionDelegate();
    public delegate bool BoolActionDelegateObj( object obj );
    public delegate bool ValidateDelegate( object obj );


    public interface IWizardPage
    {
        /// <summary>
        /// Write-only, so a page can be given its owning wizard but the wizard cannot be read back
        /// through this interface.
        /// </summary>
        IWizard Wizard {set;}
        Control Display { get; }
        bool AllowChange { get; }
    }


    public interface IWizard
    {
        Button NextButton { get; }
        Button PreviousButton { get; }
        IWizardPage NextPage { get; set; }
        IWizardPage PreviousPage { get; set; }

        System.Collections.IDictionary Properties { get; set; }
        bool RunWizard();
        void NavigateTo( IWizardPage page );
        void AddProperty( object prop, object propValue );
    }


	public interface IExtBindingList : System.ComponentModel.IBindingList, System.Collections.IList
	{
		/// <summary>
		/// Redeclares AllowNew with a setter, where IBindingList offers it only as read-only.
		/// </summary>
		bool AllowNew { set; get; }

		/// <summary>
		/// A two-property overload of IBindingList.ApplySort in which both properties share one
		/// sort direction.
		/// </summary>
		void ApplySort(PropertyDescriptor firstProperty, PropertyDescriptor secondProperty, ListSortDirection direction);
	}


    public interface ICodeBuilder
    {
        string GetCode();
    }


    public interface IEventSink
    {
        void Notify( object eventObj, object eventData );
    }


	public interface ISerializableComponent
	{
		int SerializationId { get; set; }
		bool IsDesignerInstance { get; set; }
	}


	public interface IUIHost
	{
		void Initialize();
		void StartApp( ApplicationContext applicationContext );
	}


	public interface IAppHelper
	{
		System.Windows.Forms.Label AppStatusDisplay { get; set; }
		/// <summary>
		/// Indexer keyed by HelperType returns a plain object, so callers must cast to the helper
		/// they expect.
		/// </summary>
		object this[HelperType helperType] { get; set; }
	}
}
