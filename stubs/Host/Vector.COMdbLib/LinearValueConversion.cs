// Stand-in for the database library's linear value conversion (namespace Vector.COMdbLib): phys = raw * factor + offset.
using System;

namespace Vector.COMdbLib
{
    public class LinearValueConversion : IValueConversion
    {
        private readonly double mFactor;
        private readonly double mOffset;

        public LinearValueConversion(double factor, double offset)
        {
            mFactor = factor == 0 ? 1 : factor;
            mOffset = offset;
        }

        public void Phys2RawDouble(double phys, ref double raw)
        {
            raw = (phys - mOffset) / mFactor;
        }

        public void Phys2RawInt64(double phys, ref long raw)
        {
            raw = (long)Math.Round((phys - mOffset) / mFactor);
        }

        public void Raw2PhysDouble(double raw, ref double phys)
        {
            phys = raw * mFactor + mOffset;
        }

        public int Raw2PhysInt64(long raw, ref double phys)
        {
            phys = raw * mFactor + mOffset;
            return 0;
        }

        public int Raw2TextualValueUInt32(uint raw, ref string text)
        {
            return 1;
        }

        public int Phys2RawUInt32(double phys, ref uint raw)
        {
            raw = (uint)Math.Round((phys - mOffset) / mFactor);
            return 0;
        }
    }
}
