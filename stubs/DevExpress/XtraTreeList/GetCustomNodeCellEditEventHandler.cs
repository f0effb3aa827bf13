// Stand-in for DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler (third-party DevExpress).

namespace DevExpress.XtraTreeList
{
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
}
