namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Structure to be used in order to communicate which channels are enabled for import. The
    /// default implementation assumes the structures a hierarchical tree with an AUTOSAR Cluster
    /// at its root, at the cluster level are channels. At the channel level are undefined structures
    /// depending on the channel type, e.g. CanPhysicalChannel, ...
    /// </summary>
    public interface IChannelInfo
    {
        /// <summary>
        /// The short name of the cluster this structure refers to - used as hyperlink in the import
        /// report.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Detailed information about the channel, e.g. name and baudrate, depends on the channel
        /// type.
        /// </summary>
        string ChannelDetail { get; }

        /// <summary>
        /// Flag that indicates if this cluster is enabled for import.
        /// </summary>
        bool EnabledForImport { get; set; }
    }
}
