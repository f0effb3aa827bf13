// Stand-in for DevExpress.XtraTreeList.BeforeDragNodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
}
