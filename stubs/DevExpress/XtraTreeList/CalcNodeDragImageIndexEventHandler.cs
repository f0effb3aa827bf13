// Stand-in for DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);
}
