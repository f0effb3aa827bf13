// Stand-in for a host library namespace (namespace ZenraRo.StatisticMessages); the parts import the namespace.
namespace ZenraRo.StatisticMessages
{
    internal static class ZenraRoStatisticMessagesNamespace
    {
    }
}
