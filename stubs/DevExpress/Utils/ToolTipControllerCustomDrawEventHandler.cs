// Stand-in for DevExpress.Utils.ToolTipControllerCustomDrawEventHandler (third-party DevExpress).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerCustomDrawEventHandler(object sender, ToolTipControllerCustomDrawEventArgs e);
}
