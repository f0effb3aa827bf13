// Stand-in for the maker's common controls library (namespace Vector.Common.Controls); the parts import the namespace.
namespace Vector.Common.Controls
{
    internal static class VectorCommonControlsNamespace
    {
    }
}
