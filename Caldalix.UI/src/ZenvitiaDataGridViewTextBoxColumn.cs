using System;
using System.Windows.Forms;
using System.Security.Permissions;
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
    public class ZenvitiaDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public ZenvitiaDataGridViewTextBoxColumn()
        {
            // Set through the overridden setter, which accepts only ZenvitiaDataGridViewTextBoxCell.
            CellTemplate = new ZenvitiaDataGridViewTextBoxCell();
        }
        public override DataGridViewCell CellTemplate 
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null or any other cell type throws ArgumentException. Cells cloned from the
                // template therefore always apply ZenvitiaDataGridViewTextBoxCell's null-to-empty
                // display and conversion.
                if (value == null || !(value is ZenvitiaDataGridViewTextBoxCell))
                {
                    throw new ArgumentException("Invalid cell type, this column can only contain a ZenvitiaDataGridViewTextBoxCell.");
                }
                base.CellTemplate = value; 
            }
        }
    }

}
