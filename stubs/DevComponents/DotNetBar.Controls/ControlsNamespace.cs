// Stand-in for DevComponents DotNetBar's controls namespace (DevComponents.DotNetBar.Controls); the parts import the namespace.
namespace DevComponents.DotNetBar.Controls
{
    internal static class ControlsNamespace
    {
    }
}
