// Stand-in for DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler (third-party DevExpress).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);
}
