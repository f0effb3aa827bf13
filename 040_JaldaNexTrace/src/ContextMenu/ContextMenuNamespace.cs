namespace JaldaNex.Trace.ContextMenu
{
    /// <summary>
    /// The namespace JaldaNex.Trace.ContextMenu, which the part's files import; nothing of it is used.
    /// </summary>
    internal static class ContextMenuNamespace
    {
    }
}
