// Stand-in for the symbol selection library's conversion helpers (namespace Vector.SymbolSelection.Controls): the symbol
// kinds as flags that callers combine and cast to SymbolTypes.
using System;

namespace Vector.SymbolSelection.Controls
{
    public static class ConversionFunctions
    {
        [Flags]
        public enum SymbolTypes
        {
            Message = 0x1,
            Signal = 0x2,
            SignalGroup = 0x4,
            SignalRaw = 0x8,
            Variable = 0x10,
            Parameter = 0x20,
            Module = 0x40,
            PredefinedSignal = 0x80,
            MessageBusStatisticsSignal = 0x100,
            DiagnosisStatisticsSignal = 0x200,
            DiagnosisTesterPresentSignal = 0x400
        }
    }
}
