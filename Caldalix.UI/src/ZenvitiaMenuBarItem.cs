using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Caldalix.UI
{
	/// <summary>
	/// Represents an item on a <see cref="ZenvitiaMenuBar"/>.
	/// </summary>
	[DesignTimeVisible( false ), ToolboxItem( false ), DefaultEvent( "TextChanged" ), DefaultProperty( "Text" )]
	public class ZenvitiaMenuBarItem : Component
	{
		/// <summary>
		/// Creates a new instance of the <see cref="ZenvitiaMenuBarItem"/> class.
		/// </summary>
		/// <param name="menuBar">The <see cref="ZenvitiaMenuBar"/> for the item.</param>
		public ZenvitiaMenuBarItem( ZenvitiaMenuBar menuBar )
		{
			// A null menu bar throws here, before the child collection is built, because that
			// collection is created against this bar.
			Exceptions.ThrowIfNull( menuBar, "menuBar" );
			// Child items are tied to the same menu bar as this item, so nested items all belong
			// to one bar.
			items = new ZenvitiaMenuBar.ZenvitiaMenuBarItemCollection( menuBar );
		}

        /// <summary>
        /// Occurs when the <see cref="Text"/> property of the control changes.
        /// </summary>
        [Category( "Property Changed" ), Description( "Occurs when the Text property of the control changes." )]
        public event EventHandler TextChanged;
        
        /// <summary>
        /// Gets the items shown on the control.
        /// </summary>
        [
		Category( "Behavior" ),
		Description( "The items shown on the control." ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content )
		]
		public ZenvitiaMenuBar.ZenvitiaMenuBarItemCollection Items
		{
			get
			{
				return items;
			}
		}

		/// <summary>
		/// Gets or sets user-defined data with the control.
		/// </summary>
		[
		Bindable( true ),
		Category( "Data" ),
		DefaultValue( (string) null ),
		Description( "User-defined data associated with the control." ),
		Localizable( false ),
		TypeConverter( typeof( StringConverter ) )
		]
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		/// <summary>
		/// Gets or sets the text displayed in a control.
		/// </summary>
		[
		Category( "Appearance" ),
		Description( "The text displayed in a control." ),
		DefaultValue( (string) null )
		]
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// Assigning the current text again raises no TextChanged. Strings compare by
				// value, so setting null over null also does nothing.
				if( value == text )
					return;

				// The field is updated before the event is raised, so handlers reading Text see
				// the new value.
				text = value;
				OnTextChanged();
			}
		}

		/// <summary>
		/// Raises the <see cref="TextChanged"/> event.
		/// </summary>
		/// <param name="e">Event arguments for the <see cref="TextChanged"/> event.</param>
		protected virtual void OnTextChanged( EventArgs e )
        {
            Exceptions.ThrowIfNull( e, "e" );
			if( TextChanged != null )
				TextChanged( this, e );
		}

		/// <summary>
		/// The setter goes through the virtual overload, so a subclass override of
		/// OnTextChanged(EventArgs) also sees property-driven changes.
		/// </summary>
		void OnTextChanged()
        {
            OnTextChanged( EventArgs.Empty );
		}

		#region Data Members

		readonly ZenvitiaMenuBar.ZenvitiaMenuBarItemCollection items;
		string text;
		object tag;

        #endregion
	}
}
