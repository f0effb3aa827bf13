// Stand-in for DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
