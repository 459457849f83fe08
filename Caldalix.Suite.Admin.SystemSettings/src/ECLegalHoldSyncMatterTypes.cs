/*
 * Loads the matter-type lookup codes into a grid and, on save, sends the IDs of the ticked rows to
 * a sync call. The constructor fetches the list through DataFactory.GetItems and binds it to the
 * grid. SaveData reads the bound list back and joins the ticked IDs with commas. It then calls
 * syncItems and, on success, locks the ticked check-box cells. The same lock runs after each data
 * binding, so rows whose SyncToLH is already true load read-only.
 */
using Caldalix.Suite.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public partial class ECLegalHoldSyncMatterTypes : AdminEditor
    {
        private IExtBindingList matterTypes;
        private DataTemplate matterTypesTemplate;

        public ECLegalHoldSyncMatterTypes()
        {
            InitializeComponent();
            mainCaption = "Galsator Legal Hold";

            matterTypesTemplate = AdminTemplates.GetMatterTypeSyncLHTemplate();
            // The template has to be set first, because initMatterTypesSynced passes it to
            // GetItems.
            initMatterTypesSynced();

            // This replaces the designer's binding source with the fetched list; the
            // DataBindingComplete handler then locks the ticked rows.
            GridViewMT.DataSource = matterTypes;
        }

        private void initMatterTypesSynced()
        {
            DataFactory df = new DataFactory();
            IDictionary<String, String> dic = new Dictionary<string, string>();
            dic.Add("infotoget", "mattertypes");
            matterTypes = df.GetItems(matterTypesTemplate, "getlhlookups", dic, true);
        }

        protected override void SaveData()
        {
            bool success = false;
            string errorStatus = "";
            string info = "";
            // An empty string means no row is ticked; in that case no sync call is made and no
            // status text is set.
            string matterTypesToSync = getMatterTypesToSync();
            if (!(String.IsNullOrWhiteSpace(matterTypesToSync)))
            {
                DataFactory df = new DataFactory();
                success = df.syncItems(matterTypesToSync, DataFactory.SyncItemsType.MatterTypes, matterTypesTemplate, "");
                if (success)
                {
                    makeSyncedReadOnly(GridViewMT);
                }
                else
                {
                    errorStatus = "Matter types not synced. Check logs for more info. " + df.syncError;
                }
            }
            if (!(String.IsNullOrWhiteSpace(errorStatus)) && !(String.IsNullOrWhiteSpace(info)))
            {
                SetStatusText(errorStatus + "\n" + info, true);
            }
            else if (!(String.IsNullOrWhiteSpace(errorStatus)))
            {
                SetStatusText(errorStatus, true);
            }
            // Success and errorStatus never apply together, because errorStatus is only set when
            // the sync fails.
            if (success)
            {
                SetStatusText("Data synced.", false);
            }
        }

        private void makeSyncedReadOnly(DataGridView grid)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Rows with fewer than four cells are skipped.
                if (row.Cells.Count >= 4)
                {
                    // Index 3 is the SyncToLH column in the designer's column order; ticked cells
                    // become read-only, and unticked cells stay editable.
                    row.Cells[3].ReadOnly = (Boolean)row.Cells[3].Value;
                }
            }
        }

        private string getMatterTypesToSync()
        {
            string result = "";
            // The list is read back from the grid, so ticks made by the user are included.
            matterTypes = (IExtBindingList)GridViewMT.DataSource;
            LhLookupCodes[] lcodes = new LhLookupCodes[matterTypes.Count];
            matterTypes.CopyTo(lcodes, 0);
            for (int i = 0; i < lcodes.Length; i++)
            {
                if (lcodes[i].SyncToLH)
                {
                    result = result + lcodes[i].LookupCode_ID + ",";
                }
            }
            if (result.Length > 0)
            {
                // For example, with IDs 4 and 9 ticked the loop builds "4,9,", and removing the
                // last comma gives "4,9".
                return (result.Remove(result.LastIndexOf(",")));
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// This runs after every binding, so rows already synced cannot be unticked.
        /// </summary>
        private void GridViewMT_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            makeSyncedReadOnly(GridViewMT);
        }
    }
}
