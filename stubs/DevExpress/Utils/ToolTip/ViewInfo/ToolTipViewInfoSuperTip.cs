// Stand-in for DevExpress.Utils.ToolTip.ViewInfo.ToolTipViewInfoSuperTip (third-party DevExpress).
using DevExpress.Utils.ViewInfo;

namespace DevExpress.Utils.ToolTip.ViewInfo
{
    public class ToolTipViewInfoSuperTip : ToolTipViewInfoBase
    {
        public ToolTipViewInfoSuperTip(SuperToolTip superTip)
        {
            SuperTip = superTip;
        }

        public SuperToolTip SuperTip { get; }
    }
}
