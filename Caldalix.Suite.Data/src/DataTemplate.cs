using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{	
	/// <summary> Lead-in class for the DataTemplate library of classes.  Essentially
	/// accepts lines of text which are interpreted to XML and loaded.
	/// </summary>
	public class DataTemplate
	{
		#region Members
		/// <summary>
		/// Fields are protected so derived templates can fill them from the server XML in their own
		/// Init or InternalInit overrides.
		/// </summary>
		protected string name;
		protected string source;
		protected string listCommand;
		protected string initEditCommand;
		protected string updateCommand;
		protected string deleteCommand;
		protected string keyField;
		protected string foreignKeyToMaster;
		protected string masterProperty;
		protected string captionField;
		protected string serverSideObject;
		protected Type dataItemType;
		protected bool designMode = false;
		protected Hashtable updatePropsCatalog;
		protected Hashtable templateCatalog;
		protected IUpdateRequestCustomizer updateRequestCustomizer;
		/// <summary>
		/// Filled only by the KeyField setter; every assignment appends and never clears, so
		/// setting KeyField twice leaves the earlier names in this list.
		/// </summary>
		protected ArrayList keyFields;   // a list of 1 or more keyField
		protected string serverClass;
		protected Hashtable relationshipInfo;
		#endregion

		/// <summary>Constructor</summary>
		public DataTemplate ()
		{
			// All catalogs are created here so the lookup and add methods never meet a null table.
			templateCatalog = new Hashtable();
			updatePropsCatalog = new Hashtable();
			keyFields = new ArrayList();
			relationshipInfo = new Hashtable();
		}

		#region properties
		/// <summary>[NAME parameter] GetName/SetName(String)</summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>[SOURCE parameter] GetSource/SetSource(String)</summary>
		public string Source
		{
			get { return source; }
			set { source = value; }
		}

		/// <summary>[SERVERCLASS parameter] GetServerClass/SetServerClass(String)
		/// Indirect reference to the server method that will provide the list
		/// data for the data-bound control.
		/// 
		/// Derived from the ListCommand parameter.
		/// </summary>
		public string ServerClass
		{
			get { return serverClass; }
			set { serverClass = value; }
		}

		/// <summary>[LISTCOMMAND parameter] GetListCommand/SetListCommand(String)</summary>
		public string ListCommand
		{
			get { return listCommand; }
			set { listCommand = value; }
		}

		/// <summary>[INITEDITCOMMAND parameter] GetInitEditCommand/SetInitEditCommand(String)</summary>
		public string InitEditCommand
		{
			get { return initEditCommand; }
			set { initEditCommand = value; }
		}

		/// <summary>GetInitInsertCommand() - virtual</summary>
		public virtual string InitInsertCommand
		{
			// Defaults to the edit command; derived templates override it when insert needs a
			// different server command.
			get { return initEditCommand; }
		}

		/// <summary>[INSERTCOMMAND parameter] GetUpdateCommand/SetUpdateCommand(String)</summary>
		public string UpdateCommand
		{
			get { return updateCommand; }
			set { updateCommand = value; }
		}

		/// <summary>GetInsertCommand() - virtual</summary>
		public virtual string InsertCommand
		{
			// Defaults to the update command, so a template with no separate insert command sends
			// inserts through UpdateCommand.
			get { return updateCommand; }
		}

		/// <summary>[DELETECOMMAND parameter] GetDeleteCommand/SetDeleteCommand(String)</summary>
		public string DeleteCommand
		{
			get { return deleteCommand; }
			set { deleteCommand = value; }
		}

		/// <summary>Multiple key fields are stored delimited by a semicolon.</summary>
		public string KeyField
		{
			get {return keyField;}
			// A null value stores null and leaves keyFields unchanged. "A;B" adds "A" and "B";
			// "A;;B" also adds an empty entry between them, because Split keeps empty pieces.
			set 
			{
				keyField = value;
				if(keyField != null)
				{
					if(keyField.IndexOf(';') > -1)
					{
						char [] chars = new char[]{';'};
						String [] fields = keyField.Split(chars);
						for(int i=0; i<fields.Length; i++)
						{
							keyFields.Add(fields[i]);
						}
					}
					else
					{
						keyFields.Add(keyField);
					}
				}
			}
		}

		/// <summary>[KEYFIELD parameter] GetKeyField/SetKeyField(String)</summary>
		public ArrayList KeyFields
		{
			// Returns a shallow copy so callers cannot add to or remove from the template's own
			// key list.
			get { return (ArrayList) keyFields.Clone(); }
		}

		/// <summary>[KEYOFPARENT parameter] GetForeignKeyToMaster/SetForeignKeyToMaster(String)</summary>
		public string ForeignKeyToMaster
		{
			get {return foreignKeyToMaster;}
			set { foreignKeyToMaster = value; }
		}

		/// <summary>[MASTERPROPERTY parameter] GetMasterProperty()</summary>
		public string MasterProperty
		{
			// Read-only here; nothing in this class assigns masterProperty, so it stays null
			// unless a derived template sets the field.
			get {return masterProperty;}
		}
		
		/// <summary>[CAPTIONFIELD parameter] GetCaptionField/SetCaptionField(String)</summary>
		public string CaptionField
		{
			get {return captionField;}
			set { captionField = value; }
		}

		/// <summary>[SERVERSIDEOBJECT parameter] GetServerSideObject/SetServerSideObject(String)</summary>
		public string ServerSideObject
		{
			get { return serverSideObject; }
			set { serverSideObject = value; }
		}

		/// <summary>[DATAITEMTYPE parameter] GetDataItemType/SetDataItemType(Type)</summary>
		public Type DataItemType
		{
			get { return dataItemType; }
			set { dataItemType = value; }
		}

		/// <summary>[DESIGNMODE parameter] GetDesignMode/SetDesignMode(Boolean)</summary>
		public bool DesignMode
		{
			get { return designMode; }
			set { designMode = value; }
		}

		/// <summary>The data template may have specified an update request customizer that
		/// we need to apply to our executor immediately prior to launching the request.
		/// This is a way that the data template can customize the format of the outgoing
		/// XML.</summary>
		public virtual IUpdateRequestCustomizer UpdateRequestCustomizer
		{
			get { return updateRequestCustomizer; }
		}

        /// <summary>
        /// Returns an empty string by default, adding nothing to the update XML; derived templates
        /// override it per item.
        /// </summary>
        public virtual String ExtraUpdateXml(DataItem item)
        {
            return "";
        }
		/// <summary>
		/// Return true if each cell is directly editable in a DataGrid.
		/// </summary>
		public virtual bool AllowGridEdit
		{
			get {return false;}
		}
		#endregion properties

		/// <summary>
		/// Interpret the XML that was passed from the server.
		/// </summary>
		/// <param name="xTraverser">XmlTraverser positioned at the DATATEMPLATE element.</param>
		public virtual void Init(XmlTraverser xTraverser)
		{
		}

		/// <summary>
		/// Clients call this routine to see if a particular property belongs in
		/// the set of properties in a delta update.  This DataTemplate implementation 
		/// returns true for properties registered in the update properties catalog.
		/// The principal implementation of this is where the DataTemplate is really
		/// performing a different template's data role (e.g., DataTemplate_Person is
		/// really just a one-item view of DataTemplate_Entity.)</summary>
		/// <param name="property">String: field we ask about</param>
		/// <returns>True if the property is in the update properties catalog. This implementation is designed to be
		/// overloaded by a child class if needed.</returns>
		public virtual bool IncludeInDelta(string property)
		{
			// Only the key is tested; the stored value is always an empty string.
			if(updatePropsCatalog.ContainsKey(property))
				return true;
			return false;
		}

		/// <summary>Store in a catalog the known Templates.  This is used by the App to retrieve
		/// data when needed.</summary>
		/// <param name="templateName">String: name of template</param>
		/// <param name="templateType">Type: Type object of the templace</param>
		protected void AddToTemplateCatalog(string templateName, Type templateType)
		{
			// Removing before adding makes a repeated name replace the earlier Type instead of
			// making Hashtable.Add throw.
			if(templateCatalog.ContainsKey(templateName))
				templateCatalog.Remove(templateName);
			templateCatalog.Add(templateName, templateType);
		}

		/// <summary>Called by child data templates (e.g., DataTemplate_Entity) 
		/// to populate the catalog of properties that are to be included in the
		/// update.</summary>
		/// <param name="property">String: property we are including in the update</param>
		public void AddToUpdatePropsCatalog(string property)
		{
			// Remove then Add keeps repeated registration of the same property from throwing.
			if(updatePropsCatalog.ContainsKey(property))
				updatePropsCatalog.Remove(property);
			updatePropsCatalog.Add(property, "");
		}

		/// <summary> Method to be overridden in order to perform the actual initialization directly
		/// within the derived class.</summary>
		/// <param name="xTraverser">XmlTraverser positioned at the element root that contains this template's data.</param>
		protected virtual void InternalInit(XmlTraverser xTraverser)
		{
		}

		/// <summary>Perform error checking of server responses, such as an Access Exception.</summary>
		/// <param name="xTrav">The XmlTraverser reference corresponding to the XML response from the server.
		/// on the last query, if applicable.</param>
		public virtual void ProcessErrors(XmlTraverser xTrav)
		{
			// Access errors are tested first, so a response carrying both errors is raised as
			// AccessException with the access message.
			XmlNode accEx = xTrav.TraverseXPath("ACCESSEXCEPTION.ROW.STRINGVALUE");
			if(accEx != null)
				throw new AccessException("The data could not be retrieved from the server.  Error: " + accEx.InnerText);

			XmlNode erMsg = xTrav.TraverseXPath("ERRORMESSAGE.ROW.STRINGVALUE");
			if(erMsg != null)
				throw new Exception("The data could not be retrieved from the server.  Error: " + erMsg.InnerText);

		}

		/// <summary>
		/// Checks whether the given field is a key field (or a member of a set of key fields.)
		/// </summary>
		/// <param name="field">String: name of field to check</param>
		/// <returns>Boolean: true if it is a key field</returns>
		public bool isAKeyField(string field)
		{
			// Compares exact strings, so case and spacing must match the names stored from
			// KeyField.
			if(keyFields.Contains(field))
				return true;
			return false;
		}

		/// <summary>
		/// Add a relationship to the data template so that in updating the server
		/// we know how to calculate the mapping field from the master to the detail.
		/// </summary>
		/// <param name="field">Name of field holding the foreign key reference</param>
		/// <param name="relInfo">RelationshipInfo object to specify more information about the way to map</param>
		public void AddRelationship(string field, RelationshipInfo relInfo)
		{
			// Hashtable.Add throws if a relationship is already registered for this field; each
			// field may be added once.
			relationshipInfo.Add(field, relInfo);
		}

		/// <summary>
		/// Returns null when no relationship is registered for the field.
		/// </summary>
		public RelationshipInfo GetRelationship(string field)
		{
			if(! relationshipInfo.ContainsKey(field))
				return null;
			return (RelationshipInfo) relationshipInfo[field];
		} 
	}
}
