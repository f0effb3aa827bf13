// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs (third-party DevExpress): a click on a cell.
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowCellClickEventArgs : RowClickEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
            : base(e, rowHandle)
        {
            Column = column;
        }

        public GridColumn Column { get; }
    }
}
