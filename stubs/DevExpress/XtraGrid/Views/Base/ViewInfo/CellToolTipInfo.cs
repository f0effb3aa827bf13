// Stand-in for DevExpress.XtraGrid.Views.Base.ViewInfo.CellToolTipInfo (third-party DevExpress): the cell a tooltip belongs to.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, object cellObject)
        {
            RowHandle = rowHandle;
            Column = column;
            CellObject = cellObject;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public object CellObject { get; }
    }
}
