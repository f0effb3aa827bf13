// Stand-in for the DevExpress.XtraTreeList.ToolTipControllers namespace (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraTreeList.ToolTipControllers
{
    internal static class ToolTipControllersNamespace
    {
    }
}
