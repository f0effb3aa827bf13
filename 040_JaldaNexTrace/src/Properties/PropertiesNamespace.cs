namespace JaldaNex.Trace.Properties
{
    /// <summary>
    /// The namespace JaldaNex.Trace.Properties, which the part's files import; nothing of it is used.
    /// </summary>
    internal static class PropertiesNamespace
    {
    }
}
