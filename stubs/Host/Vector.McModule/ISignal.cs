// Stand-in for the maker's A2L (ASAP2) reader library: an A2L measurement or characteristic (namespace Vector.McModule).
using System.Collections.Generic;

namespace Vector.McModule
{
    public interface ISignal
    {
        string Name { get; }
        string Comment { get; }
        uint UniqueId { get; }
        uint Address { get; }
        EnumSignalType SignalType { get; }
        EnumValueType ValueType { get; }
        uint Dimension { get; }
        double Min { get; }
        double Max { get; }
        bool HasConversion { get; }
        bool ReadOnly { get; }
        EnumAxisType AxisType { get; }
        uint NumberAxisSignals { get; }
        uint Offset { get; }
        uint Distance { get; }
        uint BswIdentifier { get; }

        uint get_AxisId(uint index);

        double GetAxisPoint(ushort index);

        void SetMultisampleCount(int count);

        void SetDaqEventCycleInNS(ulong cycle);

        /// <summary>
        /// The value table of the signal's conversion (COMPU_VTAB), or null.
        /// </summary>
        IDictionary<long, string> GetValueTable();
    }
}
