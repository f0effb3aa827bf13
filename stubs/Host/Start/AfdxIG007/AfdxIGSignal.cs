// Host stand-in for part 007: a signal of the AFDX database as it is mapped into its packet (start bit, bit count,
// range, unit, attributes such as the functional data set and status addresses and the AFDX signal type).
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    public class AfdxIGSignal : ISignal, IMappedSignal
    {
        public AfdxIGSignal(string name, uint startbit, uint bitcount, double min, double max, string unit, AfdxIGAttributes attributes)
        {
            Name = name;
            Startbit = startbit;
            Bitcount = bitcount;
            Min = min;
            Max = max;
            mUnit = unit;
            Attributes = attributes;
            TextualEncodingAccess = new AfdxIGEncodings();
        }

        private readonly string mUnit;

        public string Name { get; private set; }

        public uint Startbit { get; private set; }

        public uint Bitcount { get; private set; }

        public double Min { get; private set; }

        public double Max { get; private set; }

        public IAttributeValueSet Attributes { get; private set; }

        /// <summary>
        /// The value texts of an enumerated signal; none by default.
        /// </summary>
        public ITextualEncodingAccess TextualEncodingAccess { get; set; }

        public RuntimeValueType ValueType { get; set; }

        public IFrameOrPDU FrameOrPDU { get; set; }

        public object DBNetwork { get; set; }

        public ISignal Signal
        {
            get { return this; }
        }

        public int StartBit
        {
            get { return (int)Startbit; }
        }

        public int BitCount
        {
            get { return (int)Bitcount; }
        }

        public ulong InitialValue
        {
            get { return 0; }
        }

        public string GetHeuristicalUnit()
        {
            return mUnit;
        }

        public bool HasTextualEncodings
        {
            get { return TextualEncodingAccess.TextualEncodings.Count > 0; }
        }

        public IValueConversion ValueConversion
        {
            get { return null; }
        }

        public bool IsSigned
        {
            get { return false; }
        }

        public ISignalSpecialValues XMLSignalSpecialValues
        {
            get { return null; }
        }

        public ISignalRuntimeValue SignalRuntimeValue
        {
            get { return null; }
        }

        public bool IsMotorola
        {
            get { return true; }
        }

        public bool IsMultiplexor
        {
            get { return false; }
        }

        public IMappedSignal Multiplexor
        {
            get { return null; }
        }

        public IMultiplexorValueRangeSet MultiplexorValueRanges
        {
            get { return null; }
        }
    
        public string Comment
        {
            get { return ""; }
        }

        public double GetHeuristicalFactor()
        {
            return 1.0;
        }

        public double GetHeuristicalOffset()
        {
            return 0.0;
        }

        public bool HasLinearEncodings
        {
            get { return false; }
        }

        public ILinearEncodingAccess LinearEncodingAccess
        {
            get { return null; }
        }

        public bool IsMultiplexed
        {
            get { return false; }
        }

        public bool IsMultiplexedByValue(uint value)
        {
            return false;
        }

        public bool IsValidMultiplexorSignal(byte[] dataField, uint length)
        {
            return false;
        }

        public uint UniqueKey
        {
            get { return (uint)Name.GetHashCode(); }
        }
    
        public INodeSet TxNodes { get; } = new ObjectSet();
    }
}
