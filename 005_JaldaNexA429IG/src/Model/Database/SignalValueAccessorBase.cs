namespace JaldaNex.A429.IG.Model.Database
{
    using System;
    using JaldaNex.A429.IG.Util;

    /// <summary>
    /// Base for per-type signal accessors. Each instance wraps one mapped database signal and reads
    /// or writes its value inside a caller-supplied payload byte array. The step sizes and the hex
    /// flag are per-instance state.
    /// </summary>
    internal abstract class SignalValueAccessorBase
    {
        /// <summary>
        /// Creates a signal accessor with the matching type for the given signal.
        /// </summary>
        internal static SignalValueAccessorBase CreateSignalAccessor(Vector.COMdbLib.IMappedSignal dbEntry)
        {
            // Float and double signals share one accessor. Any value type not listed yields null,
            // so callers must check for null before use.
            switch (dbEntry.Signal.ValueType)
            {
                case Vector.COMdbLib.RuntimeValueType.R_VAL_FLOAT:
                case Vector.COMdbLib.RuntimeValueType.R_VAL_DOUBLE:
                    return new DoubleSignalValueAccessor(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_INTEGER:
                    return new IntegerSignalValueAccessor(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_BYTEARRAY:
                    return new ByteArraySignalAccessor(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_STRING:
                    return new StringSignalValueAccessor(dbEntry);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Byte array, string and unlisted types have no numeric upper limit, so Double.MaxValue is
        /// returned as an unbounded sentinel.
        /// </summary>
        internal static double GetMaxPhysicalValueAsDouble(Vector.COMdbLib.IMappedSignal dbEntry)
        {
            switch (dbEntry.Signal.ValueType)
            {
                case Vector.COMdbLib.RuntimeValueType.R_VAL_FLOAT:
                case Vector.COMdbLib.RuntimeValueType.R_VAL_DOUBLE:
                    return DoubleSignalValueAccessor.GetPhysicalMaxValue(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_INTEGER:
                    return (double)IntegerSignalValueAccessor.GetPhysicalMaxValue(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_BYTEARRAY:
                case Vector.COMdbLib.RuntimeValueType.R_VAL_STRING:
                default:
                    return Double.MaxValue;
            }
        }

        /// <summary>
        /// This mirrors the max lookup; unsupported types report Double.MinValue as the unbounded
        /// lower sentinel.
        /// </summary>
        internal static double GetMinPhysicalValueAsDouble(Vector.COMdbLib.IMappedSignal dbEntry)
        {
            switch (dbEntry.Signal.ValueType)
            {
                case Vector.COMdbLib.RuntimeValueType.R_VAL_FLOAT:
                case Vector.COMdbLib.RuntimeValueType.R_VAL_DOUBLE:
                    // The constructed accessor is discarded. Its constructor throws
                    // ArgumentException for a value type other than float/double, but this case
                    // has already matched one of those.
                    new DoubleSignalValueAccessor(dbEntry);
                    return DoubleSignalValueAccessor.GetPhysicalMinValue(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_INTEGER:
                    return (double)IntegerSignalValueAccessor.GetPhysicalMinValue(dbEntry);
                case Vector.COMdbLib.RuntimeValueType.R_VAL_BYTEARRAY:
                case Vector.COMdbLib.RuntimeValueType.R_VAL_STRING:
                default:
                    return Double.MinValue;
            }
        }

        protected Vector.COMdbLib.IMappedSignal DBSignal { get; private set; }

        protected SignalValueAccessorBase(Vector.COMdbLib.IMappedSignal signal)
        {
            DBSignal = signal;
        }

        /// <summary>
        /// Writes the default value to the framePayload: SignalDefault is set as physical value,
        /// otherwise GenSigStartValue is set as raw value.
        /// </summary>
        /// <param name="destination">Payload in which the start value shall be set.</param>
        /// <returns>True if start value could be set else false.</returns>
        internal bool WriteDefaultValueToArray(byte[] destination)
        {
            // Starts as OK so that a signal with neither attribute counts as successfully
            // defaulted and leaves the payload untouched.
            Vector.COMdbLib.SigvalueResult setValueResult = Vector.COMdbLib.SigvalueResult.SIGV_OK;
            double? defaultPhysicalValue = DatabaseAttributeAccess.GetDBAttributeByName(DBSignal.Signal.Attributes,
                                                                                        "SignalDefault");

            // SignalDefault takes precedence and is written as a physical value. GenSigStartValue
            // is consulted only when SignalDefault is absent.
            if (defaultPhysicalValue != null)
            {
                setValueResult = DBSignal.SignalRuntimeValue.SetPhysValue(destination,
                                                                                            defaultPhysicalValue.Value);
            }
            else
            {
                double? startPhysicalValue = DatabaseAttributeAccess.GetDBAttributeByName(DBSignal.Signal.Attributes,
                                                                                        "GenSigStartValue");
                if (startPhysicalValue != null)
                {
                    // GenSigStartValue is written through the raw-value path, not converted from
                    // physical.
                    setValueResult = SignalValueWriter.WriteRawSignalValueToArray(startPhysicalValue.Value, 
                                                                                  DBSignal, destination);
                }
            }

            // in multiplexed messages a warning might be returned if the mutliplexed signal
            // does not fit into the current multiplexer frame, this is an allowed scenario
            if (setValueResult == Vector.COMdbLib.SigvalueResult.SIGV_WARN_PHYSVALUE_OUT_OF_RANGE && DBSignal.IsMultiplexed)
            {
                // The out-of-range warning is tolerated only for multiplexed signals. For a plain
                // signal the same warning makes the method return false.
                setValueResult = Vector.COMdbLib.SigvalueResult.SIGV_OK;
            }

            // A truncation warning still counts as success, because the value was written, only
            // with reduced precision.
            return (setValueResult == Vector.COMdbLib.SigvalueResult.SIGV_OK ||
                    setValueResult == Vector.COMdbLib.SigvalueResult.SIGV_WARN_VALUE_TRUNCATED);
        }

        /// <summary>
        /// Gets the start value (Attributes SignalDefault or GenSigStartValue) as the physical default value as double.
        /// If SignalDefault is not set, GenSigStartValue is used.
        /// If none of the two Attributes are set, null is returned.
        /// </summary>
        /// <returns>Start Value, null if none of the Attributes GenSigStartValue or SignalDefault are set.</returns>
        internal double? GetDefaultValueAsDouble()
        {
            // The precedence matches WriteDefaultValueToArray: SignalDefault first, then
            // GenSigStartValue. SignalDefault is returned as-is; GenSigStartValue is a raw value,
            // as WriteDefaultValueToArray writes it, and is returned through the linear encoding.
            double? defaultPhysicalValue = DatabaseAttributeAccess.GetDBAttributeByName(DBSignal.Signal.Attributes,
                                                                                        "SignalDefault");
            if (defaultPhysicalValue != null)
            {
                return defaultPhysicalValue;
            }
            double? startPhysicalValue = DatabaseAttributeAccess.GetDBAttributeByName(DBSignal.Signal.Attributes,
                                                                                      "GenSigStartValue");
            if (startPhysicalValue != null)
            {
                if (DBSignal.Signal.HasLinearEncodings)
                {
                    var linearEncoding = DBSignal.Signal.LinearEncodingAccess.GetLinearEncodingForRawValue((long)startPhysicalValue.Value);
                    return startPhysicalValue.Value * linearEncoding.Factor + linearEncoding.Offset;
                }
                return startPhysicalValue;
            }

            return null;
        }

        /// <summary>
        /// Gets the raw value as unsigned integer.
        /// </summary>
        internal uint GetRawValueAsUint(byte[] payload)
        {
            // If the read fails, the result of GetRawValueUInt32 is ignored and the preset 0 is
            // returned, so 0 cannot be told apart from a failed read.
            uint rawValue = 0;
            DBSignal.SignalRuntimeValue.GetRawValueUInt32(payload, ref rawValue);
            return rawValue;
        }

        /// <summary>
        /// If set to true, hexadecimal number format shall be used.
        /// </summary>
        internal bool UseHexadecimalNumberFormat { get; set; }

        /// <summary>
        /// Converts the given string value to the current number format
        /// </summary>
        /// <param name="input">value to convert from decimal/hex format to the currentUse... format</param>
        /// <param name="isInputHexFormat">switch, if value is in hexadecimal number format</param>
        /// <param name="convertedValue">corresponding value in the current number format.</param>
        /// <returns>True if the conversion was successful</returns>
        internal virtual bool ConvertToCurrentNumberFormat(string input, bool isInputHexFormat,
            out string convertedValue)
        {
            // base implementation if a signal type does not support hexadecimal mode or does not have a raw value 
            convertedValue = input;
            // Types without hex support echo the input unchanged and always report success,
            // whatever isInputHexFormat says.
            return true;
        }

        /// <summary>
        /// Retrieves the raw value of the signal as string from the frame payload.
        /// </summary>
        /// <param name="source">Source payload of the frame the signal is contained in.</param>
        /// <returns>Raw signal value as string.</returns>
        internal abstract string GetRawValueAsString(byte[] source);

        /// <summary>
        /// Retrieves the physical value of the signal as string with respect to LinearEncoding and Conversion of the signal.
        /// </summary>
        /// <param name="source">Source payload of the frame the signal is contained in.</param>
        /// <returns>Physical signal value as string.</returns>
        internal abstract string GetPhysicalValueAsString(byte[] source);

        /// <summary>
        /// Returns true if the string value complies with the range specification of the signal's raw values.
        /// </summary>
        /// <param name="value">raw value as a string for the validation, based on the current number settings is set as hex or decimal.</param>
        /// <returns>true if the string value complies with the range specification of the signal's raw values</returns>
        internal abstract bool IsValidRawValue(string value);

        /// <summary>
        /// Sets the raw value of the signal to the given value, if it is not off range.
        /// In the case of an out of range, the value is set to the lower/upper bound in the correct format (decimal or hex).
        /// </summary>
        /// <param name="destination">Payload of the frame in which the signal is contained.</param>
        /// <param name="value">New value of the signal, based on the current number settings is set as hex or decimal.</param>
        /// <returns>True if the signal value could be set.</returns>
        internal abstract bool SetRawValue(byte[] destination, string value);

        /// <summary>
        /// Returns true if the string value complies with the range specification of the signal's physical values.
        /// </summary>
        /// <param name="value">Physical value as a string for the validation, based on the current number settings is set as hex or decimal.</param>
        /// <returns>true if the string value complies with the range specification of the signal's physical values</returns>
        internal abstract bool IsPhysicalValueWithinLimits(string value);

        /// <summary>
        /// Sets the physical value of the signal to the given value.
        /// </summary>
        /// <param name="destination">Payload of the frame in which the signal is contained.</param>
        /// <param name="value">Physical value as string, semantics depend on the current number format (hexadecimal or decimal).</param>
        /// <returns>True if the signal value could be set.</returns>
        internal abstract bool SetPhysicalValue(byte[] destination, string value);

        /// <summary>
        /// Returns true if the string value complies with the specified raw value interval.
        /// </summary>
        /// <param name="value">Raw value as a string for the validation, based on the current number settings is set as hex or decimal.</param>
        /// <returns>true if the string value complies with the specified raw value interval</returns>
        internal abstract bool IsValidRawStepSize(string value);

        /// <summary>
        /// Sets the interval in which the signal value shall be changed.
        /// </summary>
        /// <param name="value">New raw value for the change interval, semantics depend on the current number format (hexadecimal or decimal).</param>
        /// <returns>True if the value could be applied.</returns>
        internal abstract bool SetRawStepSize(string value);

        /// <summary>
        /// The step-size and increase/decrease members form the stepping contract. Each returns
        /// false, or a placeholder string, when the type cannot step.
        /// </summary>
        internal abstract string GetRawStepSizeString();

        internal abstract bool IncreaseRawValue(byte[] framePayload);

        internal abstract bool DecreaseRawValue(byte[] framePayload);

        internal abstract bool IsValidPhysicalStepSize(string value);

        internal abstract bool SetPhysicalStepSize(string value);

        internal abstract string GetPhysicalStepSizeString();

        internal abstract bool IncreasePhysicalValue(byte[] framePayload);

        internal abstract bool DecreasePhysicalValue(byte[] framePayload);
    }
}
