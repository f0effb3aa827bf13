namespace JaldaNex.A429
{
    /// <summary>
    /// The network information interface for general information about a A429 channel.
    /// </summary>
    public interface IA429NetworkInfo
    {
        /// <summary>
        /// Returns the stored channel number of this application channel.
        /// </summary>
        uint Channel { get; }

        /// <summary>
        /// Returns the baudrate of the network channel.
        /// </summary>
        /// <returns> the baudrate of the network channel. </returns>
        ulong GetBaudrate();

        /// <summary>
        /// Returns the calculated bit time of the network channel.
        /// </summary>
        /// <returns> the bit time of the network channel. </returns>
        ulong GetBitTimeNS();
    }
}
