// Stand-in for the host's system variable signal library (namespace JaldaNex.SysVar.Signal); the parts import the namespace.
namespace JaldaNex.SysVar.Signal
{
    internal static class SysVarSignalNamespace
    {
    }
}
