// Stand-in for the host library namespace JaldaNex.CDBAccess; the parts import the namespace (its filters are in Vector.PopupList.Data).
namespace JaldaNex.CDBAccess
{
    internal static class CDBAccessNamespace
    {
    }
}
