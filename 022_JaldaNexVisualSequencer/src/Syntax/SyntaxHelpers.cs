using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using JaldaNex.VisualSequencer.Properties;
using Vector.PopupList.Data;

namespace JaldaNex.VisualSequencer.Syntax
{
  internal static class SyntaxHelpers
  {
    /// <summary>
    /// Indicates whether a syntax type is symbolic.
    /// </summary>
    public static bool IsSymbolicType(SyntaxType syntaxType)
    {
      // The message check accepts only the symbolic message kinds, so raw message types do not
      // count as symbolic here, even though GetSymbolType maps them to Message. Channels and LIN
      // scheduler tables are not symbolic either.
      return IsSignalType(syntaxType) || IsSymbolicMessageType(syntaxType) ||
        IsEnvVarType(syntaxType) || IsSysVarType(syntaxType);
    }

    /// <summary>
    /// Indicates whether a collection of syntax types contains a symbolic type.
    /// </summary>
    public static bool ContainsSymbolicTypes(this ICollection<SyntaxType> syntaxTypes)
    {
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        if (IsSymbolicType(syntaxType))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the name of a syntax type.
    /// </summary>
    /// <returns>the name or an empty string if the type has no name</returns>
    public static string GetSyntaxTypeName(SyntaxType syntaxType)
    {
      // Several types share one display name: signed and unsigned integers, and every
      // system-variable integer width including members. The names therefore cannot be turned back
      // into unique types.
      switch (syntaxType)
      {
        case SyntaxType.Integer:
          return TextResources.SyntaxType_Integer;
        case SyntaxType.IntegerRange:
          return TextResources.SyntaxType_IntegerRange;
        case SyntaxType.UInt:
          return TextResources.SyntaxType_Integer;
        case SyntaxType.UIntRange:
          return TextResources.SyntaxType_IntegerRange;
        case SyntaxType.Float:
          return TextResources.SyntaxType_Float;
        case SyntaxType.FloatRange:
          return TextResources.SyntaxType_FloatRange;
        case SyntaxType.Hexdump:
          return TextResources.SyntaxType_Hexdump;
        case SyntaxType.String:
          return TextResources.SyntaxType_String;
        case SyntaxType.EnvVarInteger:
          return TextResources.SyntaxType_EnvVarInteger;
        case SyntaxType.EnvVarFloat:
          return TextResources.SyntaxType_EnvVarFloat;
        case SyntaxType.EnvVarString:
          return TextResources.SyntaxType_EnvVarString;
        case SyntaxType.SysVarInteger:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarInt64:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarUInt:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarUInt64:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarFloat:
          return TextResources.SyntaxType_SysVarFloat;
        case SyntaxType.SysVarIntegerMember:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarInt64Member:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarUIntMember:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarUInt64Member:
          return TextResources.SyntaxType_SysVarInteger;
        case SyntaxType.SysVarFloatMember:
          return TextResources.SyntaxType_SysVarFloat;
        case SyntaxType.CANSignalInteger:
          return TextResources.SyntaxType_CANSignalInteger;
        case SyntaxType.CANSignalFloat:
          return TextResources.SyntaxType_CANSignalFloat;
        case SyntaxType.CANMessage:
          return TextResources.SyntaxType_CANMessage;
        case SyntaxType.CANRawMessage:
          return TextResources.SyntaxType_CANRawMessage;
        case SyntaxType.CANRawMessageDlc:
          return TextResources.SyntaxType_CANRawMessageDlc;
        case SyntaxType.CANRawMessageByte:
          return TextResources.SyntaxType_CANRawMessageByte;
        case SyntaxType.CANChannel:
          return TextResources.SyntaxType_CANChannel;
        case SyntaxType.LINSignalInteger:
          return TextResources.SyntaxType_LINSignalInteger;
        case SyntaxType.LINSignalFloat:
          return TextResources.SyntaxType_LINSignalFloat;
        case SyntaxType.LINSchedulerTable:
          return TextResources.SyntaxType_LINSchedulerTable;
        case SyntaxType.LINMessage:
          return TextResources.SyntaxType_LINMessage;
        case SyntaxType.LINChannel:
          return TextResources.SyntaxType_LINChannel;
        case SyntaxType.GMLANSignalFloat:
          return TextResources.SyntaxType_GMLANSignalFloat;
        case SyntaxType.GMLANMessage:
          return TextResources.SyntaxType_GMLANMessage;
        case SyntaxType.FilePath:
          return TextResources.SyntaxType_FilePath;
        case SyntaxType.A429SignalInteger:
          return TextResources.SyntaxType_A429SignalInteger;
        case SyntaxType.A429SignalFloat:
          return TextResources.SyntaxType_A429SignalFloat;
        case SyntaxType.A429Message:
          return TextResources.SyntaxType_A429Message;
        case SyntaxType.A429RawMessage:
          return TextResources.SyntaxType_A429RawMessage;
        case SyntaxType.A429RawMessageGap:
          return TextResources.SyntaxType_A429RawMessageGap;
        case SyntaxType.A429RawMessageByte:
          return TextResources.SyntaxType_A429RawMessageByte;
        // Types without a case here, such as Unknown, GMLANSignalInteger and SysVarStringMember,
        // get an empty name.
        default:
          break;
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the syntax type of a given name.
    /// </summary>
    public static SyntaxType GetSyntaxType(string syntaxTypeName)
    {
      if (string.IsNullOrEmpty(syntaxTypeName))
      {
        return SyntaxType.Unknown;
      }
      // The match is exact and case-sensitive against the enum member names, so "canmessage"
      // yields Unknown. This is the inverse of SyntaxType.ToString(), not of GetSyntaxTypeName,
      // whose localized names never match here.
      foreach (SyntaxType syntaxType in Enum.GetValues(typeof(SyntaxType)))
      {
        if (syntaxType.ToString().Equals(syntaxTypeName))
        {
          return syntaxType;
        }
      }
      return SyntaxType.Unknown;
    }

    /// <summary>
    /// Gets the syntax type item of a given type from a container.
    /// </summary>
    public static SyntaxTypeItem GetSyntaxTypeItem(SyntaxType syntaxType,
      IDictionary<SyntaxType, SyntaxTypeItem> syntaxTypeItems)
    {
      // Unknown is never looked up, even if the dictionary holds an item tagged Unknown.
      if (syntaxType == SyntaxType.Unknown)
      {
        return null;
      }
      // The search runs over the item values, not the keys, so it returns the first item whose own
      // SyntaxType matches, even if the key differs.
      foreach (SyntaxTypeItem syntaxTypeItem in syntaxTypeItems.Values)
      {
        if (syntaxTypeItem.SyntaxType == syntaxType)
        {
          return syntaxTypeItem;
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the symbol types of input symbols with some given syntax types.
    /// </summary>
    public static SymbolTypes GetSymbolTypes(ICollection<SyntaxType> syntaxTypes)
    {
      // The result starts with no flags set, and each syntax type ORs in its own flag. An empty
      // collection therefore returns 0, and so does one that holds only non-symbolic types, since
      // SymbolTypes.None is assumed to add no bits.
      var symbolTypes = (SymbolTypes)0;
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        symbolTypes |= GetSymbolType(syntaxType);
      }
      return symbolTypes;
    }

    /// <summary>
    /// Gets the symbol type of an input symbol with a given syntax type.
    /// </summary>
    private static SymbolTypes GetSymbolType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.EnvVarInteger:
        case SyntaxType.EnvVarFloat:
        case SyntaxType.EnvVarString:
          return SymbolTypes.EnvVar;
        case SyntaxType.SysVarFloat:
        case SyntaxType.SysVarFloatMember:
        case SyntaxType.SysVarInteger:
        case SyntaxType.SysVarIntegerMember:
        case SyntaxType.SysVarInt64:
        case SyntaxType.SysVarInt64Member:
        case SyntaxType.SysVarUInt:
        case SyntaxType.SysVarUIntMember:
        case SyntaxType.SysVarUInt64:
        case SyntaxType.SysVarUInt64Member:
        case SyntaxType.SysVarStringMember:
          return SymbolTypes.SysVar;
        case SyntaxType.CANSignalInteger:
        case SyntaxType.CANSignalFloat:
        case SyntaxType.LINSignalInteger:
        case SyntaxType.LINSignalFloat:
        case SyntaxType.GMLANSignalInteger:
        case SyntaxType.GMLANSignalFloat:
        case SyntaxType.A429SignalInteger:
        case SyntaxType.A429SignalFloat:
          return SymbolTypes.Signal;
        // The raw CAN and A429 message types are offered as message symbols here as well, unlike
        // in IsSymbolicType.
        case SyntaxType.CANMessage:
        case SyntaxType.CANRawMessage:
        case SyntaxType.CANRawMessageDlc:
        case SyntaxType.CANRawMessageByte:
        case SyntaxType.LINMessage:
        case SyntaxType.GMLANMessage:
        case SyntaxType.A429Message:
        case SyntaxType.A429RawMessage:   
        case SyntaxType.A429RawMessageByte:
        case SyntaxType.A429RawMessageGap:
          return SymbolTypes.Message;
        default:
          return SymbolTypes.None;
      }
    }

    /// <summary>
    /// Indicates whether a syntax type is a symbolic type of a signal.
    /// </summary>
    static bool IsSignalType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.CANSignalInteger:
        case SyntaxType.CANSignalFloat:
        case SyntaxType.LINSignalInteger:
        case SyntaxType.LINSignalFloat:
        case SyntaxType.GMLANSignalInteger:
        case SyntaxType.GMLANSignalFloat:
        case SyntaxType.A429SignalInteger:
        case SyntaxType.A429SignalFloat:
          return true;
      }
      return false;
    }

    /// <summary>
    /// Gets the corresponding signal data types for a given collection of syntax types.
    /// </summary>
    public static SignalDataTypes GetSignalDataTypes(ICollection<SyntaxType> syntaxTypes)
    {
      // Bits are accumulated as in GetSymbolTypes. Non-signal types contribute VtPhysUnknown, so
      // the result includes whatever that value's bits are.
      var signalDataTypes = (SignalDataTypes)0;
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        signalDataTypes |= GetSignalDataType(syntaxType);
      }
      return signalDataTypes;
    }

    /// <summary>
    /// Gets the corresponding signal data type for a specific syntax type.
    /// </summary>
    private static SignalDataTypes GetSignalDataType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.CANSignalInteger:
        case SyntaxType.LINSignalInteger:
        case SyntaxType.GMLANSignalInteger:
        case SyntaxType.A429SignalInteger:
          return SignalDataTypes.VtPhysInt;
        case SyntaxType.CANSignalFloat:
        case SyntaxType.LINSignalFloat:
        case SyntaxType.GMLANSignalFloat:
        case SyntaxType.A429SignalFloat:
          return SignalDataTypes.VtPhysFloat;
        default:
          return SignalDataTypes.VtPhysUnknown;
      }
    }

    /// <summary>
    /// Indicates whether a syntax type is a symbolic type of a message.
    /// </summary>
    private static bool IsSymbolicMessageType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.CANMessage:
        case SyntaxType.LINMessage:
        case SyntaxType.GMLANMessage:
        case SyntaxType.A429Message:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Indicates whether a collection of syntax types contains a raw message type.
    /// </summary>
    public static bool ContainsRawMessageTypes(this ICollection<SyntaxType> syntaxTypes)
    {
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        if (IsRawMessageType(syntaxType))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Indicates whether a syntax type is a raw message type.
    /// </summary>
    public static bool IsRawMessageType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.CANRawMessage:
        case SyntaxType.CANRawMessageDlc:
        case SyntaxType.CANRawMessageByte:
        case SyntaxType.A429RawMessage:
        case SyntaxType.A429RawMessageByte:
        case SyntaxType.A429RawMessageGap:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Indicates whether a syntax type is a symbolic type of an environment variable.
    /// </summary>
    private static bool IsEnvVarType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.EnvVarInteger:
        case SyntaxType.EnvVarFloat:
        case SyntaxType.EnvVarString:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Gets the corresponding environment variable data types for a given collection of syntax types.
    /// </summary>
    /// <param name="syntaxTypes">syntax types</param>
    /// <returns>environment variable data types</returns>
    public static EnvVarDataTypes GetEnvVarDataTypes(ICollection<SyntaxType> syntaxTypes)
    {
      // Non-environment-variable types contribute VtEnvVarUnknown to the combined flags.
      var envVarDataTypes = (EnvVarDataTypes)0;
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        envVarDataTypes |= GetEnvVarDataType(syntaxType);
      }
      return envVarDataTypes;
    }

    /// <summary>
    /// Gets the corresponding environment variable data type for a given syntax type.
    /// </summary>
    /// <param name="syntaxType">syntax type</param>
    /// <returns>environment variable data type</returns>
    private static EnvVarDataTypes GetEnvVarDataType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.EnvVarInteger:
          return EnvVarDataTypes.VtEnvVarInteger;
        case SyntaxType.EnvVarFloat:
          return EnvVarDataTypes.VtEnvVarFloat;
        case SyntaxType.EnvVarString:
          return EnvVarDataTypes.VtEnvVarString;
      }
      return EnvVarDataTypes.VtEnvVarUnknown;
    }

    /// <summary>
    /// Indicates whether a syntax type is a symbolic type of a system variable.
    /// </summary>
    private static bool IsSysVarType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.SysVarFloat:
        case SyntaxType.SysVarFloatMember:
        case SyntaxType.SysVarInteger:
        case SyntaxType.SysVarIntegerMember:
        case SyntaxType.SysVarInt64:
        case SyntaxType.SysVarInt64Member:
        case SyntaxType.SysVarUInt:
        case SyntaxType.SysVarUIntMember:
        case SyntaxType.SysVarUInt64:
        case SyntaxType.SysVarUInt64Member:
        case SyntaxType.SysVarStringMember:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Gets the corresponding system variable data types for a given collection of syntax types.
    /// </summary>
    /// <param name="syntaxTypes">syntax types</param>
    /// <returns>system variable data types</returns>
    public static SysVarDataTypes GetSysVarDataTypes(ICollection<SyntaxType> syntaxTypes)
    {
      // Non-system-variable types contribute VtSysVarUnknown to the combined flags.
      var sysVarDataTypes = (SysVarDataTypes)0;
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        sysVarDataTypes |= GetSysVarDataType(syntaxType);
      }
      return sysVarDataTypes;
    }

    /// <summary>
    /// Gets the corresponding system variable data type for a given syntax type.
    /// </summary>
    /// <param name="syntaxType">syntax type</param>
    /// <returns>system variable data type</returns>
    private static SysVarDataTypes GetSysVarDataType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        // Unsigned system variables share the signed data type of the same width.
        case SyntaxType.SysVarInteger:
        case SyntaxType.SysVarIntegerMember:
        case SyntaxType.SysVarUInt:
        case SyntaxType.SysVarUIntMember:
          return SysVarDataTypes.VtSysInt;
        case SyntaxType.SysVarInt64:
        case SyntaxType.SysVarInt64Member:
        case SyntaxType.SysVarUInt64:
        case SyntaxType.SysVarUInt64Member:
          return SysVarDataTypes.VtSysInt64;
        // Float system variables map to the double data type.
        case SyntaxType.SysVarFloat:
        case SyntaxType.SysVarFloatMember:
          return SysVarDataTypes.VtSysDouble;
        case SyntaxType.SysVarStringMember:
          return SysVarDataTypes.VtSysString;
        default:
          return SysVarDataTypes.VtSysVarUnknown;
      }
    }

    /// <summary>
    /// Gets the corresponding bus types for a given collection of syntax types.
    /// </summary>
    /// <param name="syntaxTypes">syntax types</param>
    /// <returns>bus types</returns>
    public static BusTypes GetBusTypes(ICollection<SyntaxType> syntaxTypes)
    {
      // CAN and GMLAN types both map to the CAN flag, so a mix of them yields a single bus type.
      var busTypes = (BusTypes)0;
      foreach (SyntaxType syntaxType in syntaxTypes)
      {
        busTypes |= GetBusType(syntaxType);
      }
      return busTypes;
    }

    /// <summary>
    /// Gets the corresponding bus type for a given syntax type.
    /// </summary>
    /// <param name="syntaxType">syntax type</param>
    /// <returns>bus type</returns>
    private static BusTypes GetBusType(SyntaxType syntaxType)
    {
      switch (syntaxType)
      {
        case SyntaxType.CANSignalInteger:
        case SyntaxType.CANSignalFloat:
        case SyntaxType.CANMessage:
        case SyntaxType.CANRawMessage:
        case SyntaxType.CANRawMessageDlc:
        case SyntaxType.CANRawMessageByte:
        case SyntaxType.CANChannel:
        case SyntaxType.GMLANSignalInteger:
        case SyntaxType.GMLANSignalFloat:
        case SyntaxType.GMLANMessage:
          return BusTypes.CAN;
        case SyntaxType.LINSignalInteger:
        case SyntaxType.LINSignalFloat:
        case SyntaxType.LINMessage:
        case SyntaxType.LINChannel:
        case SyntaxType.LINSchedulerTable:
          return BusTypes.LIN;
        case SyntaxType.A429Message:
        case SyntaxType.A429RawMessage:
        case SyntaxType.A429RawMessageByte:
        case SyntaxType.A429RawMessageGap:
        case SyntaxType.A429SignalInteger:
        case SyntaxType.A429SignalFloat:
          return BusTypes.A429;
        default:
          return BusTypes.None;
      }
    }

    /// <summary>
    /// Gets the smallest and largest possible values for a conditional data type in relation to the allow64bit parameter.
    /// </summary>
    /// <typeparam name="T">the data type</typeparam>
    /// <param name="min">the smallest allowed value while the parameter allow64bit dictates the precision</param>
    /// <param name="max">the largest allowed value while the parameter allow64bit dictates the precision</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    public static void GetDefaultMinMax<T>(out T min, out T max, bool allow64bit) where T : struct
    {
      // The dynamic local makes GetMin/GetMax bind at run time to the Int64, UInt64 or double
      // overload matching T. Any other T (for example int) has no matching overload and fails at
      // run time, not at compile time.
      dynamic x = default(T);
      // The overloads return a value of their own type, and the assignment converts it back to T
      // at run time. With allow64bit false an Int64 gets the Int32 limits, so min is -2147483648
      // and max is 2147483647.
      min = GetMin(x, allow64bit);
      max = GetMax(x, allow64bit);
    }

    /// <summary>
    /// Gets the minimum value for an 64bit integer.
    /// </summary>
    /// <param name="x">the variable for which the minimum value should be calculated</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    /// <returns>the minimum value for an 32 or 64bit integer</returns>
    private static Int64 GetMin(Int64 x, bool allow64bit)
    {
      // With allow64bit false the limits are those of Int32, widened to Int64.
      return allow64bit ? Int64.MinValue : Int32.MinValue;
    }

    /// <summary>
    /// Gets the maximum value for an 64bit integer.
    /// </summary>
    /// <param name="x">the variable for which the maximum value should be calculated</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    /// <returns>the maximum value for an 32 or 64bit integer</returns>
    private static Int64 GetMax(Int64 x, bool allow64bit)
    {
      return allow64bit ? Int64.MaxValue : Int32.MaxValue;
    }

    /// <summary>
    /// Gets the minimum value for an unsigned 64bit integer.
    /// </summary>
    /// <param name="x">the variable for which the minimum value should be calculated</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    /// <returns>the minimum value for an unsigned 32 or 64bit integer</returns>
    private static UInt64 GetMin(UInt64 x, bool allow64bit)
    {
      // The minimum is 0 at either precision. Only the maximum depends on allow64bit.
      return allow64bit ? UInt64.MinValue : UInt32.MinValue;
    }

    /// <summary>
    /// Gets the maximum value for an unsigned 64bit integer.
    /// </summary>
    /// <param name="x">the variable for which the maximum value should be calculated</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    /// <returns>the maximum value for an unsigned 32 or 64bit integer</returns>
    private static UInt64 GetMax(UInt64 x, bool allow64bit)
    {
      return allow64bit ? UInt64.MaxValue : UInt32.MaxValue;
    }

    /// <summary>
    /// Gets the minimum value for an 64bit floating point.
    /// </summary>
    /// <param name="x">the variable for which the minimum value should be calculated</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    /// <returns>the minimum value for an 64bit floating point value</returns>
    private static double GetMin(double x, bool allow64bit)
    {
      // Doubles always get the full double range; allow64bit has no effect on them.
      return double.MinValue;
    }

    /// <summary>
    /// Gets the maximum value for an 64bit floating point.
    /// </summary>
    /// <param name="x">the variable for which the maximum value should be calculated</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    /// <returns>the maximum value for an 64bit floating point value</returns>
    private static double GetMax(double x, bool allow64bit)
    {
      return double.MaxValue;
    }

    /// <summary>
    /// Reads a min and max value from a given node.
    /// </summary>
    /// <typeparam name="T">the data type which should be read</typeparam>
    /// <param name="node">the node from which the values should be read</param>
    /// <param name="min">the minimum value to be written</param>
    /// <param name="max">the maximum value to be written</param>
    /// <param name="allow64bit">a flag which dictates the precission</param>
    public static void ReadMinMax<T>(XmlNode node, out T min, out T max, bool allow64bit) where T : struct, IComparable<T>
    {
      T defaultMin;
      T defaultMax;
      // The defaults are computed first because they serve both as fallback values and as the
      // bounds that every parsed value must lie within.
      GetDefaultMinMax(out defaultMin, out defaultMax, allow64bit);
      min = defaultMin;
      max = defaultMax;
      // A missing node is not an error. The caller then gets the full default range for the chosen
      // precision.
      if (node == null)
      {
        return;
      }
      // Attributes is read without a null check, so node must be an element (or another node type
      // that has an attribute collection).
      XmlNode minAttribute = node.Attributes.GetNamedItem("min");
      // An empty attribute counts as absent and keeps the default. This also keeps the empty
      // string away from TryParse.
      if (minAttribute != null && !string.IsNullOrEmpty(minAttribute.Value))
      {
        // TryParse is picked by the runtime type of x, the same way as in GetDefaultMinMax, so T
        // must again be Int64, UInt64 or double.
        dynamic x = default(T);
        bool success;
        T localXvalue = TryParse(minAttribute.Value, x, out success);
        // A parsed value is kept only if it lies inside the default range for the chosen
        // precision. Otherwise min keeps its default, so "min=5000000000" with allow64bit false on
        // Int64 leaves min at Int32.MinValue.
        if (success && localXvalue.CompareTo(defaultMin) >= 0 && localXvalue.CompareTo(defaultMax) <= 0)
        {
          min = localXvalue;
        }
      }
      XmlNode maxAttribute = node.Attributes.GetNamedItem("max");
      if (maxAttribute != null && !string.IsNullOrEmpty(maxAttribute.Value))
      {
        dynamic x = default(T);
        bool success;
        T localXvalue = TryParse(maxAttribute.Value, x, out success);
        // The same range check as for min applies. A value that fails to parse or lies outside the
        // range leaves max at its default.
        if (success && localXvalue.CompareTo(defaultMin) >= 0 && localXvalue.CompareTo(defaultMax) <= 0)
        {
          max = localXvalue;
        }
      }
      // If the attributes were written the wrong way round they are swapped rather than rejected,
      // so min="10" max="2" gives min 2 and max 10. This check also covers a min read from XML
      // that exceeds the default max, which cannot happen because of the range checks above.
      if (min.CompareTo(max) > 0)
      {
        T temp = min;
        min = max;
        max = temp;
      }
    }

    /// <summary>
    /// Parses a string to a 64bit integer.
    /// </summary>
    /// <param name="value">the string to parse</param>
    /// <param name="x">the variable in which the value should be converted</param>
    /// <param name="success">the flag which indicates whether the parsing was successful</param>
    /// <returns>the parsed 64bit integer</returns>
    private static Int64 TryParse(string value, Int64 x, out bool success)
    {
      Int64 result;
      // On failure TryParse sets result to 0, but callers ignore the value unless success is true.
      success = Int64.TryParse(value, out result);
      return result;
    }

    /// <summary>
    /// Parses a string to an unsigned 64bit integer.
    /// </summary>
    /// <param name="value">the string to parse</param>
    /// <param name="x">the variable in which the value should be converted</param>
    /// <param name="success">the flag which indicates whether the parsing was successful</param>
    /// <returns>the parsed unsigned 64bit integer</returns>
    private static UInt64 TryParse(string value, UInt64 x, out bool success)
    {
      UInt64 result;
      success = UInt64.TryParse(value, out result);
      return result;
    }

    /// <summary>
    /// Parses a string to a 64bit floating point.
    /// </summary>
    /// <param name="value">the string to parse</param>
    /// <param name="x">the variable in which the value should be converted</param>
    /// <param name="success">the flag which indicates whether the parsing was successful</param>
    /// <returns>the parsed 64bit floating point</returns>
    private static double TryParse(string value, double x, out bool success)
    {
      double result;
      // The parse uses the invariant culture, so a setting such as "1.5" reads the same under
      // every culture, including one that uses a comma as the decimal separator.
      success = double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);
      return result;
    }   
  }
}
