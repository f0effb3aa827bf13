// Host stand-in for part 032: the host's sensor service. It keeps the host's ("native") sensor configuration as the
// configuration file text in memory (written and read with the part's own XML export and import, so the copies share
// no objects) and copies it both ways, hands out a hardware configuration with the "no hardware channel" entry and two
// channels per protocol (also with the configuration it hands in), answers the restricted licence level, and records the hardware dialogs asked for.
using System;
using System.Collections.Generic;
using System.IO;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Xml;

namespace HostStart.Sensor032
{
    public class SensorService032 : ISensorService
    {
        private static readonly SensorTypes[] sTypes =
        {
            SensorTypes.Psi5, SensorTypes.Sent, SensorTypes.Spi, SensorTypes.Uart, SensorTypes.I2C, SensorTypes.Lvds, SensorTypes.Rs485
        };

        private string mNativeXml;

        /// <summary>The host's own copy of the configuration (read fresh from the kept text).</summary>
        public SensorConfig NativeConfig
        {
            get
            {
                var config = new SensorConfig();
                if (mNativeXml != null)
                {
                    string file = Path.GetTempFileName();
                    File.WriteAllText(file, mNativeXml);
                    XmlConfigImporter.ImportFromFile(config, file);
                    File.Delete(file);
                }
                return config;
            }
        }

        /// <summary>How often the configuration was written back.</summary>
        public int WriteBackCount { get; private set; }

        /// <summary>The hardware dialogs the part asked for.</summary>
        public List<HardwareInterfaceTypes> HardwareDialogs { get; } = new List<HardwareInterfaceTypes>();

        public LicenseLevels CurrentLicenseLevel
        {
            get { return LicenseLevels.Restricted; }
        }

        public void CopyManagedToNativeConfig(SensorConfig managedConfig)
        {
            string file = Path.GetTempFileName();
            XmlConfigExporter.ExportConfigItem(managedConfig, file);
            mNativeXml = File.ReadAllText(file);
            File.Delete(file);
            WriteBackCount++;
            Console.WriteLine("Sensor configuration written back: {0} channels", managedConfig.AllChannels.Count);
        }

        public void CopyNativeToManagedConfig(SensorConfig managedConfig)
        {
            SensorConfig native = NativeConfig;
            managedConfig.ClearAllSensorChannels();
            managedConfig.Name = native.Name;
            managedConfig.Comment = native.Comment;
            managedConfig.AppendConfig(native);
            GetCurrentHardwareConfig(managedConfig.Hardware);
            managedConfig.AutoAssignHardwareChannels();
        }

        public void GetCurrentHardwareConfig(HardwareConfig managedHwConfig)
        {
            managedHwConfig.ResetChannels();
            int id = 0;
            foreach (SensorTypes type in sTypes)
            {
                for (int i = 1; i <= 2; i++)
                {
                    // SPI runs on the classic PSI channels of the sensor hardware, LVDS and RS485 on UART channels
                    SensorTypes[] supported = type == SensorTypes.Spi ? new[] { type, SensorTypes.ClassicPsi }
                        : type == SensorTypes.Lvds || type == SensorTypes.Rs485 ? new[] { type, SensorTypes.Uart } : new[] { type };
                    managedHwConfig.AddChannel(id++, type + " " + i, HardwareInterfaceTypes.VN, supported);
                }
            }
        }

        public void OpenHardwareConfigDialog(HardwareInterfaceTypes hwType)
        {
            HardwareDialogs.Add(hwType);
            Console.WriteLine("Hardware configuration dialog: {0}", hwType);
        }
    }
}
