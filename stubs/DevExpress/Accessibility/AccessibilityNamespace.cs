// Stand-in for DevExpress's accessibility namespace (DevExpress.Accessibility); the parts import the namespace.
namespace DevExpress.Accessibility
{
    internal static class AccessibilityNamespace
    {
    }
}
