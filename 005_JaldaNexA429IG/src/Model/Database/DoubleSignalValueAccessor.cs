namespace JaldaNex.A429.IG.Model.Database
{
    using System;
    using System.Globalization;
    using JaldaNex.A429.IG.Util;

    /// <summary>
    /// Accessor for float and double signals. Raw limits come from the .NET type range, and
    /// physical limits come from the database or are derived from that raw range.
    /// </summary>
    internal class DoubleSignalValueAccessor : SignalValueAccessorBase
    {
        private double mPhysicalMax;
        private double mPhysicalMin;
        private double mRawMax;
        private double mRawMin;

        private double mPhysicalStepSize;
        private double mRawValueStepSize;

        internal DoubleSignalValueAccessor(Vector.COMdbLib.IMappedSignal dbSignal)
            : base(dbSignal)
        {
            // Float signals are clamped to Single range even though they are held in a double, so
            // a raw write never exceeds what a 32-bit float can store.
            if (dbSignal.Signal.ValueType == Vector.COMdbLib.RuntimeValueType.R_VAL_FLOAT)
            {
                mRawMax = Single.MaxValue;
                mRawMin = Single.MinValue;
            }
            else if (dbSignal.Signal.ValueType == Vector.COMdbLib.RuntimeValueType.R_VAL_DOUBLE)
            {
                mRawMax = Double.MaxValue;
                mRawMin = Double.MinValue;
            }
            else
            {
                throw new ArgumentException("dbSignal given to DoubleSignalValue constructor is not of type float/double!");
            }

            mPhysicalMax = DBSignal.Signal.Max;
            mPhysicalMin = DBSignal.Signal.Min;

            // A 0/0 Min/Max pair in the database is treated as "no limits given". The physical
            // range is then derived by converting the raw type extremes through the linear
            // encoding.
            if (mPhysicalMax == 0 && mPhysicalMin == 0)
            {
                double derivedMax = GetPhysicalMaxValue(dbSignal);
                double derivedMin = GetPhysicalMinValue(dbSignal);
                mPhysicalMax = Math.Max(derivedMax, derivedMin);
                mPhysicalMin = Math.Min(derivedMax, derivedMin);
            }

            // The default step is one twentieth of the range. Each bound is divided before
            // subtracting so that Double.MaxValue - Double.MinValue does not overflow to infinity.
            // For example, a range of -100..100 gives a step of 5 - (-5) = 10.
            mPhysicalStepSize = (mPhysicalMax / 20) - (mPhysicalMin / 20);
            mRawValueStepSize = (mRawMax / 20) - (mRawMin / 20);

            // the float/double range would give a far too large step size,
            // so step sizes above 1e+10 fall back to 1
            if(mRawValueStepSize > 1e+10)
            {
                mRawValueStepSize = 1;    
            }
            if (mPhysicalStepSize > 1e+10)
            {
                mPhysicalStepSize = 1;
            }
        }

        /// <summary>
        /// Gets the physical max value. Uses raw floatmax/doublemax (depending on signal type) for physical value computation.
        /// This allows a comparison of the physical max value with another signal of the identical type while abstracting
        /// from signal specific factors/offset.
        /// </summary>
        internal static double GetPhysicalMaxValue(Vector.COMdbLib.IMappedSignal dbSignal)
        {
            // The result depends on the signal's factor and offset. A negative factor maps the raw
            // maximum to the lowest physical value.
            double maxRawValue;

            if (dbSignal.Signal.ValueType == Vector.COMdbLib.RuntimeValueType.R_VAL_FLOAT)
            {
                maxRawValue = Single.MaxValue;
            }
            else
            {
                maxRawValue = Double.MaxValue;
            }

            return GetPhysicalValue(dbSignal, maxRawValue);
        }

        /// <summary>
        /// Gets the physical min value. Uses raw floatmin/doublemin (depending on signal type) for physical value computation.
        /// This allows a comparison of the physical min value with another signal of the identical type while abstracting
        /// from signal specific factors/offset.
        /// </summary>
        internal static double GetPhysicalMinValue(Vector.COMdbLib.IMappedSignal dbSignal)
        {
            double minRawValue;

            if (dbSignal.Signal.ValueType == Vector.COMdbLib.RuntimeValueType.R_VAL_FLOAT)
            {
                minRawValue = Single.MinValue;
            }
            else
            {
                minRawValue = Double.MinValue;
            }

            return GetPhysicalValue(dbSignal, minRawValue);
        }

        private static double GetPhysicalValue(Vector.COMdbLib.IMappedSignal dbSignal, double rawValue)
        {
            // The cast to long saturates or is undefined for values beyond the long range, as
            // Single.MaxValue and Double.MaxValue are. The encoding lookup therefore uses a
            // clamped key rather than the true raw value.
            Vector.COMdbLib.ILinearEncoding linearEncoding =
                dbSignal.Signal.LinearEncodingAccess.GetLinearEncodingForRawValue((long)rawValue);
            
            // Physical value = raw * factor + offset. For example, raw 10 with factor 0.5 and
            // offset 2 gives 7.
            return rawValue * linearEncoding.Factor + linearEncoding.Offset;
        }

        /// <summary>
        /// Retrieves the current value of this signal in the given payload.
        /// </summary>
        /// <param name="payload">Payload in which the signal is contained.</param>
        /// <param name="value">Current value of the signal.</param>
        /// <returns>True if the value could be retrieved.</returns>
        private bool GetCurrentRawValue(byte[] payload, out double value)
        {
            // NaN is preset so that a caller ignoring the return value does not mistake a failed
            // read for 0.
            value = double.NaN;
            Vector.COMdbLib.SigvalueResult valueResult =
                DBSignal.SignalRuntimeValue.GetRawValueDouble(payload, ref value);

            if (valueResult != Vector.COMdbLib.SigvalueResult.SIGV_OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Retrieves the current value of this signal in the given payload.
        /// </summary>
        /// <param name="payload">Payload in which the signal is contained.</param>
        /// <param name="value">Current value of the signal.</param>
        /// <returns>True if the value could be retrieved.</returns>
        private bool GetCurrentPhysicalValue(byte[] payload, out double value)
        {
            value = 0;
            Vector.COMdbLib.SigvalueResult valueResult =
                DBSignal.SignalRuntimeValue.GetPhysValue(payload, ref value);

            if (valueResult != Vector.COMdbLib.SigvalueResult.SIGV_OK)
            {
                return false;
            }
            return true;
        }

        private bool TryParseStringValue(string input, out double output)
        {
            return NumericValueParser.ParseDouble(input, out output);
        }

        internal override string GetRawValueAsString(byte[] source)
        {
            double doubleRawValue = double.NaN;
            bool isValid = GetCurrentRawValue(source, out doubleRawValue);
            if (!isValid)
            {
                return String.Empty;
            }

            return doubleRawValue.ToString(CultureInfo.InvariantCulture);
        }

        internal override string GetPhysicalValueAsString(byte[] source)
        {
            double physicalValue = double.NaN;
            Vector.COMdbLib.SigvalueResult physValueResult =
                DBSignal.SignalRuntimeValue.GetPhysValue(source, ref physicalValue);

            if (physValueResult == Vector.COMdbLib.SigvalueResult.SIGV_OK)
            {
                return physicalValue.ToString(CultureInfo.InvariantCulture);
            }
            // Even if the read does not return OK, a value that was filled in (not NaN) is still
            // displayed. Only a value that was never written yields an empty string.
            if (!double.IsNaN(physicalValue))
            {
                return physicalValue.ToString(CultureInfo.InvariantCulture);
            }

            return String.Empty;
        }

        /// <summary>
        /// Checks if the given value can be parsed as a raw value.
        /// </summary>
        internal override bool IsValidRawValue(string value)
        {
            double rawValue;
            return IsValidRawValue(value, out rawValue);
        }

        /// <summary>
        /// Checks if the given value can be parsed as a raw value,
        /// and returns the value as double
        /// </summary>
        /// <param name="value">Value to check for</param>
        /// <param name="rawValueAsDouble">Value as double</param>
        /// <returns>True if the value was a valid raw value and assignment could be performed</returns>
        private bool IsValidRawValue(string value, out double rawValueAsDouble)
        {
            rawValueAsDouble = 0;
            return TryParseStringValue(value, out rawValueAsDouble);
        }

        internal override bool SetRawValue(byte[] destination, string value)
        {
            double rawValue = 0;
            bool isValid = IsValidRawValue(value, out rawValue);
            if (!isValid)
            {
                return false;
            }

            return SetRawValue(destination, rawValue);
        }

        private bool SetRawValue(byte[] destination, double value)
        {
            // Out-of-range input is clamped to the type limits instead of being rejected, so the
            // setter succeeds with the bound value.
            if (value > mRawMax)
            {
                value = mRawMax;
            }
            else if (value < mRawMin)
            {
                value = mRawMin;
            }

            Vector.COMdbLib.SigvalueResult valueResult =
                DBSignal.SignalRuntimeValue.SetRawValueDouble(destination, value);

            // Unlike SetPhysicalValue, a truncation warning counts as failure here; only SIGV_OK
            // succeeds.
            if (valueResult != Vector.COMdbLib.SigvalueResult.SIGV_OK)
            {
                return false;
            }
            return true;
        }

        internal override bool IsPhysicalValueWithinLimits(string value)
        {
            double physicalValueAsDouble = 0;
            var parsed = IsValidPhysicalValue(value, out physicalValueAsDouble);
            // Parsing alone is not enough: the value must also lie inside the inclusive physical
            // range, which may be the derived one when the database gives 0/0.
            return parsed && physicalValueAsDouble >= mPhysicalMin && physicalValueAsDouble <= mPhysicalMax;
        }

        /// <summary>
        /// Checks if the given value is a valid physical value for this float signal.
        /// </summary>
        /// <param name="value">Value to be checked.</param>
        /// <returns>True if the value is valid.</returns>
        private bool IsValidPhysicalValue(string value, out double physicalValueAsDouble)
        {
            physicalValueAsDouble = 0;
            return TryParseStringValue(value, out physicalValueAsDouble);
        }

        internal override bool SetPhysicalValue(byte[] destination, string value)
        {
            double physicalValue = 0;
            bool isValid = IsValidPhysicalValue(value, out physicalValue);
            if (!isValid)
            {
                return false;
            }

            return SetPhysicalValue(destination, physicalValue);
        }

        /// <summary>
        /// This inverts physical = raw * factor + offset using the encoding chosen for that
        /// physical value. For example, physical 7 with factor 0.5 and offset 2 gives raw 10. The
        /// result is clamped to the raw type range.
        /// </summary>
        private double GetRawValueForPhysicalValue(double value)
        {
            Vector.COMdbLib.ILinearEncoding activeLE =
                DBSignal.Signal.LinearEncodingAccess.GetLinearEncodingForPhysValue(value);
            double factor = activeLE.Factor;
            double offset = activeLE.Offset;

            double rawValue = (value - offset) / factor;

            if (rawValue > mRawMax)
            {
                rawValue = mRawMax;
            }
            else if (rawValue < mRawMin)
            {
                rawValue = mRawMin;
            }
            return rawValue;
        }

        private bool SetPhysicalValue(byte[] destination, double value)
        {
            Vector.COMdbLib.SigvalueResult valueResult =
                DBSignal.SignalRuntimeValue.SetRawValueDouble(destination, GetRawValueForPhysicalValue(value));

            switch (valueResult)
            { 
                case Vector.COMdbLib.SigvalueResult.SIGV_OK:
                // A truncated value is still accepted, because the written raw value differs from
                // the request only by precision.
                case Vector.COMdbLib.SigvalueResult.SIGV_WARN_VALUE_TRUNCATED:
                    return true;
            }
            return false;
        }

        internal override bool IsValidRawStepSize(string value)
        {
            double newStepSize;
            return IsValidRawStepSize(value, out newStepSize);
        }

        /// <summary>
        /// Checks if the given value is a valid raw step size that is not larger than the difference of the raw max and min value.
        /// The value is also returned as a double value
        /// </summary>
        private bool IsValidRawStepSize(string value, out double rawStepSizeAsDouble)
        {
            rawStepSizeAsDouble = 0;
            bool parsed = TryParseStringValue(value, out rawStepSizeAsDouble);

            if(parsed)
            {
                // The step size may not exceed the full raw span. Negative values pass this check
                // and turn increase into decrease.
                return rawStepSizeAsDouble <= Math.Abs(mRawMax - mRawMin);
            }
            return false;
        }

        internal override bool SetRawStepSize(string value)
        {
            double rawStepSizeAsDouble = 0;
            bool isValid = IsValidRawStepSize(value, out rawStepSizeAsDouble);
            if (isValid)
            {
                mRawValueStepSize = rawStepSizeAsDouble;
                return true;
            }
            return false;
        }

        internal override string GetRawStepSizeString()
        {
            return mRawValueStepSize.ToString(CultureInfo.InvariantCulture);
        }

        internal override bool IncreaseRawValue(byte[] framePayload)
        {
           // The new raw value is passed through SetRawValue, so stepping past a type limit
           // saturates at that limit.
           return PerformRawValueStep(framePayload, mRawValueStepSize);
        }

        internal override bool DecreaseRawValue(byte[] framePayload)
        {
            return PerformRawValueStep(framePayload, -mRawValueStepSize);
        }

        private double GetNewRawValue(byte[] framePayload, double valueStep)
        {
            double currentValue = 0d;
            GetCurrentRawValue(framePayload, out currentValue);
            
            return currentValue;
        }

        private bool PerformRawValueStep( byte[] framePayload, double valueStep)
        {
            // Returns the current raw value only; the step is added by the caller.
            double currentValue = GetNewRawValue(framePayload, valueStep);

            return SetRawValue(framePayload, (currentValue + valueStep));
        }

        internal override bool IsValidPhysicalStepSize(string value)
        {
            double newStepSize;
            return IsValidPhysicalStepSize(value, out newStepSize);
        }

        /// <summary>
        /// Checks if the given value can be parsed as a physical step size.
        /// </summary>
        private bool IsValidPhysicalStepSize(string value, out double physicalStepSizeAsDouble)
        {
            // Only parsing is checked; unlike the raw step, a physical step is not bounded by the
            // range.
            physicalStepSizeAsDouble = 0;
            return TryParseStringValue(value, out physicalStepSizeAsDouble);
        }

        internal override bool SetPhysicalStepSize(string value)
        {
            double physicalStepSizeAsDouble = 0;
            bool isValid = IsValidPhysicalStepSize(value, out physicalStepSizeAsDouble);
            if (isValid)
            {
                mPhysicalStepSize = physicalStepSizeAsDouble;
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

        private double GetNewPhysicalValue(byte[] framePayload, double valueStep)
        {
            double currentValue = 0d;
            var currentValueValid = GetCurrentPhysicalValue(framePayload, out currentValue);
            double newValue = currentValue;
            if(currentValueValid)
            {
                newValue = currentValue + valueStep;

                // Reaching or crossing either bound snaps to the bound in the step direction. For
                // example, with max 100, current 98 and step +5, the result is 100. The same
                // applies to a negative step from a value already above max: the result is min.
                if (newValue >= mPhysicalMax || newValue <= mPhysicalMin)
                {
                    if (valueStep < 0)
                    {
                        newValue = mPhysicalMin;
                    }
                    else
                    {
                        newValue = mPhysicalMax;
                    }
                }
            }
            else if(newValue < mPhysicalMin)
            {
                newValue = mPhysicalMin;
            }
            else
            {
                newValue = mPhysicalMax;
            }
            return newValue;
        }

        private bool PerformPhysicalValueStep(byte[] framePayload, double valueStep)
        {
            double newValue = GetNewPhysicalValue(framePayload, valueStep);

            return SetPhysicalValue(framePayload, newValue);
        }
    }
}
