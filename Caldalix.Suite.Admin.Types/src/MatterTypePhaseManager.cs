/*
 * Builds and saves the phase list for one lookup code. Every known phase gets a row, and rows
 * matching the code's stored associations take the server's ids and audit fields. The result is
 * sorted by PhaseAcca for MatterTypePhaseDocklet. Saving sends the edited rows as one batched
 * change request, then rebuilds the list and publishes an event so other views can refresh.
 */
using Caldalix.Suite.Data;
using System.Windows.Forms;
using NullableTypes;
using System.Collections;
using System;
using System.Collections.Generic;
using Caldalix.Suite.Net;
using System.ComponentModel;
using Caldalix;

namespace Caldalix.Suite.Admin.Types
{
	public class MatterTypePhaseManager
	{
		private DataTemplate phaseTemplate;
		private DataTemplate matterTypePhaseTemplate;
		private LookupCode matterType;
		/// <summary>
		/// Captured once in the constructor from CodeName.Value; BuildPhases refuses to run when it
		/// is an empty string.
		/// </summary>
		private string codeName;
		private MatterTypePhaseDocklet assocList;

		public MatterTypePhaseManager(LookupCode matterType)
		{
			this.matterType = matterType;
			this.codeName = matterType.CodeName.Value;
			this.phaseTemplate = AdminTemplates.GetPhaseTemplate();
			this.matterTypePhaseTemplate = AdminTemplates.GetMatterTypePhaseTemplate();

		}

		public IAdminPage InitUI()
		{
			this.assocList = new MatterTypePhaseDocklet();
			this.assocList.DataList = BuildAllPhases();
			this.assocList.RootData = matterType;
			this.assocList.OnSave += this.SavePhases;
			return this.assocList;
		}

		/// <summary>
		/// Every phase from the server becomes a Hashtable key, and BuildPhases iterates those keys
		/// to make one row per phase.
		/// </summary>
		public ArrayList BuildAllPhases()
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IList phases = factory.GetItems(phaseTemplate, false);
			Hashtable phaseTable = new Hashtable();
			foreach (Phase ph in phases)
			{
				phaseTable.Add(ph, "");
			}
			return BuildPhases(phaseTable, false);
        }


		/// <summary>
		/// Merges the phase rows with this code's stored associations by Phase_id. For example,
		/// with phases P1, P2 and P3 and one association for P2, three rows come back and only P2
		/// has MatterType_cd and MatterTypePhase_id. Unmatched rows keep a null MatterType_cd,
		/// which SavePhases reads as "not associated".
		/// </summary>
		private ArrayList BuildPhases(Hashtable phaseTable, bool withAccessOnly)
		{
			if(codeName == "") 
			{
				throw new Exception("The MatterTypePhaseManager could not build the phases list - CodeName is not initialized.");
			}

			DataFactory factory = new DataFactory();
			IList phList = factory.GetItems(matterTypePhaseTemplate, null, 
				"matterType_cd$" + SearchCondition.equals + "$" + codeName, true); 

			ArrayList impList = new ArrayList();
			// build phase list containing all phases...
			foreach(Caldalix.Suite.Data.Phase ph in phaseTable.Keys)
			{
				DataFactory fac = new DataFactory();
				MatterTypePhase mp = (MatterTypePhase)fac.CreateItem(matterTypePhaseTemplate);
				mp.Phase_id = ph.Phase_ID;
				mp.Phase = ph;
				mp.MatterType_cat = 38;
				impList.Add(mp);
			}

			// With no association list, the rows are returned without the PhaseAcca sort.
			if(phList == null)
			{
				return impList;
			}

			// merge associated phases with server side versions 
			foreach(MatterTypePhase iph in phList)
			{
				// Associations with a null Phase_id are skipped, and the break means only the
				// first matching row takes each association.
				if(!iph.Phase_id.IsNull)
				{
					foreach(MatterTypePhase imp in impList)
					{
						if(iph.Phase_id.Value == imp.Phase_id.Value)
						{
							imp.MatterType_cd = iph.MatterType_cd;
							imp.MatterType_cat = 38;
							imp.Changed = iph.Changed;
							imp.ChangedBy = iph.ChangedBy;
							imp.MatterTypePhase_id = iph.MatterTypePhase_id;
							break;
						}
					}
				}
			}

			//Sort by PhaseAcca
			PropertyDescriptor phaseAcctDesc = 
				TypeDescriptor.GetProperties(typeof(MatterTypePhase)).Find("PhaseAcca", true);
			impList.Sort(new PropComparer(phaseAcctDesc, ListSortDirection.Ascending));

			return impList;
		}

		/// <summary>
		/// Rows with no MatterType_cd but an id are queued for delete. Rows with a MatterType_cd
		/// but no id are queued as Update to create them. Rows with both values, or neither, are
		/// left out. Any payload other than an ArrayList sends an empty request.
		/// </summary>
		private void SavePhases(object sender, SaveEventArgs se)
		{
			object item = se.Data;
			if(item == null)
			{
				return;
			}
			DataTemplate template = AdminTemplates.GetMatterTypePhaseTemplate();
			// Save the assignment editor
			ChangeRequest changeRequest = new ChangeRequest();
			DataFactory factory = new DataFactory();
			// iterate through the phases, add or remove change requests accordingly...
			if(item is ArrayList)
			{
				ArrayList list = (ArrayList)item;
				foreach (MatterTypePhase ph in list)
				{
					if(ph.MatterType_cd.IsNull)
					{
						// some rows will not have MatterType_cd.  These rows can be ignored.
						// However, if there IS an ID, remove it... 
						if(!ph.MatterTypePhase_id.IsNull)
						{
							changeRequest.AddRequest(ph, Caldalix.Suite.Data.ChangeRequest_Type.Delete);
						}
						continue;
					}
					if(ph.MatterTypePhase_id.IsNull)
					{
						changeRequest.AddRequest(ph, Caldalix.Suite.Data.ChangeRequest_Type.Update);
					}
				}
			}
			factory.ChangeItems(changeRequest, "com.norlania.servlets.MatterServlet", null);
			// Runs after the server call, so the rebuilt list starts from unchanged rows.
			changeRequest.AcceptChanges();

			// refresh...
			assocList.DataList = BuildAllPhases();

			// notify
			UIObject.GetInstance().EventService.Publish("viewprofile_group_association_changed", true);
		}
	}
}
