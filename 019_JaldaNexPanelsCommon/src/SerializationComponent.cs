using System;
using System.Globalization;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
  /// <summary>
  /// Component that provides methods for serialization 
  /// and de-serialization of properties.
  /// </summary>
  public class SerializationComponent
  {
    #region Private

    /// <summary>
    /// unsafe max and min values for the parse method
    /// from http://www.gotdotnet.com/Community/Forums/forum.aspx?
    /// NoteId=fb6b0365-0b4b-4ed1-8524-8e96a0ed26a7&_a=note_fb6b0365-0b4b-4ed1-8524-8e96a0ed26a7
    /// </summary>
    private const double MaxDoubleForParse = 1.79769313486231E+308;
    /// <summary>
    /// Doubles outside this range are clamped on serialization, so every string written here stays
    /// inside what Double.Parse reads back.
    /// </summary>
    private const double MinDoubleForParse = -1.79769313486231E+308;
    
    /// <summary> serializable properties </summary>
    private SerializationProperties m_SerializableProperties;
    /// <summary> member variable for version information </summary>
    private Version m_Version;

    #endregion

    #region Constructor/Destructor

    /// <summary> Constructor </summary>
    /// <param name="version"> Version information </param>
    public SerializationComponent(Version version)
    {
      // Each component starts with an empty property set; callers fill it through Properties.
      m_SerializableProperties = new SerializationProperties();
      m_Version = version;
    }

    #endregion

    #region Public

    /// <summary>
    /// Property Properties.
    /// Serializable properties.
    /// </summary>
    public SerializationProperties Properties
    {
      get
      {
        return m_SerializableProperties;
      }
    }

    /// <summary>
    /// Property Version.
    /// Version information of panel control.
    /// </summary>
    public Version Version
    {
      get
      {
        return m_Version;
      }
    }

    /// <summary>
    /// Serialize a color to its string representation.
    /// If there is no string for the serialization of
    /// this color, the method will return false.
    /// </summary>
    /// <param name="color"> unserialized color </param>
    /// <param name="value"> out: string representation of this color </param>
    /// <returns> true if string exists </returns>
    public static bool Serialize(Color color, out string value)
    {
      // Colour strings come only from the shared ColorCache, so a colour it has no entry for gives
      // false and leaves the caller to skip or fall back.
      return ColorCache.Instance().GetSerializedColor(color, out value);
    }

    /// <summary>
    /// Deserialize a string representation back to a color.
    /// If there is no color for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the color </param>
    /// <param name="color"> out: deserialized color </param>
    /// <returns> true if color exists </returns>
    public static bool Deserialize(string value, out Color color)
    {
      // Reading uses the same ColorCache as writing, so a string round-trips only while the cache
      // holds the same mapping.
      return ColorCache.Instance().GetDeserializedColor(value, out color);
    }

    /// <summary>
    /// Serialize a boolean to its string representation.
    /// </summary>
    /// <param name="boolean"> unserialized boolean </param>
    /// <param name="value"> out: string representation of this boolean </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(bool boolean, out string value)
    {
      // bool.ToString always yields "True" or "False", the exact two spellings Deserialize
      // accepts.
      value = boolean.ToString();
      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to a boolean.
    /// If there is no boolean for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the boolean </param>
    /// <param name="boolean"> out: deserialized boolean </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out bool boolean)
    {
      // On any failure the out value stays false, so callers can use it even when the return is
      // ignored.
      boolean = false;

      if (value == null)
      {
        return false;
      }
      // The match is ordinal and case-sensitive: "true", "TRUE" or " True" all fail and return
      // false.
      bool parsed = false;
      // documentation does not specify whether ignore case is default or not.
      if ("True" == value)
      {
        boolean = true;
        parsed = true;
      }
      else if ("False" == value)
      {
        boolean = false;
        parsed = true;
      }
      return parsed;
    }

    /// <summary>
    /// Serialize an integer to its string representation.
    /// </summary>
    /// <param name="integer"> unserialized integer </param>
    /// <param name="value"> out: string representation of this integer </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(int integer, out string value)
    {
      // Written with the current culture; for plain integers this still reads back through
      // Int32.Parse in the same culture.
      value = integer.ToString();
      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to an integer.
    /// If there is no integer for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the integer </param>
    /// <param name="integer"> out: deserialized integer </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out int integer)
    {
      integer = 0;

      if (value == null)
      {
        return false;
      }

      try
      {
        // Empty, out-of-range or non-numeric text throws here and becomes a false return with
        // integer left at 0.
        integer = Int32.Parse(value);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Serialize a long integer to its string representation.
    /// </summary>
    /// <param name="longInteger"> unserialized long integer</param>
    /// <param name="value"> out: string representation of this long integer </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(long longInteger, out string value)
    {
      // Written with the current culture, matching the culture Int64.Parse uses when reading it
      // back.
      value = longInteger.ToString();
      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to a long integer.
    /// If there is no long integer for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the long integer </param>
    /// <param name="longInteger"> out: deserialized long integer </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out long longInteger)
    {
      longInteger = 0;

      if (value == null)
      {
        return false;
      }

      try
      {
        // Overflow or bad format throws here and becomes a false return with longInteger left at
        // 0.
        longInteger = Int64.Parse(value);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Serialize a double to its string representation.
    /// Using formatting, which defines an invariant 
    /// format for the string in that it ignores the
    /// regional settings of the current thread.
    /// </summary>
    /// <param name="doubleValue"> unserialized double </param>
    /// <param name="value"> out: string representation of this double </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(double doubleValue, out string value)
    {
      // Left empty if formatting throws, so a false return never carries a partial string.
      value = string.Empty;
      try
      {
        // A fresh NumberFormatInfo is culture-invariant apart from the separator set below, so
        // "1.5" is written even under a comma-decimal locale.
        NumberFormatInfo numberFormat = new NumberFormatInfo();
        numberFormat.NumberDecimalSeparator = ".";

        //we can't parse doubles > MaxDoubleForParse
        if (doubleValue > MaxDoubleForParse)
        {
          // For example 1.7976931348623157E+308 becomes 1.79769313486231E+308, which parses back
          // instead of overflowing.
          doubleValue = MaxDoubleForParse;
        }
        else if (doubleValue < MinDoubleForParse)
        {
          doubleValue = MinDoubleForParse;
        }
        
        // Infinity and NaN are not caught by the clamp: positive infinity becomes the maximum,
        // negative infinity the minimum, and NaN passes through unchanged.
        value = doubleValue.ToString(numberFormat);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to a double.
    /// Using formatting, which defines an invariant 
    /// format for the string in that it ignores the
    /// regional settings of the current thread.
    /// If there is no double for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the double </param>
    /// <param name="doubleValue"> out: deserialized double </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out double doubleValue)
    {
      doubleValue = 0;

      if (value == null)
      {
        return false;
      }

      try
      {
        // Must match the format used by Serialize(double), otherwise the "." separator would be
        // read as a group separator or rejected.
        NumberFormatInfo numberFormat = new NumberFormatInfo();
        numberFormat.NumberDecimalSeparator = ".";

        // Out-of-range or badly formed text throws here and becomes false with doubleValue left at
        // 0.
        doubleValue = Double.Parse(value, NumberStyles.Float, numberFormat);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Serialize a float to its string representation.
    /// Using formatting, which defines an invariant 
    /// format for the string in that it ignores the
    /// regional settings of the current thread.
    /// </summary>
    /// <param name="floatValue"> unserialized float </param>
    /// <param name="value"> out: string representation of this float </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(float floatValue, out string value)
    {
      value = string.Empty;

      try
      {
        // Same invariant "." format as the double overload, so float strings do not depend on the
        // thread culture.
        NumberFormatInfo numberFormat = new NumberFormatInfo();
        numberFormat.NumberDecimalSeparator = ".";

        value = floatValue.ToString(numberFormat);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to a float.
    /// Using formatting, which defines an invariant 
    /// format for the string in that it ignores the
    /// regional settings of the current thread.
    /// If there is no float for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the float </param>
    /// <param name="floatValue"> out: deserialized float </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out float floatValue)
    {
      floatValue = 0;

      if (value == null)
      {
        return false;
      }

      try
      {
        // Must match Serialize(float); a value beyond float range throws and returns false.
        NumberFormatInfo numberFormat = new NumberFormatInfo();
        numberFormat.NumberDecimalSeparator = ".";
        floatValue = Single.Parse(value, numberFormat);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Serialize a decimal to its string representation.
    /// Using formatting, which defines an invariant 
    /// format for the string in that it ignores the
    /// regional settings of the current thread.
    /// </summary>
    /// <param name="decimalValue"> unserialized decimal </param>
    /// <param name="value"> out: string representation of this decimal </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(decimal decimalValue, out string value)
    {
      value = string.Empty;

      try
      {
        // Decimal strings also use "." regardless of locale, so "12.50" round-trips exactly.
        NumberFormatInfo numberFormat = new NumberFormatInfo();
        numberFormat.NumberDecimalSeparator = ".";

        value = decimalValue.ToString(numberFormat);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to a decimal.
    /// Using formatting, which defines an invariant 
    /// format for the string in that it ignores the
    /// regional settings of the current thread.
    /// If there is no decimal for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the decimal </param>
    /// <param name="decimalValue"> out: deserialized decimal </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out decimal decimalValue)
    {
      decimalValue = 0.0m;

      if (value == null)
      {
        return false;
      }

      try
      {
        // Must match Serialize(decimal) so that stored strings parse back on any locale.
        NumberFormatInfo numberFormat = new NumberFormatInfo();
        numberFormat.NumberDecimalSeparator = ".";

        decimalValue = Decimal.Parse(value, numberFormat);
      }
      catch
      {
        return false;
      }

      return true;
    }


        /// <summary>
    /// Serialize a font to its string representation.
    /// If there is no string for the serialization of
    /// this font, the method will return false.
    /// </summary>
    /// <param name="font"> unserialized font </param>
    /// <param name="value"> out: string representation of this font </param>
    /// <returns> true if string exists </returns>
    public static bool Serialize(Font font, out string value)
    {
      // Fonts, like colours, are only as serializable as FontCache allows; an unknown font gives
      // false.
      return FontCache.Instance().GetSerializedFont(font, out value);
    }

    /// <summary>
    /// Deserialize a string representation back to a font.
    /// If there is no font for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the font </param>
    /// <param name="font"> out: deserialized font </param>
    /// <returns> true if font exists </returns>
    public static bool Deserialize(string value, out Font font)
    {
      // Reading depends on the same FontCache contents as writing.
      return FontCache.Instance().GetDeserializedFont(value, out font);
    }

    /// <summary>
    /// Serialize a symbol configuration to its string representation.
    /// </summary>
    /// <param name="symbolConfiguration"> unserialized symbol configuration </param>
    /// <param name="value"> out: string representation of this symbol configuration </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(SymbolConfiguration symbolConfiguration, out string value)
    {
      // A null configuration counts as success with an empty string, so callers store an empty
      // value rather than fail.
      value = string.Empty;

      if (symbolConfiguration == null)
      {
        return true;
      }

      // empty symbol types have an existing serialization string at the moment
      if (symbolConfiguration.SerializationString != "")
      {
        // A configuration read from a string keeps that exact string, so loading and saving
        // reproduces older versions byte for byte.
        value = symbolConfiguration.SerializationString;
        return true;
      }

      bool returnValue;
      try
      {
        // Version 5 writes 13 fields separated by ";": 0 version, 1 type, 2 database or namespace,
        // 3 node, 4 message, 5 symbol, 6 data type, 7 network, 8 channel, 9 index or instance, 10
        // major version, 11 method type, 12 property name.
        string version = "5";
        string symbolType = string.Format("{0}", (int)symbolConfiguration.SymbolType);
        string symbolDataType = string.Format("{0}", (int)symbolConfiguration.SymbolDataType);
        string propertyName = symbolConfiguration.PropertyName;

        switch (symbolConfiguration.SymbolType)
        {
          case SymbolTypes.Signal:
            // If the object is not the matching subclass, value stays empty but the method still
            // returns true.
            SignalConfiguration signal = symbolConfiguration as SignalConfiguration;
            if (signal != null)
            {
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 signal.DatabaseName,
                 signal.NodeName,
                 signal.MessageName,
                 signal.SymbolName,
                 symbolDataType,
                 //  0;1;2;3;4;5;6
                 signal.NetworkName,
                 signal.ChannelName,
                 "-1" /*instanceID*/,
                 ""   /*majorVersion*/,
                 "",  /*methodType*/
                 propertyName);
              //  7;8;9;10;11;12
            }
            returnValue = true;
            break;

          case SymbolTypes.EnvironmentVariable:
            EnvironmentVariableConfiguration environmentVariable = symbolConfiguration as EnvironmentVariableConfiguration;
            if (environmentVariable != null)
            {
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 environmentVariable.DatabaseName,
                 "", "",
                 environmentVariable.SymbolName,
                 symbolDataType,
                 "", "", "-1", "", "", propertyName);
            }
            returnValue = true;
            break;

          case SymbolTypes.SystemVariable:
            SystemVariableConfiguration systemVariable = symbolConfiguration as SystemVariableConfiguration;
            if (systemVariable != null)
            {
              // The system variable index is written in field 9, the slot Deserialize reads as
              // instanceID.
              string index = string.Format("{0}", systemVariable.Index);
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 systemVariable.NamespaceName,
                 "",
                 "",
                 systemVariable.SymbolName,
                 symbolDataType,
                 "", "", index, "", "", propertyName);
            }
            returnValue = true;
            break;

          case SymbolTypes.SystemVariableMember:
            SystemVariableMemberConfiguration systemVariableMember = symbolConfiguration as SystemVariableMemberConfiguration;
            if (systemVariableMember != null)
            {
              // The member path is written in field 5 and the variable name in field 4, where
              // Deserialize reads them back as propertyName and messageName.
              string memberIndex = string.Format("{0}", systemVariableMember.Index);
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 systemVariableMember.NamespaceName,
                 "",
                 systemVariableMember.VariableName,
                 systemVariableMember.MemberPath,
                 symbolDataType,
                 "", "", memberIndex, "", "", propertyName);
            }
            returnValue = true;
            break;

          case SymbolTypes.Label:
            LabelConfiguration label = symbolConfiguration as LabelConfiguration;
            if (label != null)
            {
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 "",
                 "", "",
                 label.SymbolName,
                 symbolDataType,
                 "", "", "-1", "", "", propertyName);
            }
            returnValue = true;
            break;

          case SymbolTypes.DiagnosticParameter:
            DiagnosticParameterConfiguration diagnosticParameter = symbolConfiguration as DiagnosticParameterConfiguration;
            if (diagnosticParameter != null)
            {
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 diagnosticParameter.EcuQualifier,
                 diagnosticParameter.ServiceQualifier,
                 diagnosticParameter.PrimitiveQualifier,
                 diagnosticParameter.SymbolName,
                 symbolDataType,
                 diagnosticParameter.VariantQualifier,
                 diagnosticParameter.ParameterPath, "-1", "", "", propertyName);
            }
            returnValue = true;
            break;

          case SymbolTypes.FunctionBusPort:
            FunctionBusPortConfiguration functionBusPortConfig = symbolConfiguration as FunctionBusPortConfiguration;
            if (functionBusPortConfig != null)
            {
              // The function-bus type is written as a number in field 5, which Deserialize reads
              // with TryParse from propertyName.
              string fbType = string.Format("{0}", (int)functionBusPortConfig.FbType);
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 functionBusPortConfig.NamespaceName,                     //[2]
                 functionBusPortConfig.PortPath,                          //[3]
                 functionBusPortConfig.Member,                            //[4]
                 fbType, symbolDataType,                                  //[5][6]
                 "", "", "-1", "", "", propertyName);
            }
            returnValue = true;
            break;
          case SymbolTypes.FunctionBusMethod:
            FunctionBusMethodConfiguration functionBusMethodConfig = symbolConfiguration as FunctionBusMethodConfiguration;
            if (functionBusMethodConfig != null)
            {
              string methodFbType = string.Format("{0}", (int)functionBusMethodConfig.FbType);
              value = string.Format
                ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                 version, symbolType,
                 functionBusMethodConfig.NamespaceName,                     //[2]
                 functionBusMethodConfig.PortPath,                          //[3]
                 functionBusMethodConfig.Member,                            //[4]
                 methodFbType, symbolDataType,                            //[5][6]
                 "", "", "-1", "", "", propertyName);
            }
            returnValue = true;
            break;
          case SymbolTypes.ServiceSignal:
            ServiceSignalConfiguration serviceSignalConfig = symbolConfiguration as ServiceSignalConfiguration;
            if (serviceSignalConfig != null)
            {
              // Only service signals fill fields 10 and 11, which Deserialize requires for this
              // type.
              value = string.Format
                  ("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                   version, symbolType,
                   serviceSignalConfig.DatabaseName,
                   serviceSignalConfig.ServiceInterfaceAndPackage,
                   serviceSignalConfig.MethodName,
                   serviceSignalConfig.ParameterAndPath,
                   symbolDataType,
                   serviceSignalConfig.NetworkName,
                   serviceSignalConfig.ChannelName,
                   serviceSignalConfig.InstanceID,
                   serviceSignalConfig.MajorVersion,
                   serviceSignalConfig.MethodType,
                   propertyName);
            }
            returnValue = true;
            break;
          default:
            // Types without a case give an empty string but still return true.
            returnValue = true;
            break;
        }
      }
      catch
      {
        // Any exception, for example from a property getter, becomes false; value keeps whatever
        // was assigned before the throw.
        returnValue = false;
      }

      return returnValue;
    }

    /// <summary>
    /// Deserialize a string representation back to a signal configuration.
    /// </summary>
    /// <param name="value"> string representation of the symbol configuration </param>
    /// <param name="symbolConfiguration"> out: deserialized signal configuration </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out SymbolConfiguration symbolConfiguration)
    {
      symbolConfiguration = null;

      if (value == null)
      {
        return false;
      }

      bool returnValue;
      try
      {
        // Field values must contain no ";", or every later field shifts and the indexes below read
        // the wrong parts.
        string[] serializationStringArray = value.Split(';');
        // A non-numeric version throws and the whole call returns false with no configuration.
        int version = Convert.ToInt32(serializationStringArray[0]);

        SymbolTypes symbolType = SymbolTypes.Unknown;
        SymbolDataTypes symbolDataType = SymbolDataTypes.Unknown;
        string databaseName = "";
        string nodeName = "";
        string messageName = "";
        string propertyName = "";
        String sNetworkName = "";
        String sChannelName = "";
        // The raw input is kept and stored on the result, so Serialize later writes it back
        // unchanged.
        string serializationString = value;
        int instanceID = -1;
        string sMethodType = "";

        if (version == 1)
        {
          // Version 1 holds six fields, with no data type, network or channel.
          symbolType = (SymbolTypes)Convert.ToInt32(serializationStringArray[1]);
          databaseName = serializationStringArray[2];
          nodeName = serializationStringArray[3];
          messageName = serializationStringArray[4];
          propertyName = serializationStringArray[5];
        }
        else if (version == 2)
        {
          symbolType = (SymbolTypes)Convert.ToInt32(serializationStringArray[1]);
          symbolDataType = (SymbolDataTypes)Convert.ToInt32(serializationStringArray[6]);
          databaseName = serializationStringArray[2];
          nodeName = serializationStringArray[3];
          messageName = serializationStringArray[4];
          propertyName = serializationStringArray[5];
        }
        else if (version == 3)
        {
          symbolType = (SymbolTypes)Convert.ToInt32(serializationStringArray[1]);
          symbolDataType = (SymbolDataTypes)Convert.ToInt32(serializationStringArray[6]);
          databaseName = serializationStringArray[2];
          nodeName = serializationStringArray[3];
          messageName = serializationStringArray[4];
          propertyName = serializationStringArray[5];
          sNetworkName = serializationStringArray[7];
          sChannelName = serializationStringArray[8];
        }
        else if (version == 4)
        {
          symbolType = (SymbolTypes)Convert.ToInt32(serializationStringArray[1]);
          symbolDataType = (SymbolDataTypes)Convert.ToInt32(serializationStringArray[6]);
          databaseName = serializationStringArray[2];
          nodeName = serializationStringArray[3];
          messageName = serializationStringArray[4];
          propertyName = serializationStringArray[5];
          sNetworkName = serializationStringArray[7];
          sChannelName = serializationStringArray[8];
          // Version 4 adds the instance or index in field 9.
          instanceID = Convert.ToInt32(serializationStringArray[9]);
        }
        else if (version == 5)
        {
          symbolType = (SymbolTypes)Convert.ToInt32(serializationStringArray[1]);
          symbolDataType = (SymbolDataTypes)Convert.ToInt32(serializationStringArray[6]);
          databaseName = serializationStringArray[2];
          nodeName = serializationStringArray[3];
          messageName = serializationStringArray[4];
          propertyName = serializationStringArray[5];
          sNetworkName = serializationStringArray[7];
          sChannelName = serializationStringArray[8];
          instanceID = Convert.ToInt32(serializationStringArray[9]);
          // Version 5 reads field 12, so a version 5 string with fewer than 13 fields throws and
          // returns false.
          sMethodType = serializationStringArray[12];
        }
        else
        {
          // Check minimal length first
          if (serializationStringArray.Length < 6)
          {
            // Returns true with a null configuration, so callers must check for null even on
            // success.
            return true;
          }

          symbolType = (SymbolTypes)Convert.ToInt32(serializationStringArray[1]);
          databaseName = serializationStringArray[2];
          nodeName = serializationStringArray[3];
          messageName = serializationStringArray[4];
          propertyName = serializationStringArray[5];

          // For unknown versions each group of fields is read only when the array is long enough,
          // so shorter strings degrade instead of throwing.
          if (serializationStringArray.Length >= 7)
            symbolDataType = (SymbolDataTypes)Convert.ToInt32(serializationStringArray[6]);

          if (serializationStringArray.Length >= 9)
          {
            sNetworkName = serializationStringArray[7];
            sChannelName = serializationStringArray[8];
          }

          if (serializationStringArray.Length >= 10)
          {
            instanceID = Convert.ToInt32(serializationStringArray[9]);
          }

          if (serializationStringArray.Length >= 13)
          {
            sMethodType = serializationStringArray[12];
          }
        }

        switch (symbolType)
        {
          case SymbolTypes.Signal:
            symbolConfiguration = new SignalConfiguration(propertyName, messageName, nodeName, databaseName, sNetworkName, sChannelName, symbolDataType, sMethodType);
            break;

          case SymbolTypes.EnvironmentVariable:
            symbolConfiguration = new EnvironmentVariableConfiguration(propertyName, databaseName, symbolDataType, sMethodType);
            break;

          case SymbolTypes.SystemVariable:
            symbolConfiguration = new SystemVariableConfiguration(propertyName, databaseName, symbolDataType, instanceID, sMethodType);
            break;

          case SymbolTypes.SystemVariableMember:
            symbolConfiguration = new SystemVariableMemberConfiguration(propertyName, messageName, databaseName, symbolDataType, instanceID, sMethodType);
            break;

          case SymbolTypes.Label:
            symbolConfiguration = new LabelConfiguration(propertyName, symbolDataType, sMethodType);
            break;

          case SymbolTypes.DiagnosticParameter:
            symbolConfiguration = new DiagnosticParameterConfiguration(propertyName, databaseName, sNetworkName, nodeName, messageName, sChannelName, symbolDataType, sMethodType);
            break;
          case SymbolTypes.FunctionBusPort:
            FBSymbolVeType fbType = FBSymbolVeType.Signal;
            int fbTypeValue = 0;
            // For function-bus entries field 5 holds the numeric type; text that does not parse
            // falls back to Signal.
            if (Int32.TryParse(propertyName, out fbTypeValue))
            {
              fbType = (FBSymbolVeType)fbTypeValue; ;
            }
            symbolConfiguration = new FunctionBusPortConfiguration(nodeName, databaseName, messageName, fbType, symbolDataType, sMethodType);
            break;
          case SymbolTypes.FunctionBusMethod:
            FBSymbolVeType method = FBSymbolVeType.Signal;
            int methodValue = 0;
            if (Int32.TryParse(propertyName, out methodValue))
            {
              method = (FBSymbolVeType)methodValue; ;
            }
            symbolConfiguration = new FunctionBusMethodConfiguration(nodeName, databaseName, method, symbolDataType, sMethodType);
            break;
          case SymbolTypes.ServiceSignal:
            {
              // A service signal with fewer than 11 fields returns true and a null configuration.
              if (serializationStringArray.Length < 11)
              {
                return true;
              }

              int serviceInstanceID = Convert.ToInt32(serializationStringArray[10]);
              // Without field 11 the major version defaults to 2.
              int majorVersion = 2;
              if (serializationStringArray.Length > 11)
              {
                majorVersion = Convert.ToInt32(serializationStringArray[11]);
              }

              symbolConfiguration = new ServiceSignalConfiguration(propertyName, messageName, serviceInstanceID, instanceID, nodeName, databaseName, sNetworkName, sChannelName, symbolDataType, majorVersion, sMethodType);
              break;
            }

          default:
            // Unknown types still get a base configuration, so their string is kept and written
            // back by Serialize.
            symbolConfiguration = new SymbolConfiguration();
            break;
        }

        symbolConfiguration.SerializationString = serializationString;
        returnValue = true;
      }
      catch
      {
        returnValue = false;
      }
      return returnValue;
    }

    /// <summary>
    /// Serialize an enumeration to its string representation.
    /// </summary>
    /// <param name="enumValue"> enumeration </param>
    /// <param name="value"> out: string representation of the enumeration </param>
    /// <returns></returns>
    public static bool Serialize(Enum enumValue, out string value)
    {
      // A null enumValue throws here, since there is no catch in this overload.
      value = enumValue.ToString();
      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to an enumeration.
    /// If there is no enumeration for this string, the method will 
    /// return null.
    /// </summary>
    /// <param name="value"> string representation of the enumeration </param>
    /// <param name="enumType"> type of the enumeration </param>
    /// <returns> enumeration if the conversion was successful, null if not </returns>
    public static Enum Deserialize(string value, Type enumType)
    {
      Enum enumeration = null;

      try
      {
        EnumConverter converter = new EnumConverter(enumType);
        // The conversion is culture-invariant; unknown names, a null value or a non-enum type all
        // end up as a null return.
        enumeration = (Enum)converter.ConvertFromInvariantString(value);
      }
      catch
      {
        // conversion not successful
      }
      return enumeration;
    }

    /// <summary>
    /// Serialize a size to its string representation.
    /// </summary>
    /// <param name="size"> unserialized size </param>
    /// <param name="value"> out: string representation of this size </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Serialize(Size size, out string value)
    {
      value = string.Empty;

      try
      {
        // Written as "width, height", for example "120, 40"; Deserialize splits on the comma.
        value = string.Format("{0}, {1}", size.Width, size.Height);
      }
      catch
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Deserialize a string representation back to a size.
    /// If there is no size for this string, the method will 
    /// return false.
    /// </summary>
    /// <param name="value"> string representation of the size </param>
    /// <param name="size"> out: deserialized size </param>
    /// <returns> true if the conversion was successful, false if not </returns>
    public static bool Deserialize(string value, out Size size)
    {
      size = new Size();

      if (value == null)
      {
        return false;
      }

      try
      {
        // Only exactly two parts are parsed; "1,2,3" or "5" leave the default size and still
        // return true.
        string[] parts = value.Split(',');
        if (parts.Length == 2)
        {
          int width = 0;
          int height = 0;
          try
          {
            // Int32.Parse tolerates the space after the comma. Bad numbers are swallowed, so size
            // stays empty and the call still returns true.
            width = Int32.Parse(parts[0]);
            height = Int32.Parse(parts[1]);
            size = new Size(width, height);
          }
          catch
          {
          }
        }
      }
      catch
      {
        return false;
      }

      return true;
    }

    #endregion
  }
}
