// Stand-in for the host's panel control plugin SDK (namespace Vector.PanelControlPlugin): the value types a plugin
// control exchanges; flags, so a plugin can name several it supports.
using System;

namespace Vector.PanelControlPlugin
{
    [Flags]
    public enum ExchangeSymbolDataType
    {
        Invalid = 0,
        Long = 1,
        Double = 2,
        String = 4,
        ByteArray = 8,
        LongArray = 16,
        DoubleArray = 32,
        LongLong = 64
    }
}
