// Stand-in for DevExpress.XtraTreeList.BeforeExpandEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
