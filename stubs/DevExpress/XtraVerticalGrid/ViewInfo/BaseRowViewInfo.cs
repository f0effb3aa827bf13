// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.BaseRowViewInfo (third-party DevExpress): a shown row and the
// bounds of its value cells.
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class BaseRowViewInfo
    {
        public BaseRowViewInfo(BaseRow row, Rectangle valuesRect)
        {
            Row = row;
            ValuesRect = valuesRect;
        }

        public BaseRow Row { get; }
        public Rectangle ValuesRect { get; }
    }
}
