/*
 * Adapts the metadata of one recorded channel into display strings and lists. Each property reads
 * the wrapped metadata on every access, so the values track that object. Missing values become
 * empty text or an empty sequence rather than null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// Shows the metadata of one recorded channel.
    /// </summary>
    internal class ChannelInfoViewModel : IChannelInfoViewModel
    {
        public ChannelInfoViewModel(IChannelMetadata channel)
        {
            // No null check is made here, so a null channel only fails on the first property read.
            mChannel = channel;
        }

        public string BusType
        {
            get { return mChannel.BusType.ToString(); }
        }

        public string ChannelNumber
        {
            // An absent channel number gives an empty string; a present one is formatted in the
            // current UI culture.
            get { return mChannel.ChannelNumber.HasValue ? mChannel.ChannelNumber.Value.ToString(CultureInfo.CurrentCulture) : string.Empty; }
        }

        public string NetworkName
        {
            get { return mChannel.NetworkName; }
        }

        public TransmissionMode TransmissionMode
        {
            get { return mChannel.TransmissionMode; }
        }

        public IEnumerable<Tuple<string, string>> DatabaseList
        {
            // A null database list from the metadata is shown as an empty list.
            get { return mChannel.DatabaseList ?? Enumerable.Empty<Tuple<string, string>>(); }
        }

        public IEnumerable<Tuple<string, string>> ExtendedProperties
        {
            get { return OfflineSourceViewModel.Flatten(mChannel.ExtendedProperties); }
        }

        private readonly IChannelMetadata mChannel;
    }
}
