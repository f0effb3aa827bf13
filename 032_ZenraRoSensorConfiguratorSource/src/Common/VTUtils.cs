/*
 * Reads per-channel sensor settings out of a hardware configuration by channel name. Each method
 * scans the modules in order and stops at the first channel with a matching name. It then
 * deserializes that module's SerializedSpecificConfig to get the value. A name found nowhere gets
 * a fixed fallback: 0 for voltage, null for pin usage and true for LVDS usability.
 */
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig;
using SensorConfig = ZenraRo.VTSystem.Common.SpecificConfigurations.VT2710SensorConfig.SensorConfig;

namespace ZenraRo.SensorConfigurator.Source.Common
{
  internal class VTUtils
  {
    #region Methods

    public static double GetInternalVoltageByChannelName(VTHardwareConfig cfg, string channelName)
    {
      double retVal = 0;

      foreach (VTHardwareConfig.VTModuleInfo mod in cfg.Modules)
      {
        foreach (VTHardwareConfig.VTChannelInfo chan in mod.Channels)
        {
          if (chan.Name == channelName)
          {
            // Any failure while deserializing gives 0, the same value returned when no channel
            // matches.
            try
            {
              SensorConfig sensConfig = SensorConfigSerializer.Deserialize(mod.SerializedSpecificConfig);

              retVal = sensConfig.SupplyVoltage;
            }
            catch
            {
              retVal = 0;
            }

            return retVal;
          }
        }
      }

      return 0;
    }

    public static SensorConnectorConfig GetPinUsageForChannel(VTHardwareConfig cfg, string channelName)
    {
      SensorConnectorConfig retVal = null;

      foreach (VTHardwareConfig.VTModuleInfo mod in cfg.Modules)
      {
        // The index restarts for each module, so even or odd is judged by position within the
        // module.
        int i = 0;

        foreach (VTHardwareConfig.VTChannelInfo chan in mod.Channels)
        {
          // Channels alternate between connectors. Index 0, 2 and so on take the first connector
          // config, and index 1, 3 and so on take the second. For example, a module's third
          // channel (index 2) maps to ConnectorConfig1.
          bool bPrimaryChannel = i % 2 == 0;

          if (chan.Name == channelName)
          {
            // Unlike the voltage lookup, deserialization errors are not caught in this method.
            SensorConfig sensConfig = SensorConfigSerializer.Deserialize(mod.SerializedSpecificConfig);

            retVal = bPrimaryChannel ? sensConfig.ConnectorConfig1 : sensConfig.ConnectorConfig2;

            return retVal;
          }

          i++;
        }
      }

      return null;
    }

    public static bool IsHwChannelUsableForLvds(VTHardwareConfig cfg, string channelName)
    {
      bool retVal = true;

      foreach (VTHardwareConfig.VTModuleInfo mod in cfg.Modules)
      {
        int i = 0;

        foreach (VTHardwareConfig.VTChannelInfo chan in mod.Channels)
        {
          bool bPrimaryChannel = i % 2 == 0;

          if (chan.Name == channelName)
          {
            SensorConfig sensConfig = SensorConfigSerializer.Deserialize(mod.SerializedSpecificConfig);

            // A channel counts as usable only when the LVDS usage of its connector is Unused.
            retVal = bPrimaryChannel ? sensConfig.LvdsConnectorUsage1 == LvdsUsages.Unused : sensConfig.LvdsConnectorUsage2 == LvdsUsages.Unused;

            return retVal;
          }

          i++;
        }
      }

      return true;
    }

    #endregion
  }
}
