// Stand-in for DevExpress.XtraTreeList.ColumnChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);
}
