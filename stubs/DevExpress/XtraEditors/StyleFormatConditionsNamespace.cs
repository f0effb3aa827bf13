// Stand-in for DevExpress.XtraEditors.StyleFormatConditions (third-party DevExpress); the parts import the namespace.
namespace DevExpress.XtraEditors.StyleFormatConditions
{
    internal static class StyleFormatConditionsNamespace
    {
    }
}
