// Stand-in for DevExpress.XtraTreeList.FilterNodeEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
}
