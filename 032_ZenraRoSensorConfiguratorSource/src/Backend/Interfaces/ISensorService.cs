/*
 * Backend surface for the configurator: it reports the license level, copies a SensorConfig
 * between its managed and native forms, reads the current hardware config, and opens a hardware
 * dialog for one interface type.
 */
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;

namespace ZenraRo.SensorConfigurator.Source.Backend.Interfaces
{
    public interface ISensorService
    {
        LicenseLevels CurrentLicenseLevel { get; }

        void CopyManagedToNativeConfig(SensorConfig managedConfig);
        void CopyNativeToManagedConfig(SensorConfig managedConfig);
        void GetCurrentHardwareConfig(HardwareConfig managedHwConfig);
        void OpenHardwareConfigDialog(HardwareInterfaceTypes hwType);

    }
}
