/*
 * Display data for one channel: bus type and channel number as strings, network name, transmission
 * mode, and the databases and extended properties as pairs of strings.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Metadata;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    public interface IChannelInfoViewModel
    {
        string BusType { get; }

        string ChannelNumber { get; }

        string NetworkName { get; }

        TransmissionMode TransmissionMode { get; }

        IEnumerable<Tuple<string, string>> DatabaseList { get; }

        IEnumerable<Tuple<string, string>> ExtendedProperties { get; }
    }
}
