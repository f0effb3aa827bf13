// Stand-in for a host library namespace (namespace Tools.Common); the parts import the namespace.
namespace Tools.Common
{
    internal static class ToolsCommonNamespace
    {
    }
}
