// Stand-in for DevExpress.XtraTreeList.FocusedColumnChangedEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
}
