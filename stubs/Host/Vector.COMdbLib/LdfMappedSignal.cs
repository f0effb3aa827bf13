// Stand-in for the database library's signal and its mapping (namespace Vector.COMdbLib): a signal read from a
// LIN description file at its place in a frame; values are read and written little-endian from its start bit.
using System;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A signal of a LIN description file at its place in a frame.
    /// </summary>
    public class LdfMappedSignal : IMappedSignal, ISignal, ISignalRuntimeValue
    {
        public LdfMappedSignal(string name, int bitCount, ulong initialValue)
        {
            Name = name;
            BitCount = bitCount;
            InitialValue = initialValue;
            Factor = 1.0;
        }

        public string Name { get; private set; }

        public int BitCount { get; private set; }

        public ulong InitialValue { get; private set; }

        public int StartBit { get; private set; }

        /// <summary>
        /// Physical value = raw * Factor + Offset.
        /// </summary>
        public double Factor { get; set; }

        public double Offset { get; set; }

        public ISignal Signal
        {
            get { return this; }
        }

        public ISignalRuntimeValue SignalRuntimeValue
        {
            get { return this; }
        }

        /// <summary>
        /// A copy of this signal mapped at the given start bit.
        /// </summary>
        public LdfMappedSignal MapAt(int startBit)
        {
            LdfMappedSignal mapped = (LdfMappedSignal)MemberwiseClone();
            mapped.StartBit = startBit;
            return mapped;
        }

        public void SetRawValueInt64(byte[] dataField, long rawValue)
        {
            for (int i = 0; i < BitCount; i++)
            {
                int bit = StartBit + i;
                if (bit / 8 >= dataField.Length)
                {
                    break;
                }
                if (((rawValue >> i) & 1) != 0)
                {
                    dataField[bit / 8] |= (byte)(1 << (bit % 8));
                }
                else
                {
                    dataField[bit / 8] &= (byte)~(1 << (bit % 8));
                }
            }
        }

        public void GetRawPhysValuesInt64(byte[] dataField, ref long rawValue, ref double physValue)
        {
            long value = 0;
            for (int i = 0; i < BitCount && i < 64; i++)
            {
                int bit = StartBit + i;
                if (bit / 8 < dataField.Length && (dataField[bit / 8] & (1 << (bit % 8))) != 0)
                {
                    value |= 1L << i;
                }
            }
            rawValue = value;
            physValue = value * Factor + Offset;
        }

        public long PhysToRaw(double physValue)
        {
            return Factor == 0.0 ? 0 : (long)Math.Round((physValue - Offset) / Factor);
        }
    
        uint ISignal.Bitcount => (uint)((ISignal)this).BitCount;

        double ISignal.Min => 0;

        double ISignal.Max => 0;

        RuntimeValueType ISignal.ValueType => RuntimeValueType.IntegerValue;

        IAttributeValueSet ISignal.Attributes => null;

        ITextualEncodingAccess ISignal.TextualEncodingAccess => mTextualEncodings;

        uint IMappedSignal.Startbit => (uint)((IMappedSignal)this).StartBit;

        string ISignal.GetHeuristicalUnit() => Unit ?? "";

        IFrameOrPDU IMappedSignal.FrameOrPDU => FrameOrPDU;

        bool ISignal.HasTextualEncodings => false;

        IValueConversion ISignal.ValueConversion => new LinearValueConversion(Factor, Offset);
        /// <summary>
        /// The LIN bus the signal was read from, once a caller sets it.
        /// </summary>
        public object DBNetwork { get; set; }

        public bool IsMotorola { get; set; }

        public bool IsMultiplexor { get; set; }

        public IMappedSignal Multiplexor { get; set; }

        public IMultiplexorValueRangeSet MultiplexorValueRanges { get; } = new ObjectSet();

        public bool IsSigned { get; set; }

        public ISignalSpecialValues XMLSignalSpecialValues { get; set; }

        private readonly ObjectSet mTextualEncodings = new ObjectSet();

        /// <summary>
        /// The frame the signal is mapped into, once a caller sets it.
        /// </summary>
        public IFrameOrPDU FrameOrPDU { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// The signal is sent by the nodes that send its frame.
        /// </summary>
        public INodeSet TxNodes
        {
            get { return FrameOrPDU != null ? FrameOrPDU.TxNodes : null; }
        }
    }
}
