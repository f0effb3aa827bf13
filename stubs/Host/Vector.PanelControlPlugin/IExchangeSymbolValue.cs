// Stand-in for the host's panel control plugin SDK (namespace Vector.PanelControlPlugin): the value a plugin control
// reads and writes.
using System;

namespace Vector.PanelControlPlugin
{
    public interface IExchangeSymbolValue
    {
        event EventHandler ValueChanged;

        ExchangeSymbolDataType SymbolDataType { get; }

        double DoubleValue { get; set; }

        long LongValue { get; set; }

        byte[] ByteArray { get; set; }

        double[] DoubleArray { get; set; }

        int[] LongArray { get; set; }

        string StringValue { get; set; }
    }
}
