// Stand-in for the host library namespace JaldaNex.BasicTypes.Adapter.ProjectObjects; the parts import the namespace.
namespace JaldaNex.BasicTypes.Adapter.ProjectObjects
{
    internal static class ProjectObjectsNamespace
    {
    }
}
