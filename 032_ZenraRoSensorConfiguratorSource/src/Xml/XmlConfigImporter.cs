/*
 * Loads an XML sensor configuration and copies it into an existing SensorConfig. ImportFromFile
 * reads it from a file path, and ImportFromResource deserializes a string loaded from a
 * ResourceFile; both hand the parsed SensorConfiguration to ImportInternal. That method copies the
 * name and comment, passes each protocol section to its helper's CopyXmlToConfig, and ends by
 * auto-assigning hardware channels.
 */
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Xml.Protocols;

namespace ZenraRo.SensorConfigurator.Source.Xml
{
    internal class XmlConfigImporter
    {
        public static void ImportFromFile(SensorConfig config, string filename)
        {
            SensorConfiguration xmlConfig = SensorConfiguration.LoadFromFile(filename);

            ImportInternal(config, xmlConfig);
        }

        public static void ImportFromResource(SensorConfig config, ResourceFile file)
        {
            string xmlConfigString = ResourceHelper.LoadResourceFile(file);
            SensorConfiguration xmlConfig = SensorConfiguration.Deserialize(xmlConfigString);

            ImportInternal(config, xmlConfig);
        }

        private static void ImportInternal(SensorConfig config, SensorConfiguration xmlConfig)
        {
            // copy names and comment
            config.Name = xmlConfig.name;
            config.Comment = xmlConfig.comment;

            Psi5ImportExport.CopyXmlToConfig(xmlConfig.Psi5, config.Psi5Config);
            SentImportExport.CopyXmlToConfig(xmlConfig.Sent, config.SentConfig);
            SpiImportExport.CopyXmlToConfig(xmlConfig.Spi, config.SpiConfig);
            I2CImportExport.CopyXmlToConfig(xmlConfig.I2C, config.I2CConfig);
            LvdsImportExport.CopyXmlToConfig(xmlConfig.Lvds, config.LvdsConfig);
            Rs485ImportExport.CopyXmlToConfig(xmlConfig.Rs485, config.Rs485Config);
            UartImportExport.CopyXmlToConfig(xmlConfig.Uart, config.UartConfig);
            // Runs after all seven protocol sections have been copied, so the assignment covers
            // every imported channel.
            config.AutoAssignHardwareChannels();
        }
    }
}
