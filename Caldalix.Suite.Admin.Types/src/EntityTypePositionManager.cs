/*
 * Lists every relationship class returned by a filtered query as a permanent relationship item for
 * one entity type, and marks the items already stored for that type. The constructor captures the
 * type's code name and the two templates. InitUI fills a docklet through BuildAllRelClasses and
 * BuildPhases and subscribes SaveRelClasses to its save event. On save, the edited list becomes
 * delete and add requests, the list is rebuilt from the store, an event is published and the
 * session is flagged as changed.
 */
#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Caldalix.Suite.Data;
#endregion

namespace Caldalix.Suite.Admin.Types
{
	/// <summary>
	/// Manages the association of relationship classes (positions) with an entity type.
	/// </summary>
	public class EntityTypePositionManager
	{
		/// <summary>
		/// Both templates are fetched once in the constructor and reused for every query and item
		/// creation.
		/// </summary>
		private DataTemplate relClsTemplate;
		private DataTemplate permRelTemplate;
		private LookupCode entityType;
		private String codeName;
		/// <summary>
		/// This is set only by InitUI, and SaveRelClasses writes to it, so saving relies on InitUI
		/// having run first.
		/// </summary>
		EntityTypePositionDocklet assocList;

		#region Constructors
		/// <summary>Creates a new instance of the EntityTypePositionManager class.</summary>
		/// <param name="entityType">The entity type whose positions are managed.</param>
		public EntityTypePositionManager(LookupCode entityType)
		{
			this.entityType = entityType;
			// BuildPhases throws if this cached code name is empty.
			this.codeName = entityType.CodeName.Value;

			relClsTemplate	= AdminTemplates.GetRelationshipClassTemplate();
			permRelTemplate	= AdminTemplates.GetPermanentRelationshipTemplate();
		}

		#endregion
		public IAdminPage InitUI()
		{
			assocList			= new EntityTypePositionDocklet();
			assocList.DataList	= BuildAllRelClasses();
			assocList.RootData	= entityType;
			assocList.OnSave	+= new EventHandler<SaveEventArgs>(SaveRelClasses);
			return assocList;
		}

		public ArrayList BuildAllRelClasses()
		{
			DataFactory df = new	DataFactory();
			df.CreateDummyItem = false;

			IDictionary<string, string> optConditionDictonary = new Dictionary<string, string>();
			optConditionDictonary.Add("filterNonPositionRelClasses", "true");
			IList relClassList = df.GetItems(relClsTemplate, optConditionDictonary, false);

			// Only the keys are used. Add throws if the same class key appears twice in the query
			// result.
			Hashtable relClassTable	= new Hashtable();

			IEnumerator itr	= relClassList.GetEnumerator();
			while(itr.MoveNext())
			{
				RelationshipClass relCls = (RelationshipClass)itr.Current;
				relClassTable.Add(relCls, "");
			}
			
			return BuildPhases(relClassTable, false);
		}

		/// <summary>
		/// Creates one blank item per class, then copies stored values onto the item with the
		/// matching class id. For example, with classes 1 and 2 and a stored row for class 2, only
		/// item 2 gets EntityType_cd and PermanentRelationship_id, while item 1 keeps both null.
		/// </summary>
		private ArrayList BuildPhases (Hashtable relClassTable, bool withAccessOnly)
		{
			if (this.codeName == "")
				throw new Exception("The EntityTypePositionManager could not build the phases list - CodeName is not initialized.");
			
			DataFactory dfAssocs		= new DataFactory();
			// The condition string has the form field, operator and value joined by "$",
			// restricting rows to this entity type's code.
			IList permRelList			= dfAssocs.GetItems(permRelTemplate, new Dictionary<string,string>(), 
				"entityType_cd$" + SearchCondition.equals + "$" + codeName, true) ;

			ArrayList permRelOutputList	= new ArrayList();
			IEnumerator itrPhase		= relClassTable.Keys.GetEnumerator();
			while(itrPhase.MoveNext())
			{
				RelationshipClass relCls= (RelationshipClass)itrPhase.Current;
				DataFactory df			= new DataFactory();
				PermanentRelationship permRel = (PermanentRelationship)df.CreateItem(permRelTemplate);
				permRel.RelationshipClass_id	= relCls.RelationshipClass_id;
				permRel.RelationshipClass		= relCls;
				// The same category value is set here and again when a stored row is merged.
				permRel.EntityType_cat			= (NullableTypes.NullableInt32)5000;	
				permRelOutputList.Add(permRel);
			}

			// This early return also skips the sort, so the order then follows Hashtable
			// enumeration.
			if (permRelList == null)
				return permRelOutputList;

			IEnumerator itr	= permRelList.GetEnumerator();
			while (itr.MoveNext())
			{
				PermanentRelationship permRel	= (PermanentRelationship) itr.Current;
				if (permRel.RelationshipClass_id.IsNull)
				{
					continue;
				}

				IEnumerator pItr= permRelOutputList.GetEnumerator();
				while (pItr.MoveNext())
				{
					PermanentRelationship op = (PermanentRelationship) pItr.Current;
					// This is a linear scan. Stored rows whose class is not in the list are
					// ignored.
					if (permRel.RelationshipClass_id.Value == op.RelationshipClass_id.Value)
					{
						op.EntityType_cd			= permRel.EntityType_cd;
						op.EntityType_cat			= (NullableTypes.NullableInt32)5000;
						op.Changed					= permRel.Changed;
						op.ChangedBy				= permRel.ChangedBy;
						op.PermanentRelationship_id	= permRel.PermanentRelationship_id;
						break;
					}
				}
			}
			PropertyDescriptor property =
				TypeDescriptor.GetProperties(typeof(PermanentRelationship)).Find("RelationshipClassDescription", true);
			// Sorts ascending by the RelationshipClassDescription property.
			permRelOutputList.Sort(new 
				PropComparer(property, ListSortDirection.Ascending));
			return permRelOutputList;
		}


		/// <summary>
		/// A cleared EntityType_cd on a stored item becomes a delete. A set EntityType_cd on an
		/// unstored item becomes an add. Other items produce no request, and data that is not an
		/// ArrayList submits an empty request.
		/// </summary>
		private void SaveRelClasses(object sender, SaveEventArgs se)
		{
			object data				= se.Data;
			if (data == null)
				return;

			DataTemplate tmplPlAssocs	= AdminTemplates.GetPermanentRelationshipTemplate();
			ChangeRequest changeRequest = new ChangeRequest();
			DataFactory df				= new DataFactory();

			if (data is ArrayList)
			{
				ArrayList list		= (ArrayList)data;
				IEnumerator itr		= list.GetEnumerator();
				while (itr.MoveNext())
				{
					PermanentRelationship permRel = (PermanentRelationship)itr.Current;
					if (permRel.EntityType_cd.IsNull)
					{
						if (!permRel.PermanentRelationship_id.IsNull)
							changeRequest.AddRequest(permRel, ChangeRequest_Type.Delete); // delete it
					}
					else
					{
						if (permRel.PermanentRelationship_id.IsNull)
							changeRequest.AddRequest(permRel, ChangeRequest_Type.Update);	// add it
					}
				}
			}
			df.ChangeItems(changeRequest, "com.norlania.servlets.secretariat.EntityServlet", null);
			changeRequest.AcceptChanges();
			
			// Reloading picks up the ids of newly stored rows, so a later save does not add them
			// again.
			assocList.DataList				= BuildAllRelClasses();
			UIObject.GetInstance().EventService.Publish(EventConstants.entitytype_position_association_changed, true);
			Net.SessionState.GetInstance().SessionDataChanged = true;
		}
	}

	public class EventConstants
	{
		public const string mattertype_phase_association_changed = "viewprofile_group_association_changed";
		public const string entitytype_position_association_changed = "entitytype_position_association_changed";
		
	}
}
