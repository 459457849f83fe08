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
    public class ZenvitiaDataGridViewImageColumn : DataGridViewImageColumn
    {
        public ZenvitiaDataGridViewImageColumn()
        {
            // Set through the overridden setter, so the type check also covers the initial
            // template.
            CellTemplate = new ZenvitiaDataGridViewImageCell();
        }
        public override DataGridViewCell CellTemplate 
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Rejects a template not compatible with ZenvitiaDataGridViewImageCell before the base
                // stores it.
                Exceptions.ThrowIfIncompatibleType(value, typeof(ZenvitiaDataGridViewImageCell));
                base.CellTemplate = value; 
            }
        }
    }
}
