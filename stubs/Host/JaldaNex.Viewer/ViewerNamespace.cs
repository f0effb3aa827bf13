// Stand-in for the host library namespace JaldaNex.Viewer; the parts import the namespace.
namespace JaldaNex.Viewer
{
    internal static class ViewerNamespace
    {
    }
}
