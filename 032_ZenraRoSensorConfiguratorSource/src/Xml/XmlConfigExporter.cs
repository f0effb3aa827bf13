/*
 * Writes one configuration item to an XML file. ExportConfigItem exports a whole SensorConfig
 * directly. For any other recognized item it builds a fresh SensorConfig, creates only the chain
 * of parents the item needs through the protocol's Add calls, and copies the item's properties
 * into the matching new object. ExportSensorConfig then turns each protocol section into its XML
 * counterpart through the per-protocol import/export helpers and saves the result. On that second
 * path nothing is written unless the built container reports channels.
 */
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.Xml.Protocols;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    internal class XmlConfigExporter
    {
        public static void ExportConfigItem(ConfigItem cfg, string filename)
        {
            // Built before the type checks so that every branch below fills the same container;
            // the SensorConfig branch exports its argument instead and does not fill this one.
            SensorConfig sensorConfig = new SensorConfig();

            // The is-checks run in order and the first match wins. Each later branch passes cfg's
            // runtime type to Utils.CopyProperties together with the source and the target.
            if (cfg is SensorConfig)
            {
                ExportSensorConfig(cfg as SensorConfig, filename);
            }
            else if (cfg is Psi5Config)
            {
                // Protocol-level items are copied straight onto the container's own section of the
                // same protocol; no Add call is made.
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.Psi5Config);
            }
            else if (cfg is Psi5ChannelConfig)
            {
                // A channel item needs one new channel to land in, and the source's properties are
                // copied onto it.
                var channelCfg = sensorConfig.Psi5Config.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            else if (cfg is Psi5SensorConfig)
            {
                var channelCfg = sensorConfig.Psi5Config.AddChannel();
                // Sensors sit under a channel, so the channel is created first and the sensor is
                // added to it.
                var sensorCfg = channelCfg.AddSensor(false);
                Utils.CopyProperties(cfg.GetType(), cfg, sensorCfg);
            }
            else if (cfg is Psi5TimeSlotConfig)
            {
                var channelCfg = sensorConfig.Psi5Config.AddChannel();
                var sensorCfg = channelCfg.AddSensor(false);
                // For a time slot the chain is channel, then sensor, then time slot. These parents
                // come from the Add calls, not from the item's real parents.
                var timeSlotCfg = sensorCfg.AddTimeSlot();
                Utils.CopyProperties(cfg.GetType(), cfg, timeSlotCfg);
            }
            else if (cfg is Psi5SignalConfig)
            {
                var channelCfg = sensorConfig.Psi5Config.AddChannel();
                var sensorCfg = channelCfg.AddSensor(false);
                var timeSlotCfg = sensorCfg.AddTimeSlot();
                // A PSI5 signal needs the deepest chain: channel, sensor, time slot, then signal,
                // each built from the step before it.
                var signalCfg = timeSlotCfg.AddSignal();
                Utils.CopyProperties(cfg.GetType(), cfg, signalCfg);
            }
            else if (cfg is Psi5EcuConfig)
            {
                var channelCfg = sensorConfig.Psi5Config.AddChannel();
                // ECUs are not added; the properties go into the object that the new channel
                // returns from Ecu.
                var ecuCfg = channelCfg.Ecu;
                Utils.CopyProperties(cfg.GetType(), cfg, ecuCfg);
            }
            else if (cfg is SentConfig)
            {
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.SentConfig);
            }
            else if (cfg is SentChannelConfig)
            {
                var channelCfg = sensorConfig.SentConfig.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            else if (cfg is SentSensorConfig)
            {
                var channelCfg = sensorConfig.SentConfig.AddChannel();
                // A SENT channel's sensor is reached through its Sensor property rather than an
                // Add call, so a SENT sensor or signal is copied into or under that object.
                var sensorCfg = channelCfg.Sensor;
                Utils.CopyProperties(cfg.GetType(), cfg, sensorCfg);
            }
            else if (cfg is SentSignalConfig)
            {
                var channelCfg = sensorConfig.SentConfig.AddChannel();
                var sensorCfg = channelCfg.Sensor;
                var signalCfg = sensorCfg.AddSignal();
                Utils.CopyProperties(cfg.GetType(), cfg, signalCfg);
            }
            else if (cfg is SentEcuConfig)
            {
                var channelCfg = sensorConfig.SentConfig.AddChannel();
                var ecuCfg = channelCfg.Ecu;
                Utils.CopyProperties(cfg.GetType(), cfg, ecuCfg);
            }
            else if (cfg is UartConfig)
            {
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.UartConfig);
            }
            else if (cfg is UartChannelConfig)
            {
                var channelCfg = sensorConfig.UartConfig.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            else if (cfg is SpiConfig)
            {
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.SpiConfig);
            }
            else if (cfg is SpiChannelConfig)
            {
                var channelCfg = sensorConfig.SpiConfig.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            else if (cfg is SpiMasterConfig)
            {
                var channelCfg = sensorConfig.SpiConfig.AddChannel();
                // Like ECUs, masters are filled in place through the new channel's Master
                // property.
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg.Master);
            }
            else if (cfg is SpiSlaveConfig)
            {
                var channelCfg = sensorConfig.SpiConfig.AddChannel();
                // A slave is exported by copying its Parent into the new channel, using the
                // parent's runtime type, so the file carries the parent's settings rather than the
                // slave alone.
                Utils.CopyProperties((cfg as SpiSlaveConfig).Parent.GetType(), (cfg as SpiSlaveConfig).Parent, channelCfg);
            }
            else if (cfg is I2CConfig)
            {
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.I2CConfig);
            }
            else if (cfg is I2CChannelConfig)
            {
                var channelCfg = sensorConfig.I2CConfig.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            else if (cfg is I2CMasterConfig)
            {
                var channelCfg = sensorConfig.I2CConfig.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg.Master);
            }
            else if (cfg is I2CSlaveConfig)
            {
                var channelCfg = sensorConfig.I2CConfig.AddChannel();
                // This uses the same parent-based copy as the SPI slave branch.
                Utils.CopyProperties((cfg as I2CSlaveConfig).Parent.GetType(), (cfg as I2CSlaveConfig).Parent, channelCfg);
            }
            else if (cfg is LvdsConfig)
            {
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.LvdsConfig);
            }
            else if (cfg is LvdsChannelConfig)
            {
                var channelCfg = sensorConfig.LvdsConfig.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            else if (cfg is Rs485Config)
            {
                Utils.CopyProperties(cfg.GetType(), cfg, sensorConfig.Rs485Config);
            }
            else if (cfg is Rs485ChannelConfig)
            {
                var channelCfg = sensorConfig.Rs485Config.AddChannel();
                Utils.CopyProperties(cfg.GetType(), cfg, channelCfg);
            }
            // Guards the built container: without channels nothing is exported, and the call
            // returns without any error.
            if (sensorConfig.HasChannels())
            {
                ExportSensorConfig(sensorConfig, filename);
            }
        }

        /// <summary>
        /// Fills a new SensorConfiguration from every protocol section of config and saves it to
        /// filename.
        /// </summary>
        private static void ExportSensorConfig(SensorConfig config, string filename)
        {
            // create a new xml configuration object and fill it
            var xmlConfig = new SensorConfiguration();

            // Each protocol helper reads one section of config and writes the section of the same
            // name in xmlConfig.
            Psi5ImportExport.CopyConfigToXml(config.Psi5Config, xmlConfig.Psi5);
            SentImportExport.CopyConfigToXml(config.SentConfig, xmlConfig.Sent);
            SpiImportExport.CopyConfigToXml(config.SpiConfig, xmlConfig.Spi);
            I2CImportExport.CopyConfigToXml(config.I2CConfig, xmlConfig.I2C);
            LvdsImportExport.CopyConfigToXml(config.LvdsConfig, xmlConfig.Lvds);
            Rs485ImportExport.CopyConfigToXml(config.Rs485Config, xmlConfig.Rs485);
            UartImportExport.CopyConfigToXml(config.UartConfig, xmlConfig.Uart);

            // Saving comes last, so the file holds every section filled above.
            xmlConfig.SaveToFile(filename);
        }
    }
}
