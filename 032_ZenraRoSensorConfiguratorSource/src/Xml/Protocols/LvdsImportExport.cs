using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;

namespace ZenraRo.SensorConfigurator.Source.Xml.Protocols
{
    internal class LvdsImportExport
    {
        #region internal methods

        /// <summary>
        /// Copies from LVDS configuration data structures to LVDS XML schema data structures.
        /// </summary>
        /// <param name="realConfig">Source LVDS configuration.</param>
        /// <param name="xmlConfig">Destination LVDS configuration.</param>
        public static void CopyConfigToXml(LvdsConfig realConfig, XmlSchema.Lvds xmlConfig)
        {
            // Channels are expected to be LvdsChannelConfig. Any other type makes the 'as' cast
            // return null, and the next access to channel throws.
            foreach (Source.Configuration.Common.SensorChannelBase channelBase in realConfig.Channels)
            {
                var channel = channelBase as LvdsChannelConfig;
                XmlSchema.LvdsLvdsChannel newChannel = new XmlSchema.LvdsLvdsChannel();
                newChannel.name = channelBase.Name;
                newChannel.baudrate = channel.Baudrate;
                newChannel.numDataBits = channel.NumDataBits;
                newChannel.numStopBits = channel.NumStopBits;
                // The cast keeps the numeric value, so the config and XML parity enums must keep
                // matching values.
                newChannel.parityMode = (XmlUartParityModes)channel.Parity;

                // Add to configuration
                xmlConfig.LvdsChannel.Add(newChannel);
            }
        }

        /// <summary>
        /// Copies from LVDS XML schema data structures to LVDS configuration data structures.
        /// </summary>
        /// <param name="xmlConfig">Source LVDS configuration.</param>
        /// <param name="realConfig">Destination LVDS configuration.</param>
        public static void CopyXmlToConfig(XmlSchema.Lvds xmlConfig, LvdsConfig realConfig)
        {
            // Channels are added to the existing ones; the destination is not cleared first, so
            // importing twice creates duplicates.
            foreach (XmlSchema.LvdsLvdsChannel channelElement in xmlConfig.LvdsChannel)
            {
                LvdsChannelConfig newChannel = realConfig.AddChannel();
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
