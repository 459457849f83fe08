/*
 * Describes a progress indicator: a Minimum to Maximum range, a current Value, and a SetValueAsync
 * method for setting the value.
 */
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.TemplateImport
{
    public interface IProgressDisplay
    {
        int Maximum
        {
            get;
            set;
        }

        int Minimum
        {
            get;
            set;
        }

        int Value
        {
            get;
            set;
        }

        void SetValueAsync(int value);
    }
}
