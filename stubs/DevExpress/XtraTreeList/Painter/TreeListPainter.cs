// Stand-in for DevExpress.XtraTreeList.Painter.TreeListPainter (third-party DevExpress): the painter of a tree list.
namespace DevExpress.XtraTreeList.Painter
{
    public class TreeListPainter
    {
        public TreeListPaintHelper DefaultPaintHelper { get; } = new TreeListPaintHelper();
    }
}
