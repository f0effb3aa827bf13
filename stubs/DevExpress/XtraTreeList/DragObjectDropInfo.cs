// Stand-in for DevExpress.XtraTreeList.DragObjectDropInfo (third-party DevExpress).

namespace DevExpress.XtraTreeList
{
    public class DragObjectDropInfo
    {
        public int Index { get; set; }

        public bool Valid { get; set; }
    }
}
