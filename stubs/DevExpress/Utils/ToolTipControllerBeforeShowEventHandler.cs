// Stand-in for DevExpress.Utils.ToolTipControllerBeforeShowEventHandler (third-party DevExpress).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
}
