// Stand-in for the host's channel configuration (namespace JaldaNex).
using System;

namespace JaldaNex
{
    /// <summary>
    /// The channel configuration of the host application.
    /// </summary>
    public interface IConfiguration
    {
        /// <summary>
        /// Raised when the channel configuration has been changed.
        /// </summary>
        event EventHandler ChannelConfigurationChanged;

        /// <summary>
        /// Returns the number of channels of the given bus type.
        /// </summary>
        int GetChannels(BusType busType);

        event EventHandler CommitPendingActions;

        void SetModified();
    

        /// <summary>
        /// The path of the configuration file.
        /// </summary>
        string ConfigurationPath { get; }

        event EventHandler ConfigurationOpened;

        string GetNetworkName(ApplicationChannel channel);

        /// <summary>
        /// Raised when the user clears the measurement data.
        /// </summary>
        event EventHandler ClearMeasurementData;
        /// <summary>
        /// The bus types of the configuration's channels.
        /// </summary>
        System.Collections.Generic.IList<BusType> Buses { get; }

        /// <summary>
        /// True where the channel's network is a PDU network (frames carry PDUs).
        /// </summary>
        bool IsPDUNetwork(ApplicationChannel channel);

        /// <summary>
        /// True where the channel settings run the CAN channel as CAN FD (else it is a classic CAN channel).
        /// </summary>
        bool IsCANFDChannel(uint channel);

        ApplicationChannel GetApplicationChannel(string networkName);

        /// <summary>
        /// Raised before the configuration is closed.
        /// </summary>
        event EventHandler ConfigurationClosing;
    }
}
