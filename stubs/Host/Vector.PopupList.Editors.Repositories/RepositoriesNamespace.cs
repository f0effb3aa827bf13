// Stand-in for the maker popup list's editor repositories (namespace Vector.PopupList.Editors.Repositories); the parts import the namespace.
namespace Vector.PopupList.Editors.Repositories
{
    internal static class RepositoriesNamespace
    {
    }
}
