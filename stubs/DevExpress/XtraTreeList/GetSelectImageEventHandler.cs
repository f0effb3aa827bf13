// Stand-in for DevExpress.XtraTreeList.GetSelectImageEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);
}
