// Stand-in for DevExpress.XtraTreeList.CheckNodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
}
