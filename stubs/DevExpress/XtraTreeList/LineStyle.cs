// Stand-in for DevExpress.XtraTreeList.LineStyle (third-party DevExpress): how tree lines are drawn.
namespace DevExpress.XtraTreeList
{
    public enum LineStyle
    {
        None,
        Percent50,
        Solid
    }
}
