/*
 * Pairs a channel number with an optional network name for display. Channel 3 on network "Body" is
 * shown as "3 (Body)".
 */
using System;
namespace JaldaNex.StateMonitor.Controls.CAN
{
    internal class ChannelNetworkPresenter
    {
        public UInt32 Channel { get; private set; }
        public string Network { get; private set; }

        public ChannelNetworkPresenter(UInt32 channel, string network)
        {
            Channel = channel;
            Network = network;
        }

        public override string ToString()
        {
            // A null, empty or whitespace-only network name falls back to the bare number, so
            // channel 3 shows as "3".
            if (string.IsNullOrWhiteSpace(Network))
            {
                return Channel.ToString();
            }

            return Channel.ToString() + " (" + Network + ")";
        }
    }
}
