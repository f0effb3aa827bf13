// Stand-in for DevExpress.XtraTreeList.PopupMenuShowingEventHandler (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
