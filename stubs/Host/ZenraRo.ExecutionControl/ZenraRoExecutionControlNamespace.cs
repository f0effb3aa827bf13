// Stand-in for the host's namespace ZenraRo.ExecutionControl; the parts import it (namespace ZenraRo.ExecutionControl).
namespace ZenraRo.ExecutionControl
{
    internal static class ZenraRoExecutionControlNamespace
    {
    }
}
