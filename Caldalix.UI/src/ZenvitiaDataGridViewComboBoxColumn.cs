using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Caldalix.UI
{
    /// <summary>
    /// Guidelines:
    /// - If derived from an existing one, retain all/most properties.
    /// - Remove those properties that are not relevant.
    /// - Still require every constructor in the base class.
    /// - Display="Never" is an attempt to suppress these controls from being used inside the visual designer experience.
    /// - Start the naming convention with "Chambers".
    /// </summary>
    [
        Serializable,
        ToolboxItem(false)
    ]
    public class ZenvitiaDataGridViewComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// Must match the value set in the constructor, so the designer treats Programmatic as the
        /// default and does not serialize it.
        /// </summary>
        private const DataGridViewColumnSortMode defaultSortMode = DataGridViewColumnSortMode.Programmatic;

        public ZenvitiaDataGridViewComboBoxColumn()
        {
            // Set through the overridden setter, which accepts only ZenvitiaDataGridViewComboBoxCell.
            CellTemplate = new ZenvitiaDataGridViewComboBoxCell();
            SortMode = DataGridViewColumnSortMode.Programmatic;
        }
        public override DataGridViewCell CellTemplate 
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Mono's base constructor sets a plain combo box cell through this property; it
                // stands until the constructor above replaces it.
                if (base.CellTemplate == null && value is DataGridViewComboBoxCell)
                {
                    base.CellTemplate = value;
                    return;
                }
                // Null or any other cell type throws ArgumentException. Every cell cloned from the
                // template is therefore a ZenvitiaDataGridViewComboBoxCell with its DBNull and
                // NullableString handling.
                if (value == null || !(value is ZenvitiaDataGridViewComboBoxCell))
                {
                    throw new ArgumentException("Invalid cell type, this column can only contain a ZenvitiaDataGridViewComboBoxCell.");
                }
                base.CellTemplate = value; 
            }
        }
        /// <summary>
        /// Redeclared only to attach DefaultValue. Get and set pass straight to the base.
        /// </summary>
        [DefaultValue(defaultSortMode)] 
        public new DataGridViewColumnSortMode SortMode
        {
            get { return base.SortMode; }
            set { base.SortMode = value; }
        }
    }
}
