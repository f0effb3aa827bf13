// Stand-in for DevExpress.Utils.IToolTipControlClient (third-party DevExpress): a control that tells the tooltip
// controller what is under a point.
using System.Drawing;

namespace DevExpress.Utils
{
    public interface IToolTipControlClient
    {
        bool ShowToolTips { get; }
        ToolTipControlInfo GetObjectInfo(Point point);
    }
}
