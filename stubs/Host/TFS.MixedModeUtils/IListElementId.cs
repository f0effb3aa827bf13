// Stand-in for the native TFS.MixedModeUtils::IListElementId of the host's test runtime: an opaque type that
// the managed wrappers only hold a pointer to.
namespace TFS.MixedModeUtils
{
    /// <summary>
    /// Opaque native list element id.
    /// </summary>
    public struct IListElementId
    {
    }
}
