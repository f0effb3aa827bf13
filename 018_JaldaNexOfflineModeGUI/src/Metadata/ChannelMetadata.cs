/*
 * Holds the description of one bus channel: its bus type, channel number, network name,
 * transmission mode, attached databases and a tree of extra key-value properties.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Metadata.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Metadata
{
    class ChannelMetadata : IChannelMetadata
    {
        /// <summary>
        /// Rejects a bus type outside the enum, a null channel number and a null or whitespace
        /// network name, so every instance starts with these set, though the public setters still
        /// allow later changes. A null database list becomes an empty list, the transmission mode
        /// starts as Unspecified and the extended properties start as a fresh root node.
        /// </summary>
        public ChannelMetadata(JaldaNex.BusType busType, int? channelNumber, string networkName, IEnumerable<Tuple<string, string>> databaseList = null)
        {
            if (!GeneralUtil.IsDefinedEnumValue(busType))
            {
                throw new ArgumentOutOfRangeException(GeneralUtil.GetMemberName(() => busType));
            }
            if (channelNumber == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => channelNumber));
            }
            if (networkName == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => networkName));
            }
            if (String.IsNullOrWhiteSpace(networkName))
            {
                throw new ArgumentException(String.Format(Resources.ExceptionTexts.StringCannotBeEmpty), GeneralUtil.GetMemberName(() => networkName));
            }
            BusType = busType;
            ChannelNumber = channelNumber;
            NetworkName = networkName;
            DatabaseList = databaseList ?? new List<Tuple<string, string>>();
            TransmissionMode = TransmissionMode.Unspecified;
            ExtendedProperties = HierarchicalKeyValuePair.CreateRoot();
        }

        public JaldaNex.BusType BusType { get; set; }
        public int? ChannelNumber { get; set; }
        public string NetworkName { get; set; }
        public TransmissionMode TransmissionMode { get; set; }
        public IEnumerable<Tuple<string, string>> DatabaseList { get; set; }
        public IHierarchicalKeyValuePair ExtendedProperties { get; set; }
    }
}
