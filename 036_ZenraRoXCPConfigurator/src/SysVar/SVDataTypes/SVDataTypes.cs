/*
 * Translates between the measurement signals' value types and system variable data types for long,
 * long array, long long, string and struct variables, each class implementing ISVDataType. For a
 * given variable, SVDataTypesFactory picks the handler class, from either the raw enum or the
 * signal's value type, dimension, conversion and multisampling settings, and fills in the range
 * and size parameters. The chosen handler then builds the SVDefinitionParameter that declares the
 * variable, formats received values as text, and parses edited text back into a range-checked
 * value. Each class branches on the variable's UseOldDatatypes and IsSigned flags, so these must
 * be set before any handler method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenraRo.SystemVariables;
using Vector.McModule;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.SysVar.SVGroups;
using System.Globalization;
using ZenraRo.XCPConfigurator.Properties;

namespace ZenraRo.XCPConfigurator.SysVar.SVDataTypes
{
    /// <summary>
    /// single long datatype
    /// </summary>
    class SVDataTypeLong : ISVDataType
    {
        public SVDataTypeLong()
        {
        }

        /// <summary>
        /// Returns the same enum value that SVDataTypesFactory.CreateSVDataType maps to this class,
        /// so passing it back through the factory yields another SVDataTypeLong.
        /// </summary>
        public SVDataType DataType
        {
            get { return ZenraRo.SystemVariables.SVDataType.SVdtLong; }
        }

        /// <summary>
        /// Chooses among six constructor calls from two questions: old or new datatypes, and
        /// whether the limits still form a range after conversion. Limits are attached only when
        /// min is strictly below max. Equal or reversed limits, such as the 0/0 pair the factory
        /// leaves when it sets no limits, give a definition without any range.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            // Determine of the sys var will be handled as INT or UINT
            if (sysVar.UseOldDatatypes)
            {
                // Old datatypes always use int and cast the double limits straight to int,
                // truncating toward zero with no clamping, so 3.9 and -2.7 become 3 and -2.
                if ((int)svMin < (int)svMax)
                {
                    // The typed null between min and max lets overload resolution pick the int
                    // form of the constructor, which fixes the variable's element type together
                    // with the limits.
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            (int)svMin,
                            default(int?),
                            (int)svMax);
                }
                else
                {
                    // Passing only a typed null declares an int variable with no limits.
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            default(int?));
                }
            }
            else
            {
                // New datatypes keep the signal's signedness, so an unsigned signal is declared
                // with uint limits and a signed one with int limits.
                if (sysVar.IsSigned == false)
                {
                    // Limits are clamped into the uint range before comparing. For example, min -5
                    // and max 1e10 become 0 and 4294967295, so a range is still declared.
                    uint minUInt = GetMinUInt(svMin);
                    uint maxUInt = GetMaxUInt(svMax);

                    // The comparison uses the clamped values, so limits that both fall below zero,
                    // such as -10 and -1, collapse to 0 and 0 and fall through to the unlimited
                    // form.
                    if (minUInt < maxUInt)
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                minUInt,
                                default(uint?),
                                maxUInt);
                    }
                    else
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                default(uint?));
                    }
                }
                else
                {
                    // Clamped the same way into the int range. Signal limits of -3e9 and 3e9
                    // become int.MinValue and int.MaxValue.
                    int minLong = GetMinInt(svMin);
                    int maxLong = GetMaxInt(svMax);

                    if (minLong < maxLong)
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                minLong,
                                default(int?),
                                maxLong);
                    }
                    else
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                default(int?));
                    }
                }
            }
        }

        /// <summary>
        /// Turns a received value into display text. Only boxed int or uint is handled. Any other
        /// runtime type, including a boxed long, leaves the result as an empty string. A value
        /// table, when present, takes priority over the number format.
        /// </summary>
        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string valueContent = string.Empty;

            // The is test matches only an exact boxed int, so the conversion below cannot fail on
            // range.
            if (value is int)
            {
                int sysValue = Convert.ToInt32(value);

                if (sysVar.SysVarValueTable != null)
                {
                    // The int key widens to the table's key type, and whatever text the lookup
                    // leaves in valueContent is returned. The hexadecimal flag is ignored when a
                    // table exists.
                    sysVar.SysVarValueTable.TryGetValue(sysValue, out valueContent);
                }
                else
                {
                    if (!isHexadecimal)
                    {
                        valueContent = Convert.ToString(sysValue);
                    }
                    else
                    {
                        // Hex text uses the two's complement pattern for negatives, so 255 gives
                        // "0xFF" and -1 gives "0xFFFFFFFF".
                        valueContent = "0x" + sysValue.ToString("X");
                    }
                }
            }
            else if (value is uint)
            {
                // The uint branch mirrors the int branch and is reached for unsigned variables
                // declared with uint limits.
                uint sysValue = Convert.ToUInt32(value);

                if (sysVar.SysVarValueTable != null)
                {
                    sysVar.SysVarValueTable.TryGetValue(sysValue, out valueContent);
                }
                else
                {
                    if (!isHexadecimal)
                    {
                        valueContent = Convert.ToString(sysValue);
                    }
                    else
                    {
                        valueContent = "0x" + sysValue.ToString("X");
                    }
                }
            }

            // Stays empty when the value was neither int nor uint.
            return valueContent;
        }

        /// <summary>
        /// Parses edited text and writes it into the value element. Every failure is silent:
        /// unknown table text, unparsable input and out-of-range numbers all leave the element
        /// unchanged.
        /// </summary>
        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
            // check value table infos first
            if (sysVar.SysVarValueTable != null)
            {
                // Reverse lookup from display text to key. The first entry whose text matches
                // exactly, including case, wins and its long key is written. With no match nothing
                // is written, and numeric text is not tried as a fallback.
                foreach (KeyValuePair<long, string> entry in sysVar.SysVarValueTable)
                {
                    if (entry.Value == value)
                    {
                        sysvarvalueElement.SetValue(entry.Key);
                        break;
                    }
                }
            }
            else
            {
                // Without a value table, the text is parsed as decimal or hex according to the
                // variable's signedness.
                if (!isHexadecimal)
                {
                    if (sysVar.IsSigned)
                    {
                        int intValue = int.MaxValue;
                        
                        if (int.TryParse(value, out intValue))
                        {
                            SetIntValue(sysVar, sysvarvalueElement, intValue);
                        }
                    }
                    else
                    {
                        // The uint.MaxValue start value is overwritten by TryParse either way and
                        // is only used when parsing succeeds.
                        uint uintValue = uint.MaxValue;

                        if (uint.TryParse(value, out uintValue))
                        {
                            SetUIntValue(sysVar, sysvarvalueElement, uintValue);
                        }
                    }
                }
                else
                {
                    // remove any leading at the beginning
                    if (value.Contains("x"))
                    {
                        // Drops everything up to an 'x' so "0x1F" and "x1F" both reduce to "1F".
                        // Text holding two or more x characters splits into three or more parts,
                        // stays unchanged, and then fails the hex parse.
                        string []splittedStrings = value.Split('x');

                        // Only exactly one 'x' is stripped.
                        if (splittedStrings.Count() == 2)
                        {
                            value = splittedStrings[1];
                        }
                    }

                    if (sysVar.IsSigned)
                    {
                        Int32 intValue = Int32.MaxValue;

                        // HexNumber accepts digits only, without sign or prefix. For int,
                        // "FFFFFFFF" parses to -1, so negative values are entered as their 32-bit
                        // pattern.
                        if (Int32.TryParse(value, NumberStyles.HexNumber, null, out intValue))
                        {
                            SetIntValue(sysVar, sysvarvalueElement, intValue);
                        }
                    }
                    else
                    {
                        UInt32 uintValue = UInt32.MaxValue;

                        // "FFFFFFFF" parses to 4294967295 here.
                        if (UInt32.TryParse(value, NumberStyles.HexNumber, null, out uintValue))
                        {
                            SetUIntValue(sysVar, sysvarvalueElement, uintValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a parsed int only if it lies within the signal's own Min/Max. Both limits are
        /// read from the McSignal on every call, not from the declared definition.
        /// </summary>
        private void SetIntValue(VSysVar sysVar, IValueElement sysvarvalueElement, Int32 value)
        {
            double minInSignal = sysVar.Signal.McSignal.Min;
            double maxInSignal = sysVar.Signal.McSignal.Max;

            // Old datatypes compare against the raw double limits.
            if (sysVar.UseOldDatatypes)
            {
                // With signal limits 0 and 100, the value 100 is accepted and 101 is dropped
                // silently.
                if (value <= maxInSignal && value >= minInSignal)
                {
                    sysvarvalueElement.SetValue(value);
                }
            }
            else
            {
                // New datatypes compare against the same clamped limits used in
                // CreateSVDefinitionParameter, so the accepted range matches the declared one.
                if (value <= GetMaxInt(maxInSignal) && value >= GetMinInt(minInSignal))
                {
                    sysvarvalueElement.SetValue(value);
                }
            }
        }

        /// <summary>
        /// Unsigned counterpart of SetIntValue, with the same choice between raw and clamped
        /// limits.
        /// </summary>
        private void SetUIntValue(VSysVar sysVar, IValueElement sysvarvalueElement, UInt32 value)
        {
            double minInSignal = sysVar.Signal.McSignal.Min;
            double maxInSignal = sysVar.Signal.McSignal.Max;

            if (sysVar.UseOldDatatypes)
            {
                if (value <= maxInSignal && value >= minInSignal)
                {
                    // Old-datatype variables are declared with int limits in
                    // CreateSVDefinitionParameter, so the accepted value is handed on as int.
                    sysvarvalueElement.SetValue((int)value);
                }
            }
            else
            {
                // Clamping keeps limits outside 0..4294967295 from excluding valid uint input. A
                // signal minimum of -1 becomes 0.
                if (value <= GetMaxUInt(maxInSignal)&& value >= GetMinUInt(minInSignal))
                {
                    sysvarvalueElement.SetValue(value);
                }
            }
        }

        /// <summary>
        /// Clamps below at int.MinValue and otherwise truncates toward zero, so -7.9 gives -7.
        /// </summary>
        private int GetMinInt(double svMin)
        {
            return (svMin < (double)int.MinValue) ? int.MinValue : (int)svMin;
        }

        /// <summary>
        /// (double)int.MaxValue is exact, so a strict greater-than is enough. 2147483647.5 passes
        /// through the cast and truncates to int.MaxValue.
        /// </summary>
        private int GetMaxInt(double svMax)
        {
            return (svMax > (double)int.MaxValue) ? int.MaxValue : (int)svMax;
        }

        /// <summary>
        /// Any negative limit, even -0.5, clamps to 0.
        /// </summary>
        private uint GetMinUInt(double svMin)
        {
            return (svMin < (double)uint.MinValue) ? uint.MinValue : (uint)svMin;
        }

        private uint GetMaxUInt(double svMax)
        {
            // A strict comparison is enough because (double)uint.MaxValue is exact.
            return (svMax > (double)uint.MaxValue) ? uint.MaxValue : (uint)svMax;
        }
    }

    /// <summary>
    /// array of unsigned 32 bit integers
    /// </summary>
    class SVDataTypeLongArray : ISVDataType
    {
        public SVDataTypeLongArray()
        {
        }

        public SVDataType DataType
        {
            get { return ZenraRo.SystemVariables.SVDataType.SVdtLongArray; }
        }

        /// <summary>
        /// Declares an int array whose length and zero-filled initial content come from the
        /// variable itself, not from svMin or svMax. The length is MultisampleCount when CSM
        /// multisampling is used and the signal Dimension otherwise. Limits are clamped into the
        /// int range, as in SVDataTypeLong.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            // System Variable is UInt32
            int minUInt = GetMinInt(svMin);
            int maxUInt = GetMaxInt(svMax);

            // Limits are attached only when the clamped min is strictly below the clamped max.
            // Otherwise the array is declared without a range.
            if (minUInt < maxUInt)
            {
                // A multisampled scalar signal is still declared as an array with one slot per
                // sample. The factory's new-datatype path picks this class for that case.
                if (sysVar.IsCSMMultisamplingUsed)
                {
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            minUInt,
                            new int[sysVar.MultisampleCount],
                            maxUInt);
                }
                else
                {
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            minUInt,
                            new int[sysVar.Signal.McSignal.Dimension],
                            maxUInt);
                }
            }
            else
            {
                // The unlimited forms size the array the same way as the limited ones.
                if (sysVar.IsCSMMultisamplingUsed)
                {
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            new int[sysVar.MultisampleCount]);
                }
                else
                {
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            new int[sysVar.Signal.McSignal.Dimension]);
                }
            }
        }

        /// <summary>
        /// Formats an int[] or uint[] as one line of elements, each followed by five spaces,
        /// including the last. For example, {1, 2} gives "1     2     " in decimal and "0x1     0x2
        /// " in hex. Any other runtime type yields an empty string. No value table is consulted for
        /// arrays.
        /// </summary>
        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string valueContent = string.Empty;
            StringBuilder valueBuilder = new StringBuilder();
            StringBuilder addSeparator = new StringBuilder();
            // Builds the five-space separator once and appends it after every element.
            addSeparator.Append(' ', 5);

            if (value is int[])
            {
                int[] intValue = (int[])value;
                //Copys all array members one after another to the valueBuilder(e.g. { 1, 2, 3 })
                int cnt = intValue.Length;
                valueBuilder.Clear();
                for (int i = 0; i < cnt; ++i)
                {
                    if (!isHexadecimal)
                    {
                        valueBuilder.Append(intValue[i] + addSeparator.ToString());
                    }
                    else
                    {
                        // Negative ints appear as their 32-bit two's complement pattern, so -1
                        // becomes "0xFFFFFFFF".
                        valueBuilder.Append("0x" + intValue[i].ToString("X") + addSeparator.ToString());
                    }
                }
                valueContent = valueBuilder.ToString();
            }
            else if (value is uint[])
            {
                uint[] uintValue = (uint[])value;
                //Copys all array members one after another to the valueBuilder(e.g. { 1, 2, 3 })
                int cnt = uintValue.Length;
                valueBuilder.Clear();
                for (int i = 0; i < cnt; ++i)
                {
                    if (!isHexadecimal)
                    {
                        valueBuilder.Append(uintValue[i] + addSeparator.ToString());
                    }
                    else
                    {
                        valueBuilder.Append("0x" + uintValue[i].ToString("X") + addSeparator.ToString());
                    }
                }
                valueContent = valueBuilder.ToString();
            }

            // An empty array gives an empty string, the same as an unmatched type.
            return valueContent;
        }

        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
        }

        private int GetMinInt(double svMin)
        {
            return (svMin < (double)int.MinValue) ? int.MinValue : (int)svMin;
        }

        private int GetMaxInt(double svMax)
        {
            return (svMax > (double)int.MaxValue) ? int.MaxValue : (int)svMax;
        }
    }

    /// <summary>
    /// single long long datatype
    /// </summary>
    class SVDataTypeLongLong : ISVDataType
    {
        public SVDataTypeLongLong()
        {
        }

        public SVDataType DataType
        {
            get { return ZenraRo.SystemVariables.SVDataType.SVdtLongLong; }
        }

        /// <summary>
        /// Same structure as SVDataTypeLong.CreateSVDefinitionParameter, but with 64-bit types:
        /// long for old datatypes and signed signals, ulong for unsigned ones.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            // Determine of the sys var will be handled as INT64 or UINT64
            if (sysVar.UseOldDatatypes)
            {
                // Old datatypes cast the limits straight to long without clamping, truncating
                // fractions toward zero.
                if ((long)svMin < (long)svMax)
                {
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            (long)svMin,
                            default(long?),
                            (long)svMax);
                }
                else
                {
                    return new SVDefinitionParameter(
                            sysVar.SVHandle,
                            ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                            svReadOnly,
                            VSysVarManager.Instance.ClientHandle,
                            default(long?));
                }
            }
            else
            {
                // Unsigned limits are clamped into 0..ulong.MaxValue before the range test, so a
                // negative minimum becomes 0.
                if (sysVar.IsSigned == false)
                {
                    ulong minLongLongUInt = GetMinULong(svMin);
                    ulong maxLongLongUInt = GetMaxULong(svMax);

                    if (minLongLongUInt < maxLongLongUInt)
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                minLongLongUInt,
                                default(ulong?),
                                maxLongLongUInt);
                    }
                    else
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                default(ulong?));
                    }
                }
                else
                {
                    // Signed limits are clamped into the long range. A limit of 1e19 becomes
                    // long.MaxValue.
                    long minLongLongInt = GetMinLong(svMin);
                    long maxLongLongInt = GetMaxLong(svMax);

                    if (minLongLongInt < maxLongLongInt)
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                minLongLongInt,
                                default(long?),
                                maxLongLongInt);
                    }
                    else
                    {
                        return new SVDefinitionParameter(
                                sysVar.SVHandle,
                                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                                svReadOnly,
                                VSysVarManager.Instance.ClientHandle,
                                default(long?));
                    }
                }
            }
        }

        /// <summary>
        /// Formats a boxed long or ulong as text. Any other type returns an empty string. Only the
        /// long branch consults the value table. A ulong is always printed as a number.
        /// </summary>
        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string valueContent = string.Empty;

            if (value is long)
            {
                long sysValue = (long)value;

                if (sysVar.SysVarValueTable != null)
                {
                    sysVar.SysVarValueTable.TryGetValue(sysValue, out valueContent);
                }
                else 
                {
                    if (!isHexadecimal)
                    {
                        valueContent = Convert.ToString(sysValue);
                    }
                    else
                    {
                        valueContent = "0x" + sysValue.ToString("X");
                    }
                }
            }
            else if(value is ulong)
            {
                // ulong values skip the value table and are printed in decimal or as "0x" plus
                // uppercase hex digits.
                ulong sysValue = (ulong)value;

                if (!isHexadecimal)
                {
                    valueContent = Convert.ToString(sysValue);
                }
                else
                {
                    valueContent = "0x" + sysValue.ToString("X");
                }
            }

            return valueContent;
        }

        /// <summary>
        /// Unlike SVDataTypeLong, this never looks at a value table and parses the text directly.
        /// Unparsable or out-of-range input leaves the element unchanged without any error.
        /// </summary>
        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
            if (!isHexadecimal)
            {
                if (sysVar.IsSigned)
                {
                    // The starting value is overwritten by TryParse and only used on success.
                    Int64 longValue = Int64.MaxValue;

                    if (Int64.TryParse(value, out longValue))
                    {
                        SetLongValue(sysVar, sysvarvalueElement, longValue);
                    }
                }
                else
                {
                    UInt64 ulongValue = UInt64.MaxValue;

                    if (UInt64.TryParse(value, out ulongValue))
                    {
                        SetULongValue(sysVar, sysvarvalueElement, ulongValue);
                    }
                }
            }
            else
            {
                // remove any leading at the beginning
                if (value.Contains("x"))
                {
                    // Strips a single "0x" or "x" prefix as in SVDataTypeLong. Text with several x
                    // characters is left as is and fails the hex parse.
                    string[] splittedStrings = value.Split('x');

                    if (splittedStrings.Count() == 2)
                    {
                        value = splittedStrings[1];
                    }
                }

                if (sysVar.IsSigned)
                {
                    Int64 longValue = Int64.MaxValue;

                    // Hex parsing of 16 digits gives the two's complement value, so
                    // "FFFFFFFFFFFFFFFF" becomes -1.
                    if (Int64.TryParse(value, NumberStyles.HexNumber, null, out longValue))
                    {
                        SetLongValue(sysVar, sysvarvalueElement, longValue);
                    }
                }
                else
                {
                    UInt64 ulongValue = UInt64.MaxValue;

                    if (UInt64.TryParse(value, NumberStyles.HexNumber, null, out ulongValue))
                    {
                        SetULongValue(sysVar, sysvarvalueElement, ulongValue);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the long only if it lies within the signal limits, using raw limits for old
        /// datatypes and clamped ones for new datatypes.
        /// </summary>
        private void SetLongValue(VSysVar sysVar, IValueElement sysvarvalueElement, Int64 value)
        {
            double minInSignal = sysVar.Signal.McSignal.Min;
            double maxInSignal = sysVar.Signal.McSignal.Max;

            if (sysVar.UseOldDatatypes)
            {
                // The long is promoted to double for the comparison, so values beyond 2^53 are
                // compared approximately.
                if (value <= maxInSignal && value >= minInSignal)
                {
                    sysvarvalueElement.SetValue(value);
                }
            }
            else
            {
                if (value <= GetMaxLong(maxInSignal) && value >= GetMinLong(minInSignal))
                {
                    sysvarvalueElement.SetValue(value);
                }
            }
        }

        /// <summary>
        /// Unsigned counterpart of SetLongValue.
        /// </summary>
        private void SetULongValue(VSysVar sysVar, IValueElement sysvarvalueElement, UInt64 value)
        {
            double minInSignal = sysVar.Signal.McSignal.Min;
            double maxInSignal = sysVar.Signal.McSignal.Max;

            if (sysVar.UseOldDatatypes)
            {
                if (value <= maxInSignal && value >= minInSignal)
                {
                    // Old-datatype variables are declared with long limits, so the value is passed
                    // on as long.
                    sysvarvalueElement.SetValue((long)value);
                }
            }
            else
            {
                // The clamped bounds match the ones used when the variable was declared.
                if (value <= GetMaxULong(maxInSignal) && value >= GetMinULong(minInSignal))
                {
                    sysvarvalueElement.SetValue(value);
                }
            }
        }

        /// <summary>
        /// Any limit below the long range clamps to long.MinValue. Otherwise the limit is truncated
        /// toward zero.
        /// </summary>
        private long GetMinLong(double svMin)
        {
            return (svMin < (double)long.MinValue) ? long.MinValue : (long)svMin;
        }

        private long GetMaxLong(double svMax)
        {
            // (double)long.MaxValue rounds up to 2^63, which the cast cannot hold, so
            // greater-or-equal sends that value and anything larger to long.MaxValue.
            return (svMax >= (double)long.MaxValue) ? long.MaxValue : (long)svMax;
        }

        private ulong GetMinULong(double svMin)
        {
            return (svMin < (double)ulong.MinValue) ? ulong.MinValue : (ulong)svMin;
        }

        /// <summary>
        /// (double)ulong.MaxValue rounds up to 2^64, so any limit below that reaches the cast, and
        /// a limit at or above 2^64 clamps to ulong.MaxValue.
        /// </summary>
        private ulong GetMaxULong(double svMax)
        {
            return (svMax >= (double)ulong.MaxValue) ? ulong.MaxValue : (ulong)svMax;
        }
    }

    /// <summary>
    /// class to create instances of the SVDataType objects
    /// </summary>
    class SVDataTypesFactory
    {
        /// <summary>
        /// create the datatype object to be handled
        /// </summary>
        /// <param name="dataType">sys var data type</param>
        /// <returns>datatype handler object</returns>
        internal static ISVDataType CreateSVDataType(SVDataType dataType)
        {
            // Stays null for any enum value not listed below, so callers receive null for an
            // unhandled data type.
            ISVDataType svDataType = null;

            switch (dataType)
            {
                case ZenraRo.SystemVariables.SVDataType.SVdtInvalid:
                    svDataType = new SVDataTypeInvalid();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtDouble:
                    svDataType = new SVDataTypeDouble();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtDoubleArray:
                    svDataType = new SVDataTypeDoubleArray();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtGenericArray:
                    svDataType = new SVDataTypeGenericArray();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtLong:
                    svDataType = new SVDataTypeLong();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtLongArray:
                    svDataType = new SVDataTypeLongArray();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtLongLong:
                    svDataType = new SVDataTypeLongLong();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtString:
                    svDataType = new SVDataTypeString();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtStruct:
                    svDataType = new SVDataTypeStruct();
                    break;
                case ZenraRo.SystemVariables.SVDataType.SVdtData:
                    svDataType = new SVDataTypeData();
                    break;
            }

            // Each call returns a new handler instance.
            return svDataType;
        }

        /// <summary>
        /// determine the primitive signal params for the old not using new sys var datatypes
        /// </summary>
        /// <param name="sysVar"></param>
        /// <param name="svEntries"></param>
        /// <param name="svSize"></param>
        /// <param name="svMin"></param>
        /// <param name="svMax"></param>
        /// <param name="svType"></param>
        /// <returns></returns>
        internal static string DeterminePrimitiveSignalParamsForOldDatatypes(VSysVar sysVar, out VSVValueTable svEntries, out uint svSize, out double svMin, out double svMax, out ISVDataType svType)
        {
            // Every out parameter gets a default first: an empty value table, size 0, limits 0/0
            // and a double handler. A signal whose Dimension is 0 matches neither dimension test
            // and returns with exactly these defaults.
            svEntries = new VSVValueTable();
            svSize = 0;
            svMin = 0.0;
            svMax = 0.0;
            svType = new SVDataTypeDouble();

            string message = string.Empty;

            switch(sysVar.Signal.McSignal.ValueType)
            {
                // 8-, 16- and 32-bit integer signals share one branch.
                case EnumValueType.ValTypeUByte: // dupplicated code with DeterminePrimitiveSignalParamsForNewDatatypes
                case EnumValueType.ValTypeSByte:
                case EnumValueType.ValTypeUWord:
                case EnumValueType.ValTypeSWord:
                case EnumValueType.ValTypeULong:
                case EnumValueType.ValTypeSLong:
                    // Scalar signals take their limits from the signal. Arrays leave the limits at
                    // 0/0, so their definitions are created without a range.
                    if (sysVar.Signal.McSignal.Dimension == 1)
                    {
                        svMin = sysVar.Signal.McSignal.Min;
                        svMax = sysVar.Signal.McSignal.Max;

                        // A conversion with a value table keeps the raw integer so its entries can
                        // be shown as text. A conversion without a table switches to double to
                        // carry the converted physical value.
                        if (sysVar.Signal.McSignal.HasConversion)
                        {
                            // GetValueTableEntries replaces the empty default table through its
                            // out argument.
                            bool hasValueTable = sysVar.GetValueTableEntries(out svEntries);

                            if (hasValueTable)
                            {
                                svType = new SVDataTypeLong();
                            }
                            else
                            {
                                svType = new SVDataTypeDouble();
                            }
                        }
                        else
                        {
                            svType = new SVDataTypeLong();
                        }
                    }
                    else if (sysVar.Signal.McSignal.Dimension > 1)
                    {
                        // Integer arrays become double arrays here, or strings when the signal is
                        // a string signal. svSize carries the element count.
                        svSize = sysVar.Signal.McSignal.Dimension;

                        if (sysVar.Signal.McSignal.SignalType == EnumSignalType.ST_STRING)
                        {
                            svType = new SVDataTypeString();
                        }
                        else
                        {
                            svType = new SVDataTypeDoubleArray();
                        }
                    }
                    break;

                case EnumValueType.ValTypeULongLong:   
                case EnumValueType.ValTypeSLongLong:
                    // 64-bit signals still produce a handler, together with a warning text naming
                    // the signal. This is the only case in which the returned message is not
                    // empty.
                    message = string.Format(Resources.StrSignalTypeWarning, sysVar.Signal.Name);
                    // The limits stay 0/0 here, so SVDataTypeLong.CreateSVDefinitionParameter sees
                    // min not below max and declares the variable without a range.
                    if (sysVar.Signal.McSignal.Dimension == 1)
                    {
                        svType = new SVDataTypeLong();
                    }
                    else if (sysVar.Signal.McSignal.Dimension > 1)
                    {
                        svType = new SVDataTypeLongArray();
                        svSize = sysVar.Signal.McSignal.Dimension;
                    }
                    break;

                // Any other value type is treated as floating point: a scalar double with the
                // signal limits, or a double array with only a size.
                default:
                    if (sysVar.Signal.McSignal.Dimension == 1)
                    {
                        svType = new SVDataTypeDouble();
                        svMin = sysVar.Signal.McSignal.Min;
                        svMax = sysVar.Signal.McSignal.Max;
                    }
                    else if (sysVar.Signal.McSignal.Dimension > 1)
                    {
                        svType = new SVDataTypeDoubleArray();
                        svSize = sysVar.Signal.McSignal.Dimension;
                    }
                    break;
            }

            // An empty message means no warning for this signal.
            return message;
        }

        /// <summary>
        /// determine the primitive signal params for the new sys var datatypes
        /// </summary>
        /// <param name="sysVar"></param>
        /// <param name="svEntries"></param>
        /// <param name="svSize"></param>
        /// <param name="svMin"></param>
        /// <param name="svMax"></param>
        /// <param name="svType"></param>
        /// <returns></returns>
        internal static string DeterminePrimitiveSignalParamsForNewDatatypes(VSysVar sysVar, out VSVValueTable svEntries, out uint svSize, out double svMin, out double svMax, out ISVDataType svType)
        {
            // The message is never assigned after this point, so this method always returns an
            // empty string.
            string message = string.Empty;

            svEntries = new VSVValueTable();
            svSize = 0;
            svMin = 0.0;
            svMax = 0.0;
            svType = new SVDataTypeDouble();

            switch (sysVar.Signal.McSignal.ValueType)
            {
                case EnumValueType.ValTypeUByte: // dupplicated code with DeterminePrimitiveSignalParamsForOldDatatypes
                case EnumValueType.ValTypeSByte:
                case EnumValueType.ValTypeUWord:
                case EnumValueType.ValTypeSWord:
                case EnumValueType.ValTypeULong:
                case EnumValueType.ValTypeSLong:
                    if (sysVar.Signal.McSignal.Dimension == 1)
                    {
                        svMin = sysVar.Signal.McSignal.Min;
                        svMax = sysVar.Signal.McSignal.Max;

                        if (sysVar.Signal.McSignal.HasConversion)
                        {
                            bool hasValueTable = sysVar.GetValueTableEntries(out svEntries);

                            if (hasValueTable)
                            {
                                // CSM multisampling turns each scalar handler into its array
                                // counterpart: long becomes LongArray and double becomes
                                // DoubleArray. The array length is taken from MultisampleCount
                                // when the variable is declared.
                                if (sysVar.IsCSMMultisamplingUsed)
                                {
                                    svType = new SVDataTypeLongArray();
                                }
                                else
                                {
                                    svType = new SVDataTypeLong();
                                }
                            }
                            else
                            {
                                if (sysVar.IsCSMMultisamplingUsed)
                                {
                                    svType = new SVDataTypeDoubleArray();
                                }
                                else
                                {
                                    svType = new SVDataTypeDouble();
                                }
                            }
                        }
                        else
                        {
                            if (sysVar.IsCSMMultisamplingUsed)
                            {
                                svType = new SVDataTypeLongArray();
                            }
                            else
                            {
                                svType = new SVDataTypeLong();
                            }
                        }
                    }
                    else if (sysVar.Signal.McSignal.Dimension > 1)
                    {
                        // Array signals set svSize but leave the limits at 0/0.
                        svSize = sysVar.Signal.McSignal.Dimension;

                        if (sysVar.Signal.McSignal.SignalType == EnumSignalType.ST_STRING)
                        {
                            svType = new SVDataTypeString();
                        }
                        else if (sysVar.Signal.McSignal.HasConversion)
                        {
                            // Integer arrays with a value table stay integer arrays. Arrays with a
                            // conversion but no table become double arrays.
                            bool hasValueTable = sysVar.GetValueTableEntries(out svEntries);

                            if (hasValueTable)
                            {
                                svType = new SVDataTypeLongArray();
                            }
                            else
                            {
                                svType = new SVDataTypeDoubleArray();
                            }
                        }
                        else
                        {
                            // Integer arrays without a conversion are kept as LongArray, unlike
                            // the old-datatype path, which always uses DoubleArray here.
                            svType = new SVDataTypeLongArray();
                        }
                    }
                    break;

                case EnumValueType.ValTypeULongLong: // dupplicated code in DeterminePrimitiveSignalParamsForOldDatatypes
                case EnumValueType.ValTypeSLongLong:
                    // 64-bit scalar signals get the full SVDataTypeLongLong handling with their
                    // signal limits, unless multisampling or a table-less conversion selects an
                    // array or double type.
                    if (sysVar.Signal.McSignal.Dimension == 1)
                    {
                        svMin = sysVar.Signal.McSignal.Min;
                        svMax = sysVar.Signal.McSignal.Max;

                        if (sysVar.Signal.McSignal.HasConversion)
                        {
                            bool hasValueTable = sysVar.GetValueTableEntries(out svEntries);
                            
                            if (hasValueTable)
                            {
                                if (sysVar.IsCSMMultisamplingUsed)
                                {
                                    svType = new SVDataTypeLongArray();
                                }
                                else
                                {
                                    svType = new SVDataTypeLongLong();
                                }
                            }
                            else
                            {
                                if (sysVar.IsCSMMultisamplingUsed)
                                {
                                    svType = new SVDataTypeDoubleArray();
                                }
                                else
                                {
                                    svType = new SVDataTypeDouble();
                                }
                            }
                        }
                        else
                        {
                            if (sysVar.IsCSMMultisamplingUsed)
                            {
                                svType = new SVDataTypeLongArray();
                            }
                            else
                            {
                                svType = new SVDataTypeLongLong();
                            }
                        }
                    }
                    else if (sysVar.Signal.McSignal.Dimension > 1)
                    {
                        // 64-bit arrays are declared as double arrays, with no value table lookup.
                        svType = new SVDataTypeDoubleArray();
                        svSize = sysVar.Signal.McSignal.Dimension;
                    }
                    break;

                default:
                    // Floating-point and other value types take the signal limits only when
                    // scalar. A multisampled scalar becomes a double array.
                    if (sysVar.Signal.McSignal.Dimension == 1)
                    {
                        if (sysVar.IsCSMMultisamplingUsed)
                        {
                            svType = new SVDataTypeDoubleArray();
                        }
                        else
                        {
                            svType = new SVDataTypeDouble();
                        }

                        svMin = sysVar.Signal.McSignal.Min;
                        svMax = sysVar.Signal.McSignal.Max;
                    }
                    else if (sysVar.Signal.McSignal.Dimension > 1)
                    {
                        svType = new SVDataTypeDoubleArray();
                        svSize = sysVar.Signal.McSignal.Dimension;
                    }
                    break;
            }

            // Always empty for the new datatypes.
            return message;
        }
    }

    /// <summary>
    /// class to hold string system variable
    /// </summary>
    class SVDataTypeString : ISVDataType
    {
        public SVDataTypeString()
        {
        }

        public SVDataType DataType
        {
            get { return ZenraRo.SystemVariables.SVDataType.SVdtString; }
        }

        /// <summary>
        /// Declares a string variable with a null initial value. svMin, svMax and the struct handle
        /// are ignored.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            return new SVDefinitionParameter(
                sysVar.SVHandle,
                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                svReadOnly, // there is no range available for stings
                VSysVarManager.Instance.ClientHandle,
                default(string));
        }

        /// <summary>
        /// The isHexadecimal flag has no effect on strings.
        /// </summary>
        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string valueContent = string.Empty;

            // The explicit cast throws InvalidCastException when a non-string value is passed. A
            // null value passes through and is returned as null.
            string sysValue = (string)value;
            valueContent = Convert.ToString(sysValue);

            return valueContent;
        }

        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
            // The text is written unchanged, with no parsing or range check.
            sysvarvalueElement.SetValue(value);
        }
    }

    /// <summary>
    /// Implementation of structure system variables
    /// This was not implemented in the XCP configurator but can be used
    /// </summary>
    class SVDataTypeStruct : ISVDataType
    {
        public SVDataTypeStruct()
        {
        }

        public SVDataType DataType
        {
            get { return ZenraRo.SystemVariables.SVDataType.SVdtStruct; }
        }

        /// <summary>
        /// Always declares a writable variable, whatever svReadOnly says, and ignores svMin and
        /// svMax. The struct layout comes from structDefintionHandle, which is converted to a
        /// definition path. With the default empty handle, that conversion receives an empty
        /// string.
        /// </summary>
        public SVDefinitionParameter CreateSVDefinitionParameter(VSysVar sysVar, double svMin, double svMax, bool svReadOnly, string structDefintionHandle = "")
        {
            SVDefinitionParameter svDefParameter = new SVDefinitionParameter(
                sysVar.SVHandle,
                ZenraRo.SystemVariables.AnlyzLocalType.Variable,
                false,  // not readonly => structs can both be read and written
                VSysVarManager.Instance.ClientHandle,
                ZenraRo.SystemVariables.SVExtensions.ToStructDefinitionPath(structDefintionHandle)); // expression to be resolved for complex structures 

            return svDefParameter;
        }

        /// <summary>
        /// Shows the struct's raw content as bytes, each followed by five spaces. For example,
        /// bytes {10, 255} give "10     255     " in decimal and "0x0A     0xFF     " in hex.
        /// </summary>
        public string GetSysVarValue(VSysVar sysVar, bool isHexadecimal, object value)
        {
            string valueContent = string.Empty;

            StringBuilder valueBuilder = new StringBuilder();
            StringBuilder addSeparator = new StringBuilder();
            addSeparator.Append(' ', 5);

            // The value must be a byte[]. Any other type makes the explicit cast throw
            // InvalidCastException.
            byte[] uintValue = (byte[])value;

            int cnt = uintValue.Length;

            valueBuilder.Clear();

            for (int i = 0; i < cnt; ++i)
            {
                if (!isHexadecimal)
                {
                    valueBuilder.Append(uintValue[i] + addSeparator.ToString());
                }
                else
                {
                    // X2 pads each byte to two hex digits, so 5 prints as "0x05". The integer
                    // array classes print it as "0x5".
                    valueBuilder.Append("0x" + uintValue[i].ToString("X2") + addSeparator.ToString());
                }
            }

            valueContent = valueBuilder.ToString();

            return valueContent;
        }

        public void SetSysVarValue(VSysVar sysVar, IValueElement sysvarvalueElement, string value, bool isHexadecimal)
        {
        }
    }
}
