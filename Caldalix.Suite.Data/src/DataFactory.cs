/*
 * Fetches rows from a server-side object and turns them into bindable lists of typed DataItem
 * objects. It also sends update, delete, batch change and lookup sync requests through the same
 * executor. A retrieval runs InitThis to copy template settings, then GetDataTraverser to execute
 * the command once and parse the XML reply. CreateItems then makes one item per ROW holding its
 * raw values, and InitList attaches the traverser and template to the list manager and initializes
 * the items. The template, dataType, xpath and xTraverser fields are shared between these steps,
 * so each factory instance serves one server retrieval.
 */
using Caldalix.Net;
using Caldalix.Suite.Net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Generates DataItem objects from server XML responses.
	/// </summary>
	public class DataFactory
	{
		/// <summary>
		/// One executor, created in the constructor, serves every request made through this
		/// factory.
		/// </summary>
		protected IServerLogicExecutor executor;
		/// <summary>
		/// Manager and item types are created with Activator.CreateInstance, so each needs a public
		/// parameterless constructor.
		/// </summary>
		protected Type dataType, listManagerType, itemManagerType;
		protected string designUrl, rowTag = "ROW";
		protected bool designMode;
		protected string xpath;
		protected int updatedId;
		protected DataTemplate template;
		/// <summary>
		/// used blocks a second server retrieval; createDummyItem makes InitList add one blank item
		/// when a fetch returns no rows.
		/// </summary>
		private bool used, createDummyItem;
		protected XmlTraverser xTraverser;
		/// <summary>
		/// Filled from each response's TABLESELECTACCESSEXCEPTIONS rows and searched by
		/// IsAccessDenied.
		/// </summary>
		private ICollection<DatabaseTableAccessException> tableAccessExceptions;

		/// <summary>
		/// The error text of the last syncItems call that failed.
		/// </summary>
		public string syncError;

		/// <summary>
		/// What syncItems sends to legal hold.
		/// </summary>
		public enum syncType
		{
			MatterTypes = 0,
			PeopleStatus = 1,
			PlayerRole = 2
		}

		/// <summary>
		/// The syncType values as the int syncItems takes.
		/// </summary>
		public class SyncItemsType
		{
			/// <summary>
			/// Int mirrors of the enum for callers of syncItems, which sends the value as its
			/// decimal text, such as "1" for PeopleStatus.
			/// </summary>
			public const int MatterTypes = (int)syncType.MatterTypes;
			public const int PeopleStatus = (int)syncType.PeopleStatus;
		}

		public DataFactory() 
		{
			executor = new ServerLogicExecutor();
			tableAccessExceptions = new List<DatabaseTableAccessException>();
			InitProps();
		}


		public IServerLogicExecutor Executor
		{
			get { return executor; }
		}
		public Type DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}
		public string DesignUrl
		{
			get { return designUrl; }
			set { designUrl = value; }
		}
		public bool DesignMode
		{
			get { return designMode; }
			set { designMode = value; }
		}
		public string Xpath
		{
			get { return xpath; }
			set { xpath = value; }
		}
		public bool CreateDummyItem
		{
			set { createDummyItem = value; }
		}

		/// <summary>
		/// Virtual so subclasses can substitute their own manager types; because it is called from
		/// the base constructor, an override runs before the subclass constructor body.
		/// </summary>
		protected virtual void InitProps()
		{
			itemManagerType = typeof(DataItemManager);
			listManagerType = typeof(DataListManager);
		}

		/// <summary>
		/// Adds the command as cmd and every filter whose value is not null; a null filter
		/// dictionary sends the command alone.
		/// </summary>
		protected void InitExecutor(string command, IDictionary<string, string> filters)
		{
			executor.AddServerParam("cmd", command);

			if(filters == null)
				return;

			foreach(string key in filters.Keys)
			{
				if(filters[key] == null)
					continue;
				
				executor.AddServerParam(key, filters[key]);
			}

			executor.DesignMode = designMode;
		}
		public virtual IExtBindingList GetItems(DataTemplate template, IDictionary<string, string> serverParams)
		{
			return GetItems(template, serverParams, false);
		}
		public virtual IExtBindingList GetItems(DataTemplate template, IDictionary<string, string> serverParams, bool forEdit)
		{
			return GetItems(template, serverParams, null, forEdit);
		}
		public virtual IExtBindingList GetItems(DataTemplate template, bool forEdit)
		{
			return GetItems(template, new Dictionary<string, string>(), forEdit);
		}
		/// <summary>
		/// Falls back to the template's ListCommand and keeps the interactive error dialog.
		/// </summary>
		public virtual IExtBindingList GetItems(DataTemplate template, IDictionary<string, string> serverParams, string conditions, bool forEdit)
		{
			return GetItems(template, template.ListCommand, serverParams, conditions, forEdit, false);
		}
		// Provides the ability to intialize the DataList using an XML string.
		public virtual IExtBindingList GetItems(DataTemplate template, XmlTraverser traverser, bool forEdit)
		{
			// Builds the list from an already parsed response, skipping the server call and the
			// single-use check, so it can follow a fetch made elsewhere.
			InitThis(template);
			xTraverser = traverser;
			DataList list = CreateItems(template.Source);
			
			return InitList(template, list, forEdit);
		}
		public IExtBindingList GetItems(DataTemplate template, string command,
			IDictionary<string, string> serverParams, bool forEdit)
		{
			return GetItems(template, command, serverParams, null, forEdit, false);
		}
		public IExtBindingList GetItems(DataTemplate template, string command, bool forEdit)
		{
			return GetItems(template, command, new Dictionary<string, string>(), forEdit);
		}
		/// <summary>
		/// silentError true makes failures propagate to the caller instead of showing a message
		/// box.
		/// </summary>
		public virtual IExtBindingList GetItemsSilent(DataTemplate template, bool forEdit, bool silentError)
		{
			return GetItems(template, template.ListCommand, new Dictionary<string, string>(), null, forEdit, silentError);
		}
		public IExtBindingList GetItems(DataTemplate template, string command,
			IDictionary<string, string> serverParams, string conditions, bool forEdit)
		{
			return GetItems(template, command, serverParams, conditions, forEdit, false);
		}
		public IExtBindingList GetItems(DataTemplate template, string command,
			IDictionary<string, string> serverParams, string conditions, bool forEdit, bool SilentError)
		{	
			// Central retrieval path: blank conditions leave the executor's current Conditions
			// unchanged.
			try
			{
				if(conditions != null && !conditions.Equals(""))
					executor.Conditions = conditions;
				
				xTraverser = GetDataTraverser(template, command, serverParams);

				return GetItems(template, xTraverser, forEdit);
			}
			catch(AccessException ae)
			{
				// Access errors always reach the caller, whatever SilentError says.
				throw ae;
			}
			catch(Exception ex)
			{
				// With SilentError false, the user sees the message and gets an empty BindingList
				// rather than a DataList, so a cast of the result to DataList would fail.
				if(SilentError)
					throw ex;

				MessageBox.Show("Error: " + ex.Message);
				return new BindingList();
			}
		}

		/// <summary>
		/// Unlike the template path, this calls Init on each row immediately, does not run
		/// InitThis, and returns null when no rows match, so DataType must be set beforehand or
		/// CreateItem throws.
		/// </summary>
		public virtual IExtBindingList GetItems(XmlTraverser traverser, string xPath)
		{
			xTraverser = traverser;
			ICollection<IDictionary> rows = xTraverser.GetAllFiltered(xPath, rowTag);
			
			if(rows == null || rows.Count == 0)
				return null;

			DataList list = new DataList();
			list.Manager = (DataListManager)Activator.CreateInstance(listManagerType);

			foreach(IDictionary row in rows)
			{
				DataItem item = CreateItem();

				if(item == null)
					continue;

				item.Init(row);
				list.Add(item);
			}

			return list;
		}

		public virtual DataItem GetItem(DataTemplate template, IDictionary<string, string> serverParams, string conditions, bool forEdit)
		{
			return GetItem(template, template.ListCommand, serverParams, conditions, forEdit);
		}
		public virtual DataItem GetItem(DataTemplate template, string command, IDictionary<string, string> serverParams, string conditions, bool forEdit)
		{
			// A failed fetch that was reported to the user yields an empty list, so this returns
			// null both for no rows and after a shown error.
			IExtBindingList items = GetItems(template, command, serverParams, conditions, forEdit, false);
			
			if(items.Count == 0)
				return null;
			
			return (DataItem)items[0];
		}
		public DataItem CreateItem(DataTemplate template)
		{
			// When no data has been fetched, xTraverser is null, so the new item gets no timestamp
			// or class name.
			InitThis(template);
			DataItem item = CreateItem();
			item.AcceptChanges();
			return item;
		}
		public void UpdateItem(DataTemplate template, DataItem item,
			IDictionary<string, string> serverParams)
		{
			if(template == null)
				throw new Exception("DataFactory.UpdateItem() failed: Template object is not defined.");

			// The updateXml entry is added to the caller's dictionary, so reusing one Dictionary
			// across calls fails with a duplicate key.
			if(serverParams == null)
				serverParams = new Dictionary<string, string>();

			ChangeRequest changeRequest = new ChangeRequest();
			changeRequest.AddRequest(item, ChangeRequest_Type.Update);
			string requestString = changeRequest.RequestString;

			// An empty request string ends the call before any server parameter is set.
			if(requestString == null || requestString.Equals(""))
				return;

			// Prep server
			serverParams.Add("updateXml", requestString);
			executor.ServerSideObject = template.ServerSideObject;
			executor.Compress = true;
			executor.AddServerParam("className", item.XmlClassName);
			// The timestamp captured from REQUESTPOSTTIME when the item was created is sent back
			// as requestToken.
			executor.AddServerParam("requestToken", item.TimeStamp);
			executor.AddServerParam("cmd", template.UpdateCommand);
			executor.AddServerParams(serverParams);

			// The customizer runs after every standard parameter is added, just before execution.
			if(template.UpdateRequestCustomizer != null)
			{	
				template.UpdateRequestCustomizer.CustomizeExecutor(executor);
			}

			executor.Execute();
			// ProcessResponse and AcceptChanges run only if the status check returns normally.
			executor.ProcessUpdateStatus();
			changeRequest.ProcessResponse(new XmlTraverser(executor.ResponseAsXmlDocument()));
			changeRequest.AcceptChanges();
		}
		public void UpdateItem(DataTemplate template, DataItem item)
		{
			UpdateItem(template, item, null);
		}
		public void DeleteItem(DataTemplate template, string idValue)
		{
			DeleteItem(template, idValue, null);
		}
		public void DeleteItem(DataTemplate template, string idValue, IDictionary<string, string> sParams)
		{
			executor.ServerSideObject = template.ServerSideObject;
			executor.Compress = true;
			executor.AddServerParam("cmd", template.DeleteCommand);
			
			// A null id omits the idValue parameter entirely.
			if(idValue != null)
				executor.AddServerParam("idValue", idValue);
			
			executor.AddServerParams(sParams);
			executor.Execute();
			executor.ProcessDeleteStatus();
		}
		public void ChangeItems(ChangeRequest changeRequest, string serverSideObject, IDictionary<string, string> sParams)
		{
			// A null or empty change request returns without contacting the server.
			if(changeRequest == null)
				return;

			string requestString = changeRequest.RequestString;
				
			if(requestString == null || requestString.Equals(""))
				return;

			// Prep server
			executor.AddServerParam("changeRequest", requestString);
			executor.ServerSideObject = serverSideObject;
			// The command goes through ServerCommand rather than the cmd parameter that the other
			// requests use.
			executor.ServerCommand = "batchchangerequest";
			executor.Compress = true;
			executor.AddServerParams(sParams);
			executor.Execute();
			executor.ProcessServerStatus();
			changeRequest.ProcessResponse(new XmlTraverser(executor.ResponseAsXmlDocument()));
			changeRequest.AcceptChanges();
		}
		public void ChangeItems(ChangeRequest changeRequest, string serverSideObject)
		{
			ChangeItems(changeRequest, serverSideObject, new Dictionary<string, string>());
		}

		/// <summary>
		/// Sends the ids of the lookup codes to sync to legal hold ("4,9", or "4|T,9|F" with the
		/// mapped status for people statuses). Returns false and keeps the server's error text in
		/// syncError when the server reports a failure.
		/// </summary>
		public bool syncItems(string ids, int type, DataTemplate template, string extra)
		{
			executor.ServerSideObject = template.ServerSideObject;
			executor.AddServerParam("cmd", "synclhlookups");
			executor.AddServerParam("ids", ids);
			executor.AddServerParam("synctype", type.ToString());
			if (extra != null && extra != "")
				executor.AddServerParam("extra", extra);
			// Execute runs outside the try, so its failures propagate; only status failures turn
			// into false, and syncError is not cleared on success.
			executor.Execute();

			try
			{
				executor.ProcessServerStatus();
			}
			catch (Exception ex)
			{
				syncError = ex.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true if the current user has been restricted from the access type on the table.
		/// </summary>
		/// <returns>true if the current user has been restricted from the access type on the table.</returns>
		/// <param name="table">The database table name, case-insensitive.</param>
		/// <param name="accessType">The type of access: 'select', 'insert', 'update', 'delete'. Case-insensitive</param>
		public bool IsAccessDenied(string table, string accessType)
		{
			// Inputs are upper-cased before comparison, so recorded entries match only if stored
			// in upper case. Before any fetch the list is empty and this returns false, and a null
			// argument throws only once an entry exists.
			foreach(DatabaseTableAccessException dtae in tableAccessExceptions)
			{
				if(dtae.Table == table.ToUpper() && dtae.AccessType == accessType.ToUpper())
				{
					return true;
				}
			}

			return false;
		}
	
		/// <summary>
		/// Builds a bindable list of items from the rows found at the given path.
		/// </summary>
		/// <param name="xPath">Path of the rows within the source traverser.</param>
		protected virtual DataList CreateItems(string xPath)
		{
			// Rows only get their raw Values here; Init runs later, when InitList calls the
			// manager's InitData. No rows returns null, which InitList replaces with an empty
			// list.
			ICollection<IDictionary> rows = xTraverser.GetAllFiltered(xPath, rowTag);

			if(rows == null || rows.Count == 0)
			{	
				return null;
			}

			DataList itemList = new DataList();
			itemList.Manager = (DataListManager) Activator.CreateInstance(listManagerType);

			foreach(IDictionary row in rows)
			{
				DataItem item = CreateItem();

				if(item == null)
					continue;

				item.Values = row;
				itemList.Add(item);
			}

			return itemList;
		}

		/// <summary>
		/// Generates a DataItem.
		/// </summary>
		/// <returns>The new DataItem object.</returns>
		protected virtual DataItem CreateItem()
		{
			// Requires InitThis or the DataType property first; the item receives the template
			// from the last InitThis, which may be null.
			if(dataType == null)
				throw new Exception("DataFactory.CreateItem() failed : DataType property not initialized.");

			DataItemManager manager = (DataItemManager) Activator.CreateInstance(itemManagerType);
			DataItem item = (DataItem) Activator.CreateInstance(dataType);
			item.Manager = manager;
			item.Manager.DataTemplate = template;
			InitItemProperties(item);
			return item;
		}

		/// <summary>
		/// This method is called from within CreateItem()
		/// </summary>
		/// <param name="item">This is the object creted by CreateItem()</param>
		protected virtual void InitItemProperties(DataItem item)
		{
			item.SourceTraverser = xTraverser;

			if(xTraverser != null)
			{
				// Grab Request Time Stamp for Concurrency
				IDictionary timeStamp = xTraverser.Get("REQUESTTIMESTAMP");

				if(timeStamp != null && timeStamp.Count > 0)
				{
					// The REQUESTPOSTTIME value becomes the item's TimeStamp, later sent as
					// requestToken by UpdateItem.
					if(timeStamp.Contains("REQUESTPOSTTIME"))
						item.TimeStamp = (string) timeStamp["REQUESTPOSTTIME"];
				}

				if(xpath != null)
				{
					// For a template Source of "Matter" the path is "MATTER.ROW.XML_CLASSNAME",
					// and the class name is the text of that node's first child.
					System.Xml.XmlNode XmlClassName = xTraverser.TraverseXPath(xpath.ToUpper() + ".ROW.XML_CLASSNAME");

					if(XmlClassName != null)
						item.XmlClassName = XmlClassName.ChildNodes[0].Value;
				}
			}
		}

		/// <summary>
		/// Initializes passed-in Template values so they'll be at their defaults when
		/// the Data Factory needs them.
		/// </summary>
		/// <param name="template"></param>
		protected void InitThis(DataTemplate template)
		{
			// template.Source must be non-null because xpath is built by upper-casing it; this
			// must run before CreateItem, which reads dataType and template.
			this.template = template;
			designMode = template.DesignMode;
			dataType = template.DataItemType;
			xpath = template.Source.ToUpper();
		}

		/// <summary>
		/// Factory method for XmlTraverser.  Used to retrieve initial data.
		/// </summary>
		/// <param name="command">Name of command to send to the server.</param>
		/// <param name="serverParams">Used to send parameter values to the server.</param>
		/// <returns></returns>
		protected XmlTraverser GetDataTraverser(DataTemplate template, string command,
			IDictionary<string, string> serverParams)
		{
			// The flag is set before the request runs, so even a failed fetch leaves the instance
			// unusable for another retrieval.
			if(used)
				throw new Exception("This DataFactory instance has already been used to " +
					"retrieve data.  Please create another instance of the DataFactory " +
					"object.");

			this.used = true;

			// A design URL copies the session's connection settings with only the URL replaced.
			if(designUrl != null && !designUrl.Equals(""))
			{
				HttpConnectionSettings cs = new HttpConnectionSettings(
					SessionState.GetInstance().ConnectionSettings);
				
				cs.Url = designUrl;
				executor.ConnectionSettings = cs;
			}
			
			executor.ServerSideObject = template.ServerSideObject;

			// Responses are compressed except in design mode.
			if(!designMode)
				executor.Compress = true;
			
			InitExecutor(command, serverParams);
			executor.Execute();
			XmlTraverser xTraverser = new XmlTraverser(executor.ResponseAsXmlDocument());
			// Errors in the reply are handed to the template before access exceptions are
			// collected; rows are appended, not replaced.
			template.ProcessErrors(xTraverser);

			IList<System.Collections.IDictionary> tableAccessExceptionRows = xTraverser.GetAllFiltered("TABLESELECTACCESSEXCEPTIONS", "ROW");

			if(tableAccessExceptionRows != null && tableAccessExceptionRows.Count > 0)
			{
				foreach(IDictionary dtaeRow in tableAccessExceptionRows)
				{
					tableAccessExceptions.Add(new DatabaseTableAccessException(dtaeRow));
				}
			}

			return xTraverser;
		}

		protected virtual object CreateWrappedItem(DataItem item)
		{
			// Default returns the item unchanged.
			return item;
		}

		private DataList InitList(DataTemplate template, DataList list, bool forEdit)
		{
			// If there is no data, create an empty list, with a dummy row if requested.
			if(list == null)
			{
				// The empty list uses a plain DataListManager, not listManagerType.
				list = new DataList();
				list.Manager = new DataListManager();

				if(createDummyItem)
				{
					DataItem newItem = CreateItem();
					newItem.AcceptChanges();
					list.Add(newItem);
				}
			}

			DataListManager manager = list.Manager;
			manager.SourceTraverser = xTraverser;
			manager.DataTemplate = template;
			// InitData calls Init on each item that has values and, when forEdit is true, accepts
			// its changes.
			manager.InitData(forEdit);

			return list;
		}
	}
}
