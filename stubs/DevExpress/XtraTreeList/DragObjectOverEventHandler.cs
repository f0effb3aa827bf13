// Stand-in for DevExpress.XtraTreeList.DragObjectOverEventHandler (third-party DevExpress).

namespace DevExpress.XtraTreeList
{
    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);
}
