// Host stand-in for part 032: the host's sensor service. It keeps the host's ("native") sensor configuration in memory
// and copies it both ways, hands out a hardware configuration with two channels per protocol, answers the restricted
// licence level, and records the hardware dialogs asked for.
using System;
using System.Collections.Generic;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace HostStart.Sensor032
{
    public class SensorService032 : ISensorService
    {
        private static readonly SensorTypes[] sTypes =
        {
            SensorTypes.Psi5, SensorTypes.Sent, SensorTypes.Spi, SensorTypes.Uart, SensorTypes.I2C, SensorTypes.Lvds, SensorTypes.Rs485
        };

        /// <summary>The host's own copy of the configuration.</summary>
        public SensorConfig NativeConfig { get; } = new SensorConfig();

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
            Copy(managedConfig, NativeConfig);
            WriteBackCount++;
            Console.WriteLine("Sensor configuration written back: {0} channels", NativeConfig.AllChannels.Count);
        }

        public void CopyNativeToManagedConfig(SensorConfig managedConfig)
        {
            Copy(NativeConfig, managedConfig);
        }

        public void GetCurrentHardwareConfig(HardwareConfig managedHwConfig)
        {
            managedHwConfig.ResetChannels();
            int id = 0;
            foreach (SensorTypes type in sTypes)
            {
                for (int i = 1; i <= 2; i++)
                {
                    managedHwConfig.AddChannel(id++, type + " " + i, HardwareInterfaceTypes.VN, new[] { type });
                }
            }
        }

        public void OpenHardwareConfigDialog(HardwareInterfaceTypes hwType)
        {
            HardwareDialogs.Add(hwType);
            Console.WriteLine("Hardware configuration dialog: {0}", hwType);
        }

        private static void Copy(SensorConfig source, SensorConfig target)
        {
            target.ClearAllSensorChannels();
            target.Name = source.Name;
            target.Comment = source.Comment;
            target.AppendConfig(source);
        }
    }
}
