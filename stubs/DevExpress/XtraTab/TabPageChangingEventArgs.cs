// Stand-in for DevExpress.XtraTab.TabPageChangingEventArgs (third-party DevExpress): a page about to be selected; Cancel keeps the old one.
namespace DevExpress.XtraTab
{
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
            : base(prevPage, page)
        {
        }

        public bool Cancel { get; set; }
    }
}
