// Stand-in for the host library namespace JaldaNex.SystemVariables; the parts import the namespace (its filters are in Vector.PopupList.Data).
namespace JaldaNex.SystemVariables
{
    internal static class SystemVariablesNamespace
    {
    }
}
