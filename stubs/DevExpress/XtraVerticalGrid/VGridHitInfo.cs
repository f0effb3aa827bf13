// Stand-in for DevExpress.XtraVerticalGrid.VGridHitInfo (third-party DevExpress).
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridHitInfo
    {
        public Point PtMouse { get; set; }
        public HitInfoTypeEnum HitInfoType { get; set; }
        public BaseRow Row { get; set; }
        public int RecordIndex { get; set; } = -1;
        public int CellIndex { get; set; }
    }
}
