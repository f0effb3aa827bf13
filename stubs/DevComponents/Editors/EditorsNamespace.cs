// Stand-in for DevComponents DotNetBar's editors namespace (DevComponents.Editors); the parts import the namespace.
namespace DevComponents.Editors
{
    internal static class EditorsNamespace
    {
    }
}
