// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo.EditorRowViewInfo (third-party DevExpress): a shown editor row.
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public class EditorRowViewInfo : BaseRowViewInfo
    {
        public EditorRowViewInfo(BaseRow row, Rectangle valuesRect)
            : base(row, valuesRect)
        {
        }
    }
}
