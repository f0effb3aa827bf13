/*
 * Describes one channel of a recording: bus type, optional channel number, network name,
 * transmission mode, the string pairs of DatabaseList and hierarchical key-value extras.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Metadata of one recorded channel.
    /// </summary>
    public interface IChannelMetadata
    {
        BusType BusType { get; set; }

        int? ChannelNumber { get; set; }

        string NetworkName { get; set; }

        TransmissionMode TransmissionMode { get; set; }

        IEnumerable<Tuple<string, string>> DatabaseList { get; set; }

        IHierarchicalKeyValuePair ExtendedProperties { get; set; }
    }
}
