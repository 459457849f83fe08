using System;
using System.Collections;
using System.Reflection;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	//
	//Create an change request on a data object.
	//
	public class ChangeRequestCreator : IChangeRequestCreator
	{	
		private DataItem								item;
		private ChangeRequest_Type						requestType;
		private bool									multiKeyItem;
		private bool									newItem;
		private	ArrayList								keyFields;
		private bool									includeAllFields;
		private	DataChangeRequestSerializerFactory		serializerFactory;
		private IDataChangeRequestSerializer			serializer;
		private bool									needChange				= false;
		private int										recordId;
		private Hashtable								recordIdStore;
		//
		// ctor
		//
		public ChangeRequestCreator(DataItem item, DataChangeRequestSerializerFactory serializerFactory, ChangeRequest_Type requestType, int recordId, Hashtable recordIdStore)
		{
			this.item					= item;
			this.requestType			= requestType;
			this.serializerFactory		= serializerFactory;
			this.serializer				= serializerFactory.Serializer;
			// The previous creator returns the last number it used, so this object takes the next
			// one: 4 in gives record 5.
			this.recordId				= recordId+1;	// following number starts with current. So increment
			this.recordIdStore			= recordIdStore;

			// Items without a manager are not validated and produce no XML.
			if (item.Manager != null)
			{
				this.ValidateItem();
				this.Initialize();
			}
		}

		public string Request
		{
			get 
			{
				return (needChange) ? serializer.DataString : "";
			}
		}

		public bool NeedChange
		{
			get 
			{
				return needChange;
			}
		}

		private void ValidateItem()
		{
			keyFields =  this.item.Manager.DataTemplate.KeyFields;

			// A template must name at least one non-empty key field, or no request can be built.
			if (keyFields == null || keyFields.Count <1 || keyFields[0] == null || ((string) keyFields[0] == ""))
			{
				throw new Exception("Validation failed for data object " + this.item.GetType().Name + ". The template for this data object does not specify a key field.");
			};
		}

		private void Initialize()
		{
			this.multiKeyItem = keyFields.Count > 1;

			// This is for standard suite data with keys that 
			// are in the middle of the data.  The server
			// needs these to create/update the data objects.
			if (!this.multiKeyItem) 
			{
				Object keyField = this.item.Manager.GetValue((string) keyFields[0]);

				// Object is considered new when its either null
				// or 0.
				this.newItem = 
					(keyField == null ||
					((keyField is INullable) && ((INullable) keyField).IsNull) ||
					((keyField is NullableInt32) && ((NullableInt32) keyField).Value ==0));
			}

			// New and multi-key items send every field, because the server cannot work out a delta
			// for them.
			this.includeAllFields = (newItem || multiKeyItem);
		}


		public int CreateChangeRequest()
		{
			if (item.Manager == null) return this.recordId;

			serializer.StartObject(item.GetType().Name, item.Manager.DataTemplate.ServerClass, this.recordId, (this.requestType == ChangeRequest_Type.Update)?"Update":"Delete");

			// The same item added twice keeps only its latest record number.
			if(recordIdStore.ContainsKey(item)) recordIdStore.Remove(item);
			recordIdStore.Add(item, recordId);

			MemberInfo[] members = this.item.GetType().GetMembers();

			foreach (MemberInfo member in members)
			{
				// Check if its property
				if (member.MemberType != MemberTypes.Property) continue;

				// A read only property, but we don't serialize
				// it anyway.
				if (member.Name == "Item") continue;

				
				Object snapshotMember = null;

				item.Snapshot.TryGetValue(member.Name, out snapshotMember);

				Object property = null;
				PropertyInfo propertyInfo = null;

				propertyInfo = (PropertyInfo) member;

				if (propertyInfo != null)
				{
					property = propertyInfo.GetValue(this.item, null);
				}

				Type propertyType = propertyInfo.PropertyType;

				// We only serialize native nullable member types
				// or collection.

                
				if (!((snapshotMember is INullable) || typeof(ICollection).IsAssignableFrom(propertyType) || typeof(DataItem).IsAssignableFrom(propertyType)))
					continue;
                    

				// The snapshot may contain a native dotnet type and
				// not a nullable for annotation, so skip that type
				// totally.

				// Handle DataItem
				if (property is DataItem)
				{
					// Backup for none MasterAttribute
					// DataItems
                    RelationshipInfo relInfo = this.item.Manager.DataTemplate.GetRelationship(propertyInfo.Name);

                    if (relInfo != null)
                    {
                        this.serializer.StartProperty(member.Name,
                            member.Name,
                            relInfo.ForeignKeyToMaster,
                            relInfo.ForeignKeyInMaster);
                    }
                    else
                        this.serializer.StartProperty(member.Name, member.Name);

				
					DataItem masterAttributeItem = (DataItem) item.Manager.GetValue(propertyInfo.Name);

					// Child items share this counter and store, so numbering goes on depth-first
					// across the nested XML.
					ChangeRequestCreator creator = new ChangeRequestCreator(masterAttributeItem, this.serializerFactory, this.requestType, this.recordId, recordIdStore);

					this.recordId = creator.CreateChangeRequest();

					bool saveState = creator.NeedChange;

					// A child with no changes adds nothing, but its property tags are still
					// written.
					if (saveState)
					{
						this.serializer.Value(creator.Request, false);
						this.needChange = true;
					}

					this.serializer.EndProperty();
				}
				else
					// Handle Collection
					if (property is ICollection)
				{
                    RelationshipInfo relInfo2 = this.item.Manager.DataTemplate.GetRelationship(propertyInfo.Name);

                    if (relInfo2 != null)
                    {
                        this.serializer.StartProperty(member.Name,
                            member.Name,
                            relInfo2.ForeignKeyToMaster,
                            relInfo2.ForeignKeyInMaster);
                    }
                    else
                        this.serializer.StartProperty(member.Name, member.Name);

					IEnumerator collectionEnumerator = ((ICollection) property).GetEnumerator();

					while(collectionEnumerator.MoveNext())
					{
						// We assume objects within the collection are always
						// valid type.
						Object memberObject = collectionEnumerator.Current;

						// Entries that are not DataItems are skipped without an error.
						if (!(memberObject is DataItem)) continue;

						DataItem attributeItem = (DataItem) memberObject;

						ChangeRequestCreator creator = new ChangeRequestCreator(attributeItem, this.serializerFactory, this.requestType, this.recordId, recordIdStore);

						this.recordId = creator.CreateChangeRequest();

						bool saveState = creator.NeedChange;

						if (saveState)
						{
							this.serializer.Value(creator.Request, false);
							this.needChange = true;
						}
					}

					this.serializer.EndProperty();

				}
				else
				{
					// Handle provider types, (Object is
					// also included by definition).

					//
					// Decide whether the property should be included in the
					// change request.
					//
					bool sendChange = false;

					// Send if this is a key field.
					if (this.item.Manager.DataTemplate.isAKeyField(member.Name))
					{
						sendChange = true;
					}

					// Send if this is a delta field.
					if (this.item.Manager.DataTemplate.IncludeInDelta(member.Name))
					{
						sendChange = true;
					}

					// Send if everything must be sent (New data or Multi-Key).
					if (this.includeAllFields)
					{
						sendChange = true;
					}

					//
					// Determine if the property was changed by comparing
					// the original value against the new value.
					//
					// A special case is if the original value was null.
					// Therefore, send the change.
					if (snapshotMember == null)
					{
						if (property != null)
						{
							sendChange = true;
						}
					}
					else
					{
						// Otherwise, compare the two values and send if
						// different.
						if (!snapshotMember.Equals(property)) 
						{
							sendChange = true;
						}
					}

					//
					// If the field should be included, then serialize it.
					//
					if (sendChange)
					{
						// Reads through the manager, not the property, so the value sent matches
						// what the manager holds.
						String stringValue = ConvertValueToString(item.Manager.GetValue(propertyInfo.Name)); 

                        this.serializer.StartProperty(member.Name,member.Name);

						this.serializer.Value(stringValue, true);

						this.serializer.EndProperty();

						this.needChange = true;

						// Single-key items repeat their key as idValue so the server can find the
						// row.
						if (this.multiKeyItem == false && item.Manager.DataTemplate.isAKeyField(member.Name)) 
						{
							this.serializer.StartProperty("idValue", "idValue");

							this.serializer.Value(stringValue, true);

							this.serializer.EndProperty();
						}
					}
				}
			}
            
			this.serializer.EndObject();

			return this.recordId;
		}
		
		// Convert Nullable Value To a string suitable for a server attribute.
		private string ConvertValueToString(Object propertyValue)
		{
			string retVal = (propertyValue == null)?"":propertyValue.ToString();
            
            // Null should be sent as an empty string
            retVal = (retVal == "Null") ? "" : retVal;

			return retVal;
		}
	}
}
