using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
    internal class Rs485ImportExport
    {
        #region internal methods

        /// <summary>
        /// Copies from RS485 configuration data structures to RS485 XML schema data structures.
        /// </summary>
        /// <param name="realConfig">Source RS485 configuration.</param>
        /// <param name="xmlConfig">Destination RS485 configuration.</param>
        public static void CopyConfigToXml(Rs485Config realConfig, XmlSchema.Rs485 xmlConfig)
        {
            // Channels are expected to be Rs485ChannelConfig. Any other type makes the 'as' cast
            // return null, and the next access to channel throws.
            foreach (Source.Configuration.Common.SensorChannelBase channelBase in realConfig.Channels)
            {
                var channel = channelBase as Rs485ChannelConfig;
                XmlSchema.Rs485Rs485Channel newChannel = new XmlSchema.Rs485Rs485Channel();
                newChannel.name = channelBase.Name;
                newChannel.baudrate = channel.Baudrate;
                newChannel.numDataBits = channel.NumDataBits;
                newChannel.numStopBits = channel.NumStopBits;
                // The cast keeps the numeric value, so the config and XML parity enums must keep
                // matching values.
                newChannel.parityMode = (XmlUartParityModes)channel.Parity;

                // Add to configuration
                xmlConfig.Rs485Channel.Add(newChannel);
            }
        }

        /// <summary>
        /// Copies from RS485 XML schema data structures to RS485 configuration data structures.
        /// </summary>
        /// <param name="xmlConfig">Source RS485 configuration.</param>
        /// <param name="realConfig">Destination RS485 configuration.</param>
        public static void CopyXmlToConfig(XmlSchema.Rs485 xmlConfig, Rs485Config realConfig)
        {
            // Channels are added to the existing ones; the destination is not cleared first, so
            // importing twice creates duplicates.
            foreach (XmlSchema.Rs485Rs485Channel channelElement in xmlConfig.Rs485Channel)
            {
                Rs485ChannelConfig newChannel = realConfig.AddChannel();
                // The result of TryChangeName is ignored; if the name is refused, the channel
                // keeps the name that AddChannel gave it.
                newChannel.TryChangeName(channelElement.name, true);
                newChannel.Baudrate = channelElement.baudrate;
                newChannel.NumDataBits = channelElement.numDataBits;
                newChannel.NumStopBits = channelElement.numStopBits;
                // The cast keeps the numeric value; an XML value with no matching member is still
                // stored as an undefined enum value.
                newChannel.Parity = (Common.UartParities)channelElement.parityMode;
            }
        }
        #endregion // internal methods
    }
}
