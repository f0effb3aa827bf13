// Stand-in for DevExpress.XtraTab.ViewInfo.ViewInfoTabPageChangedEventArgs (third-party DevExpress): a page change as the control reports it.
namespace DevExpress.XtraTab.ViewInfo
{
    public class ViewInfoTabPageChangedEventArgs : TabPageChangedEventArgs
    {
        public ViewInfoTabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
            : base(prevPage, page)
        {
        }
    }
}
