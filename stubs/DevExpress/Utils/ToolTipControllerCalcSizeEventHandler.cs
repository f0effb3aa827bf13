// Stand-in for DevExpress.Utils.ToolTipControllerCalcSizeEventHandler (third-party DevExpress).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerCalcSizeEventHandler(object sender, ToolTipControllerCalcSizeEventArgs e);
}
