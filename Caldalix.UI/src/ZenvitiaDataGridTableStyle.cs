/*
 * A DataGridTableStyle that lets the designer add this library's own column styles and that takes
 * its colours from the grid it is attached to. The GridColumnStyles override only attaches a
 * collection editor, and the DataGrid setter copies the grid's colours after the base assignment.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design; 

namespace Caldalix.UI
{
    public class ZenvitiaDataGridTableStyle : System.Windows.Forms.DataGridTableStyle
    {
        /// <summary>
        /// The editor replaces the default one so new columns can be chosen from the six types
        /// listed below.
        /// </summary>
        [EditorAttribute(typeof(DataGridColumnStylesCollectionEditor), typeof(UITypeEditor))]
        public override GridColumnStylesCollection GridColumnStyles
        {
            get
            {
                return base.GridColumnStyles;
            }
        }

        public override System.Windows.Forms.DataGrid DataGrid
        {
            get
            {
                return base.DataGrid;
            }
            set
            {
                base.DataGrid = value;
                // Colours are copied only when a grid is set, so clearing the grid keeps the last
                // ones.
                if (base.DataGrid != null)
                {
                    AlternatingBackColor = base.DataGrid.AlternatingBackColor;
                    BackColor = base.DataGrid.BackColor;
                    HeaderBackColor = base.DataGrid.HeaderBackColor;
                    HeaderForeColor = base.DataGrid.HeaderForeColor;
                }
            }
        }

        private class DataGridColumnStylesCollectionEditor : System.ComponentModel.Design.CollectionEditor
        {
            protected override System.Type[] CreateNewItemTypes()
            {
                return new System.Type[] 
        {typeof(Caldalix.UI.ZenvitiaDataGridTextBoxColumn), typeof(Caldalix.UI.ZenvitiaDataGridBoolColumn), 
        typeof(ZenvitiaDataGridDateTimeColumn), typeof(ZenvitiaDataGridComboBoxColumn), typeof(ZenvitiaDataGridImageColumn),
        typeof(ZenvitiaDataGridTextWithImageColumn)};
            }
            public DataGridColumnStylesCollectionEditor(System.Type type) : base(type)
            {
            }
        }
    }
}
