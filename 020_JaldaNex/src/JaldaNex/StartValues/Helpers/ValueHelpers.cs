/*
 * Static helpers that read the details of a configured value object (raw type, initial value,
 * value table, unit, array position, icon) and convert its values between raw and physical form
 * and between text and typed values. Most lookups first call ValueObjectExists, then
 * GetValueObject, and fall back to null, an empty string or -1 when either finds nothing. Text is
 * turned into typed values by TryConvertFromString, which ConvertValueType and CanConvert share,
 * and ToString writes values back out in invariant-culture forms that those parsers accept. Hex
 * helpers handle a "0x" prefix in single values and in ";"-separated lists. SerializeString and
 * DeserializeString split and rejoin long strings. The only shared state is a set of static fields
 * that none of the methods change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZenraRo.SystemVariables;
using JaldaNex.StartValues.GUI;
using JaldaNex.StartValues.Properties;
using Vector.Common.DevExpress;

namespace JaldaNex.StartValues.Helpers
{
    using JaldaNex.ValueObjects;

    internal partial class ValueHelpers
    {
        /// <summary>
        /// Number of characters between inserted split markers in SerializeString.
        /// </summary>
        private static int mSplitPos = 200;
        /// <summary>
        /// Marker inserted by SerializeString and stripped by DeserializeString; it is three
        /// characters long, which is why SerializeString advances by mSplitPos + 3.
        /// </summary>
        private static String mSplitString = "%\n%";
        /// <summary>
        /// Separator array for string.Split, built from Delimiter so that the hex helpers split on
        /// the same ";" that FormatHex joins with.
        /// </summary>
        private static string[] DelimiterArray = new string[]{Delimiter};

        public static string Delimiter
        {
            get { return ";"; }
        }

        /// <summary>
        /// Scales a physical value to raw with raw = (phys - offset) / factor, using the value
        /// object's heuristic factor and offset. Example: factor 0.5, offset 10 and phys 20 give
        /// (20 - 10) / 0.5 = 40. The value is returned unchanged when the raw type is null or not
        /// one of the five number types, when physValue is null, or for an environment variable
        /// outside CANoe.
        /// </summary>
        public static object PhysToRaw(IConfiguredValueObject configuredValueObject, Type rawDataType, object physValue, bool isCANoe)
        {
            if (configuredValueObject == null)
            {
                // With no configured object, the value is returned as invariant-culture text
                // rather than as a number, unlike RawToPhys, which returns its input here.
                return ToString(physValue);
            }
            else
            {
                if (rawDataType == null)
                {
                    return physValue;
                }
                else
                {
                    if (physValue == null)
                    {
                        return physValue;
                    }
                    else
                    {
                        if (IsNumberType(rawDataType) == false)
                        {
                            return physValue;
                        }
                        else
                        {
                            if (configuredValueObject is IConfiguredEnvVar && isCANoe == false)
                            {
                                return physValue;
                            }
                            else
                            {
                                // Identity defaults, used when no value object is found, so the
                                // formula below then only changes the type.
                                double heuristicalFactor = 1.0;
                                double heuristicalOffset = 0;
                                if (ValueObjectExists(configuredValueObject))
                                {
                                    IValueObject valueObject = configuredValueObject.GetValueObject();
                                    if (valueObject != null)
                                    {
                                        heuristicalFactor = valueObject.HeuristicalFactor;
                                        heuristicalOffset = valueObject.HeuristicalOffset;
                                    }
                                }

                                //  no conversion
                                if (rawDataType == physValue.GetType() && heuristicalFactor == 1.0 && heuristicalOffset == 0)
                                {
                                    return physValue;
                                }

                                var physValueDouble = Convert.ToDouble(physValue);

                                // convert to raw value
                                double rawValue = (physValueDouble - heuristicalOffset) / heuristicalFactor;

                                // Convert.ChangeType rounds a double to the nearest integer
                                // (halves to even) when the raw type is integral. If the
                                // conversion throws, ConvertValueType returns the double itself.
                                return ConvertValueType(rawDataType, rawValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of PhysToRaw: phys = raw * factor + offset. Example: factor 0.5, offset 10 and
        /// raw 40 give 40 * 0.5 + 10 = 30. Unlike PhysToRaw, both the target type and the runtime
        /// type of rawValue must be number types, and a null configured object returns rawValue
        /// untouched.
        /// </summary>
        public static object RawToPhys(IConfiguredValueObject configuredValueObject, Type physDataType, object rawValue, bool isCANoe)
        {
            if (configuredValueObject == null)
            {
                return rawValue;
            }
            else
            {
                if (physDataType == null)
                {
                    return rawValue;
                }
                else
                {
                    if (rawValue == null)
                    {
                        return rawValue;
                    }
                    else
                    {
                        if (IsNumberType(physDataType) == false || IsNumberType(rawValue.GetType()) == false)
                        {
                            return rawValue;
                        }
                        else
                        {
                            if (configuredValueObject is IConfiguredEnvVar && isCANoe == false)
                            {
                                return rawValue;
                            }
                            else
                            {
                                double heuristicalFactor = 1.0;
                                double heuristicalOffset = 0;
                                if (ValueObjectExists(configuredValueObject))
                                {
                                    IValueObject valueObject = configuredValueObject.GetValueObject();
                                    if (valueObject != null)
                                    {
                                        heuristicalFactor = valueObject.HeuristicalFactor;
                                        heuristicalOffset = valueObject.HeuristicalOffset;
                                    }
                                }

                                //  no conversion
                                if (physDataType == rawValue.GetType() && heuristicalFactor == 1.0 && heuristicalOffset == 0)
                                {
                                    return rawValue;
                                }

                                var rawValueDouble = Convert.ToDouble(rawValue);

                                // convert to physical value
                                double physValue = rawValueDouble * heuristicalFactor + heuristicalOffset;

                                // The result has the physical type, so for an integral
                                // physDataType a fractional result is rounded by
                                // Convert.ChangeType.
                                return ConvertValueType(physDataType, physValue);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for the five configured kinds this class handles. Null, or any other
        /// implementation, gives false.
        /// </summary>
        public static bool IsValidConfiguredValueObject(IConfiguredValueObject value)
        {
            bool isValidConfiguredValueObject = false;
            if (value is IConfiguredSysVar || value is IConfiguredSysVarMember || value is IConfiguredDBSignal || value is IConfiguredEnvVar || value is IConfiguredSomeIpServiceParameter)
            {
                isValidConfiguredValueObject = true;
            }

            return isValidConfiguredValueObject;
        }

        /// <summary>
        /// True when the object is one of the five configured kinds and its underlying definition
        /// is set: the signal, environment variable, system variable, member or data type
        /// declaration. Null input fails every cast and gives false.
        /// </summary>
        public static bool ValueObjectExists(IConfiguredValueObject configuredValueObject)
        {
            var configuredDbSignal = configuredValueObject as IConfiguredDBSignal;
            var configuredEnvVar = configuredValueObject as IConfiguredEnvVar;
            var configuredSysVar = configuredValueObject as IConfiguredSysVar;
            var configuredSysVarMember = configuredValueObject as IConfiguredSysVarMember;
            var configuredSomeIpServiceParameter = configuredValueObject as IConfiguredSomeIpServiceParameter;

            if ((configuredDbSignal == null || configuredDbSignal.DBSignal == null) &&
                (configuredEnvVar == null || configuredEnvVar.EnvVar == null) &&
                (configuredSysVar == null || configuredSysVar.SysVar == null) &&
                (configuredSysVarMember == null || configuredSysVarMember.SysVarMember == null) &&
                (configuredSomeIpServiceParameter == null || configuredSomeIpServiceParameter.DataTypeDeclaration == null))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null when there is no value object. Callers such as PhysToRaw treat a null type as
        /// "return the value unconverted".
        /// </summary>
        public static Type GetRawDataType(IConfiguredValueObject configuredValueObject)
        {
            if (ValueObjectExists(configuredValueObject))
            {
                IValueObject valueObject = configuredValueObject.GetValueObject();
                if (valueObject != null)
                {
                    return valueObject.RawValueType;
                }
            }

            return null;
        }

        /// <summary>
        /// Gives the array index of a system variable (member) and the length of its array value;
        /// arrayIndex -1 means the whole array, arrayLength 0 that the value is no array.
        /// </summary>
        public static void GetSystemVariableArrayInfo(IConfiguredValueObject configuredValueObject, out int arrayIndex, out int arrayLength)
        {
            // Index -1 comes from GetArrayIndex for anything but a system variable or member,
            // including null.
            arrayIndex = GetArrayIndex(configuredValueObject);
            arrayLength = 0;
            IValueObject valueObject = configuredValueObject == null ? null : configuredValueObject.GetValueObject();
            if (valueObject != null)
            {
                var element = valueObject.GetUnderlyingObject() as IElement;
                // The length comes from the element's current Value, not its initial value. Any
                // non-array value leaves arrayLength at 0.
                Array value = element == null ? null : element.Value as Array;
                if (value != null)
                {
                    arrayLength = value.Length;
                }
            }
        }

        /// <summary>
        /// Only system variables and their members carry an index. Every other kind, and null,
        /// gives -1, which callers read as "not an element".
        /// </summary>
        public static int GetArrayIndex(IConfiguredValueObject configuredValueObject)
        {
            int arrayIndex = -1;
            if (configuredValueObject is IConfiguredSysVar)
            {
                arrayIndex = (configuredValueObject as IConfiguredSysVar).ArrayIndex;
            }
            else if (configuredValueObject is IConfiguredSysVarMember)
            {
                arrayIndex = (configuredValueObject as IConfiguredSysVarMember).ArrayIndex;
            }

            return arrayIndex;
        }

        /// <summary>
        /// For system variables and members, a stored initial value is narrowed to the addressed
        /// element when the configuration points at one array element. A missing initial value is
        /// replaced by a type default. Other kinds return whatever their value object reports,
        /// which may be null.
        /// </summary>
        public static object GetInitialValue(IConfiguredValueObject configuredValueObject)
        {
            object value = null;
            if (ValueObjectExists(configuredValueObject))
            {
                if (configuredValueObject is IConfiguredSysVar || configuredValueObject is IConfiguredSysVarMember)
                {
                    IValueObject valueObject = configuredValueObject.GetValueObject();
                    if (valueObject != null)
                    {
                        valueObject.GetInitialValue(out value);
                        if (value != null)
                        {
                            if (configuredValueObject is IConfiguredSysVar || configuredValueObject is IConfiguredSysVarMember)
                            {
                                SVDataType dataType = GetSvDataType(configuredValueObject);
                                if (dataType == SVDataType.DoubleArray || dataType == SVDataType.IntegerArray)
                                {
                                    // Example: an IntegerArray with initial value {5, 6, 7} and
                                    // ArrayIndex 1 yields 6. With index -1 the whole array is
                                    // returned.
                                    int arrayIndex = GetArrayIndex(configuredValueObject);
                                    if (arrayIndex > -1)
                                    {
                                        if (dataType == SVDataType.IntegerArray && value is int[])
                                        {
                                            value = ((int[])value)[arrayIndex];
                                        }
                                        else
                                        {
                                            if (dataType == SVDataType.DoubleArray && value is double[])
                                            {
                                                value = ((double[])value)[arrayIndex];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no stored initial value, the default depends on the element
                            // type. Integer and Float both get a boxed int 0, and unknown types
                            // fall to the same default.
                            SVDataType dataType = GetSvDataType(valueObject);
                            switch (dataType)
                            {
                                case SVDataType.Integer:
                                case SVDataType.Float:
                                    {
                                        value = 0;
                                        break;
                                    }
                                case SVDataType.IntegerArray:
                                case SVDataType.DoubleArray:
                                    {
                                        // show default init. value for user
                                        value = GetDefaultInitialValueForArrayOrArrayElement(configuredValueObject);
                                        break;
                                    }
                                case SVDataType.Data:
                                    {
                                        value = new byte[0];
                                        break;
                                    }
                                case SVDataType.UnicodeString:
                                    {
                                        value = string.Empty;
                                        break;
                                    }
                                default:
                                    {
                                        value = 0;
                                        break;
                                    }
                            }
                        }
                    }
                }
                else
                {
                    // Signals, environment variables and service parameters keep their own initial
                    // value with no narrowing or defaulting.
                    IValueObject valueObject = configuredValueObject.GetValueObject();
                    if (valueObject != null)
                    {
                        valueObject.GetInitialValue(out value);
                    }
                }
            }

            return value;
        }

        public static ValueObjects.IValueTable GetValueTable(IConfiguredValueObject configuredValueObject)
        {
            if (ValueObjectExists(configuredValueObject))
            {
                IValueObject valueObject = configuredValueObject.GetValueObject();
                if (valueObject != null)
                {
                    return valueObject.ValueTable;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the text of a value table entry. The value is first converted to long, so a
        /// double is rounded (for example 3.7 reads entry 4). Null values, non-numeric values and a
        /// missing table give an empty string.
        /// </summary>
        public static string GetValueTableEntryDescription(ValueObjects.IValueTable valueTable, object physValue)
        {
            string entryDescription = string.Empty;
            if (physValue != null)
            {
                Type dataType = physValue.GetType();
                if (valueTable != null && IsNumberType(dataType))
                {
                    long longValue = (long)ConvertValueType(typeof (long), physValue);
                    entryDescription = valueTable.GetDescription(longValue);
                }
            }
            return entryDescription;
        }

        /// <summary>
        /// Returns the number the table gives for an entry's text through GetMaxValue, widened to
        /// double. physValue stays 0 and the result is false when the table is null or the lookup
        /// fails.
        /// </summary>
        public static bool GetValueTableEntryValue(ValueObjects.IValueTable valueTable, string valueString, out double physValue)
        {
            physValue = 0;
            long longValue;
            if (valueTable != null && valueTable.GetMaxValue(valueString, out longValue))
            {
                physValue = longValue;
                return true;
            }
            return false;
        }

        public static string GetUnit(IConfiguredValueObject configuredValueObject)
        {
            if (ValueObjectExists(configuredValueObject))
            {
                IValueObject valueObject = configuredValueObject.GetValueObject();
                if (valueObject != null)
                {
                    return valueObject.Unit;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Two nulls compare equal and one null is unequal. Otherwise the decision goes to the
        /// first object's Equals.
        /// </summary>
        public static bool Equals(IConfiguredValueObject object1, IConfiguredValueObject object2)
        {
            if (object1 == null && object2 == null)
            {
                return true;
            }
            if (object1 == null || object2 == null)
            {
                return false;
            }
            return object1.Equals(object2);
        }

        /// <summary>
        /// Picks the image list index that GetToolTipForImageIndex maps back to a tooltip. The base
        /// indices are 0 for a system variable, 1 for an environment variable, 2 to 5 and 7 to 9
        /// for signals by bus, 6 for a member, and 9 also for service parameters. A custom icon is
        /// offset by MainStartValuesControl.FirstCustomSVIconIndex.
        /// </summary>
        public static int GetImageIndex(IConfiguredValueObject configuredValueObject)
        {
            // for no image
            int imageIndex = -1;

            if (configuredValueObject == null)
            {
                imageIndex = -1;
            }
            else if (configuredValueObject is IConfiguredSysVar)
            {
                ISystemVariable systemVariable = (configuredValueObject as IConfiguredSysVar).SysVar;

                // image index for SV and custom SV
                if (systemVariable != null && systemVariable.CustomIconIndex != -1)
                {
                    // Example: CustomIconIndex 2 gives FirstCustomSVIconIndex + 2. A value of -1
                    // means no custom icon, so the standard index is used.
                    imageIndex = MainStartValuesControl.FirstCustomSVIconIndex + systemVariable.CustomIconIndex;
                }
                else
                {
                    imageIndex = 0;
                }
            }
            else if (configuredValueObject is IConfiguredEnvVar)
            {
                // image list index of environment var
                imageIndex = 1;
            }
            else if (configuredValueObject is IConfiguredDBSignal)
            {
                // default = message signal
                imageIndex = 2;

                // Bus types not listed below leave the generic signal index 2.
                JaldaNex.SymbolSelectionItem symbolSelectionItem = configuredValueObject.GetSymbolicData();
                if (symbolSelectionItem != null)
                {
                    if (symbolSelectionItem.BusType == JaldaNex.BusType.CAN)
                    {
                        imageIndex = 3;
                    }
                    else if (symbolSelectionItem.BusType == JaldaNex.BusType.FlexRay)
                    {
                        imageIndex = 4;
                    }
                    else if (symbolSelectionItem.BusType == JaldaNex.BusType.LIN)
                    {
                        imageIndex = 5;
                    }
                    else if (symbolSelectionItem.BusType == JaldaNex.BusType.BusType_AFDX)
                    {
                        imageIndex = 7;
                    }
                    else if (symbolSelectionItem.BusType == JaldaNex.BusType.Bus_AFDXLine)
                    {
                        imageIndex = 8;
                    }
                    else if (symbolSelectionItem.BusType == JaldaNex.BusType.Ethernet)
                    {
                        imageIndex = 9;
                    }
                }
            }
            else if (configuredValueObject is IConfiguredSysVarMember)
            {
                IMember member = (configuredValueObject as IConfiguredSysVarMember).SysVarMember;

                // image index for SV and custom SV
                if (member != null && member.CustomIconIndex != -1)
                {
                    imageIndex = MainStartValuesControl.FirstCustomSVIconIndex + member.CustomIconIndex;
                }
                else
                {
                    imageIndex = 6;
                }
            }
            else if (configuredValueObject is IConfiguredSomeIpServiceParameter)
            {
                // Service parameters share index 9 with Ethernet signals, so they get the Ethernet
                // signal tooltip.
                imageIndex = 9;
            }

            return imageIndex;
        }

        /// <summary>
        /// Inverse of the fixed indices from GetImageIndex. Both AFDX indices share one tooltip,
        /// and any index outside 0 to 9, including -1, gives an empty string.
        /// </summary>
        public static string GetToolTipForImageIndex(int imageIndex)
        {
            switch (imageIndex)
            {
                // system variable
                case 0:
                    return Resources.ToolTip_Type_SystemVariable;
                // environment variable
                case 1:
                    return Resources.ToolTip_Type_EnvironmentVariable;
                // signal
                case 2:
                    return Resources.ToolTip_Type_Signal;
                // signal CAN
                case 3:
                    return Resources.ToolTip_Type_SignalCAN;
                // signal FlexRay
                case 4:
                    return Resources.ToolTip_Type_SignalFlexRay;
                // signal LIN
                case 5:
                    return Resources.ToolTip_Type_SignalLIN;
                // system variable member
                case 6:
                    return Resources.ToolTip_Type_SystemVariableMember;
                // Signal Afdx
                case 7:
                case 8:
                    return Resources.ToolTip_Type_SignalAfdx;
                // symbol ethernet
                case 9:
                    return Resources.ToolTip_Type_SignalEthernet;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Parses text into targetType. Because &amp;&amp; binds tighter than ||, only the parser
        /// matching targetType runs. On success resultObject holds the typed value. On a failed
        /// parse it holds what that parser left (0 for numbers, null for byte arrays). For string,
        /// or for a type not listed, it keeps the original text, and an unlisted type returns
        /// false.
        /// </summary>
        internal static bool TryConvertFromString(Type targetType, string stringValue, bool isHexadecimalNumber, out object resultObject)
        {
            var result = false;
            resultObject = stringValue;
            if (targetType != null)
            {
                if (targetType.Equals(typeof(string)))
                {
                    resultObject = stringValue;
                    result = true;
                }
                else if (targetType.Equals(typeof(double)) && TryParseDouble(stringValue, out resultObject) ||
                         (targetType.Equals(typeof(int)) && TryParseInteger32(stringValue, isHexadecimalNumber, out resultObject)) ||
                         (targetType.Equals(typeof(uint)) && TryParseUInteger32(stringValue, isHexadecimalNumber, out resultObject)) ||
                         (targetType.Equals(typeof(long)) && TryParseInteger64(stringValue, isHexadecimalNumber, out resultObject)) ||
                         (targetType.Equals(typeof(ulong)) && TryParseUInteger64(stringValue, isHexadecimalNumber, out resultObject)) ||
                         (targetType.Equals(typeof(byte[])) && TryParseByteArray(stringValue, out resultObject)) ||
                         (targetType.Equals(typeof(double[])) && TryParseDoubleArray(stringValue, out resultObject)) ||
                         targetType.Equals(typeof(int[])) && TryParseIntArray(stringValue, isHexadecimalNumber, out resultObject))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Tests a conversion without keeping its result. Strings go through the text parsers,
        /// which honour the hex flag. Other values go through Convert.ChangeType, and any exception
        /// from it, such as a null value for a value type, gives false.
        /// </summary>
        internal static bool CanConvert(Type targetType, object value, bool isHexadecimalNumber = false)
        {
            var result = false;
            object rValue = null;
            if (targetType != null)
            {
                if (value is string)
                {
                    result = TryConvertFromString(targetType, value as string, isHexadecimalNumber, out rValue);
                }
                else
                {
                    try
                    {
                        rValue = Convert.ChangeType(value, targetType);
                        result = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts like CanConvert but returns the value itself. A string that fails to parse
        /// comes back as the parser's leftover (for example "abc" to int gives 0). A non-string
        /// that ChangeType rejects comes back unchanged, and a null targetType gives null.
        /// </summary>
        public static object ConvertValueType(Type targetType, object value, bool isHexadecimalNumber = false)
        {
            object rValue = null;

            if (targetType != null)
            {
                if (value is string)
                {
                    TryConvertFromString(targetType, value as string, isHexadecimalNumber, out rValue);
                }
                else
                {
                    try
                    {
                        rValue = Convert.ChangeType(value, targetType);
                    }
                    catch (Exception)
                    {
                        rValue = value;
                    }
                }
            }

            return rValue;
        }

        /// <summary>
        /// Hex digits are accepted only behind a "0x" or "0X" prefix: without one the stripped text
        /// is empty, the hex parse fails and the string is read as decimal. Example: "0xFFFFFFFF"
        /// parses as two's complement to -1. Each attempt tries the invariant culture first, then
        /// the current culture.
        /// </summary>
        public static bool TryParseInteger32(string stringValue, bool isHexadecimalNumber, out object result)
        {
            result = 0;
            int val;

            if (isHexadecimalNumber)
            {
                var hexStringValueWithoutPrefix = GetHexadecimalValueWithoutPrefix(stringValue);
                if (int.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val)
                    || int.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out val))
                {
                    result = val;
                    return true;
                }
            }
            if (int.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out val)
                || int.TryParse(stringValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out val))
            {
                result = val;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same order as TryParseInteger32 at 64 bits. "0xFFFFFFFFFFFFFFFF" gives -1, and text that
        /// fits neither form leaves result as a boxed int 0, not a long.
        /// </summary>
        public static bool TryParseInteger64(string stringValue, bool isHexadecimalNumber, out object result)
        {
            long val = 0;
            result = 0;

            if (isHexadecimalNumber)
            {
                var hexStringValueWithoutPrefix = GetHexadecimalValueWithoutPrefix(stringValue);
                if (long.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val)
                    || long.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out val))
                {
                    result = val;
                    return true;
                }
            }
            if (long.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out val)
                || long.TryParse(stringValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out val))
            {
                result = val;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unsigned 32-bit version. A leading minus sign fails both parses, and on failure result
        /// is the boxed int 0.
        /// </summary>
        public static bool TryParseUInteger32(string stringValue, bool isHexadecimalNumber, out object result)
        {
            result = 0;
            uint val;

            if (isHexadecimalNumber)
            {
                var hexStringValueWithoutPrefix = GetHexadecimalValueWithoutPrefix(stringValue);
                if (uint.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val)
                    || uint.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out val))
                {
                    result = val;
                    return true;
                }
            }
            if (uint.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out val)
                || uint.TryParse(stringValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out val))
            {
                result = val;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unsigned 64-bit version of the same two-step parse, with the invariant culture tried
        /// before the current one.
        /// </summary>
        public static bool TryParseUInteger64(string stringValue, bool isHexadecimalNumber, out object result)
        {
            ulong val = 0;
            result = 0;

            if (isHexadecimalNumber)
            {
                var hexStringValueWithoutPrefix = GetHexadecimalValueWithoutPrefix(stringValue);
                if (ulong.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out val)
                    || ulong.TryParse(hexStringValueWithoutPrefix, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out val))
                {
                    result = val;
                    return true;
                }
            }
            if (ulong.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out val)
                || ulong.TryParse(stringValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out val))
            {
                result = val;
                return true;
            }
            return false;
        }

        public static bool TryParseDouble(string stringValue, out object result)
        {
            double val = 0;
            result = 0;
            // Commas become periods before parsing, so "3,25" reads as 3.25 whichever culture is
            // active.
            string valueString = stringValue.Replace(',', '.');

            if (double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out val)
                || double.TryParse(valueString, NumberStyles.Float, CultureInfo.CurrentCulture, out val))
            {
                result = val;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Delegates the list format and hex handling to ArrayEditHelper and passes its array
        /// through even when parsing fails.
        /// </summary>
        public static bool TryParseIntArray(string value, bool isHexadecimalNumber, out object result)
        {
            int[] intArray;
            var parseSuccessfull = ArrayEditHelper.TryParseIntArray(value, isHexadecimalNumber, out intArray);

            result = intArray;

            return parseSuccessfull;
        }

        private static bool TryParseDoubleArray(string value, out object result)
        {
            double[] doubleArray;

            var parseSuccessfull = ArrayEditHelper.TryParseDoubleArray(value, out doubleArray);

            result = doubleArray;

            return parseSuccessfull;
        }

        /// <summary>
        /// Reads a hex dump such as "0A FF" into bytes. Spaces are dropped, an odd digit count is
        /// padded with a trailing 0, and every two characters must form a hex byte. Any bad pair
        /// makes the result false and resultArray null, though the loop still runs to the end.
        /// Empty input yields an empty array and true.
        /// </summary>
        private static bool TryParseByteArray(string value, out object resultArray)
        {
            var result = true;

            var dump = CleanHexdump(value);

            var byteList = new List<byte>();

            resultArray = null;

            for (var i = 0; i < dump.Length; i = i + 2)
            {
                byte currentByte;

                var hexValue = dump.Substring(i, 2);
                if (byte.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out currentByte))
                {
                    byteList.Add(currentByte);
                }
                else
                {
                    //Parsing was not ok - get out here
                    result = false;
                }
            }

            if (result)
            {
                resultArray = byteList.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Only double, int, long, uint and ulong count as numbers. float, short, byte and the
        /// array types do not, so PhysToRaw and RawToPhys leave those unscaled.
        /// </summary>
        public static bool IsNumberType(Type type)
        {
            return type.Equals(typeof(double)) || type.Equals(typeof(int)) || type.Equals(typeof(long)) || type.Equals(typeof(uint)) || type.Equals(typeof(ulong));
        }

        /// <summary>
        /// Formats values so the parsers above can read them back. Numbers use the invariant
        /// culture. Bytes become space-separated two-digit upper-case hex, for example {0x0A, 0xFF}
        /// gives "0A FF". Arrays use ArrayEditHelper's format, null gives an empty string, and any
        /// other type falls back to its own ToString.
        /// </summary>
        public static string ToString(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var type = value.GetType();
            if (type.Equals(typeof(double)))
            {
                return ((double)value).ToString(CultureInfo.InvariantCulture);
            }
            if (type.Equals(typeof(int)))
            {
                return ((int)value).ToString(CultureInfo.InvariantCulture);
            }
            if (type.Equals(typeof(uint)))
            {
                return ((uint)value).ToString(CultureInfo.InvariantCulture);
            }
            if (type.Equals(typeof(long)))
            {
                return ((long)value).ToString(CultureInfo.InvariantCulture);
            }
            if (type.Equals(typeof(ulong)))
            {
                return ((ulong)value).ToString(CultureInfo.InvariantCulture);
            }
            if (type.Equals(typeof(string)))
            {
                return (string)value;
            }
            if (type.Equals(typeof(byte[])))
            {
                var sb = new StringBuilder();
                var bytes = (byte[])value;
                foreach (var b in bytes)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(b.ToString("X2", CultureInfo.InvariantCulture));
                }
                return sb.ToString();
            }
            if (type.Equals(typeof(double[])))
            {
                return ArrayEditHelper.ConvertToString(value as double[]);
            }
            if (type.Equals(typeof(int[])))
            {
                return ArrayEditHelper.ConvertToString(value as int[]);
            }
            return value.ToString();
        }

        /// <summary>
        /// Same hex-dump reading as TryParseByteArray, except that pairs which are not hex are
        /// dropped silently instead of failing the whole result.
        /// </summary>
        private static byte[] ToByteArray(string value)
        {
            var dump = CleanHexdump(value);

            var byteList = new List<byte>();

            for (var i = 0; i < dump.Length; i = i + 2)
            {
                byte currentByte;

                var hexValue = dump.Substring(i, 2);
                if (byte.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out currentByte))
                {
                    byteList.Add(currentByte);
                }
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Upper-cases the text and removes only space characters. The counter cycles 1, 2, 1, 2
        /// over the kept characters, and spaces do not reset it, so it ends at 1 exactly when the
        /// kept count is odd. Example: "1 23" becomes "123", then "1230", which reads as bytes 0x12
        /// and 0x30. Tabs and line breaks are kept and later fail as hex.
        /// </summary>
        private static string CleanHexdump(string value)
        {
            var hexValueWithPotentialPaddings = value.ToUpperInvariant();
            var result = string.Empty;
            var numUninterruptedValidHexChars = 0;

            foreach (var c in hexValueWithPotentialPaddings)
            {
                if (numUninterruptedValidHexChars > 1)
                {
                    numUninterruptedValidHexChars = 0;
                }

                if (c != ' ')
                {
                    result = result + c;
                    numUninterruptedValidHexChars = numUninterruptedValidHexChars + 1;
                }
            }

            // Add padding zero
            if (numUninterruptedValidHexChars == 1)
            {
                result = result + "0";
            }

            return result;
        }

        /// <summary>
        /// An element is a system variable or member configured with an index of 0 or more. Null
        /// gives false.
        /// </summary>
        public static bool IsSystemVariableArrayElement(IConfiguredValueObject configuredValueObject)
        {
            if (configuredValueObject == null)
                return false;

            var arrayIndex = GetArrayIndex(configuredValueObject);
            return arrayIndex > -1;
        }

        public static bool IsSystemVariableArray(IConfiguredValueObject configuredValueObject)
        {
            var sysVarIntArrayFound = false;
            var sysVarDoubleArrayFound = false;

            IsSystemVariableArray(configuredValueObject, ref sysVarIntArrayFound, ref sysVarDoubleArrayFound);

            return (sysVarIntArrayFound || sysVarDoubleArrayFound);
        }

        /// <summary>
        /// Sets at most one flag, and only for a system variable or member that addresses its whole
        /// array (index -1) of Integer or Double array type. Both flags are cleared first, so
        /// values passed in by the caller never survive.
        /// </summary>
        public static void IsSystemVariableArray(IConfiguredValueObject configuredValueObject, ref bool sysVarIntArrayFound, ref bool sysVarDoubleArrayFound)
        {
            sysVarIntArrayFound = false;
            sysVarDoubleArrayFound = false;

            if ((configuredValueObject == null) ||
                !((configuredValueObject is IConfiguredSysVar) || (configuredValueObject is IConfiguredSysVarMember)))
                return;

            var arrayIndex = GetArrayIndex(configuredValueObject);
            if (arrayIndex == -1)
            {
                var sysVarDataType = GetSvDataType(configuredValueObject);
                if (sysVarDataType == SVDataType.IntegerArray)
                {
                    sysVarIntArrayFound = true;
                }
                else
                {
                    if (sysVarDataType == SVDataType.DoubleArray)
                    {
                        sysVarDoubleArrayFound = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the element type from the underlying IElement. Any other underlying object, or
        /// none, gives SVDataType.None.
        /// </summary>
        private static SVDataType GetSvDataType(IValueObject valueObject)
        {
            SVDataType previousType = SVDataType.None;
            if (valueObject != null)
            {
                var element = valueObject.GetUnderlyingObject() as IElement;
                if (element != null)
                {
                    previousType = element.DataType;
                }
            }
            return previousType;
        }

        internal static SVDataType GetSvDataType(IConfiguredValueObject configuredValueObject)
        {
            SVDataType svDataType = SVDataType.None;
            if (configuredValueObject != null)
            {
                IValueObject valueObject = configuredValueObject.GetValueObject();
                if (valueObject != null)
                {
                    svDataType = GetSvDataType(valueObject);
                }
            }
            return svDataType;
        }

        /// <summary>
        /// Builds placeholder text for an array with no initial value. A whole array becomes zeros
        /// at its current length, formatted as an int array even for double arrays, and a single
        /// element becomes "0". A length of 0 formats an empty array.
        /// </summary>
        public static string GetDefaultInitialValueForArrayOrArrayElement(IConfiguredValueObject configuredValueObject)
        {
            string initialValue = "";

            int arrayIndex = -1;
            int arrayLength = 0;

            GetSystemVariableArrayInfo(configuredValueObject, out arrayIndex, out arrayLength);
            if (arrayIndex == -1)
            {
                int[] dummyArray = new int[arrayLength];

                for (int i = 0; i < dummyArray.Length; i++)
                {
                    dummyArray[i] = 0;
                }
                initialValue = ValueHelpers.ToString(dummyArray);
            }
            else
            {
                initialValue = "0";
            }

            return initialValue;
        }

        /// <summary>
        /// Only CAN and AFDX value objects count here. rawSignalType and physSignalType are written
        /// only when the result is true, so otherwise the caller's values stay as they were.
        /// </summary>
        public static bool IsSignal(IConfiguredValueObject configuredValueObject, ref Type rawSignalType, ref Type physSignalType)
        {
            bool isSignal = false;

            IValueObject valueObject = configuredValueObject.GetValueObject();
            if (valueObject.ObjectType == ValueObjectType.CAN || valueObject.ObjectType == ValueObjectType.AFDX)
            {
                rawSignalType = valueObject.RawValueType;
                physSignalType = valueObject.ValueType;
                isSignal = true;
            }

            return isSignal;
        }

        /// <summary>
        /// Passes through the five bus types and maps any other object type to LIN.
        /// </summary>
        public static ValueObjectType GetValueObjectType(IConfiguredValueObject configuredValueObject)
        {
            IValueObject valueObject = configuredValueObject.GetValueObject();

            if (valueObject.ObjectType == ValueObjectType.CAN)
            {
                return ValueObjectType.CAN;
            }
            else if (valueObject.ObjectType == ValueObjectType.FlexRay)
            {
                return ValueObjectType.FlexRay;
            }
            else if (valueObject.ObjectType == ValueObjectType.LIN)
            {
                return ValueObjectType.LIN;
            }
            else if (valueObject.ObjectType == ValueObjectType.Ethernet)
            {
                return ValueObjectType.Ethernet;
            }
            else if (valueObject.ObjectType == ValueObjectType.AFDX)
            {
                return ValueObjectType.AFDX;
            }
            
            // should not happen:
            return ValueObjectType.LIN;
        }

        /// <summary>
        /// Breaks a long string by inserting the marker after every 200 original characters.
        /// Example: 450 characters get a marker at 200, making 453; i moves to 403 and a second
        /// marker goes in there, making 456; i is then 606 and the loop stops, leaving pieces of
        /// 200, 200 and 50. A string of exactly 200 characters is unchanged.
        /// </summary>
        public static String SerializeString(String s)
        {
            int i = mSplitPos;
            while (s.Length > i)
            {
                s = s.Insert(i, mSplitString);
                i = i + mSplitPos + 3;
            }
            return s;
        }

        /// <summary>
        /// Removes every marker, including any "%\n%" that was already in the text before
        /// serializing.
        /// </summary>
        public static String DeserializeString(String s)
        {
            return s.Replace(mSplitString, "");
        }

        /// <summary>
        /// For a ";"-separated list of two or more parts, a single part starting with "0x" or "0X"
        /// is enough (so "1;0x2" gives true). Parts are not trimmed, so a part beginning with a
        /// space does not count.
        /// </summary>
        internal static bool IsHexadecimalNumber(string stringValue)
        {
            var splitArray = (stringValue.Split(DelimiterArray, StringSplitOptions.None));
            if (splitArray.Length >= 2)
            {
                return splitArray.Any(s => s.StartsWith("0x") || s.StartsWith("0X"));
            }
            return (stringValue.StartsWith("0x") || stringValue.StartsWith("0X"));
        }

        /// <summary>
        /// Strips a case-insensitive "0x" prefix, so "0X1f" gives "1f". Text without the prefix
        /// gives an empty string, which the integer parsers then fail on before falling back to
        /// decimal.
        /// </summary>
        internal static string GetHexadecimalValueWithoutPrefix(string stringValue)
        {
            var hexStringValueWithoutPrefix = string.Empty;

            var hexPrefixKeyString = "0x".ToLower(CultureInfo.InvariantCulture);
            if (stringValue.StartsWith(hexPrefixKeyString, StringComparison.OrdinalIgnoreCase))
            {
                hexStringValueWithoutPrefix = stringValue.Substring(2);
            }
            
            return hexStringValueWithoutPrefix;
        }

        /// <summary>
        /// Integer types only, since double has no hex form here.
        /// </summary>
        internal static bool IsHexadecimalNumberType(Type type)
        {
            return (type.Equals(typeof(int)) || type.Equals(typeof(long)) || type.Equals(typeof(uint)) || type.Equals(typeof(ulong)));
        }

        /// <summary>
        /// Upper-case hex with a lower-case prefix and no padding: 255 gives "0xFF" and int -1
        /// gives "0xFFFFFFFF". Non-integer values give an empty string.
        /// </summary>
        internal static string ToHex(object value)
        {
            if (IsHexadecimalNumberType(value.GetType()))
            {
                return string.Format("0x{0:X}", value);
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Normalizes the prefix to "0x" and upper-cases the digits of each ";"-separated part, for
        /// example "0xff;12;0Xa" becomes "0xFF;12;0xA". Parts without a prefix are left as they
        /// are.
        /// </summary>
        internal static string FormatHex(string hexString)
        {
            var result = hexString;

            var splitArray = (hexString.Split(DelimiterArray, StringSplitOptions.None));
            if (splitArray.Length >= 2)
            {
                var hexArray = new string[splitArray.Length];

                for (int i = 0; i < splitArray.Length; i++)
                {
                    if (splitArray[i].StartsWith("0x") || splitArray[i].StartsWith("0X"))
                    {
                        hexArray[i] = string.Format("0x{0}", splitArray[i].Substring(2).ToUpper());
                    }
                    else
                    {
                        hexArray[i] = splitArray[i];
                    }
                }

                result = string.Join(ValueHelpers.Delimiter, hexArray);
            }
            else
            {
                if (hexString.StartsWith("0x") || hexString.StartsWith("0X"))
                {
                    result = string.Format("0x{0}", hexString.Substring(2).ToUpper());
                }
            }

            return result;
        }

        /// <summary>
        /// Fixed English labels for the types the parsers support. Any other type falls back to its
        /// full type name, for example "System.Single".
        /// </summary>
        internal static string GetDataTypeDescription(Type dataType)
        {
            var dataTypeDescription = string.Empty;

            if (dataType.Equals(typeof(int)))
            {
                dataTypeDescription = "Integer (32 Bit signed)";
            }
            else if (dataType.Equals(typeof(uint)))
            {
                dataTypeDescription = "Integer (32 Bit unsigned)";
            }
            else if (dataType.Equals(typeof(long)))
            {
                dataTypeDescription = "Integer (64 Bit signed)";
            }
            else if (dataType.Equals(typeof(ulong)))
            {
                dataTypeDescription = "Integer (64 Bit unsigned)";
            }
            else if (dataType.Equals(typeof(double)))
            {
                dataTypeDescription = "Double (64 Bit signed)";
            }

            else if (dataType.Equals(typeof(byte[])))
            {
                dataTypeDescription = "Data (Byte Array)";
            }
            else if (dataType.Equals(typeof(double[])))
            {
                dataTypeDescription = "Double Array";
            }
            else if (dataType.Equals(typeof(int[])))
            {
                dataTypeDescription = "Integer Array (32 Bit signed)";
            }
            else if (dataType.Equals(typeof(string)))
            {
                dataTypeDescription = "String";
            }
            else
            {
                dataTypeDescription = dataType.ToString();
            }

            return dataTypeDescription;
        }
    }
}
