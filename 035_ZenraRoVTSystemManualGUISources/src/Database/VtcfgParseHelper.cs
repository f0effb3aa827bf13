/*
 * Turns values read from a VTCFG configuration into the display structures for VT modules and
 * channels. A hex product code is reduced to a ModuleType, and a module type plus a channel index
 * picks a ChannelType. Those types then select static tables of built-in system variable names.
 * InitChannelValues and InitModuleValues sort the given read and write lists and look up each
 * value's data type through the sysvar provider, then file the value as fixed or as a user value
 * depending on whether its name is in the matching table. InitConstraints copies each configured
 * constraint into a VTConstraintInfo on the target. The class keeps no instance state, but the
 * Type already set on a channel or module decides which names count as fixed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database
{
  #region VT hardware specific VTCFG data structure

  // This helper class takes the data previously read from the VTCFG
  // and maps them to data structures specific for series VT hardware.
  public class VtcfgParseHelper
  {

    /// <summary>
    /// Maps a hexadecimal product code string to a module type by dropping its lowest byte and
    /// matching the rest, read as a decimal number, against the known module numbers. Example:
    /// "3EC05" parses to 0x3EC05, and dividing by 0x100 gives 0x3EC = 1004, so the result is
    /// ModuleType.VT1004; any number not listed yields ModuleType.Unknown.
    /// </summary>
    public ModuleType ConvertProductCodeToModuleType(string productCode)
    {
      // AllowHexSpecifier alone accepts only hex digits, with no "0x" prefix and no surrounding
      // whitespace, so any other text makes int.Parse throw a FormatException instead of returning
      // Unknown.
      int productCodeInt = int.Parse(productCode,System.Globalization.NumberStyles.AllowHexSpecifier);
      // Integer division by 0x100 discards the last two hex digits, so codes that differ only in
      // that byte map to the same module type.
      productCodeInt /=0x100;

      // The case labels are decimal integers compared against the shifted value, so the upper hex
      // digits of the code must spell the module number in hex (for example 0x7E4 for 2020 would
      // not match any case).
      switch (productCodeInt)
      {
        case 1004:
          return ModuleType.VT1004;
        case 2004:
          return ModuleType.VT2004;
        case 2516:
          return ModuleType.VT2516;
        case 6104:
          return ModuleType.VT6104;
        case 6204:
          return ModuleType.VT6204;
        case 7001:
          return ModuleType.VT7001;
        case 7900:
          return ModuleType.VT7900;
        case 2816:
          return ModuleType.VT2816;
        case 2820:
          return ModuleType.VT2820;
        case 2848:
          return ModuleType.VT2848;
        case 2710:
          return ModuleType.VT2710;
        case 2832:
          return ModuleType.VT2832;
        case 6306:
          return ModuleType.VT6306;
        default:
          return ModuleType.Unknown;
      }
    }

    /// <summary>
    /// Return the channel type of the given module based on the channel index
    /// </summary>
    /// <param name="moduleType">The module type</param>
    /// <param name="channelIndex">The channel index</param>
    /// <returns>The channel type</returns>
    public ChannelType GetChannelTypeFromIndex(ModuleType moduleType, int channelIndex)
    {
      // Most module types have one channel type for every index; only VT2004, VT7001 and VT2710
      // depend on channelIndex, and any unlisted module type falls through to Unknown.
      switch (moduleType)
      {
        case ModuleType.VT1004:
          return ChannelType.VT1004Channel;

        case ModuleType.VT2004:
          // On a VT2004, index 0 is the potentiometer channel and every other index, including
          // negative ones, is a normal channel.
          return channelIndex == 0 ? ChannelType.VT2004PotiChannel : ChannelType.VT2004Channel;

        case ModuleType.VT2516:
          return ChannelType.VT2516Channel;

        case ModuleType.VT6104:
          return ChannelType.VT6104Channel;

        case ModuleType.VT6204:
          return ChannelType.VT6204Channel;

        case ModuleType.VT7001:
          // VT7001 indices 0 and 1 both map to the output channel type, while 2, 3 and 4 map to
          // the internal, first and second supply channels.
          switch (channelIndex)
          {
            case 0: return ChannelType.VT7001Output;
            case 1: return ChannelType.VT7001Output;
            case 2: return ChannelType.VT7001SupInt;
            case 3: return ChannelType.VT7001Sup1;
            case 4: return ChannelType.VT7001Sup2;
          }
          // An index outside 0 to 4 leaves the inner switch without a return, so control reaches
          // the final Unknown.
          break;

        case ModuleType.VT7900:
          return ChannelType.VT7900Channel;

        case ModuleType.VT2816:
          return ChannelType.VT2816Channel;

        case ModuleType.VT2820:
          return ChannelType.VT2820Channel;

        case ModuleType.VT2848:
          return ChannelType.VT2848Channel;

        case ModuleType.VT2710:
          // VT2710 channels come in fixed blocks checked in ascending order: 0–3 Piggy, 4–5 SPI,
          // 6–7 UART, 8–9 RS485, 10–11 I2C, 12–13 LVDS, 14–15 DIO. For example index 9 fails the
          // first three tests and returns Rs485. A negative index passes the first test and is
          // treated as Piggy.
          if (channelIndex <= 3)
            return ChannelType.VT2710ChannelPiggy;
          if (channelIndex <= 5)
            return ChannelType.VT2710ChannelSpi;
          if (channelIndex <= 7)
            return ChannelType.VT2710ChannelUart;
          if (channelIndex <= 9)
            return ChannelType.VT2710ChannelRs485;
          if (channelIndex <= 11)
            return ChannelType.VT2710ChannelI2C;
          if (channelIndex <= 13)
            return ChannelType.VT2710ChannelLvds;
          if (channelIndex <= 15)
            return ChannelType.VT2710ChannelDio;
          // Indices above 15 match none of the ranges and end up as Unknown.
          break;

        case ModuleType.VT2832:
          return ChannelType.VT2832Channel;

        case ModuleType.VT6306:
          return ChannelType.VT6306Channel;
      }

      return ChannelType.Unknown;
    }


    #region Fix system variable names

    #region Module fix sysvars

    /// <summary>
    /// Module-level tables list the value names that the hardware always provides for that module
    /// type; InitModuleValues files names found here as fixed values and every other name as a user
    /// value.
    /// </summary>
    static readonly string[] VT1004ModuleFixedSysvarNames = new string[]
    {
      "RelaySwapBusBar1A", "RelaySwapBusBar1B", "RelaySwapBusBar2A", "RelaySwapBusBar2B", "Trigger1Event", "Trigger2Event",
      "Trigger3Event", "Trigger4Event", "Trigger5Event", "Trigger6Event", "Trigger7Event", "Trigger8Event",
      "Trigger1EventCount", "Trigger2EventCount", "Trigger3EventCount", "Trigger4EventCount", "Trigger5EventCount",
      "Trigger6EventCount", "Trigger7EventCount", "Trigger8EventCount"
    };

    static readonly string[] VT2004ModuleFixedSysvarNames = new string[]
    {
      "RelaySwapBusBar1A", "RelaySwapBusBar1B", "RelaySwapBusBar2A", "RelaySwapBusBar2B"
    };

    static readonly string[] VT2516ModuleFixedSysvarNames = new string[]
    {
      "RelayBusBarB", "RelaySwapBusBar"
    };

    /// <summary>
    /// An empty table means no name is fixed, so every value of a module of this type becomes a
    /// user value.
    /// </summary>
    static readonly string[] VT2816ModuleFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2820ModuleFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2848ModuleFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT6104ModuleFixedSysvarNames = new string[]
    {
      "RelaySwapBusBarA", "RelaySwapBusBarB"
    };

    static readonly string[] VT6204ModuleFixedSysvarNames = new string[]
    {
      "RelaySwapBusBarA", "RelaySwapBusBarB"
    };

    static readonly string[] VT7001ModuleFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT7900ModuleFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2710ModuleFixedSysvarNames = new string[]
    {
      "RelaySwapBusBar1A", "RelaySwapBusBar1B", "RelaySwapBusBar2A", "RelaySwapBusBar2B"
    };

    #endregion

    #region Channel fix sysvars

    /// <summary>
    /// Channel-level tables play the same role for InitChannelValues, keyed by ChannelType rather
    /// than ModuleType. Lookups are exact and case-sensitive, so a name must match these entries
    /// character for character to count as fixed.
    /// </summary>
    static readonly string[] VT1004ChannelFixedSysvarNames = new string[]
    {
      "Cur", "Current", "Avg", "RMS", "Min", "Max",
      "PWMFreq", "PWMDC", "PWMHigh", "PWMLow", "NumHigh", "NumLow",
      "RelayOrgLoad", "RelayShortCircuit", "RelayIntLoadA", "RelayIntLoadB",
      "RelayBusBar1A", "RelayBusBar2A", "RelayBusBar1B", "RelayBusBar2B",
      "IntLoadResistor", "IntLoadCurrent",
      "Avg128us", "CurBit", "Bits"
    };

    static readonly string[] VT2004ChannelFixedSysvarNames = new string[]
    {
      "Resistor", "Voltage", "PWMFreq", "PWMDC",
      "RelayOrgSensor", "RelayShortCircuit", 
      "RelayBusBar1A", "RelayBusBar1B", "RelayBusBar2A", "RelayBusBar2B",
      "StimulationRunning", "WFPause", "WFTimeIncrement", "WFFactor", "WFOffset", "WFMin", "WFMax",
      "PWMVoltageLow", "PWMVoltageHigh", "PWMResistanceLow", "PWMResistanceHigh",
      "CurVoltage", "CurResistance"
    };

    /// <summary>
    /// Same list as the plain VT2004 channel, with "Poti" added at the front for the channel at
    /// index 0.
    /// </summary>
    static readonly string[] VT2004PotiChannelFixedSysvarNames = new string[]
    {
      "Poti", "Resistor", "Voltage", "PWMFreq", "PWMDC",
      "RelayOrgSensor", "RelayShortCircuit", 
      "RelayBusBar1A", "RelayBusBar1B", "RelayBusBar2A", "RelayBusBar2B",
      "StimulationRunning", "WFPause", "WFTimeIncrement", "WFFactor", "WFOffset", "WFMin", "WFMax",
      "PWMVoltageLow", "PWMVoltageHigh", "PWMResistanceLow", "PWMResistanceHigh",
      "CurVoltage", "CurResistance"
    };

    static readonly string[] VT2516ChannelFixedSysvarNames = new string[]
    {
      "Cur", "CurBit", "Avg", "Bits", 
      "PWMFreq", "PWMDC", "DigitalOutput", "PWMOutputFreq", "PWMOutputDC", 
      "StimulationRunning",
      "RelayOrgComponent", "RelayLoadResistor", "RelayVBatt", "RelayGnd",
      "RelayBusBar"
    };

    static readonly string[] VT2816ChannelFixedSysvarNames = new string[]
    {
      "CurVoltage", "CurOutputVoltage", "AvgVoltage", "RMSVoltage", "MinVoltage", "MaxVoltage",
      "CurCurrent", "AvgCurrent", "RMSCurrent", "MinCurrent", "MaxCurrent",
      "Voltage", "StimulationRunning",
      "RelayGnd", "RelayDGnd", 
      "WFPause", "WFTimeIncrement", "WFFactor", "WFOffset", "WFMin", "WFMax",
    };

    static readonly string[] VT2820ChannelFixedSysvarNames = new string[]
    {
      "Relay", "RelayBusBarA", "RelayBusBarB"
    };

    static readonly string[] VT2848ChannelFixedSysvarNames = new string[]
    {
      "CurBit", "Bits", "DigitalOutput", "StimulationRunning", "PWMFreq", "PWMDC", "PWMOutputFreq", "PWMOutputDC",
      "WFPause", "WFTimeIncrement"
    };

    static readonly string[] VT6104ChannelFixedSysvarNames = new string[]
    {
      "RelayOpenHigh", "RelayOpenLow", "RelayTermination", "RelayShortCircuit", 
      "RelayBusBarA", "RelayBusBarB", 
      "RelayHighToVBatt", "RelayHighToGnd", "RelayLowToVBatt", "RelayLowToGnd", 
      "RelayPin3", "RelayPin4", "RelayPin8", "RelayPin9", 
      "RelayRLC0", "RelayRLC1", "RelayRLC2", "RelayRLC3", "RelayRLC4", "RelayRLC5", "RelayRLC6", "RelayRLC7", "RelayRLC8"
    };

    static readonly string[] VT6204ChannelFixedSysvarNames = new string[]
    {
      "RelayOpenHigh", "RelayOpenLow", "RelayTermination", "RelayShortCircuit", 
      "RelayBusBarA", "RelayBusBarB", 
      "RelayHighToVBatt", "RelayHighToGnd", "RelayLowToVBatt", "RelayLowToGnd", 
      "RelayPin3", "RelayPin4", "RelayPin8", "RelayPin9", 
      "RelayRLC0", "RelayRLC1", "RelayRLC2", "RelayRLC3", "RelayRLC4", "RelayRLC5", "RelayRLC6", "RelayRLC7", "RelayRLC8"
    };

    /// <summary>
    /// Shared by VT7001 indices 0 and 1, since both map to the same output channel type.
    /// </summary>
    static readonly string[] VT7001OutputFixedSysvarNames = new string[]
    {
      "AvgVoltage", "MinVoltage", "MaxVoltage", "AvgCurrent", "MinCurrent", "MaxCurrent",
      "Active", "AuxActive"
    };

    static readonly string[] VT7001Sup1FixedSysvarNames = new string[]
    {
      "RefVoltage", "MaxCurrent", "ReversePolarity", "ActVoltage", "StimulationRunning"
    };

    static readonly string[] VT7001Sup2FixedSysvarNames = new string[]
    {
      "RefVoltage", "MaxCurrent", "ReversePolarity", "ActVoltage", "StimulationRunning"
    };

    static readonly string[] VT7001SupIntFixedSysvarNames = new string[]
    {
      "RefVoltage", "MaxCurrent", "ReversePolarity", "ActVoltage", "StimulationRunning"
    };

    /// <summary>
    /// Used for VT7900 channels; being empty, all of their values are classified as user values.
    /// </summary>
    static readonly string[] VT7900FixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2710ChannelDioFixedSysvarNames = new string[]
    {
      "DigitalInput1", "DigitalInput2", "DigitalInput3", "DigitalInput4", "DigitalInput5", "DigitalInput6", "DigitalInput7", "DigitalInput8",
      "DigitalOutput1", "DigitalOutput2", "DigitalOutput3", "DigitalOutput4", "DigitalOutput5", "DigitalOutput6", "DigitalOutput7", "DigitalOutput8"
    };

    static readonly string[] VT2710ChannelPiggyFixedSysvarNames = new string[]
    {
      "Capacitance", "Resistance", "RelayPsi5Current", "RelaySensorGndToBusBar1B", "RelaySensorGndToBusBar2B",
      "RelaySensorGndToSentVdd", "RelaySensorPlusToBusBar1A", "RelaySensorPlusToBusBar2A", "RelaySensorPlusToSensorGnd",
      "RelaySensorPlusToSentVdd", "RelaySentVddToBusBar1A", "RelaySentVddToBusBar2A"
    };

    static readonly string[] VT2710ChannelUartFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2710ChannelSpiFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2710ChannelI2CFixedSysvarNames = new string[]
    {
      "RelayPullup"
    };

    static readonly string[] VT2710ChannelLvdsFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2710ChannelRs485FixedSysvarNames = new string[]
    {
      "RelayTermination"
    };

    /// <summary>
    /// Returned for VT2832 modules by GetFixSysvarNamesForModule, so every module-level value of a
    /// VT2832 is a user value.
    /// </summary>
    static readonly string[] VT2832ModuleFixedSysvarNames = new string[]
    {
    };

    static readonly string[] VT2832ChannelFixedSysvarNames = new string[]
    {
      "RowSwitch1", "RowSwitch2", "RowSwitch3", "RowSwitch4", "DirectSwitch",
      "CurVoltage", "CurCurrent",
      "PWMOutputDC", "PWMOutputFreq",
      "WFPause", "WFTimeIncrement",
      "StimulationRunning"
    };

    static readonly string[] VT6306ChannelFixedSysvarNames = new string[]
    {
      "RelayPlusToVBattGnd", "RelayMinusToVBattGnd", "RelayPlusToBusBar", "RelayMinusToBusBar",
      "RelayOpenPlus", "RelayOpenMinus", "RelayShortCircuit", "RelayResistor", "Resistance"
    };

    static readonly string[] VT6306ModuleFixedSysvarNames = new string[]
    {
      "RelaySwapBusBarA", "RelaySwapBusBarB", "RelaySwapVBatt", "RelaySwapGnd"
    };

    #endregion

    /// <summary>
    /// Selects the fixed-name table for a channel type by testing each type in turn. Callers only
    /// read the result through Contains, so the shared static arrays are handed out directly.
    /// </summary>
    static IEnumerable<string> GetFixSysvarNamesForChannel(ChannelType type)
    {
      if (type == ChannelType.VT1004Channel)
        return VT1004ChannelFixedSysvarNames;
      if (type == ChannelType.VT2004Channel)
        return VT2004ChannelFixedSysvarNames;
      if (type == ChannelType.VT2004PotiChannel)
        return VT2004PotiChannelFixedSysvarNames;
      if (type == ChannelType.VT2516Channel)
        return VT2516ChannelFixedSysvarNames;
      if (type == ChannelType.VT2816Channel)
        return VT2816ChannelFixedSysvarNames;
      if (type == ChannelType.VT2820Channel)
        return VT2820ChannelFixedSysvarNames;
      if (type == ChannelType.VT2848Channel)
        return VT2848ChannelFixedSysvarNames;
      if (type == ChannelType.VT6104Channel)
        return VT6104ChannelFixedSysvarNames;
      if (type == ChannelType.VT6204Channel)
        return VT6204ChannelFixedSysvarNames;
      if (type == ChannelType.VT7001Output)
        return VT7001OutputFixedSysvarNames;
      if (type == ChannelType.VT7001Sup1)
        return VT7001Sup1FixedSysvarNames;
      if (type == ChannelType.VT7001Sup2)
        return VT7001Sup2FixedSysvarNames;
      if (type == ChannelType.VT7001SupInt)
        return VT7001SupIntFixedSysvarNames;
      if (type == ChannelType.VT7900Channel)
        return VT7900FixedSysvarNames;
      if (type == ChannelType.VT2710ChannelDio)
        return VT2710ChannelDioFixedSysvarNames;
      if (type == ChannelType.VT2710ChannelPiggy)
        return VT2710ChannelPiggyFixedSysvarNames;
      if (type == ChannelType.VT2710ChannelI2C)
        return VT2710ChannelI2CFixedSysvarNames;
      if (type == ChannelType.VT2710ChannelSpi)
        return VT2710ChannelSpiFixedSysvarNames;
      if (type == ChannelType.VT2710ChannelUart)
        return VT2710ChannelUartFixedSysvarNames;
      if (type == ChannelType.VT2710ChannelLvds)
        return VT2710ChannelLvdsFixedSysvarNames;
      if (type == ChannelType.VT2710ChannelRs485)
        return VT2710ChannelRs485FixedSysvarNames;
      if (type == ChannelType.VT2832Channel)
        return VT2832ChannelFixedSysvarNames;
      if (type == ChannelType.VT6306Channel)
        return VT6306ChannelFixedSysvarNames;

      // Unknown or unlisted channel types get a new empty array, which makes every one of their
      // values a user value.
      return new string[]{};
    }

    /// <summary>
    /// Module counterpart of GetFixSysvarNamesForChannel, keyed by ModuleType.
    /// </summary>
    static IEnumerable<string> GetFixSysvarNamesForModule(ModuleType type)
    {
      if (type == ModuleType.VT1004)
        return VT1004ModuleFixedSysvarNames;
      if (type == ModuleType.VT2004)
        return VT2004ModuleFixedSysvarNames;
      if (type == ModuleType.VT2516)
        return VT2516ModuleFixedSysvarNames;
      if (type == ModuleType.VT2816)
        return VT2816ModuleFixedSysvarNames;
      if (type == ModuleType.VT2820)
        return VT2820ModuleFixedSysvarNames;
      if (type == ModuleType.VT2848)
        return VT2848ModuleFixedSysvarNames;
      if (type == ModuleType.VT6104)
        return VT6104ModuleFixedSysvarNames;
      if (type == ModuleType.VT6204)
        return VT6204ModuleFixedSysvarNames;
      if (type == ModuleType.VT7001)
        return VT7001ModuleFixedSysvarNames;
      if (type == ModuleType.VT7900)
        return VT7900ModuleFixedSysvarNames;
      if (type == ModuleType.VT2710)
        return VT2710ModuleFixedSysvarNames;
      if (type == ModuleType.VT2832)
        return VT2832ModuleFixedSysvarNames;
      if (type == ModuleType.VT6306)
        return VT6306ModuleFixedSysvarNames;

      // Unknown or unlisted module types likewise get an empty table, so all of their values are
      // user values.
      return new string[] {};
    }

    #endregion


    /// <summary>
    /// Setup the channel values for the given channel
    /// </summary>
    /// <param name="channel">The channel to which the values will be added to</param>
    /// <param name="readValues">Read values of the channel</param>
    /// <param name="writeValues">Write values of the channel</param>
    /// <param name="sysvarProvider">Sysvar provider</param>
    public void InitChannelValues(VTSInfo.VTChannelInfo channel, List<IValueRead> readValues,
      List<IValueWrite> writeValues, ISysvarProvider sysvarProvider)
    {
      // Sort read list
      readValues.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.Ordinal));
      // Both lists are sorted in place, which changes the caller's lists. Ordinal comparison
      // orders by character code, so "Avg" precedes "Cur" and "Zeta" precedes "alpha"; values are
      // therefore added to the channel in this order.
      writeValues.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.Ordinal));

      // Add "user values"
      foreach (IValueWrite iValueWrite in writeValues)
      {
        // The fully qualified name follows the pattern VTS::<channel name>::<value name> and is
        // used only to ask the provider for the value's data type.
        string qualSVName = "VTS::" + channel.Name + "::" + iValueWrite.Name;
        // The provider's result is cast straight to SVValueType, so the provider must return a
        // number defined by that enum for the type to be meaningful.
        SVValueType type = (SVValueType)sysvarProvider.GetSVDataType(qualSVName);
        // A written value counts as a user value unless its name is in the fixed table for the
        // channel's current Type.
        bool userValue = !GetFixSysvarNamesForChannel(channel.Type).Contains(iValueWrite.Name);

        // The last constructor argument is false for entries from the write list and true for
        // entries from the read list below. A name present in both lists is therefore added twice,
        // once with each flag.
        VTSInfo.VTValueInfo vti = new VTValueInfo(channel.Name, iValueWrite.Name, type, false);
        if (userValue)
          channel.AddUserValue(vti);
        else
          channel.AddValue(vti);
      }

      // Add getter values
      foreach (IValueRead iValueRead in readValues)
      {
        // Inactive read values are skipped entirely; write values have no such filter.
        if (!iValueRead.Active) continue;

        string qualSVName = "VTS::" + channel.Name + "::" + iValueRead.Name;
        SVValueType type = (SVValueType)sysvarProvider.GetSVDataType(qualSVName);

        // The fixed-name table is looked up again for every value; the result depends only on
        // channel.Type, so it is the same for each iteration.
        bool userValue = !GetFixSysvarNamesForChannel(channel.Type).Contains(iValueRead.Name);

        VTSInfo.VTValueInfo vti = new VTValueInfo(channel.Name, iValueRead.Name, type, true);
        if (userValue)
          channel.AddUserValue(vti);
        else
          channel.AddValue(vti);
      }

      // Set user values identificator flag
      if (channel.UserValues.Count > 0)
        channel.HasUserValues = true;
    }


    /// <summary>
    /// Setup the constraints for the given target
    /// </summary>
    /// <param name="target">The target constraint holder to which the constraints will be added to</param>
    /// <param name="constrainables">Constrainable settings referenced by the constraints</param>
    /// <param name="constraints">Constraints to add</param>
    public void InitConstraints(IConstraintHolder target, ReadOnlyCollection<IConstrainable> constrainables,
      ReadOnlyCollection<IConstraint> constraints)
    {
      // Each constraint becomes one VTConstraintInfo. Which constructor is used depends on whether
      // the constraint carries relay parameters.
      foreach (IConstraint constraint in constraints)
      {
        if (constraint.RelayConstraintParam != null)
        {
          // SelectedSettingIndex indexes constrainables directly, so an index outside the
          // collection throws rather than skipping the constraint.
          string name = constrainables[constraint.SelectedSettingIndex].Name;
          // In the relay case the constraint's own OperatorIndex is reduced to a flag: index 0
          // gives true and any other index gives false.
          bool compVal = constraint.OperatorIndex == 0;
          string sysVarName = constraint.RelayConstraintParam.SysVarName;
          // The operator text comes from the relay parameter's own operator list and index, not
          // from the outer constraint's list.
          string op = constraint.RelayConstraintParam.ValidOperators[(int)constraint.RelayConstraintParam.OperatorIndex];
          var relVal = constraint.RelayConstraintParam.CompValue;

          var vti = new VTConstraintInfo(name, compVal, sysVarName, op, relVal);
          target.AddConstraint(vti);
        }
        else
        {
          string name = constrainables[constraint.SelectedSettingIndex].Name;
          // Without relay parameters the operator is the entry of the constraint's ValidOperators
          // at OperatorIndex, and the numeric CompValue is stored as the comparison value.
          string op = constraint.ValidOperators[(int)constraint.OperatorIndex];
          double val = constraint.CompValue;

          VTConstraintInfo vti = new VTConstraintInfo(name, op, val);
          target.AddConstraint(vti);
        }
      }
    }


    /// <summary>
    /// Setup the module values for the given module
    /// </summary>
    /// <param name="module">The module to which the values will be added to</param>
    /// <param name="readValues">Read values of the module</param>
    /// <param name="writeValues">Write values of the module</param>
    /// <param name="sysvarProvider">Sysvar provider</param>
    public void InitModuleValues(VTSInfo.VTModuleInfo module, List<IValueRead> readValues,
      List<IValueWrite> writeValues, ISysvarProvider sysvarProvider)
    {
      // Sort read list
      readValues.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.Ordinal));
      // Same in-place ordinal sort as in InitChannelValues, so module values are also added in
      // character-code order of their names.
      writeValues.Sort((a, b) => String.Compare(a.Name, b.Name, StringComparison.Ordinal));

      // Add "user values"
      foreach (IValueWrite iValueWrite in writeValues)
      {
        // Uses the module name in place of the channel name in the VTS::<name>::<value> pattern.
        string qualSVName = "VTS::" + module.Name + "::" + iValueWrite.Name;
        SVValueType type = (SVValueType)sysvarProvider.GetSVDataType(qualSVName);
        // The classification uses the module-level table for module.Type, not any channel table,
        // so a name fixed for a channel may still be a user value here.
        bool userValue = !GetFixSysvarNamesForModule(module.Type).Contains(iValueWrite.Name);

        VTSInfo.VTValueInfo vti = new VTValueInfo(module.Name, iValueWrite.Name, type, false);
        if (userValue)
          module.AddUserValue(vti);
        else
          module.AddValue(vti);
      }

      // Add getter values
      foreach (IValueRead iValueRead in readValues)
      {
        // As with channels, only active read values are added.
        if (!iValueRead.Active) continue;

        string qualSVName = "VTS::" + module.Name + "::" + iValueRead.Name;
        SVValueType type = (SVValueType)sysvarProvider.GetSVDataType(qualSVName);
        bool userValue = !GetFixSysvarNamesForModule(module.Type).Contains(iValueRead.Name);

        // The final true marks this entry as coming from the read list, in contrast to false for
        // the write entries above.
        VTSInfo.VTValueInfo vti = new VTValueInfo(module.Name, iValueRead.Name, type, true);
        if (userValue)
          module.AddUserValue(vti);
        else
          module.AddValue(vti);
      }

      // Set user values identificator flag
      if (module.UserValues.Count > 0)
        module.HasUserValues = true;
    }
  }
  #endregion VT hardware specific VTCFG data structure
}
