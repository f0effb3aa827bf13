// Stand-in for the host LIN library's button column whose buttons can be disabled (namespace ZenraRo.LIN.SIL).
using System.Windows.Forms;

namespace ZenraRo.LIN.SIL
{
    /// <summary>
    /// A button column of DataGridViewDisableButtonCell cells.
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn()
        {
            CellTemplate = new DataGridViewDisableButtonCell();
        }
    }
}
