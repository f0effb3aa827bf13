// Host stand-in for part 020: a signal of the database file at its place in its frame; raw values are integers of the
// signal's length and sign, physical = raw * factor + offset.
using System;
using JaldaNex;
using JaldaNex.DataAccessLayer.NET;
using Vector.COMdbLib;

namespace HostStart.StartValues020
{
    public class HostDbSignal : ISignal, IMappedSignal
    {
        public HostDbSignal(HostDbFrame frame, DatabaseSignal signal)
        {
            Frame = frame;
            Definition = signal;
        }

        public HostDbFrame Frame { get; private set; }

        public DatabaseSignal Definition { get; private set; }

        /// <summary>
        /// The symbol of a signal as the symbol selection dialog gives it.
        /// </summary>
        public static SymbolSelectionItem CreateSymbol(string databaseName, DatabaseFrame frame, DatabaseSignal signal)
        {
            return new SymbolSelectionItem
            {
                ItemType = SymbolItemType.Signal,
                BusType = BusType.CAN,
                NetworkName = databaseName,
                DatabaseName = databaseName,
                NodeName = frame.Transmitter,
                MessageName = frame.Name,
                SignalName = signal.Name,
                Name = signal.Name,
                FullName = databaseName + "::" + frame.Name + "::" + signal.Name,
            };
        }

        /// <summary>
        /// The type of the raw value: int/uint up to 32 bits, long/ulong above.
        /// </summary>
        public Type RawType
        {
            get
            {
                if (Definition.Length > 32)
                {
                    return Definition.IsSigned ? typeof(long) : typeof(ulong);
                }
                return Definition.IsSigned ? typeof(int) : typeof(uint);
            }
        }

        public double RawMin
        {
            get { return Definition.IsSigned ? -Math.Pow(2, Definition.Length - 1) : 0; }
        }

        public double RawMax
        {
            get { return Definition.IsSigned ? Math.Pow(2, Definition.Length - 1) - 1 : Math.Pow(2, Definition.Length) - 1; }
        }

        public string Name
        {
            get { return Definition.Name; }
        }

        public int BitCount
        {
            get { return Definition.Length; }
        }

        public uint Bitcount
        {
            get { return (uint)Definition.Length; }
        }

        public ulong InitialValue
        {
            get { return 0; }
        }

        public double Min
        {
            get { return Definition.Minimum; }
        }

        public double Max
        {
            get { return Definition.Maximum; }
        }

        public RuntimeValueType ValueType
        {
            get { return default(RuntimeValueType); }
        }

        public IAttributeValueSet Attributes
        {
            get { return null; }
        }

        public ITextualEncodingAccess TextualEncodingAccess
        {
            get { return null; }
        }

        public string GetHeuristicalUnit()
        {
            return Definition.Unit;
        }

        public object DBNetwork
        {
            get { return Frame.Network; }
        }

        public ISignal Signal
        {
            get { return this; }
        }

        public int StartBit
        {
            get { return Definition.StartBit; }
        }

        public uint Startbit
        {
            get { return (uint)Definition.StartBit; }
        }

        public ISignalRuntimeValue SignalRuntimeValue
        {
            get { return null; }
        }

        public IFrameOrPDU FrameOrPDU
        {
            get { return Frame; }
        }

        public bool HasTextualEncodings
        {
            get { return false; }
        }

        public bool IsSigned { get; set; }

        public IValueConversion ValueConversion
        {
            get { return null; }
        }

        public ISignalSpecialValues XMLSignalSpecialValues { get; set; }

        public bool IsMotorola { get; set; }

        public bool IsMultiplexor { get; set; }

        public IMappedSignal Multiplexor { get; set; }

        public IMultiplexorValueRangeSet MultiplexorValueRanges { get; } = new ObjectSet();

        public string Comment
        {
            get { return ""; }
        }

        public double GetHeuristicalFactor()
        {
            return Definition.Factor;
        }

        public double GetHeuristicalOffset()
        {
            return Definition.Offset;
        }

        public bool HasLinearEncodings
        {
            get { return false; }
        }

        public ILinearEncodingAccess LinearEncodingAccess
        {
            get { return null; }
        }

        public uint UniqueKey
        {
            get { return (uint)GetHashCode(); }
        }

        public bool IsMultiplexed
        {
            get { return false; }
        }

        public bool IsValidMultiplexorSignal(byte[] dataField, uint length)
        {
            return false;
        }

        public bool IsMultiplexedByValue(uint value)
        {
            return false;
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
