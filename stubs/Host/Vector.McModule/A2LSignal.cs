// Stand-in for the maker's A2L (ASAP2) reader library: a MEASUREMENT or CHARACTERISTIC read from the file
// (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    internal class A2LSignal : ISignal
    {
        public string Name { get; set; }
        public string Comment { get; set; }
        public uint UniqueId { get; set; }
        public uint Address { get; set; }
        public EnumSignalType SignalType { get; set; }
        public EnumValueType ValueType { get; set; }
        public uint Dimension { get; set; } = 1;
        public double Min { get; set; }
        public double Max { get; set; }
        public bool HasConversion { get; set; }
        public bool ReadOnly { get; set; }
        public EnumAxisType AxisType { get; set; }
        public uint NumberAxisSignals { get { return 0; } }
        public uint Offset { get { return 0; } }
        public uint Distance { get { return 0; } }
        public uint BswIdentifier { get { return uint.MaxValue; } }
        public IDictionary<long, string> ValueTable { get; set; }

        public uint get_AxisId(uint index)
        {
            return 0;
        }

        public double GetAxisPoint(ushort index)
        {
            return 0;
        }

        public void SetMultisampleCount(int count)
        {
        }

        public void SetDaqEventCycleInNS(ulong cycle)
        {
        }

        public IDictionary<long, string> GetValueTable()
        {
            return ValueTable;
        }
    }
}
