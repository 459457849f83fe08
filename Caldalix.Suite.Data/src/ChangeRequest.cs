using System;
using System.Collections;
using System.Text;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Container for an individual data object change request.
	/// </summary>
	public class ChangeRequest
	{
		private DataChangeRequestSerializerFactory		serializerFactory;
		private StringBuilder							requestBuilder;
		private	ArrayList								dataList;
		/// <summary>
		/// Carries the last record number used across every AddRequest call, so numbers stay unique
		/// within one request.
		/// </summary>
		private int										recordId				= 0;	// 0 signals next record id.  Otherwise, it counts up with each new object.
		private Hashtable								recordIdStore;
		private Hashtable								idStore;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ChangeRequest()
		{
			this.serializerFactory		= new DataChangeRequestSerializerFactory(Serializer_Type.Xml);
			this.requestBuilder			= new StringBuilder();
			this.dataList				= new ArrayList();
			this.recordIdStore			= new Hashtable();
			this.idStore				= new Hashtable();
		}

		/// <summary>
		/// Read only access to current request string.
		/// </summary>
		public string RequestString
		{
			get 
			{
				string buffer = requestBuilder.ToString();

				// if nothing is added.
				if (buffer == "") return buffer;

				return ("<Request>" + buffer + "</Request>");
			}
		}

		/// <summary>
		/// Used to get access to request without top level headings.
		/// </summary>
		public string PartialRequestString
		{
			get
			{
				return requestBuilder.ToString();
			}
		}

		public void AddRequest(DataItem item, ChangeRequest_Type requestType)
		{
			// Creating the request also records this item's record number in recordIdStore, which
			// ProcessResponse reads later.
			IChangeRequestCreator c = new ChangeRequestCreator(item, this.serializerFactory, requestType, recordId, recordIdStore);

			this.recordId = c.CreateChangeRequest();
    
			if (c.NeedChange) 
			{
				// Items with no changes still go into dataList but add no XML.
				requestBuilder.Append(c.Request);
			}

			dataList.Add(item);

			if (requestType == ChangeRequest_Type.Delete)
			{
				// Deleted items get -1 here, and ProcessResponse keeps it even when the server
				// answers an id for them.
				idStore.Add(item, -1);
			}
		}

		/// <summary>
		/// Call only after ProcessResponse, because ids come from idStore.
		/// </summary>
		public void AcceptChanges()
		{
			IEnumerator keyEnumerator = idStore.Keys.GetEnumerator();

			while(keyEnumerator.MoveNext())
			{
				DataItem item = (DataItem) keyEnumerator.Current;

				// If an entity manager exists for this object, then update its
				// primary key value using the provided key received during
				// ProcessResponse().  
				// This ensures that additional workflow changes find the 
				// correct object to send to the server.
				if (item.Manager != null)
				{
					// New objects take the server-assigned key, so later workflow changes match
					// the server row.
					item.Manager.SetKeyValue(new NullableInt32(GetId(item)));
				}

				item.AcceptChanges();
			}

			return;
		}

		public void ProcessResponse(XmlTraverser serverXmlTraverser)
		{
			IEnumerator keyEnumerator = recordIdStore.Keys.GetEnumerator();

			while (keyEnumerator.MoveNext())
			{
				DataItem item = (DataItem) keyEnumerator.Current;
				int idValue = (int) recordIdStore[item];

				// The server answers each record as an element named RECORD plus its number, for
				// example RECORD3.
				int id = Convert.ToInt32(serverXmlTraverser.GetSimpleStringValue("RECORD" + idValue));

				// Zero or negative ids are not stored, and GetId then throws for that item.
				if (id > 0 && !idStore.ContainsKey(item)) idStore.Add(item, id);
			}

			return;
		}

		/// <summary>
		/// Returns id associated with given data object.  
		/// </summary>
		public int GetId(DataItem item)
		{
			if (item == null)
			{
				throw new Exception("ChangeRequest.GetId() failed: Null item parameter.");
			}

			if (idStore.ContainsKey(item))
			{
				return (int) idStore[item];
			}

			// Items never numbered, or answered with no positive id, end up here.
			throw new Exception("ChangeRequest.GetId() failed:  The specified item "+ item.GetType().FullName + " does not exist in the internal idStore table.");
		}
	}
}
