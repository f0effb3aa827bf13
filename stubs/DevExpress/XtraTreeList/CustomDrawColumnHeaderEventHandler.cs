// Stand-in for DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);
}
