/*
 * Base class for data records that can be loaded from a dictionary or from XML, and that can track
 * edits. Init() uses the values dictionary if it is set, and otherwise reads one through
 * sourceTraverser at xpath. Both paths end in InternalInit, the hook subclasses override to copy
 * values into their fields. AcceptChanges builds a snapshot of the public properties by
 * reflection, recursing into DataItem properties and into collections of DataItems, and adds each
 * adhoc item's ValueAsObject. IsDirty compares the current values against that snapshot and
 * CancelChanges restores from it. The indexer hands property access to a DataItemManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public partial class DataItem : ICloneable
	{
		private NullableString friendlyName;
		private NullableString createdBy;
		private NullableDateTime created;
		private NullableString changedBy;
		private NullableDateTime changed;
		private string timeStamp;
		private string xmlClassName;

		/// <summary>
		/// Must be set before Init(XmlTraverser) or InitInvoiceIntegrations reads XML, or they
		/// throw.
		/// </summary>
		protected string xpath;
		protected XmlTraverser sourceTraverser;
		protected DataItemManager manager = null;
		/// <summary>
		/// The source row. When it is non-null and non-empty, the XML-based Init methods use it and
		/// do not read the traverser.
		/// </summary>
		protected IDictionary values;
		/// <summary>
		/// Maps a property name to its value at the last AcceptChanges. A nested DataItem is stored
		/// as its own snapshot dictionary, and a collection as a list of such dictionaries.
		/// </summary>
		protected IDictionary<string, object> snapshot = null;
		/// <summary>
		/// These keys go into the same snapshot as the property names, through Add, so a key equal
		/// to a public property name makes PrepareSnapshot throw ArgumentException.
		/// </summary>
		protected IDictionary<string, AdhocItem> adhocItems = null;
		protected NullableBoolean skipDuringMassUpdate = false;

		public DataItem()
		{
			this.snapshot = new Dictionary<string, object>();
			this.adhocItems = new Dictionary<string, AdhocItem>();
		}

		/// <summary>
		/// Manager must be set first, or any access throws NullReferenceException.
		/// </summary>
		public object this[string property]
		{
			get
			{
				return manager.GetValue(property);
			}
			set
			{
				manager.SetValue(property, value);
			}
		}

		public DataItemManager Manager
		{
			get
			{
				return this.manager;
			}
			set
			{
				this.manager = value;
				// Links the manager back to this item. The value must not be null, because the
				// manager is dereferenced here.
				manager.DataItem = this;
			}
		}

		public string FriendlyName
		{
			get
			{ 
				if(friendlyName.IsNull || friendlyName.IsEmpty )
				{
					string result;
					// Puts a space before each capital and trims the result, so "ContactInfo"
					// becomes "Contact Info".
					result = System.Text.RegularExpressions.Regex.Replace(this.GetType().Name, "([A-Z])", " $1", System.Text.RegularExpressions.RegexOptions.Compiled).Trim();
					if (result != null && result != "")
						return result;
					else
						 return this.GetType().Name;
				}
				else 
					return friendlyName.ToString();
				}
		}

		public NullableString CreatedBy
		{
			get{ return createdBy;}
			set{ createdBy = value;}
		}

		public NullableDateTime Created
		{
			get{ return created;}
			set{ created = value;}
		}

		public NullableString ChangedBy
		{
			get{ return changedBy;}
			set{ changedBy = value;}
		}

		public NullableDateTime Changed
		{
			get{ return changed;}
			set{ changed = value;}
		}

		public IDictionary Values
		{
			get { return values;}
			set { values = value;}
		}

		public XmlTraverser SourceTraverser
		{
			get { return sourceTraverser;}
			set { sourceTraverser = value;}
		}

		public string XPath
		{
			get { return xpath;}
			set { xpath = value;}
		}

		public string TimeStamp 
		{
			get { return timeStamp;}
			set { timeStamp = value;}
		}

		public string XmlClassName
		{
			get { return xmlClassName;}
			set { xmlClassName = value;}
		}

		public IDictionary<string, object> Snapshot
		{
			get { return snapshot;}
		}

		public IDictionary<string, AdhocItem> AdhocItems
		{
			get { return adhocItems; }
		}

		public NullableBoolean SkipDuringMassUpdate
		{
			get { return skipDuringMassUpdate; }
			set { skipDuringMassUpdate = value; }
		}

		/// <summary>
		/// Initialize the DataItem from either the XML traverser or the values hashtable
		/// </summary>
		public virtual void Init()
		{
			// A non-null values dictionary wins even when it is empty, so in that case the
			// traverser is never read from here.
			if(values != null)
			{
				this.Init(values);
			}
			else
			{
				if(sourceTraverser != null)
				{
					this.Init(sourceTraverser);
				}
			}

		}

		/// <summary>
		/// Initialize all the member variables from the hashtable
		/// </summary>
		public virtual void Init(IDictionary values)
		{
			this.values = values;
			this.InternalInit();
		}
		
		/// <summary>
		/// Builds values by merging the CORRIDORSETTINGS and COLLABORATISETTINGS rows under xpath,
		/// passing every key to the traverser's AddToHash. It then initializes from that merged
		/// hash. XML is read only when values is null or empty. The xpath is used as given and is
		/// not upper-cased as in Init(XmlTraverser).
		/// </summary>
		public virtual void InitInvoiceIntegrations(XmlTraverser xTraverser)
		{
			IDictionary row = null;
			IDictionary hash = new Hashtable();
			String variableXpath = null;
			String[] SectionArray = {"CORRIDORSETTINGS","COLLABORATISETTINGS"};
			
			this.sourceTraverser = xTraverser;

			if (values == null || values.Count == 0)
			{
				if (this.xpath == null)
				{
					throw new Exception("DataItem.Init() failed - The xpath variable has not been initialized.");
				}

				for (int i = 0; i < SectionArray.Length; i++)
				{
					// For example, an xpath "A.B" gives "A.B.ROW.CORRIDORSETTINGS" on the first
					// pass.
					variableXpath = this.xpath.Insert(this.xpath.Length, ".ROW." + SectionArray[i]);
					row = xTraverser.Get(variableXpath);
					foreach(string key in row.Keys)
					{
						string value = row[key].ToString();
						xTraverser.AddToHash(hash, key, row[key]);
					}
				}
				this.values = hash;
			}
			this.Init(this.values);
		}

		/// <summary>
		/// Initialize all the member variables from the xml data in the traverser
		/// </summary>
		public virtual void Init( XmlTraverser xTraverser )
		{
			this.sourceTraverser = xTraverser;

			if(values == null || values.Count == 0 )
			{
				if(this.xpath == null )
				{
					throw new Exception("DataItem.Init() failed - The xpath variable has not been initialized.");
				}

				// The path is upper-cased before the lookup, so "root.row" is read as "ROOT.ROW".
				this.values = xTraverser.Get(this.xpath.ToUpper());
			}

			this.Init(values);
		}
	
	
		/// <summary>
		/// Updates the current dataitem in the database.
		/// </summary>
		/// <returns>True if updated successfully, false otherwise</returns>
		public virtual bool Update()
		{
			// The base class persists nothing and reports failure. Subclasses that save to the
			// database override this.
			return false;
		}
		
		/// <summary>
		/// Deletes the dataitem from the database. 
		/// </summary>
		/// <returns>True if deleted successfully, false otherwise.</returns>
		public virtual bool Delete()
		{
			return false;
		}

		public virtual void AcceptChanges()
		{
			this.PrepareSnapshot();
		}

		public void CancelChanges()
		{
			// With nothing changed since the snapshot there is nothing to restore, so the
			// reflection walk is skipped.
			if(!IsDirty())	// no need to cancel dirty properties
				return;

			foreach (PropertyInfo propInfo in this.GetType().GetProperties())
			{
                // "Item" is the reflected name of the indexer. Calling GetValue on it with no
                // index argument would throw.
                if( propInfo.Name == "Item" )
                    continue;

				// A property that is missing from the snapshot leaves oldValue null, so it is
				// neither restored nor, in IsDirty, compared.
				object oldValue = null;
                this.Snapshot.TryGetValue( propInfo.Name, out oldValue );

				object currentValue = null;
				if(propInfo != null )
				{
					currentValue = propInfo.GetValue( this, null );
				}

				// Nested items and the DataItems inside collections cancel their own changes, so
				// they are never replaced by the stored snapshot dictionaries.
				if( typeof(DataItem).IsAssignableFrom(propInfo.PropertyType) && currentValue != null)
				{
					(currentValue as DataItem).CancelChanges();
				}
				else 
				{
					if( typeof(System.Collections.ICollection).IsAssignableFrom(propInfo.PropertyType) && currentValue != null)
					{
						foreach (object obj in ((System.Collections.ICollection)currentValue))
						{
							if( obj is DataItem )
								((DataItem) obj).CancelChanges();
						}
					}
					else
					{
						// nullable type
						if(oldValue is INullable && propInfo.GetSetMethod() != null )
							propInfo.SetValue(this, oldValue, null );
					}
				}
			}
		}

		/// <summary>
		/// Before the first AcceptChanges the snapshot is empty, so only nested items can report a
		/// change. Snapshot entries added for adhoc items are not consulted here, because the loop
		/// only walks properties.
		/// </summary>
		public bool IsDirty()
		{
			foreach (PropertyInfo propInfo in this.GetType().GetProperties())
			{
				if(propInfo.Name == "Item")
                    continue;

				object oldValue = null;
				this.Snapshot.TryGetValue( propInfo.Name, out oldValue );
				object currentValue = propInfo.GetValue( this, null );

				if( typeof(DataItem).IsAssignableFrom(propInfo.PropertyType) && currentValue != null )
				{
					if((currentValue as DataItem).IsDirty())
					{
						return true;
					}
				}
				else 
				{
					if( typeof(ICollection).IsAssignableFrom(propInfo.PropertyType) && currentValue != null )
					{
						foreach (object obj in ((ICollection)currentValue))
						{
							if( obj is DataItem && ((DataItem) obj).IsDirty())
								return true;
						}
					}
					else
					{
						// nullable type
						if(oldValue is INullable && !oldValue.Equals(currentValue))
							return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Initialize fields and also initialize all fieldlinks for the current record
		/// </summary>
		protected virtual void InternalInit()
		{
			// Hook that subclasses override to copy entries from values into their fields. The
			// base class does nothing.
			return;
		}

		private void PrepareSnapshot()
		{
			// first cleanup the snapshot
			this.snapshot.Clear();

			// Get each property in this
			foreach (PropertyInfo propInfo in this.GetType().GetProperties())
			{
				// Properties marked ExcludeFromSnapshotAttribute, including ones inherited through
				// overrides, are left out of the snapshot.
				Object[] attr = propInfo.GetCustomAttributes(typeof(ExcludeFromSnapshotAttribute),true);
				if( attr.Length > 0 || propInfo.Name == "Item")
					continue;

				// type in nullable types or strings can be checked using IsDirty() of that type
				// type derived by dataItem will have to have their own IsDirty() function called
				// type collections will have to be enumerated
				object o = propInfo.GetValue( this, null );
				if( typeof(DataItem).IsAssignableFrom(propInfo.PropertyType) && o != null )
				{
					((DataItem) o).PrepareSnapshot();
					// Stores the nested item's own snapshot dictionary by reference, so a later
					// AcceptChanges on that item changes this entry too.
					snapshot.Add( propInfo.Name, ((DataItem)o).snapshot );
				}
				else 
				{
					if( typeof(ICollection).IsAssignableFrom(propInfo.PropertyType) && o != null )
					{
						IList<IDictionary<string,object>> SnapshotList = new List<IDictionary<string,object>>();
						foreach (object item in ((ICollection)o))
						{
							if (item is DataItem)
							{
								((DataItem)item).PrepareSnapshot();
								SnapshotList.Add(((DataItem)item).snapshot);
							}
						}
						snapshot.Add( propInfo.Name, SnapshotList );
					}
					else 
					{
						// Properties that are neither DataItem, nor collection, nor INullable,
						// such as string or DateTime ones, are not recorded.
						if( typeof(INullable).IsAssignableFrom(propInfo.PropertyType) )
							snapshot.Add( propInfo.Name, propInfo.GetValue( this, null ));
					}
				}
			}
			if( adhocItems != null )
			{
				// get every string of the adhocitems and add it to the snapshot so it can be used for comparisons
				foreach (string key in adhocItems.Keys)
				{
					AdhocItem item = adhocItems[key];
					snapshot.Add( key, item.ValueAsObject );
				}
			}
		}

		#region ICloneable Members

        public virtual object Clone()
        {
            // Needs a public parameterless constructor on the runtime type, or CreateInstance
            // throws.
            DataItem cloned = (DataItem)Activator.CreateInstance(this.GetType()); 
            // The clone keeps a reference to this item's values dictionary, not a copy. Its
            // snapshot is taken only if the original has no pending edits; otherwise it stays
            // empty.
            cloned.Init(this.Values);
		
			// clean up changed for the clone
			if(!IsDirty())
				cloned.AcceptChanges();

            return cloned;
        }

		#endregion
	}


}
