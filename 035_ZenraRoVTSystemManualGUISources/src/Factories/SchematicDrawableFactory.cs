/*
 * Turns VT system descriptions into drawable schematics. The channel method builds a shared
 * configuration from the channel and its parent module, then switches on the channel type. Some
 * cases refine the choice by hardware variant, channel index or the parent's application board,
 * and a few channel types are drawn with a module schematic instead. The module method works the
 * same way, using a configuration whose channel index is -1. Piggy channels are resolved through
 * the sensor database singleton by matching the assigned hardware channel name. Any type or
 * configuration without a drawing yields an unknown-channel schematic.
 */
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Database;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.SensorInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.ApplicationBoards.VT7820;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.ApplicationBoards.VT7870;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Channels;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Piggies;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Factories
{
  internal class SchematicDrawableFactory
  {
    #region --> Method

    public static Schematic CreateVTSChannelSchematic(
        VTChannelInfo channelInfo,
        ISysvarProvider svProvider,
        IOnlineStateProvider onlineStateProvider,
        IChannelStateManager channelStateService)
    {
      // ParentModule must already be set on the channel, because its hardware variant and name are
      // read here.
      var config = new ChannelSchematicsConfig
      {
        ChannelIndex = channelInfo.Index,
        ChannelName = channelInfo.Name,
        HardwareVariant = channelInfo.ParentModule.HardwareVariant,
        OnlineStateProvider = onlineStateProvider,
        ParentModuleName = channelInfo.ParentModule.Name,
        SysvarProvider = svProvider,
        ChannelStateService = channelStateService
      };

      switch (channelInfo.Type)
      {
        case ChannelType.VT1004Channel:
          return new VT1004ChannelSchematic(config);

        case ChannelType.VT2004Channel:
        case ChannelType.VT2004PotiChannel:
          // Variant 0 draws the plain VT2004 channel, and variant 1 or higher draws the A variant,
          // for both standard and poti channels.
          if (config.HardwareVariant >= 1)
          {
            return new VT2004AChannelSchematic(config);
          }

          return new VT2004ChannelSchematic(config);

        case ChannelType.VT2516Channel:
          return new VT2516ChannelSchematic(config);

        case ChannelType.VT6104Channel:
          return new VT6104ChannelSchematic(config);

        case ChannelType.VT6204Channel:
          // Only channel index 0 gets the VT6204 drawing; indices 1, 2 and so on reuse the VT6104
          // channel drawing.
          if (channelInfo.Index == 0)
          {
            return new VT6204ChannelSchematic(config);
          }
          return new VT6104ChannelSchematic(config);

        case ChannelType.VT7001Sup1:
        case ChannelType.VT7001Sup2:
        case ChannelType.VT7001SupInt:
        case ChannelType.VT7001Output:
          // These supply and output channels are drawn as the whole VT7001 module, with
          // ChannelIndex carrying this channel's index.
          var moduleConfig = new ModuleSchematicsConfig
          {
            ChannelIndex = channelInfo.Index,
            ModuleInfo = channelInfo.ParentModule,
            OnlineStateProvider = onlineStateProvider,
            ChannelStateService = channelStateService
          };
          return new VT7001ModuleSchematic(moduleConfig);

        case ChannelType.VT2816Channel:
          return new VT2816ChannelSchematic(config);

        case ChannelType.VT2820Channel:
          return new VT2820ChannelSchematic(config);

        case ChannelType.VT2848Channel:
          return new VT2848ChannelSchematic(config);

        case ChannelType.VT2710ChannelPiggy:
          // Piggy channels are chosen by their sensor configuration rather than by type alone.
          return CreateVTSPiggySchematic(config);

        case ChannelType.VT2710ChannelDio:
          return new VT2710DioChannelSchematic(config);

        case ChannelType.VT2710ChannelUart:
          return new VT2710UartChannelSchematic(config);

        case ChannelType.VT2710ChannelSpi:
          return new VT2710SpiChannelSchematic(config);

        case ChannelType.VT2710ChannelLvds:
          return new VT2710LvdsChannelSchematic(config);

        case ChannelType.VT2710ChannelI2C:
          return new VT2710I2CChannelSchematic(config);

        case ChannelType.VT2710ChannelRs485:
          return new VT2710Rs485ChannelSchematic(config);

        case ChannelType.VT7900Channel:
          // Only a VT7820 application board has a channel drawing. Any other board gets the
          // unknown schematic.
          switch(channelInfo.ParentModule.ApplicationBoard)
          {
            case ApplicationBoardType.VT7820:
              return new AppBoardSchematicVT7820Channel(config);

            default:
              return new UnknownChannelSchematic(channelInfo.Name, "");

          }

        case ChannelType.VT2832Channel:

          // As with VT7001, a VT2832 channel is drawn with the module schematic, built from the
          // parent module and this channel's index.
          var configVT2832 = new ModuleSchematicsConfig
          {
            ChannelIndex = channelInfo.Index,
            ModuleInfo = channelInfo.ParentModule,
            OnlineStateProvider = onlineStateProvider,
            ChannelStateService = channelStateService
          };

          return new VT2832ModuleSchematic(configVT2832);

        case ChannelType.VT6306Channel:

            return new VT6306ChannelSchematic(config);

        default:
          return new UnknownChannelSchematic(channelInfo.Name, "");
      }
    }

    public static Schematic CreateVTSModuleSchematic(
        VTModuleInfo moduleInfo,
        ISysvarProvider svProvider,
        IOnlineStateProvider onlineStateProvider,
        IChannelStateManager channelStateService)
    {
      // ChannelIndex -1 is used for the whole-module view. The channel method's VT7001 and VT2832
      // cases pass a real index instead.
      var config = new ModuleSchematicsConfig
      {
        ChannelIndex = -1,
        ModuleInfo = moduleInfo,
        OnlineStateProvider = onlineStateProvider,
        SysvarProvider = svProvider,
        ChannelStateService = channelStateService
      };

      switch (moduleInfo.Type)
      {
        case ModuleType.VT1004:
          return new VT1004ModuleSchematic(config);

        case ModuleType.VT2004:
          // Same variant rule as for channels: HardwareVariant 0 gives the plain VT2004 module,
          // and 1 or more gives the A variant.
          if (moduleInfo.HardwareVariant >= 1)
          {
            return new VT2004AModuleSchematic(config);
          }

          return new VT2004ModuleSchematic(config);

        case ModuleType.VT2516:
          return new VT2516ModuleSchematic(config);

        case ModuleType.VT6104:
          return new VT6104ModuleSchematic(config);

        case ModuleType.VT6204:
          // VT6204 modules reuse the VT6104 module drawing.
          return new VT6104ModuleSchematic(config);

        case ModuleType.VT7001:
          return new VT7001ModuleSchematic(config);

        case ModuleType.VT2820:
          return new VT2820ModuleSchematic(config);

        case ModuleType.VT2848:
          return new VT2848ModuleSchematic(config);

        case ModuleType.VT2710:
          return new VT2710ModuleSchematic(config);

        case ModuleType.VT7900:
          // At module level only a VT7870 board has a drawing. Other boards get the unknown
          // schematic.
          switch(moduleInfo.ApplicationBoard)
          {
            case ApplicationBoardType.VT7870:
              return new AppBoardSchematicVT7870(config);

            default:
              return new UnknownChannelSchematic(moduleInfo.Name, "");

          }

        case ModuleType.VT2832:
          return new VT2832ModuleSchematic(config);

        case ModuleType.VT6306:
          return new VT6306ModuleSchematic(config);

        default:
          return new UnknownChannelSchematic(moduleInfo.Name, "");
      }
    }

    public static Schematic CreateVTSPiggySchematic(ChannelSchematicsConfig channelInfo)
    {
      // Selects the sensor channels whose assigned hardware channel name equals this channel's
      // name. The query is lazy and runs as the loop enumerates it.
      var sensors =
          SingletonBase<SensorDatabase>.Instance.SensorConfig.Channels.Where(
              c => c.AssignnedHwChannelName == channelInfo.ChannelName);

      // The first sensor channel that maps to a drawing wins. A break inside the switch only
      // leaves the switch, so the loop moves on to the next matching sensor channel.
      foreach (var channel in sensors)
      {
        switch (channel.Type)
        {
          case SensorChannelType.Psi5:
            // All is true for an empty sensor list. A PSI5 channel with no sensors therefore gives
            // EcuSim when the ECU is simulated and Trace when it is not.
            if (channel.Ecu.Mode == SimulationModes.Simulated)
            {
              // PSI5.Ecu simulated; all sensors are real
              if (channel.Sensors.All(s => s.Mode == SimulationModes.Real))
              {
                return new Psi5PiggySchematicEcuSim(channelInfo);
              }
              // A simulated ECU with any sensor that is not real has no PSI5 drawing, so this
              // sensor channel is skipped.
              break;
            }
            // PSI5.Ecu real; all sensors are real
            else if (channel.Sensors.All(s => s.Mode == SimulationModes.Real))
            {
              return new Psi5PiggySchematicTrace(channelInfo);
            }
            // PSI5.Ecu real; all sensors are simulated
            else if (channel.Sensors.All(s => s.Mode == SimulationModes.Simulated))
            {
              return new Psi5PiggySchematicSensorSim(channelInfo);
            }
            // PSI5.Ecu real; some sensors are real; some simulated
            else
            {
              // Reached when the sensors are neither all real nor all simulated, for example one
              // real and one simulated.
              return new Psi5PiggySchematicSensorMixed(channelInfo);
            }
          // SENT follows the PSI5 rules, except that mixed sensor modes have no drawing.
          case SensorChannelType.Sent:
            if (channel.Ecu.Mode == SimulationModes.Simulated)
            {
              // SENT.Ecu simulated; all sensors are real
              if (channel.Sensors.All(s => s.Mode == SimulationModes.Real))
              {
                return new SentPiggySchematicEcuSim(channelInfo);
              }
              break;
            }
            // SENT.Ecu real; all sensors are real
            else if (channel.Sensors.All(s => s.Mode == SimulationModes.Real))
            {
              return new SentPiggySchematicTrace(channelInfo);
            }
            // SENT.Ecu real; all sensors are simulated
            else if (channel.Sensors.All(s => s.Mode == SimulationModes.Simulated))
            {
              return new SentPiggySchematicSensorSim(channelInfo);
            }
            else
            {
              // With mixed SENT sensor modes, the loop moves on to the next sensor channel.
              break;
            }
        }
      }

      // Reached when no sensor channel is assigned, or when none of the assigned ones maps to a
      // drawing. Sensor types other than PSI5 and SENT never match.
      return new UnknownChannelSchematic(channelInfo.ChannelName, GeneralStrings.VT2710NoChannelConfigured);
    }
    #endregion
  }
}
