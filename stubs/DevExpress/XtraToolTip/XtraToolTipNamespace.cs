// Stand-in for the DevExpress.XtraToolTip namespace (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraToolTip
{
    internal static class XtraToolTipNamespace
    {
    }
}
