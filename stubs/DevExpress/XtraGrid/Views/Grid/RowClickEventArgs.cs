// Stand-in for DevExpress.XtraGrid.Views.Grid.RowClickEventArgs (third-party DevExpress): a click on a row.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }
}
