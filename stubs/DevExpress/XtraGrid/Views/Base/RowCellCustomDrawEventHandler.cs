// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
