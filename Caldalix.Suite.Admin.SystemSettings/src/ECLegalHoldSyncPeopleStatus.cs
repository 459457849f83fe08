/*
 * Loads the people-status lookup codes into a grid and, on save, syncs the ticked rows. Each
 * ticked row is sent as its ID together with its Active Status flag. The constructor fetches the
 * list through DataFactory.GetItems and binds it to the grid. SaveData builds a comma-separated
 * list of "ID|MapStatus" pairs and calls syncItems, then locks the ticked SyncToLH cells on
 * success. The same lock runs after each data binding.
 */
using Caldalix.Suite.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public partial class ECLegalHoldSyncPeopleStatus : AdminEditor
    {
        private IExtBindingList peopleStatus;
        private DataTemplate peopleStatusTemplate;

        public ECLegalHoldSyncPeopleStatus()
        {
            InitializeComponent();
            // The template must be set before initPeopleStatusesSynced, which passes it to
            // GetItems.
            peopleStatusTemplate = AdminTemplates.GetPeopleStatusTemplate();
            initPeopleStatusesSynced();
            // This replaces the designer's binding source with the fetched list, and the
            // DataBindingComplete handler then locks the ticked rows.
            GridViewPS.DataSource = peopleStatus;
        }

        private void initPeopleStatusesSynced()
        {
            DataFactory df = new DataFactory();
            IDictionary<String, String> dic = new Dictionary<string, string>();
            dic.Add("infotoget", "peoplestatuses");
            peopleStatus = df.GetItems(peopleStatusTemplate, "getlhlookups", dic, true);
        }

        protected override void SaveData()
        {
            bool success = false;
            string errorStatus = "";
            // An empty string means nothing is ticked, so no sync call is made and no message is
            // shown.
            string peopleStatusToSync = getPeopleStatusToSync();
            if (!(String.IsNullOrWhiteSpace(peopleStatusToSync)))
            {
                DataFactory df = new DataFactory();
                success = df.syncItems(peopleStatusToSync, DataFactory.SyncItemsType.PeopleStatus, peopleStatusTemplate, "");
                if (success)
                {
                    makeSyncedReadOnly(GridViewPS);
                }
                else
                {
                    errorStatus = "People status were not synchronized. Check logs for more info. " + df.syncError;
                }
            }
            if (!(String.IsNullOrWhiteSpace(errorStatus)))
            {
                SetStatusText(errorStatus, true);
            }
            if (success)
            {
                SetStatusText("Data synced.", false);
            }
        }

        private void makeSyncedReadOnly(DataGridView grid)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The cell is looked up by column name because the mapStatus column sits before
                // it. Only the SyncToLH cell is locked; Active Status stays editable.
                row.Cells["syncToLHDataGridViewCheckBoxColumn1"].ReadOnly = (Boolean)row.Cells["syncToLHDataGridViewCheckBoxColumn1"].Value;
            }
        }

        private string getPeopleStatusToSync()
        {
            string result = "";
            // The list is read back from the grid, so ticks and flags edited by the user are
            // included.
            peopleStatus = (IExtBindingList)GridViewPS.DataSource;
            LhLookupCodes[] lcodes = new LhLookupCodes[peopleStatus.Count];
            peopleStatus.CopyTo(lcodes, 0);
            for (int i = 0; i < lcodes.Length; i++)
            {
                if (lcodes[i].SyncToLH)
                {
                    if (lcodes[i].MapStatus.IsNull)
                    {
                        // A null flag is sent as "F", the same value the grid shows for null in
                        // the Active Status column.
                        lcodes[i].MapStatus = "F";
                    }
                    // For example, ID 3 with flag "T" and ID 7 with a null flag build "3|T,7|F,".
                    result = result + lcodes[i].LookupCode_ID + "|" + lcodes[i].MapStatus.Value + ",";
                }
            }
            if (result.Length > 0)
            {
                // Removing the last comma gives "3|T,7|F".
                return (result.Remove(result.LastIndexOf(",")));
            }
            else
            {
                return result;
            }
        }

        private void GridViewPS_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // This runs after every binding, so rows already synced load with their SyncToLH tick
            // locked.
            makeSyncedReadOnly(GridViewPS);
        }
    }
}
