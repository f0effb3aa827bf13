// Stand-in for the host's trace window library (namespace ZenraRo.TraceWindow); the parts import the namespace.
namespace ZenraRo.TraceWindow
{
    internal static class TraceWindowNamespace
    {
    }
}
