// Stand-in for the host library namespace JaldaNex.CommonDialogsContracts; the parts import the namespace.
namespace JaldaNex.CommonDialogsContracts
{
    internal static class CommonDialogsContractsNamespace
    {
    }
}
