// Stand-in for DevExpress.Utils.ToolTip.ViewInfo.ToolTipViewInfo (third-party DevExpress): the view info of a plain hint.
using DevExpress.Utils.ViewInfo;

namespace DevExpress.Utils.ToolTip.ViewInfo
{
    public class ToolTipViewInfo : ToolTipViewInfoBase
    {
    }
}
