using System;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
    /// <summary>
    /// Base for wrappers that read and write one database signal's value; the raw range is fixed
    /// once at construction from the signal's bit count and signedness.
    /// </summary>
    internal abstract class ISignalValueRepresentation
    {
        public abstract Object Get();
        public abstract void Set(Object value);
        protected IMappedSignal mDatabaseSignal;
        protected RuntimeValueType mSignalValueType;
        protected bool mSigned;

        protected long mMinRawValue;
        protected ulong mMaxRawValue;

        public ISignalValueRepresentation(IMappedSignal databaseSignal)
        {
            mDatabaseSignal = databaseSignal;
            mSignalValueType = mDatabaseSignal.Signal.ValueType;
            mSigned = mDatabaseSignal.Signal.IsSigned;
            // Both bounds are computed here, after mDatabaseSignal is assigned, because the
            // helpers read it.
            mMinRawValue = GetMinRawVal();
            mMaxRawValue = GetMaxRawVal();
        }

        public RuntimeValueType ValueType
        {
            get { return mSignalValueType; }
        }

        public bool Signed
        {
            get { return mSigned; }
        }

        public IMappedSignal DatabaseSignal
        {
            get { return mDatabaseSignal; }
        }

        private long GetMinRawVal()
        {
            // As with the maximum signal value, the minimum raw value parameter for unsigned signals is always zero.
            uint length = mDatabaseSignal.Signal.Bitcount;
            bool isSigned = mDatabaseSignal.Signal.IsSigned;
            if (isSigned)
            {
                // -(2 ^ (length of the signal - 1)) is the raw minimum value of this signal
                if (length >= 64)
                {// overflow case of 2 ^ 63
                    return Int64.MinValue;
                }
                // For a signed 8-bit signal: 2^8 = 256, halved to 128, negated to -128.
                Int64 minVal = Convert.ToInt64(Math.Pow(2, length));
                minVal /= 2;
                minVal *= -1;
                return minVal;
            }
            else
            {
                return 0;
            }
        }

        private ulong GetMaxRawVal()
        {
            // If the signal is unsigned, the maximum raw value
            // allowed by the signal length is returned.
            // If the signal is signed, (2 ^ (the length of the signal - 1)) - 1
            // is returned to ensure the signal sign is unchanged after setting the physical value.
            uint length = mDatabaseSignal.Signal.Bitcount;
            bool isSigned = mDatabaseSignal.Signal.IsSigned;
            if (isSigned)
            {
                // The 64-bit case skips Math.Pow because 2^64 does not fit in a ulong;
                // UInt64.MaxValue / 2 then yields 2^63 - 1.
                ulong maxVal = length >= 64 ? UInt64.MaxValue : Convert.ToUInt64(Math.Pow(2, length)) - 1;
                // For a signed 8-bit signal: 255 / 2 = 127 in integer division, keeping the
                // positive limit one below the magnitude of the minimum.
                maxVal /= 2;
                return maxVal;

            }
            else
            {
                // Below 64 bits the width is 2^length - 1, for example 255 for 8 bits; 64 bits or
                // more is capped at UInt64.MaxValue.
                if (length < 64)
                {
                    return Convert.ToUInt64(Math.Pow(2, length)) - 1;
                }
                else
                {
                    return UInt64.MaxValue;
                }
            }
        }
    }
}
