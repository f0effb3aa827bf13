// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
}
