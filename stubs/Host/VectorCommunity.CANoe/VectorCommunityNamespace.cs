// Stand-in for the host's community library (namespace VectorCommunity.CANoe); the parts import the namespace.
namespace VectorCommunity.CANoe
{
    internal static class VectorCommunityNamespace
    {
    }
}
