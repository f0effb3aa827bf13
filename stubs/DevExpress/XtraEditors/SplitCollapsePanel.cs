// Stand-in for DevExpress.XtraEditors.SplitCollapsePanel (third-party DevExpress): the panel a split container collapses.
namespace DevExpress.XtraEditors
{
    public enum SplitCollapsePanel
    {
        None,
        Panel1,
        Panel2
    }
}
