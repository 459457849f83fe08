using System.ComponentModel;

namespace Caldalix
{
	/// <summary>
	/// Cancelable data for a save; a handler sets Cancel to stop the save.
	/// </summary>
	public class SaveEventArgs : CancelEventArgs
	{
		private object data;
		private int id;
		private string status;
		private bool forceSavingBeforeEdit;

		#region Properties

		/// <summary>
		/// Record payload being saved; its type is set by the publisher.
		/// </summary>
		public object Data
		{
			get { return data; }
			set { data = value; }
		}

		/// <summary>
		/// Gets or sets the id. If -1 then it is a new record being
		/// inserted.
		/// </summary>
		/// <remarks>When an EntryView is inserting a new record, the id value will be -1.  
		/// When it is editing/updating an existing record, id will be the row number or 
		/// relative record number of the record being edited. It will usually be used as a 
		/// key in the query or command logic of the data access event handler declared.</remarks>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Free-form status text exchanged between the handler and the caller.
		/// </summary>
		public string Status
		{
			get { return status; }
			set { status = value; }
		}

		/// <summary>
		/// Gets or sets whether the Xslt framework must save before allowing the user to complete editing. The framework has several
		/// Edit() methods. Depending on the settings, the data might not be saved until the Save() method is called. This semantic can be overridden
		/// and this event can be used to force saving before EndEdit() is completed.
		/// </summary>
		public bool ForceSavingBeforeEdit
		{
			get { return forceSavingBeforeEdit; }
			set { forceSavingBeforeEdit = value; }
		}	
		#endregion

		public SaveEventArgs()
		{
		}
	}
}
