// Stand-in for DevExpress.XtraTreeList.TreeListOptionsDragAndDrop (third-party DevExpress).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        public bool ExpandNodeOnDrag { get; set; } = true;
    }
}
