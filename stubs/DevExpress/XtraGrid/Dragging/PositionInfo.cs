// Stand-in for DevExpress.XtraGrid.Dragging.PositionInfo (third-party DevExpress): where a dragged column header would be
// dropped; Valid false forbids the drop.
namespace DevExpress.XtraGrid.Dragging
{
    public class PositionInfo
    {
        public PositionInfo(int index, bool valid)
        {
            Index = index;
            Valid = valid;
        }

        public int Index { get; set; }
        public bool Valid { get; set; }
    }
}
