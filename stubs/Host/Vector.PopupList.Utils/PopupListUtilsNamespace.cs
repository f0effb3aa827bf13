// Stand-in for the maker popup list's utilities (namespace Vector.PopupList.Utils); the parts import the namespace.
namespace Vector.PopupList.Utils
{
    internal static class PopupListUtilsNamespace
    {
    }
}
