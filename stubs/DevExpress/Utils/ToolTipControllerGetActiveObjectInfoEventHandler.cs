// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler (third-party DevExpress).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}
