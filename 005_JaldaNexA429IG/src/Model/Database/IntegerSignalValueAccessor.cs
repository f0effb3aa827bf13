/*
 * Reads, writes, formats and steps integer signal values inside a frame payload through the
 * database signal's runtime-value interface. The constructor sets the raw limits from bit count
 * and signedness. It takes the physical limits from the database or, when both are zero, derives
 * them from the raw limits. Raw values travel as ulong throughout, and signed ones are held as
 * two's-complement bit patterns that are cast to long wherever order or sign matters. Physical
 * values come from raw through the linear encoding and go back by inverting it, so every physical
 * write ends as a clamped raw write. Step sizes start at a twentieth of each range and can be
 * replaced through the step-size setters.
 */
using System;
using System.Linq;
using System.Text;
using Vector.COMdbLib;
using JaldaNex.Miscellaneous;
using System.Globalization;

namespace JaldaNex.A429.IG.Model.Database
{
    internal class IntegerSignalValueAccessor : SignalValueAccessorBase
    {
        private readonly decimal mPhysicalMax;
        private readonly decimal mPhysicalMin;
        /// <summary>
        /// Current step sizes for the increase and decrease operations; unlike the limits, these
        /// are reassigned by SetPhysicalStepSize and SetRawStepSize.
        /// </summary>
        private decimal mPhysicalStepSize;

        /// <summary>
        /// Raw limits; for signed signals mRawMin holds the negative minimum as a two's-complement
        /// ulong, so 8 signed bits give mRawMin 0xFFFFFFFFFFFFFF80 (-128) and mRawMax 127.
        /// </summary>
        private readonly ulong mRawMax;
        private readonly ulong mRawMin;
        private ulong mRawValueStepSize;

        private readonly bool mIsSignedValue;
        private readonly uint mBitCount;

        /// <summary>
        /// Raises power to bitCount by repeated decimal multiplication, so DecimalExp(2, 8) is 256
        /// and a bitCount of 0 gives 1.
        /// </summary>
        private static decimal DecimalExp(decimal power, uint bitCount)
        {
            uint exponent = bitCount;
            decimal powerValue = 1;

            if (bitCount == 0)
            {
                return 1;
            }

            while (exponent > 0)
            {
                powerValue *= power;
                --exponent;
            }

            return powerValue;
        }
        internal IntegerSignalValueAccessor(IMappedSignal dbSignal) : base(dbSignal)
        {
            mRawMin = GetRawMinValue(dbSignal);
            mRawMax = GetRawMaxValue(dbSignal);
            mPhysicalMax = (decimal)DBSignal.Signal.Max;
            mPhysicalMin = (decimal)DBSignal.Signal.Min;
            // Two zero limits are treated as unset, so the limits are computed from the raw limits
            // through the encoding and then reordered, because a negative factor maps the raw
            // maximum to the smaller physical value.
            if (mPhysicalMax == 0 && mPhysicalMin == 0)
            {
                decimal derivedMax = GetPhysicalMaxValue(dbSignal);
                decimal derivedMin = GetPhysicalMinValue(dbSignal);
                mPhysicalMax = Math.Max(derivedMax, derivedMin);
                mPhysicalMin = Math.Min(derivedMax, derivedMin);
            }

            // Default steps are a twentieth of each range, at least 1. For signed 8 bits, the
            // ulong subtraction 127 - 0xFF..80 wraps in unchecked arithmetic to 255, and 255 / 20
            // = 12.75 rounds to a raw step of 13; a physical range of 0 to 100 gives a step of 5.
            mPhysicalStepSize = Math.Max((mPhysicalMax - mPhysicalMin) / (20.0m), 1);
            mRawValueStepSize = (ulong)Math.Max(Math.Round((decimal)(mRawMax - mRawMin) / (20.0m)), 1);
            mIsSignedValue = dbSignal.Signal.IsSigned;
            mBitCount = DBSignal.Signal.Bitcount;
        }

        /// <summary>
        /// Signed signals wider than one bit give 2^(n-1) - 1 (8 bits: 127); unsigned or one-bit
        /// signals give 2^n - 1 (8 bits: 255).
        /// </summary>
        internal static ulong GetRawMaxValue(IMappedSignal dbSignal)
        {
            if (dbSignal.Signal.IsSigned && dbSignal.Signal.Bitcount > 1)
            {
                decimal maxValue = DecimalExp(2, dbSignal.Signal.Bitcount - 1);
                return (ulong)(--maxValue);
            }
            else
            {
                decimal maxValue = DecimalExp(2, dbSignal.Signal.Bitcount);
                return (ulong)(--maxValue);
            }
        }

        /// <summary>
        /// Signed signals wider than one bit give -2^(n-1), converted through long so the ulong
        /// carries its two's-complement pattern; all others start at 0.
        /// </summary>
        internal static ulong GetRawMinValue(IMappedSignal dbSignal)
        {
            if (dbSignal.Signal.IsSigned && dbSignal.Signal.Bitcount > 1)
            {
                decimal minValue = DecimalExp(2, dbSignal.Signal.Bitcount - 1);
                return (ulong)(long)(-minValue);
            }
            else
            {
                return 0;
            }
        }

        internal static decimal GetPhysicalMaxValue(IMappedSignal dbSignal)
        {
            return GetPhysicalValueForRawValue(dbSignal, GetRawMaxValue(dbSignal));
        }

        internal static decimal GetPhysicalMinValue(IMappedSignal dbSignal)
        {
            return GetPhysicalValueForRawValue(dbSignal, GetRawMinValue(dbSignal));
        }

        /// <summary>
        /// Formats a raw value as hex when useHexFormat is set, otherwise as signed or unsigned
        /// decimal. Negative signed values in hex are cut to the signal's own bit width instead of
        /// showing all 64 sign-extended bits.
        /// </summary>
        private string GetFormattedString(ulong value, bool useHexFormat)
        {
            string result = "";
            if (useHexFormat)
            {
                long val = (long)value;

                if (val < 0 && mIsSignedValue)
                {
                    // bytes is the bit count rounded up to whole bytes, and mask keeps only the
                    // bits%8 low bits of the topmost byte, or the whole byte when the width is a
                    // multiple of 8.
                    uint bits = mBitCount;
                    int bytes = (int)(bits / 8);
                    if (bits % 8 != 0) bytes++;

                    uint i = bits % 8;
                    uint mask = 0xFF;
                    if (i != 0)
                    {
                        mask = 0;
                        for (int j = 0; j < i; j++ )
                        {
                            mask = mask | (1u << j);
                        }
                    }

                    // Index bytes-1 is the topmost used byte in the little-endian array; after
                    // reversing, the last bytes entries are big-endian. Example: 12 bits and -1
                    // give 2 bytes, mask 0x0F, text 0FFF, and the single leading zero is then
                    // dropped to give FFF.
                    byte[] valBytes = BitConverter.GetBytes(val);
                    valBytes[bytes - 1] = (byte)(valBytes[bytes-1] & mask);
                    valBytes = valBytes.Reverse().ToArray();
                    result = BitConverter.ToString(valBytes, valBytes.Length - bytes, bytes).Replace("-", "");

                    if (result.IndexOf("0") == 0)
                    {
                        result = result.Substring(1);
                    }
                }
                else {
                    // Non-negative values, and every value of an unsigned signal, are printed as
                    // the plain ulong in uppercase hex.
                    result = string.Format(CultureInfo.InvariantCulture, "{0:X}", value);
                }
            }
            else if (mIsSignedValue)
            {
                // Reinterprets the two's-complement pattern, so a stored -128 prints as -128
                // rather than as a 20-digit number.
                long val = (long)value;
                result = val.ToString();
            }
            else
            {
                result = value.ToString();
            }
            return result;
        }

        internal string GetTextualEncodingForRawValue(ulong value)
        {
            string text = string.Empty;
            EncodingResult result = DBSignal.Signal.TextualEncodingAccess.GetTextualValue((long)value, out text);
            if (result == EncodingResult.erOk) return text;
            return "-";
        }

        /// <summary>
        /// Reads the signal's bits from the payload as Int64 and reinterprets them as ulong; any
        /// result other than srOK gives false with value 0.
        /// </summary>
        private bool GetCurrentRawValue(byte[] payload, out ulong value)
        {
            value = 0;
            long val = 0;
            SigvalueResult result = DBSignal.SignalRuntimeValue.GetRawValueInt64(payload, out val);
            if (result != SigvalueResult.srOK) return false;
            value = (ulong)val;
            return true;
        }

        private bool GetCurrentPhysicalValue(byte[] payload, out decimal physicalValue)
        {
            ulong rawValue = 0;
            physicalValue = 0;
            bool success = GetCurrentRawValue(payload, out rawValue);
            if (!success) return false;
            physicalValue = GetPhysicalValueForRawValue(DBSignal, rawValue);
            return true;
        }

        /// <summary>
        /// The 0x prefix is stripped only in lowercase and only when something follows it, since
        /// NumberStyles.HexNumber itself rejects a prefix.
        /// </summary>
        private bool TryParseStringValueAsLong(string input, out ulong output, bool isInputStringHex)
        {
            bool success = true;
            output = 0;
            if (input.Length > 2 && input[0] == '0' && input[1] == 'x')
            {
                input = input.Substring(2);
            }

            if (mIsSignedValue)
            {
                long Val;
                success = Int64.TryParse(input, isInputStringHex ? NumberStyles.HexNumber : NumberStyles.Number, CultureInfo.InvariantCulture, out Val);

                // A parsed number between 2^(n-1) and 2^n - 1 has its top signal bit set, and hex
                // input in that range is read as an n-bit two's-complement pattern. Example for 8
                // bits: FF is 255, 255 - 1 = 254, its complement masked to 8 bits is 1, giving -1;
                // 80 gives -128. Decimal input stays as parsed.
                if ((Val >> ((int)mBitCount - 1)) == 1)
                {
                    if (isInputStringHex)
                    {
                        Val = Val - 1;                        
                        Val = ~Val;
                        Val = -1 * (Val & ((1L << (int)mBitCount) - 1));
                    }
                }

                if (success)
                {
                    output = (ulong)Val;
                }
            }
            else
            {
                success = UInt64.TryParse(input, isInputStringHex ? NumberStyles.HexNumber : NumberStyles.Number, CultureInfo.InvariantCulture, out output);
            }
            return success;
        }

        private bool TryParseStringValueAsDecimal(string input, out decimal output)
        {
            return Decimal.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out output);
        }

        internal override string GetRawValueAsString(byte[] source)
        {
            ulong rawVal = 0;
            bool success = GetCurrentRawValue(source, out rawVal);
            if (!success) return string.Empty;
            return GetFormattedString(rawVal, UseHexadecimalNumberFormat);
        }

        /// <summary>
        /// Applies the linear encoding selected for this raw value as raw * factor + offset,
        /// reinterpreting signed raw values as long first. With factor 0.5 and offset 10, raw 20
        /// becomes 20 and raw -4 becomes 8. Without linear encodings the raw value itself is
        /// returned.
        /// </summary>
        private static decimal GetPhysicalValueForRawValue(IMappedSignal dbSignal, ulong rawValue)
        {
            decimal physicalValue;
            if (dbSignal.Signal.HasLinearEncodings)
            {
                var linearEncoding = dbSignal.Signal.LinearEncodingAccess.GetLinearEncodingForRawValue((long)rawValue);

                // URS-516 QSTP03231952 - Linear scaling can result in value being outside of Int64 range.
                // In this case, a error value will be returned.
                try
                {
                    decimal factor = (decimal)linearEncoding.Factor;
                    decimal offset = (decimal)linearEncoding.Offset;
                    decimal phys = 0;
                    if (dbSignal.Signal.IsSigned)
                    {
                        phys = ((long)rawValue * factor) + offset;
                    }
                    else
                    {
                        phys = ((decimal)rawValue * factor) + offset;
                    }
                    physicalValue = phys;
                } catch (OverflowException)
                {
                    // return an error, outside of Int64 range
                    physicalValue = decimal.MaxValue;
                }
            }
            else if (dbSignal.Signal.IsSigned)
            {
                physicalValue = (long)rawValue;
            }
            else
            {
                physicalValue = rawValue;
            }
            return physicalValue;
        }

        /// <summary>
        /// Inverts the encoding and clamps to the raw limits; if the inversion overflows, the raw
        /// value stays 0 before clamping.
        /// </summary>
        private ulong GetCorrectedRawValueForPhysicalValue(decimal physicalValue)
        {
            ulong rawValue = 0;
            try
            {
                rawValue = RemovePhysicalValueEncoding(physicalValue);
            }
            catch (OverflowException)
            { }
            return AdjustRawValueToMinAndMax(rawValue);
        }

        /// <summary>
        /// Clamps into [mRawMin, mRawMax] using the signedness-aware comparison; for unsigned 8
        /// bits, 300 becomes 255.
        /// </summary>
        private ulong AdjustRawValueToMinAndMax(ulong rawValue)
        {
            var comparison = CompareToRawMinAndMax(rawValue);
            switch (comparison)
            {
                case MinMaxComparisonResult.WithinLimits: return rawValue;
                case MinMaxComparisonResult.ExceedsMax: return mRawMax;
                case MinMaxComparisonResult.FallsBelowMin: return mRawMin;
                default: return rawValue;
            }
        }

        /// <summary>
        /// Signed values are compared as long, because as a ulong a negative pattern such as -5
        /// would exceed mRawMax.
        /// </summary>
        private MinMaxComparisonResult CompareToRawMinAndMax(ulong rawValue)
        {
            if (DBSignal.Signal.IsSigned)
            {
                long lRawValue = (long)rawValue;
                if (lRawValue > (long)mRawMax)
                {
                    return MinMaxComparisonResult.ExceedsMax;
                }
                else if (lRawValue < (long)mRawMin)
                {
                    return MinMaxComparisonResult.FallsBelowMin;
                }
            }
            else
            {
                if (rawValue > mRawMax)
                {
                    return MinMaxComparisonResult.ExceedsMax;
                }
                else if (rawValue < mRawMin)
                {
                    return MinMaxComparisonResult.FallsBelowMin;
                }
            }
            return MinMaxComparisonResult.WithinLimits;
        }

        /// <summary>
        /// Computes round((physical - offset) / factor) with the encoding chosen for the physical
        /// value, so physical 20 with offset 10 and factor 0.5 gives raw 20. Decimal Math.Round
        /// rounds midpoints to even. The long cast and Convert.ToUInt64 throw OverflowException for
        /// values they cannot hold, including negatives for unsigned signals, and callers catch it.
        /// </summary>
        private ulong RemovePhysicalValueEncoding(decimal physicalValue)
        {
            
            if (DBSignal.Signal.HasLinearEncodings)
            {
                var linearEncoding = DBSignal.Signal.LinearEncodingAccess.GetLinearEncodingForPhysValue((double)physicalValue);
                decimal factor = (decimal)linearEncoding.Factor;
                decimal offset = (decimal)linearEncoding.Offset;
                ulong rawValue = 0;
                if (DBSignal.Signal.IsSigned)
                {
                    long value = ((long)Math.Round((physicalValue - offset) / factor));
                    rawValue =(ulong)value;
                }
                else
                {
                    rawValue = Convert.ToUInt64(Math.Round((physicalValue - offset) / factor));
                }
                return rawValue;
            }
            else
            {
                // Without linear encodings the physical value is the raw value; Convert rounds any
                // fraction to the nearest integer, midpoints to even.
                return DBSignal.Signal.IsSigned ? (ulong)Convert.ToInt64(physicalValue) : Convert.ToUInt64(physicalValue);
            }
        }

        /// <summary>
        /// Empty text means the payload could not be read; a textual encoding, when present, is
        /// shown in place of the number.
        /// </summary>
        internal override string GetPhysicalValueAsString(byte[] source)
        {
            ulong rawVal = 0;
            bool success = GetCurrentRawValue(source, out rawVal);
            if (!success) return string.Empty;
            if (DBSignal.Signal.HasTextualEncodings)
            {
                return GetTextualEncodingForRawValue(rawVal);
            }
            return GetPhysicalValueForRawValue(DBSignal, rawVal).ToString(CultureInfo.InvariantCulture);
        }

        internal override bool IsValidRawValue(string value)
        {
            ulong valueAsLong;
            return IsValidRawValue(value, out valueAsLong);
        }

        /// <summary>
        /// Only checks that the text parses in the current number format; out-of-range values pass
        /// here and are clamped later by SetRawValue.
        /// </summary>
        private bool IsValidRawValue(string value, out ulong valueAsLong) 
        {
            valueAsLong = 0;

            return TryParseStringValueAsLong(value, out valueAsLong, UseHexadecimalNumberFormat);
        }

        internal override bool SetRawValue(byte[] destination, string value)
        {
            ulong val = 0;
            bool success = IsValidRawValue(value, out val);
            return (success && SetRawValue(destination, val));
        }

        /// <summary>
        /// Every raw write passes through this clamp, so out-of-range values are written as the
        /// nearest limit; true is returned without inspecting the setter's result.
        /// </summary>
        private bool SetRawValue(byte[] destination, ulong value)
        {
            value = AdjustRawValueToMinAndMax(value);
            DBSignal.SignalRuntimeValue.SetRawValueInt64(destination, (long)value);
            return true;
        }

        /// <summary>
        /// Text that matches a textual encoding is accepted outright; otherwise the number must lie
        /// within the inclusive physical limits.
        /// </summary>
        internal override bool IsPhysicalValueWithinLimits(string value)
        {
            decimal doubleVal = 0;
            long rawVal = 0;
            if (IsValidTextualValue(value, out rawVal)) return true;
            bool success = IsValidNumericalPhysicalValue(value, out doubleVal);
            return (success && (doubleVal >= mPhysicalMin && doubleVal <= mPhysicalMax));
        }

        private bool IsValidNumericalPhysicalValue(string value, out decimal valueAsDecimal)
        {
            return TryParseStringValueAsDecimal(value, out valueAsDecimal);
        }

        /// <summary>
        /// Text that names a textual encoding is written as that encoding's raw value; any other
        /// input is parsed as a decimal physical value.
        /// </summary>
        internal override bool SetPhysicalValue(byte[] destination, string value)
        {
            decimal doubleVal = 0;
            long rawVal = 0;
            bool success = IsValidTextualValue(value, out rawVal);
            if (success)
            {
                return SetRawValue(destination, (ulong)rawVal);
            }

            success = IsValidNumericalPhysicalValue(value, out doubleVal);
            return (success && SetPhysicalValue(destination, doubleVal));
        }

        /// <summary>
        /// On a match, rawValue is the encoding's UpperBound, so a text covering a raw range writes
        /// the highest raw value of that range.
        /// </summary>
        private bool IsValidTextualValue(string value, out long rawValue)
        {
            rawValue = 0;
            if (DBSignal.Signal.HasTextualEncodings)
            {
                ITextualEncoding encoding = DBSignal.Signal.TextualEncodingAccess.TextualEncodings.GetTextualEncodingByText(value);
                if (encoding != null)
                {
                    rawValue = encoding.UpperBound;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// srMinMaxOverflow from the setter counts as success alongside srOK.
        /// </summary>
        private bool SetPhysicalValue(byte[] destination, decimal value)
        {
            var result = DBSignal.SignalRuntimeValue.SetRawValueInt64(destination, (long)GetCorrectedRawValueForPhysicalValue(value));
            switch (result)
            {
                case SigvalueResult.srOK:
                case SigvalueResult.srMinMaxOverflow:
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// A raw step is valid when it parses and does not exceed the raw span; for signed 8 bits
        /// the span wraps to 255, as in the constructor.
        /// </summary>
        internal override bool IsValidRawStepSize(string value)
        {
            ulong numVal;
            bool success = TryParseStringValueAsLong(value, out numVal, UseHexadecimalNumberFormat);
            if (success)
            {
                return (numVal <= (mRawMax - mRawMin));
            }
            return false;
        }

        /// <summary>
        /// The step is clamped like a raw value rather than checked against the span;
        /// IsValidRawStepSize is the check that rejects oversize steps.
        /// </summary>
        internal override bool SetRawStepSize(string value)
        {
            ulong numVal;
            bool success = TryParseStringValueAsLong(value, out numVal, UseHexadecimalNumberFormat);
            if (success)
            {
                mRawValueStepSize = AdjustRawValueToMinAndMax(numVal);
                return true;
            }
            return false;
        }

        internal override string GetRawStepSizeString()
        {
            return GetFormattedString(mRawValueStepSize, UseHexadecimalNumberFormat);
        }

        internal override bool IncreaseRawValue(byte[] framePayload)
        {
            return PerformRawValueStep(framePayload, mRawValueStepSize, true);
        }

        internal override bool DecreaseRawValue(byte[] framePayload)
        {
            return PerformRawValueStep(framePayload, mRawValueStepSize, false);
        }

        /// <summary>
        /// Steps with checked arithmetic, as long for signed signals and as ulong otherwise.
        /// Results past a limit are clamped, and overflow saturates to mRawMax when increasing or
        /// to mRawMin when decreasing. Example with unsigned 8 bits and step 13: 250 up gives 263,
        /// clamped to 255, and 5 down underflows to 0. An unreadable payload yields 0.
        /// </summary>
        private ulong GetNewRawValue(byte[] framePayload, ulong valueStep, bool increase)
        {
            ulong rawVal = 0;
            long signedVal = 0;
            ulong newValueAsULong = 0;
            bool success = GetCurrentRawValue(framePayload, out rawVal);

            if (success)
            {

                try
                {
                    signedVal = (long)rawVal;
                    if (DBSignal.Signal.IsSigned)
                    {
                        

                            signedVal = increase ? checked(signedVal + (long)valueStep) : checked(signedVal - (long)valueStep);
                            
                            newValueAsULong = (ulong)signedVal;

                    }
                    else
                    {
                        
                            newValueAsULong = increase ? checked(rawVal + valueStep) : checked(rawVal - valueStep);
                        
                    }
                    newValueAsULong = AdjustRawValueToMinAndMax(newValueAsULong);
                }
                catch (OverflowException)
                {
                    if (increase)
                    {
                        newValueAsULong = mRawMax;
                    }
                    else
                    {
                        newValueAsULong = mRawMin;
                    }
                }
            }

            return newValueAsULong;
        }

        private bool PerformRawValueStep(byte[] framePayload, ulong valueStep, bool increase)
        {
            ulong rawVal = GetNewRawValue(framePayload, valueStep, increase);
            return SetRawValue(framePayload, rawVal);
        }

        internal override bool IsValidPhysicalStepSize(string value)
        {
            decimal ignored;
            return IsValidPhysicalStepSize(value, out ignored);
        }

        /// <summary>
        /// Accepted only for signals with linear encodings. The step is rounded to whole raw steps
        /// using the encoding for physical value 1.0. It is rejected if that exceeds the raw span,
        /// and is otherwise returned as that multiple of the factor, never below |factor|.
        /// </summary>
        private bool IsValidPhysicalStepSize(string value, out decimal physicalStepSize) 
        {
            physicalStepSize = 0m;

            bool success = TryParseStringValueAsDecimal(value, out physicalStepSize);
            if (success && DBSignal.Signal.HasLinearEncodings)
            {
                try
                {

                    var linearEncoding = DBSignal.Signal.LinearEncodingAccess.GetLinearEncodingForPhysValue(1.0);
                    decimal minRawStepSize = (decimal)Math.Abs(linearEncoding.Factor * 1.0);
                    // Adding 0.5 and truncating rounds half up for positive quotients. With factor
                    // 0.25, a step of 1.1 gives 4.4 + 0.5 = 4.9, truncated to 4, so the step
                    // becomes 1.0; a step of 0.05 gives 0 and is lifted to 0.25 below.
                    decimal rawStepSize = (physicalStepSize / (decimal)linearEncoding.Factor) + 0.5m;
                    rawStepSize = decimal.Truncate(rawStepSize);
                    if (rawStepSize > (mRawMax - mRawMin))
                    {
                        return false;
                    }

                    decimal adjustedRawStepSize = rawStepSize * (decimal)linearEncoding.Factor;
                    physicalStepSize = Math.Max(adjustedRawStepSize, minRawStepSize);
                    return true;

                }
                catch (OverflowException)
                {
                }
            }
            return false;
        }

        internal override bool SetPhysicalStepSize(string value)
        {
            decimal stepSize = 0m;
            if (IsValidPhysicalStepSize(value, out stepSize))
            {
                mPhysicalStepSize = stepSize;
                return true;
            }
            return false;
        }

        internal override string GetPhysicalStepSizeString()
        {
            return mPhysicalStepSize.ToString(CultureInfo.InvariantCulture);
        }

        internal override bool IncreasePhysicalValue(byte[] framePayload)
        {
            return PerformPhysicalValueStep(framePayload, mPhysicalStepSize);
        }

        internal override bool DecreasePhysicalValue(byte[] framePayload)
        {
            return PerformPhysicalValueStep(framePayload, -mPhysicalStepSize);
        }

        /// <summary>
        /// Adds the step to the current physical value and converts the result back to raw to test
        /// it against the raw limits. Results that are out of range or overflow snap to the
        /// physical value of mRawMin for negative steps and of mRawMax otherwise. An unreadable
        /// payload yields 0.
        /// </summary>
        private decimal GetNewPhysicalValue(byte[] framePayload, decimal valueStep)
        {
            decimal physicalVal = 0;
            decimal newVal = 0;
            

            bool success = GetCurrentPhysicalValue(framePayload, out physicalVal);

            if (success)
            {

                try
                {
                    newVal = physicalVal + valueStep;
                    ulong rawValue = RemovePhysicalValueEncoding(newVal);
                    var comparison = CompareToRawMinAndMax(rawValue);
                    if (comparison != MinMaxComparisonResult.WithinLimits)
                    {
                        if (valueStep < 0)
                        {
                            newVal = GetPhysicalValueForRawValue(DBSignal, mRawMin);
                        }
                        else
                        {
                            newVal = GetPhysicalValueForRawValue(DBSignal, mRawMax);
                        }
                    }
                }
                catch (OverflowException)
                {
                    if (valueStep < 0)
                    {
                        newVal = GetPhysicalValueForRawValue(DBSignal, mRawMin);
                    }
                    else
                    {
                        newVal = GetPhysicalValueForRawValue(DBSignal, mRawMax);
                    }
                }
            }

            return newVal;
        }

        private bool PerformPhysicalValueStep(byte[] framePayload, decimal valueStep)
        {
            decimal newPhysicalVal = GetNewPhysicalValue(framePayload, valueStep);
            return SetPhysicalValue(framePayload, newPhysicalVal);
        }

        /// <summary>
        /// Input already in the current format is returned unparsed. Other input is parsed in its
        /// own format and reformatted, so for signed 8 bits hex FF becomes -1 and decimal -1
        /// becomes FF. On a parse failure the output is null and the result is false.
        /// </summary>
        internal override bool ConvertToCurrentNumberFormat(string input, bool isInputHexFormat, out string convertedValue)
        {
            bool success = true;

            if (this.UseHexadecimalNumberFormat == isInputHexFormat)
            {
                convertedValue = input;
            }
            else
            {
                ulong inputInLong = 0;
                success = TryParseStringValueAsLong(input, out inputInLong, isInputHexFormat);
                if (success)
                {
                    convertedValue = GetFormattedString(inputInLong, this.UseHexadecimalNumberFormat);
                }
                else
                {
                    convertedValue = null;
                }
            }

            return success;
        }
    }
}
