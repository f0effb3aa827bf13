using System.Collections.Generic;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Bus protocol of a cluster. The importer must set a value other than ProtocolType_Undefined
    /// for a valid command server network to be created.
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// Default value (0) of the enum. It means the importer has not yet identified the
        /// protocol.
        /// </summary>
        ProtocolType_Undefined,
        ProtocolType_CAN,
        ProtocolType_FlexRay,
        ProtocolType_Ethernet
    }

    /// <summary>
    /// Structure to be used in order to communicate which clusters are enabled for import. The
    /// default implementation assumes the structures a hierarchical tree with an AUTOSAR cluster
    /// at its root, at the cluster level are channels. At the channel level are undefined structures
    /// depending on the channel type, e.g. CanPhysicalChannel, ...
    /// </summary>
    public interface IClusterInfo
    {
        /// <summary>
        /// The short name of the cluster this structure refers to - used as hyperlink in the import
        /// report.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// The protocol used in this structure, must be set by the importer for a valid command
        /// server network to be created.
        /// </summary>
        ProtocolType Protocol { get; }

        /// <summary>
        /// Flag that indicates if this cluster is enabled for import.
        /// </summary>
        bool EnabledForImport { get; set; }

        /// <summary>
        /// Collection of channels contained in this cluster.
        /// </summary>
        IEnumerable<IChannelInfo> Channels { get; }
    }
}
