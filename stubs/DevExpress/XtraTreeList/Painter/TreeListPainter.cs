// Stand-in for DevExpress.XtraTreeList.Painter.TreeListPainter (third-party DevExpress): the images shown while nodes
// are dragged.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.Painter
{
    public class TreeListPainter
    {
        public ImageCollection NodeDragImages { get; } = new ImageCollection();

        public TreeListPaintHelper DefaultPaintHelper { get; } = new TreeListPaintHelper();
    }
}
