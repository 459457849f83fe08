/*
 * Shows a list of rule profiles in a read-only grid so the user can change their firing order. The
 * constructor binds the list to the grid, shows four columns and sorts by rule order and then id.
 * It then marks rows with a missing script in red and strikes out disabled rules. The Up and Down
 * buttons swap the selected row's cell values with a neighbour, move the selection and redo the
 * row styling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RulesEngine
{
	public partial class WorkflowOrderEditor : AdminEditor
	{
		/// <summary>
		/// Blank profile used only to look up the RuleOrder and Id property descriptors for
		/// sorting.
		/// </summary>
		Caldalix.Suite.Data.RuleEngineProfile thisRep;
		/// <summary>
		/// The bound list being reordered; it stays null when the parameterless constructor is
		/// used.
		/// </summary>
		IExtBindingList tempWorkflowProfiles;
        DataPanelHost host;

        /// <summary>
        /// Sets up only the controls; it binds no data, so sorting and styling are skipped.
        /// </summary>
        public WorkflowOrderEditor()
        {

            thisRep = new Caldalix.Suite.Data.RuleEngineProfile();

            InitializeComponent();

            host = new DataPanelHost();
            this.mainCaption = "Properties";
        }

        /// <summary>
        /// Row style the grid had before any marking, captured after InitializeComponent so the Up
        /// and Down buttons can undo the red and strikeout marking.
        /// </summary>
        Color initialColor;
        Font initialFont;
		public WorkflowOrderEditor(IExtBindingList thisData) 
		{

			thisRep = new Caldalix.Suite.Data.RuleEngineProfile();
			tempWorkflowProfiles = thisData;


            InitializeComponent();

            initialFont = this.zenvitiaDataGridView1.RowsDefaultCellStyle.Font;
            initialColor = this.zenvitiaDataGridView1.RowsDefaultCellStyle.BackColor;

            this.messageLabel.Text = "Order Rules";


            initGrid();
            
            sortRows();

            host = new DataPanelHost();
            this.mainCaption = "Properties";

            initStyle();
		}

        private void sortRows()
        {
            // The descriptors come from the blank profile because ApplySort needs
            // PropertyDescriptor objects, not names.
            PropertyDescriptor orderProp = TypeDescriptor.GetProperties(thisRep)["RuleOrder"];
            PropertyDescriptor idProp = TypeDescriptor.GetProperties(thisRep)["Id"];
            tempWorkflowProfiles.ApplySort(orderProp, idProp, ListSortDirection.Ascending);
        }


        /// <summary>
        /// Marks each bound row by its own flags; a row can be both red and struck out. Only these
        /// two styles are ever set, so resetFontAndBackColor must run first to clear marks from
        /// rows that no longer need them.
        /// </summary>
        private void initStyle()
        {
            try 
            {
                for (int i = 0; i < zenvitiaDataGridView1.RowCount; i++)
                {
                    RuleEngineProfile p = (RuleEngineProfile)zenvitiaDataGridView1.Rows[i].DataBoundItem;


                    if (p.MissingScript.IsTrue)
                    {
                        zenvitiaDataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                    }

                    if (p.IsRuleDisabled)
                    {
                        zenvitiaDataGridView1.Rows[i].DefaultCellStyle.Font = strikeoutFont;
                    }
                }

            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }
   
        /// <summary>
        /// Binding may add columns of its own, so every column except the four named ones is
        /// hidden.
        /// </summary>
        private void initGrid()
        {
            zenvitiaDataGridView1.DataSource = tempWorkflowProfiles;
            for (int i = 0; i < zenvitiaDataGridView1.ColumnCount; i++)
            {
                if (zenvitiaDataGridView1.Columns[i].Name.Equals("nameColumn"))
                {
                    zenvitiaDataGridView1.Columns[i].Visible = true;
                }
                else if (zenvitiaDataGridView1.Columns[i].Name.Equals("programColumn"))
                {
                    zenvitiaDataGridView1.Columns[i].Visible = true;
                }
                else if (zenvitiaDataGridView1.Columns[i].Name.Equals("tableNameColumn"))
                {
                    zenvitiaDataGridView1.Columns[i].Visible = true;
                }
                else if (zenvitiaDataGridView1.Columns[i].Name.Equals("descriptionColumn"))
                {
                    zenvitiaDataGridView1.Columns[i].Visible = true;
                }

                else
                {
                    zenvitiaDataGridView1.Columns[i].Visible = false;
                }
            }
        }
        /// <summary>
        /// Swaps every column, hidden ones included, between the selected row and the one above it.
        /// For example, with row 3 selected, rows 3 and 2 exchange values and row 2 becomes
        /// selected. On the top row, reading index -1 throws before any cell is written, so nothing
        /// changes. With no selection, SelectedRows[0] throws; both exceptions are swallowed.
        /// </summary>
        private void upButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < zenvitiaDataGridView1.Columns.Count; i++)
                {
                    object tempValue =
                        zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index].Value;
                    zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index].Value =
                        zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index - 1].Value;
                    zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index - 1].Value = tempValue;
                }
                zenvitiaDataGridView1.Rows[zenvitiaDataGridView1.SelectedRows[0].Index - 1].Selected = true;
                // Styles belong to row positions, not to the data, so they are cleared and worked
                // out again after the swap.
                resetFontAndBackColor();
                initStyle();
            }
            catch (ArgumentOutOfRangeException) { }
        }

        /// <summary>
        /// Same as the Up button but swaps with the row below; on the last row the out-of-range
        /// index leaves the grid unchanged.
        /// </summary>
        private void downButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < zenvitiaDataGridView1.Columns.Count; i++)
                {
                    object tempValue =
                        zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index].Value;
                    zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index].Value =
                        zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index + 1].Value;
                    zenvitiaDataGridView1[i, zenvitiaDataGridView1.SelectedRows[0].Index + 1].Value = tempValue;
                }
                zenvitiaDataGridView1.Rows[zenvitiaDataGridView1.SelectedRows[0].Index + 1].Selected = true;
                resetFontAndBackColor();
                initStyle();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }
        
        private void resetFontAndBackColor()
        {
            try
            {
                for (int i = 0; i < zenvitiaDataGridView1.RowCount; i++)
                {
                    zenvitiaDataGridView1.Rows[i].DefaultCellStyle.BackColor = initialColor;
                    zenvitiaDataGridView1.Rows[i].DefaultCellStyle.Font = initialFont;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        private bool hasBeenInited;
        /// <summary>
        /// Applies the row marks once, on the first row paint, when the bound rows exist. The flag
        /// is then set, so later paints leave the styles alone.
        /// </summary>
        private void grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (!hasBeenInited)
            {
                initStyle();
            }
            hasBeenInited = true;
        }


    }
}
