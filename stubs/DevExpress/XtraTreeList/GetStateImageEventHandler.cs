// Stand-in for DevExpress.XtraTreeList.GetStateImageEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
}
