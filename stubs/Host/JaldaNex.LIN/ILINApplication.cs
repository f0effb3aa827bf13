// Stand-in for the host's LIN application interface (namespace JaldaNex.LIN).
using System;
using System.Collections.Generic;

namespace JaldaNex.LIN
{
    /// <summary>
    /// The LIN services of the host application.
    /// </summary>
    public interface ILINApplication
    {
        /// <summary>
        /// Raised when the LIN hardware configuration has been changed.
        /// </summary>
        event EventHandler LINHardwareCfgChanged;

        /// <summary>
        /// The known LIN suppliers, by supplier id.
        /// </summary>
        SortedList<ushort, string> GetLINSupplierInfos();

        /// <summary>
        /// The settings of the LIN network on the given channel (1-based).
        /// </summary>
        ILINNetworkInfo GetLinNetworkInfo(uint channel);

        /// <summary>
        /// The real-time transmitter of the LIN hardware.
        /// </summary>
        ILINRtTransmitter LinRtTransmitter { get; }

        /// <summary>
        /// The LIN real-time events (wake-up and sleep frames sent, ...).
        /// </summary>
        ILINRtEvent LinRtEvent { get; }

        /// <summary>
        /// The state changes of the LIN channels (master mode, baudrate, schedule table, ...).
        /// </summary>
        ILINChannelStateEvent LinChannelStateEvent { get; }

        /// <summary>
        /// The LIN network management window: the start-up sleep state of each channel.
        /// </summary>
        ILINNMWindow LinNMWindow { get; }
    }
}
