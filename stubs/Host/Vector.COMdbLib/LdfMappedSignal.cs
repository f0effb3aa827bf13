// Stand-in for the database library's signal and its mapping (namespace Vector.COMdbLib): a signal read from a
// LIN description file at its place in a frame; values are read and written little-endian from its start bit.
// Its one linear encoding is its Factor and Offset, for every raw and physical value.
using System;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A signal of a LIN description file at its place in a frame.
    /// </summary>
    public class LdfMappedSignal : IMappedSignal, ISignal, ISignalRuntimeValue, IField, ILinearEncodingAccess, ILinearEncoding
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

        public SigvalueResult SetRawValueInt64(byte[] dataField, long rawValue)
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
            return SigvalueResult.srOK;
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

        IAttributeValueSet ISignal.Attributes => new DbcAttributes(new System.Collections.Generic.Dictionary<string, DbcAttributeDefinition>(), COMdbLibObjectType.COMdbLibObjectType_Signal);

        ITextualEncodingAccess ISignal.TextualEncodingAccess => mTextualEncodings;

        uint IMappedSignal.Startbit => (uint)((IMappedSignal)this).StartBit;

        string ISignal.GetHeuristicalUnit() => Unit ?? "";

        IFrameOrPDU IMappedSignal.FrameOrPDU => FrameOrPDU;

        bool ISignal.HasTextualEncodings => mTextualEncodings.Count > 0;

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

        string ISignal.Comment => "";

        double ISignal.GetHeuristicalFactor() => Factor;

        double ISignal.GetHeuristicalOffset() => Offset;

        bool ISignal.HasLinearEncodings => true;

        ILinearEncodingAccess ISignal.LinearEncodingAccess => this;

        ILinearEncoding ILinearEncodingAccess.GetLinearEncodingForRawValue(long rawValue) => this;

        ILinearEncoding ILinearEncodingAccess.GetLinearEncodingForPhysValue(double physValue) => this;

        uint IMappedSignal.UniqueKey => (uint)(Name.GetHashCode() ^ StartBit);

        bool IMappedSignal.IsMultiplexed => false;

        bool IMappedSignal.IsValidMultiplexorSignal(byte[] dataField, uint length) => false;

        bool IMappedSignal.IsMultiplexedByValue(uint value) => false;

        uint IField.Startbit => (uint)StartBit;

        uint ISignalRuntimeValue.RequiredDataFieldSize => (uint)((BitCount + 7) / 8);

        SigvalueResult ISignalRuntimeValue.GetRawValueByteArray(byte[] dataField, byte[] rawValue)
        {
            for (int i = 0; i < BitCount && i / 8 < rawValue.Length; i++)
            {
                int bit = StartBit + i;
                if (bit / 8 < dataField.Length && (dataField[bit / 8] & (1 << (bit % 8))) != 0)
                {
                    rawValue[i / 8] |= (byte)(1 << (i % 8));
                }
            }
            return SigvalueResult.srOK;
        }

        SigvalueResult ISignalRuntimeValue.GetRawValueDouble(byte[] dataField, ref double rawValue)
        {
            long raw = 0;
            double phys = 0;
            GetRawPhysValuesInt64(dataField, ref raw, ref phys);
            rawValue = raw;
            return SigvalueResult.srOK;
        }

        SigvalueResult ISignalRuntimeValue.GetPhysValue(byte[] dataField, ref double physValue)
        {
            long raw = 0;
            GetRawPhysValuesInt64(dataField, ref raw, ref physValue);
            return SigvalueResult.srOK;
        }

        SigvalueResult ISignalRuntimeValue.SetRawValueDouble(byte[] dataField, double rawValue)
        {
            return SetRawValueInt64(dataField, (long)rawValue);
        }

        SigvalueResult ISignalRuntimeValue.GetRawValueInt64(byte[] dataField, out long rawValue)
        {
            rawValue = 0;
            double phys = 0;
            GetRawPhysValuesInt64(dataField, ref rawValue, ref phys);
            return SigvalueResult.srOK;
        }

        SigvalueResult ISignalRuntimeValue.SetPhysValue(byte[] dataField, double physValue)
        {
            return SetRawValueInt64(dataField, PhysToRaw(physValue));
        }

        SigvalueResult ISignalRuntimeValue.GetRawValueUInt32(byte[] dataField, ref uint rawValue)
        {
            long raw = 0;
            double phys = 0;
            GetRawPhysValuesInt64(dataField, ref raw, ref phys);
            rawValue = (uint)raw;
            return SigvalueResult.srOK;
        }

        SigvalueResult ISignalRuntimeValue.SetTextualValue(byte[] dataField, string text)
        {
            long raw;
            return long.TryParse(text, out raw) ? SetRawValueInt64(dataField, raw) : SigvalueResult.srNO_MEANING;
        }

        SigvalueResult ISignalRuntimeValue.SetRawValueByteArray(byte[] dataField, byte[] rawValue)
        {
            long raw = 0;
            for (int i = 0; i < rawValue.Length && i < 8; i++)
            {
                raw |= (long)rawValue[i] << (8 * i);
            }
            return SetRawValueInt64(dataField, raw);
        }

        SigvalueResult ISignalRuntimeValue.GetRequiredStringSize(out uint size)
        {
            size = 0;
            return SigvalueResult.srNO_MEANING;
        }

        SigvalueResult ISignalRuntimeValue.GetStringValue(byte[] dataField, out string text)
        {
            text = "";
            return SigvalueResult.srNO_MEANING;
        }

        /// <summary>
        /// The signal is sent by the nodes that send its frame.
        /// </summary>
        public INodeSet TxNodes
        {
            get { return FrameOrPDU != null ? FrameOrPDU.TxNodes : null; }
        }
    }
}
